using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Mvc;
using MVC__音乐.Controllers;
using MVC__音乐.Models;
using Xunit;

namespace MusicSite.Tests
{
    /// <summary>Needs the mail stand-in (stubs/mail/start.sh), which test.sh starts.</summary>
    public class RegisterTests : Site
    {
        /// <summary>
        /// A fresh address per test keeps this test's mail apart in the shared mail folder.
        /// </summary>
        private readonly string address = Guid.NewGuid().ToString("N") + "@example.com";

        /// <summary>The decoded body of the one stored mail to this test's address.</summary>
        private string MailBody()
        {
            // Single fails unless exactly one mail reached the address.
            var mail = Directory.GetFiles(Path.Combine(Repo, "run/mail/new")).Select(File.ReadAllText)
                .Single(m => m.Contains("\nTo: " + address));
            // Headers end at the first blank line. The body is base64 of UTF-8 text.
            var body = mail.Substring(mail.IndexOf("\n\n", StringComparison.Ordinal) + 2);
            return Encoding.UTF8.GetString(Convert.FromBase64String(body.Trim()));
        }

        [Fact]
        public void MailsSendsTheCodeThatTheSessionKeeps()
        {
            var controller = Open(new dayByDayController(), loggedIn: false);
            Assert.Equal(1, controller.Mails(address));
            var code = (string)controller.Session["yzm"];
            Assert.Equal(6, code.Length);
            // A second request for the same address returns 0, and MailBody's Single shows no
            // second mail went out.
            Assert.Equal(0, controller.Mails(address));
            Assert.Equal("你的验证码是" + code, MailBody());
        }

        [Fact]
        public void RegisteringWithTheMailedCodeAddsAUserWhoCanLogIn()
        {
            var controller = Open(new dayByDayController(), loggedIn: false);
            controller.Mails(address);
            // The code travels in the phone field. Substring(6) skips the six characters of
            // 你的验证码是.
            var result = controller.registered(new userr { userName = "新人", email = address, password = "pw1", phone = MailBody().Substring(6) });
            Assert.Equal("<script>alert('注册成功！！'); window.location.href = '/dayByDay/logIn';</script>", Text(result));
            var logIn = Open(new dayByDayController(), loggedIn: false).logIn(null, new userr { email = address, password = "pw1" });
            Assert.Equal("<script>alert('登录成功！！'); window.location.href = '/dayByDay/Index';</script>", Text(logIn));
            // A second registration with a taken address gets the form back.
            Assert.IsType<ViewResult>(controller.registered(new userr { userName = "又一个", email = address, password = "pw2", phone = MailBody().Substring(6) }));
        }

        [Fact]
        public void ACodeThatIsWrongMissingOrMailedElsewhereReturnsTheFormAndAddsNoUser()
        {
            var wrong = Open(new dayByDayController(), loggedIn: false);
            wrong.Session["yzm"] = "ABC123";
            var mailed = Open(new dayByDayController(), loggedIn: false);
            mailed.Mails(address);
            // A wrong code, no code in the session, and the right code for another address.
            var tries = new[]
            {
                Tuple.Create(wrong, address, "XYZ789"),
                Tuple.Create(Open(new dayByDayController(), loggedIn: false), address, "XYZ789"),
                Tuple.Create(mailed, "other" + address, MailBody().Substring(6)),
            };
            foreach (var attempt in tries)
            {
                Assert.IsType<ViewResult>(attempt.Item1.registered(new userr { userName = "新人", email = attempt.Item2, password = "pw1", phone = attempt.Item3 }));
                // A rejection writes its alert straight to Response, not into the view.
                Assert.Equal("<script>alert('验证码不对')</script>", attempt.Item1.Response.Output.ToString());
            }
            using (var db = new musicDBEntities5())
                Assert.False(db.userr.Any(u => u.email.EndsWith(address)));
        }
    }
}
