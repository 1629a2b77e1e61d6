using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using MVC__音乐.Controllers;
using MVC__音乐.Models;
using Xunit;

namespace MusicSite.Tests
{
    public class LogInTests : Site
    {
        [Fact]
        public void LogInSetsCookiesThatHideThePasswordAndOpenTheHomePage()
        {
            // Runs once with the remember box ticked ("on") and once unticked (null).
            foreach (var remember in new[] { "on", null })
            {
                var controller = Open(new dayByDayController(), loggedIn: false);
                var result = controller.logIn(remember, new userr { email = Email, password = Password });
                Assert.Equal("<script>alert('登录成功！！'); window.location.href = '/dayByDay/Index';</script>", Text(result));
                var word = controller.Response.Cookies["word"];
                // The word cookie holds the protected password, never the plain one.
                Assert.NotEqual(Password, word.Value);
                // Ticked keeps the cookie seven days. Unticked leaves Expires as MinValue, a
                // session cookie.
                Assert.Equal(remember == null ? DateTime.MinValue : DateTime.Now.AddDays(7).Date, word.Expires.Date);
                // A new request carrying only the two returned cookies must reach Index, so
                // Unprotect must read back what log-in wrote.
                var context = new FakeContext(Root);
                context.Request.Cookies.Add(controller.Response.Cookies["name"]);
                context.Request.Cookies.Add(word);
                Assert.IsType<ViewResult>(Open(new dayByDayController(), context: context).Index());
            }
        }

        [Fact]
        public void WrongPasswordFails()
        {
            var result = Open(new dayByDayController(), loggedIn: false).logIn("on", new userr { email = Email, password = "wrong" });
            Assert.Equal("<script>alert('登陆失败！！'); window.location.href = '/dayByDay/logIn';</script>", Text(result));
        }

        [Fact]
        public void IndexFillsTheHomePageAndTheCharts()
        {
            var controller = Open(new dayByDayController());
            Assert.IsType<ViewResult>(controller.Index());
            Assert.Equal("天天", Assert.Single((List<userr>)controller.ViewData["logner"]).userName);
            Assert.Equal(3, ((List<CoverImage>)controller.ViewBag.moss).Count);
            Assert.Equal(3, ((List<singer>)controller.ViewBag.singerser).Count);
            var albums = (List<AlbumDetail>)controller.ViewData["cdser"];
            Assert.Equal(5, albums.Count);
            Assert.All(albums, a => Assert.NotNull(a.singerName));

            var newest = (List<songs>)controller.Session["zuixin"];
            Assert.Equal(9, newest.Count);
            Assert.Equal("初见", newest[0].songName);
            // zuixin is newest first and jinqu most played first, each cut to nine songs.
            Assert.Equal(newest.OrderByDescending(s => s.publishDate).Select(s => s.songId), newest.Select(s => s.songId));
            var mostPlayed = (List<songs>)controller.Session["jinqu"];
            Assert.Equal(9, mostPlayed.Count);
            Assert.Equal("Thunder", mostPlayed[0].songName);
            Assert.Equal(mostPlayed.OrderByDescending(s => s.playCount).Select(s => s.songId), mostPlayed.Select(s => s.songId));
            Assert.Equal(9, ((List<songs>)controller.Session["rebo"]).Count);
        }

        [Fact]
        public void IndexWithoutCookiesSendsToLogIn()
        {
            Assert.Equal(SendsToLogIn, Text(Open(new dayByDayController(), loggedIn: false).Index()));
        }

        [Fact]
        public void BothLogOutsExpireTheCookies()
        {
            // Typed as Controller so that one loop can read both Response cookie sets.
            Controller home = Open(new dayByDayController());
            Controller mine = Open(new mineController());
            ((dayByDayController)home).zhuxiao();
            ((mineController)mine).Logout();
            foreach (var controller in new[] { home, mine })
            {
                // An Expires in the past makes the browser drop the cookie.
                Assert.True(controller.Response.Cookies["name"].Expires < DateTime.Now);
                Assert.True(controller.Response.Cookies["word"].Expires < DateTime.Now);
            }
        }
    }
}
