using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using MVC__音乐.Controllers;
using MVC__音乐.Models;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MusicSite.Tests
{
    /// <summary>A fresh database built from the site's script, and controllers joined to a fake request.</summary>
    public abstract class Site
    {
        /// <summary>
        /// The seeded user's credentials, which Open logs in with.
        /// </summary>
        public const string Email = "tian@example.com", Password = "123456";
        /// <summary>
        /// Tests share this folder and its database, so parallel runs are turned off.
        /// </summary>
        protected readonly string Root = Path.Combine(Path.GetTempPath(), "musicsite-tests");
        protected static readonly string Repo = FindRepo(AppDomain.CurrentDomain.BaseDirectory);

        static Site()
        {
            // Mono's System.Web takes the config system over when its runtime starts: hand it back to App.config.
            var appConfig = typeof(ConfigurationManager).GetProperty("ConfigurationSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            // Made only for its side effect. It must sit between saving and restoring the config
            // system.
            new HttpResponse(TextWriter.Null);
            typeof(ConfigurationManager).GetMethod("ChangeConfigurationSystem", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new[] { appConfig });
        }

        private static string FindRepo(string dir)
        {
            // Walks up from the test binaries to the folder holding src/App_Data/musicDB.sql.
            return File.Exists(Path.Combine(dir, "src/App_Data/musicDB.sql")) ? dir : FindRepo(Path.GetDirectoryName(dir));
        }

        /// <summary>
        /// xUnit makes a new instance per test, so each test starts on a freshly built database.
        /// </summary>
        protected Site()
        {
            Directory.CreateDirectory(Path.Combine(Root, "Models/myPlaylist/img"));
            var db = Path.Combine(Root, "musicDB.sqlite");
            // Deleting first makes sqlite3 build from nothing, not on top of the last test's rows.
            File.Delete(db);
            var sqlite = Process.Start(new ProcessStartInfo("sqlite3", db) { RedirectStandardInput = true, UseShellExecute = false });
            sqlite.StandardInput.Write(File.ReadAllText(Path.Combine(Repo, "src/App_Data/musicDB.sql")));
            sqlite.StandardInput.Close();
            // Waits so the tables exist before the test opens the file.
            sqlite.WaitForExit();
            AppDomain.CurrentDomain.SetData("DataDirectory", Root);
        }

        /// <summary>Joins the controller to a new fake request, logged in as the seeded user when asked.</summary>
        protected T Open<T>(T controller, bool loggedIn = true, FakeContext context = null) where T : Controller
        {
            context = context ?? new FakeContext(Root);
            // A passed context that already carries a name cookie keeps its own cookies, so log-in
            // tests can replay returned ones.
            if (loggedIn && context.Request.Cookies["name"] == null)
            {
                context.Request.Cookies.Add(new HttpCookie("name", Email));
                context.Request.Cookies.Add(new HttpCookie("word", WordCookie.Protect(Password)));
            }
            controller.ControllerContext = new ControllerContext(context, new RouteData(), controller);
            return controller;
        }

        protected static myPagedList Page(ActionResult result)
        {
            return Assert.IsType<myPagedList>(Assert.IsType<ViewResult>(result).Model);
        }

        protected static string Text(ActionResult result)
        {
            return Assert.IsType<ContentResult>(result).Content;
        }

        protected const string SendsToLogIn = "<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>";
    }

    public class FakeContext : HttpContextBase
    {
        private readonly HttpRequestBase request = new HttpRequestWrapper(new HttpRequest("", "http://localhost/", ""));
        private readonly HttpResponseBase response = new HttpResponseWrapper(new HttpResponse(new StringWriter()));
        private readonly FakeSession session = new FakeSession();
        private readonly FakeServer server;

        public FakeContext(string root) { server = new FakeServer(root); }
        public override HttpRequestBase Request { get { return request; } }
        public override HttpResponseBase Response { get { return response; } }
        public override HttpSessionStateBase Session { get { return session; } }
        public override HttpServerUtilityBase Server { get { return server; } }
    }

    public class FakeSession : HttpSessionStateBase
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public override object this[string name]
        {
            // A missing key gives null instead of throwing.
            get { object value; return values.TryGetValue(name, out value) ? value : null; }
            set { values[name] = value; }
        }
    }

    public class FakeServer : HttpServerUtilityBase
    {
        private readonly string root;
        public FakeServer(string root) { this.root = root; }
        /// <summary>
        /// Every path maps to the root folder, whatever is asked.
        /// </summary>
        public override string MapPath(string path) { return root; }
    }
}
