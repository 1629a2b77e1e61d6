/*
 * An ASP.NET MVC controller for a music site that handles sign-in, registration and the pages that
 * list songs, albums, singers and playlists. Sign-in state lives in two cookies: "name" holds the
 * email, and "word" holds the password passed through WordCookie.Protect. Index, MusicGS, MusicZJ,
 * the Select* searches, playlistDetails and gedanchaxun each re-check those cookies against the
 * userr table, and on a mismatch they call zhuxiao to expire the cookies and send a script that
 * redirects to logIn. Registration depends on call order: Mails must first put a code and its
 * target address into Session in the same browser session, and the POST registered action then
 * checks both. Page data comes from raw SQL through Database.SqlQuery and is handed to the views
 * through ViewData, ViewBag, Session or a paged myPagedList model, while the playlist actions
 * share a type filter and a sort choice through Session["zzp"] and Session["pa"].
 */
using MVC__音乐.Models;
using PagedList;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Security.Cryptography;
using System.Web;
using System.Web.Caching;
using System.Web.Mvc;

namespace MVC__音乐.Controllers
{
    /// <summary>
    /// Declares no fields, so nothing carries over between requests except the cookies, Session and
    /// the HttpRuntime.Cache entries set by Mails.
    /// </summary>
    public class dayByDayController : Controller
    {
        #region 退出登录
        /// <summary>
        /// 退出登录
        /// </summary>
        /// <returns></returns>
        public ActionResult zhuxiao()
        {
            // Indexing Response.Cookies creates the outgoing cookie if the request did not send
            // one, so this expiry is emitted either way. The browser drops a cookie whose expiry
            // is already past, which signs the user out.
            Response.Cookies["name"].Expires = DateTime.Now.AddSeconds(-1);  //设置cookie的立刻过期时间为-1秒，删掉
            Response.Cookies["word"].Expires = DateTime.Now.AddSeconds(-1);  //设置cookie的立刻过期时间为-1秒，删掉
            // The other actions call this method only for its cookie side effect and ignore this
            // script result. Traced: after this response the browser has no cookies, so the Index
            // request it navigates to finds hc null and redirects on to logIn.
            return Content("<script>alert('已退出账号！！'); window.location.href = '/dayByDay/Index';</script>");
        }
        #endregion

        #region 登陆
        /// <summary>
        /// 登陆
        /// </summary>
        /// <returns></returns>
        public ActionResult logIn()
        {
            // GET form; it does nothing with any existing cookies.
            return View();
        }
        /// <summary>
        /// 登陆
        /// </summary>
        /// <param name="ckRemember"></param>
        /// <param name="sst"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult logIn(String ckRemember, userr sst)//提交登陆
        {
            // This empty object is overwritten by the lookup below, so only that query's result
            // decides the branch.
            userr usr = new userr();
            using (musicDBEntities5 db = new musicDBEntities5())  //using语句结束自动关闭数据库连接
            {
                // Matches the posted email and password exactly against the stored columns.
                // FirstOrDefault yields null when no row matches, and the context is disposed
                // before the result is used.
                usr = db.userr.FirstOrDefault(m => m.email == sst.email & m.password == sst.password);
            }
            // The login fails with no detail on whether the email or the password was wrong, and
            // no cookie is written.
            if (usr == null)
            {
                return Content("<script>alert('登陆失败！！'); window.location.href = '/dayByDay/logIn';</script>");
            }
            else
            {
                // An HTML checkbox with no value attribute posts the string "on" when ticked and
                // nothing when not, so an unticked box gives null here and takes the
                // session-cookie branch.
                if (ckRemember == "on")  //记住密码
                {
                    // Both branches end by writing the same two seven-day cookies. This branch
                    // first expires whatever names came in, so an older pair does not linger
                    // alongside the new values.
                    if (Request.Cookies["name"] != null && Request.Cookies["word"] != null)
                    {
                        Response.Cookies["name"].Expires = DateTime.Now.AddSeconds(-1);  //设置序列化的 Cookie 的立刻过期日期时间为-1秒，删掉         
                        Response.Cookies["word"].Expires = DateTime.Now.AddSeconds(-1);  //设置序列化的 Cookie 的立刻过期日期时间为-1秒，删掉
                        HttpCookie cookieName = new HttpCookie("name");
                        // The lifetime is fixed at seven days from the time of this login, and it
                        // is not extended later; after that the browser stops sending the cookie
                        // and the next checked page redirects to logIn.
                        cookieName.Expires = DateTime.Now.AddDays(7);
                        cookieName.Value = sst.email;
                        HttpCookie cookieWord = new HttpCookie("word");
                        cookieWord.Expires = DateTime.Now.AddDays(7);
                        // The cookie carries the value returned by WordCookie.Protect rather than
                        // the typed password. Every check below calls WordCookie.Unprotect on it
                        // before comparing it with the userr.password column, so the two helpers
                        // must stay inverse to each other.
                        cookieWord.Value = WordCookie.Protect(sst.password);
                        Response.Cookies.Add(cookieName); //写入新的cookie
                        Response.Cookies.Add(cookieWord); //写入新的cookie
                    }
                    else
                    {
                        HttpCookie cookieName = new HttpCookie("name");
                        cookieName.Expires = DateTime.Now.AddDays(7);//设置cookie在七天之后过时
                        cookieName.Value = sst.email;
                        HttpCookie cookieWord = new HttpCookie("word");
                        cookieWord.Expires = DateTime.Now.AddDays(7);//设置cookie在七天之后过时
                        cookieWord.Value = WordCookie.Protect(sst.password);
                        Response.Cookies.Add(cookieName); //写入新的cookie
                        Response.Cookies.Add(cookieWord); //写入新的cookie
                    }
                }
                else  //不记住密码：不设过期时间，关闭浏览器即失效
                {
                    // These carry the same values as the remembered cookies, so the later cookie
                    // checks behave the same. Only their lifetime differs.
                    Response.Cookies.Add(new HttpCookie("name", sst.email));
                    Response.Cookies.Add(new HttpCookie("word", WordCookie.Protect(sst.password)));
                }
                // Index reads the cookies just set on its next request, so a login is only
                // effective once the browser has stored them.
                return Content("<script>alert('登录成功！！'); window.location.href = '/dayByDay/Index';</script>");
            }
        }
        #endregion

        #region 注册
        /// <summary>
        /// 注册
        /// </summary>
        /// <returns></returns>
        public ActionResult registered()
        {
            // GET registration form; the code must already have been requested through Mails
            // before this form is submitted.
            return View();
        }
        /// <summary>
        /// 注册
        /// </summary>
        /// <param name="newUser"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult registered(userr newUser)//提交注册信息
        {
            //接受注册信息（验证码须是发到这个邮箱的那一个）
            if (Session["yzm"] == null || newUser.phone != Session["yzm"].ToString() || newUser.email != (string)Session["yzmEmail"])
            {
                // The branch is reached when no code is pending (Mails was never called in this
                // session, or a code was already used), when the value posted in the phone field
                // differs from the sent code, or when the email differs from the address the code
                // went to. For example, a code sent to one address is rejected if the form submits
                // a second address, even when the code itself is right. The script is written
                // straight into the response ahead of the re-rendered view.
                Response.Write("<script>alert('验证码不对')</script>");
                return View();
            }
            else
            {
                // The code is cleared before the insert, so even a failed save consumes it and the
                // user must request a new one.
                Session["yzm"] = null;  //验证码只能用一次
                // It receives the number of entries SaveChanges wrote, which is 1 when the new
                // user row is inserted.
                int count = 0;
                //连接数据库的用户表
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    //执行连接操作
                    db.userr.Add(newUser);
                    //获取连接操作执行的结果
                    count = db.SaveChanges();
                    // A database error from SaveChanges is not caught here, so it surfaces as an
                    // exception rather than reaching the failure script below.
                    if (count > 0)
                    {
                        //返回对象是否保存成功
                        return Content("<script>alert('注册成功！！'); window.location.href = '/dayByDay/logIn';</script>");
                    }
                    // Reached only if SaveChanges returns 0 without throwing, which sends the
                    // browser back to the registration form.
                    return Content("<script>alert('注册失败！！'); window.location.href = '/dayByDay/registered';</script>");
                }
            }
        }
        #endregion

        #region 发送验证码
        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="Txt"></param>
        /// <returns></returns>
        public int Mails(string Txt)
        {
            // The result goes back to the caller as the text of the int. MVC wraps a
            // non-ActionResult return value as content, so the browser sees "1" after a send and
            // "0" when throttled.
            int count = 1;
            //同一个邮箱一分钟内只发一次验证码
            if (HttpRuntime.Cache.Add("yzm" + Txt, Txt, null, DateTime.Now.AddMinutes(1), Cache.NoSlidingExpiration, CacheItemPriority.Normal, null) != null)
            {
                // Cache.Add returns null when it stores a new entry and returns the existing value
                // when the key is already present. So a second request for the same address within
                // one minute of the first (absolute expiry, no sliding) returns 0 and sends no
                // mail. Because HttpRuntime.Cache is shared by the whole application, this limit
                // applies across all sessions for that address.
                return 0;
            }
            // From here on the cache entry already exists, so any failure below still blocks a
            // retry for the same address until the minute has passed.
            MailMessage msg = new MailMessage();
            // This fixed sender address and display name appear on every code mail.
            msg.From = new MailAddress(/*需要填写你的*/"music-sender@mail.example", "天天音乐");
            // MailAddress throws on a malformed address. That exception leaves this method after
            // the cache entry was added but before Session is touched.
            msg.To.Add(new MailAddress(Txt));
            msg.Subject = "这是你的验证码";
            // The code is six characters drawn from digits and upper-case letters; see
            // createrandom for the exact sets.
            string cre = createrandom(6);
            msg.Body = "你的验证码是" + cre;
            // No host or port is set here, so SmtpClient takes them from the application's mail
            // configuration.
            SmtpClient smtp = new SmtpClient();
            // The connection to the mail server is encrypted with SSL, and the explicit
            // credentials below are used instead of the process's default ones.
            smtp.EnableSsl = true;//启用SSL加密
            smtp.UseDefaultCredentials = false;
            smtp.Credentials = new NetworkCredential(/*需要填写你的qq账户*/"music-sender@mail.example", "YOUR_SMTP_AUTH_CODE"/*填写你QQ邮箱的授权码*/);
            // Session is written before Send. If Send throws, the code and address stay pending in
            // Session even though no mail arrived, and the cache entry still blocks a resend for a
            // minute.
            Session["yzm"] = cre;
            // The address is kept beside the code so that registered can reject a form whose email
            // differs from the one the code was mailed to.
            Session["yzmEmail"] = Txt;
            // Send is synchronous, so the request waits until the SMTP exchange finishes or
            // throws.
            smtp.Send(msg);
            smtp.Dispose();
            msg.Dispose();
            // Always 1 here, because the throttled path has already returned 0.
            return count;
        }

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="codeLength"></param>
        /// <returns></returns>
        private string createrandom(int codeLength)
        {
            // The string grows one character per loop, and a codeLength of 0 or less returns this
            // empty string.
            string strrandom = string.Empty;
            using (RandomNumberGenerator crandom = RandomNumberGenerator.Create())
            {
                // One four-byte buffer is refilled on each pass, giving one fresh 32-bit value per
                // character.
                byte[] buffer = new byte[4];
                //产生随机数
                for (int i = 0; i < codeLength; ++i)
                {
                    char c;
                    // The bytes come from the cryptographic generator, not from System.Random.
                    crandom.GetBytes(buffer);
                    // Masking with int.MaxValue clears the sign bit, so the value lies in
                    // 0..2147483647 and the remainders below are never negative.
                    int randomValue = BitConverter.ToInt32(buffer, 0) & int.MaxValue;
                    // Parity picks the character class, and that parity carries into the
                    // remainder. An even value modulo 10 is even, so only the digits 0, 2, 4, 6
                    // and 8 appear. An odd value modulo 26 is odd, so only the letters at odd
                    // offsets from 'A' appear: B, D, F … Z. For example, 1000 gives '0', and 27
                    // gives 27 % 26 = 1, which is 'B'.
                    if ((randomValue % 2) == 0)
                    {
                        c = (char)('0' + randomValue % 10);
                    }
                    else
                    {
                        c = (char)('A' + randomValue % 26);
                    }
                    // Characters are appended in draw order, so the result length equals
                    // codeLength.
                    strrandom = strrandom + c;
                }
            }
            return strrandom;
        }
        #endregion

        #region 主页显示
        /// <summary>
        /// 主页显示
        /// </summary>
        /// <returns></returns>
        public ActionResult Index()
        {
            // It stays null unless both cookies are present and match a user, which sends every
            // other case down the sign-out path.
            userr hc = null;
            //进入界面判断数据库cookie值（先验证是否为空）

            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)  //获取Cookie值
            {

            }
            else
            {
                // Both cookies are known to be non-null in this branch. Unprotect reverses the
                // Protect call made in logIn, so a cookie not produced by logIn may throw here or
                // simply fail to match.
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);
                using (musicDBEntities5 db = new musicDBEntities5()) //using语句结束自动关闭数据库连接
                {
                    // Matching on both email and password means that a password changed since
                    // login makes this return null and forces a new login.
                    hc = db.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);
                }
            }
            // This covers three cases: no cookies, cookies that no longer match, or a deleted
            // user.
            if (hc == null)
            {
                // Only the cookie expiry from zhuxiao takes effect; its ContentResult is discarded
                // in favour of the message below.
                zhuxiao();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");

            }
            else
            {
                //使用cookie查找对应的用户
                string username = Request.Cookies["name"].Value.ToString();
                // The cookies are read and decoded a second time for the parameterised query that
                // fills the header data.
                string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
                List<userr> logge = new List<userr>();
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // Database.SqlQuery binds the extra arguments to @p0 and @p1 in order, so
                    // username fills @p0 and password fills @p1.
                    String sssw = "select * from userr where email=@p0 and password=@p1";
                    foreach (userr r in db.Database.SqlQuery<userr>(sssw, username, password))
                    {
                        // Each row is copied field by field into a new userr. The list normally
                        // holds the one matching user, whose name and avatar the layout reads from
                        // ViewData["logner"].
                        userr cdd = new userr();
                        cdd.userid = r.userid;
                        cdd.loginId = r.loginId;
                        cdd.password = r.password;
                        cdd.userName = r.userName;
                        cdd.userSex = r.userSex;
                        cdd.email = r.email;
                        cdd.phone = r.phone;
                        cdd.userType = r.userType;
                        cdd.sign = r.sign;
                        cdd.headSculptureUrl = r.headSculptureUrl;
                        cdd.registationDate = r.registationDate;
                        cdd.userStateId = r.userStateId;
                        logge.Add(cdd);
                    }
                }
                //查询用户名与头像
                ViewData["logner"] = logge;
                //轮播图
                List<CoverImage> ahe = new List<CoverImage>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // Every row of the img table is loaded, unfiltered and unsorted. SqlQuery maps
                    // the result columns onto the CoverImage properties by name.
                    string str = "select  *  from img  ";
                    foreach (CoverImage s in db.Database.SqlQuery<CoverImage>(str))
                    {
                        CoverImage cdd = new CoverImage();
                        cdd.Id = s.Id;
                        cdd.Name = s.Name;
                        cdd.Introduction = s.Introduction;
                        cdd.Source = s.Source;
                        cdd.AlbumId = s.AlbumId;
                        ahe.Add(cdd);
                    }
                }
                // The carousel view reads this list as ViewBag.moss.
                ViewBag.moss = ahe;
                //推荐歌手
                List<singer> singerse = new List<singer>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // Sorting by a fresh NEWID() per row gives a different random three singers on
                    // each load. A table with fewer than three rows returns all of them.
                    string str = "select top 3 *,NEWID() as random from singer  order by  random";
                    foreach (singer s in db.Database.SqlQuery<singer>(str))
                    {
                        singer cdd = new singer();
                        cdd.singerId = s.singerId;
                        cdd.singerName = s.singerName;
                        cdd.accessCount=s.accessCount;
                        cdd.collectionCount = s.collectionCount;
                        cdd.areaId = s.areaId;
                        cdd.introduce = s.introduce;
                        cdd.birthday = s.birthday;
                        cdd.singerSex = s.singerSex;
                        cdd.photoUrl = s.photoUrl;
                        cdd.debutDate = s.debutDate;
                        cdd.singerStateId = s.singerStateId;
                        singerse.Add(cdd);
                    }
                }
                ViewBag.singerser = singerse;
                //专辑
                List<AlbumDetail> cdser = new List<AlbumDetail>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // The left join keeps albums that have no matching singer, and their
                    // singerName comes back null. Five albums are chosen at random on each load.
                    string str = "select top 5 *,NEWID() as random from cd left join singer on cd.singerId=singer.singerId order by  random";
                    foreach (AlbumDetail s in db.Database.SqlQuery<AlbumDetail>(str))
                    {
                        AlbumDetail cddr = new AlbumDetail();
                        cddr.CDId = s.CDId;
                        cddr.CDName = s.CDName;
                        cddr.coverUrl = s.coverUrl;
                        cddr.songCount = s.songCount;
                        cddr.publishDate = s.publishDate;
                        cddr.introduce = s.introduce;
                        cddr.singerId = s.singerId;
                        cddr.collectionCount = s.collectionCount;
                        cddr.CDstateId = s.CDstateId;

                        // singerName comes from the joined singer columns and is the only field
                        // not stored on the album itself.
                        cddr.singerName = s.singerName;
                        cdser.Add(cddr);
                    }
                }
                // The album picks are passed under ViewData["cdser"], while the song lists below
                // go into Session.
                ViewData["cdser"] = cdser;
                //最新
                List<songs> moons = new List<songs>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // This picks the nine songs with the latest publishDate. The two left joins
                    // add the singer and album columns, and songs with no singer or album still
                    // appear.
                    string st = "select top 9 *from (song left join singer on song.singerId=singer.singerId)left join cd on  cd.CDId =song.CDId  order by  song.publishDate desc";
                    foreach (songs s in db.Database.SqlQuery<songs>(st))
                    {
                        songs cdd = new songs();

                        cdd.songId = s.songId;
                        cdd.songName = s.songName;
                        cdd.singerId = s.singerId;
                        cdd.CDId = s.CDId;
                        cdd.language = s.language;
                        cdd.playCount = s.playCount;
                        cdd.downloadCount = s.downloadCount;
                        cdd.collectionCount = s.collectionCount;
                        cdd.publishDate = s.publishDate;
                        cdd.songUrl = s.songUrl;
                        cdd.cyricUrl = s.cyricUrl;
                        cdd.songTime = s.songTime;
                        cdd.typeId = s.typeId;
                        cdd.songStateId = s.songStateId;
                        cdd.singerName = s.singerName;
                        cdd.songName = s.songName;
                        moons.Add(cdd);
                    }
                }
                // Session keeps this list after the request, and each Index load replaces it. Any
                // other view that reads Session["zuixin"] sees the list from the most recent Index
                // visit in this session.
                Session["zuixin"] = moons;

                //进进
                List<songs> jinj = new List<songs>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // This uses the same joins as the newest list but ranks by playCount, giving
                    // the nine most played songs.
                    string st = "select top 9 *from (song left join singer on song.singerId=singer.singerId)left join cd on  cd.CDId =song.CDId  order by  song.playCount desc";
                    foreach (songs s in db.Database.SqlQuery<songs>(st))
                    {
                        songs cdd = new songs();

                        cdd.songId = s.songId;
                        cdd.songName = s.songName;
                        cdd.singerId = s.singerId;
                        cdd.CDId = s.CDId;
                        cdd.language = s.language;
                        cdd.playCount = s.playCount;
                        cdd.downloadCount = s.downloadCount;
                        cdd.collectionCount = s.collectionCount;
                        cdd.publishDate = s.publishDate;
                        cdd.songUrl = s.songUrl;
                        cdd.cyricUrl = s.cyricUrl;
                        cdd.songTime = s.songTime;
                        cdd.typeId = s.typeId;
                        cdd.songStateId = s.songStateId;
                        cdd.singerName = s.singerName;
                        jinj.Add(cdd);
                    }
                }
                // Stored in Session under "jinqu", which follows the same lifetime as
                // Session["zuixin"].
                Session["jinqu"] = jinj;

                //推荐
                List<songs> tuij = new List<songs>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // Nine songs in random order through NEWID(), using the same joins as the two
                    // lists above.
                    string st = "select top 9 *,NEWID() as random from (song left join singer on song.singerId=singer.singerId)left join cd on  cd.CDId =song.CDId order by  random";
                    foreach (songs s in db.Database.SqlQuery<songs>(st))
                    {
                        songs cdd = new songs();

                        cdd.songId = s.songId;
                        cdd.songName = s.songName;
                        cdd.singerId = s.singerId;
                        cdd.CDId = s.CDId;
                        cdd.language = s.language;
                        cdd.playCount = s.playCount;
                        cdd.downloadCount = s.downloadCount;
                        cdd.collectionCount = s.collectionCount;
                        cdd.publishDate = s.publishDate;
                        cdd.songUrl = s.songUrl;
                        cdd.cyricUrl = s.cyricUrl;
                        cdd.songTime = s.songTime;
                        cdd.typeId = s.typeId;
                        cdd.songStateId = s.songStateId;
                        cdd.singerName = s.singerName;
                        tuij.Add(cdd);
                    }
                }
                // All three song lists are in Session at this point, and the view is rendered
                // without a model.
                Session["rebo"] = tuij;
                // Reached only for a signed-in user; every data set above has been placed where
                // the view reads it.
                return View();
            }
            
        }


        #endregion

        #region Music页面
        /// <summary>
        /// 热搜榜
        /// </summary>
        /// <returns></returns>
        public ActionResult MusicBo()
        {
            // Renders a view with no data and performs no cookie check, so it is open without
            // signing in.
            return View();
        }


        /// <summary>
        /// 新歌榜
        /// </summary>
        /// <returns></returns>
        public ActionResult MusicBoo()
        {
            // Same as MusicBo: a plain view, no data and no sign-in check.
            return View();
        }
        /// <summary>
        /// 飙升榜
        /// </summary>
        /// <returns></returns>
        public ActionResult MusicBooo()
        {
            // Also a plain view with no sign-in check.
            return View();
        }


        /// <summary>
        /// JIE
        /// </summary>
        /// <returns></returns>
        public ActionResult MusicBs(int? id=1)
        {
            // Needs no sign-in. id defaults to 1 when the request supplies none, so the page opens
            // on song 1.
            List<songs> songDetails = new List<songs>();    //存入
            using (musicDBEntities5 db = new musicDBEntities5())
            {
                // The id is placed in quotes, and SQL Server converts the quoted text for
                // comparison with songId. The left join keeps a song that has no singer row.
                String s = string.Format("select * from song left join singer on song.singerId=singer.singerId where songId='{0}'", id);
                foreach (songs r in db.Database.SqlQuery<songs>(s))
                {
                    songs cddr = new songs();
                    cddr.songId = r.songId;
                    cddr.songName = r.songName;
                    cddr.singerId = r.singerId;
                    cddr.CDId = r.CDId;
                    cddr.language= r.language;
                    cddr.playCount= r.playCount;
                    cddr.downloadCount= r.downloadCount;
                    cddr.collectionCount= r.collectionCount;
                    cddr.publishDate= r.publishDate;
                    cddr.songUrl = r.songUrl;
                    cddr.cyricUrl= r.cyricUrl;
                    cddr.songTime= r.songTime;
                    cddr.typeId= r.typeId;
                    cddr.songStateId= r.songStateId;
                    cddr.singerName = r.singerName;
                    songDetails.Add(cddr);
                }
            }
            // It normally holds one song, and it is empty when no song has that id.
            ViewBag.mote = songDetails;
            return View();
        }
        /// <summary>
        /// ZHUANJI
        /// </summary>
        /// <returns></returns>
        public ActionResult MusicBsZJ(int? id = 1)
        {
            // Needs no sign-in; it lists the songs that belong to album id, which defaults to 1.
            List<AlbumDetail> albumSongs = new List<AlbumDetail>();    //存入
            using (musicDBEntities5 db = new musicDBEntities5())
            {
                // The left joins bring each song's singer and album columns into one row. The
                // where clause on cd.CDId keeps only songs whose album matches.
                String s = string.Format("select * from (song left join singer on song.singerId=singer.singerId)left join cd on  cd.CDId =song.CDId where cd.CDId={0}", id);
                foreach (AlbumDetail r in db.Database.SqlQuery<AlbumDetail>(s))
                {
                    AlbumDetail cddr = new AlbumDetail();
                    cddr.CDId = r.CDId;
                    cddr.CDName = r.CDName;
                    cddr.coverUrl = r.coverUrl;
                    cddr.songCount = r.songCount;
                    cddr.publishDate = r.publishDate;
                    cddr.introduce = r.introduce;
                    cddr.singerId = r.singerId;
                    cddr.collectionCount = r.collectionCount;
                    cddr.CDstateId = r.CDstateId;

                    cddr.singerName = r.singerName;
                    cddr.cyricUrl = r.cyricUrl;
                    cddr.songUrl = r.songUrl;
                    cddr.songName = r.songName;
                    albumSongs.Add(cddr);
                }
            }
            // Each entry carries album fields plus the song's name, audio URL and lyric URL.
            ViewBag.moZJ = albumSongs;

            List<AlbumDetail> albumCovers = new List<AlbumDetail>();    //存入
            using (musicDBEntities5 db = new musicDBEntities5())
            {
                // This queries the album separately for just its cover, so the cover still shows
                // for an album that has no songs.
                String s = string.Format("select cd.coverUrl from cd where CDId={0}", id);
                foreach (AlbumDetail r in db.Database.SqlQuery<AlbumDetail>(s))
                {
                    AlbumDetail cddr = new AlbumDetail();
                    cddr.coverUrl = r.coverUrl;
                    albumCovers.Add(cddr);
                }
            }
            // It holds zero or one entry, and only coverUrl is filled.
            ViewBag.moimg = albumCovers;
            return View();
        }
        /// <summary>
        /// GEshou
        /// </summary>
        /// <returns></returns>
        public ActionResult MusicGS(int? id = 1)
        {
            // Starts the same cookie check as Index. This page, unlike MusicBs, requires a
            // signed-in user.
            userr hc = null;
            //进入界面判断数据库cookie值（先验证是否为空）

            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)  //获取Cookie值
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                // The stored value is decoded before it is compared with the database password.
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);
                using (musicDBEntities5 db = new musicDBEntities5()) //using语句结束自动关闭数据库连接
                {
                    hc = db.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);
                }
            }
            if (hc == null)
            {
                // The cookies are expired, and the user is sent to logIn with a prompt to sign in
                // again.
                zhuxiao();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");

            }
            else
            {
                //使用cookie查找对应的用户
                string username = Request.Cookies["name"].Value.ToString();
                // The cookies are read again for the header lookup, as in Index.
                string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
                List<userr> logge = new List<userr>();
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    String sssw = "select * from userr where email=@p0 and password=@p1";
                    // This parameterised query fills the same header data as Index.
                    foreach (userr r in db.Database.SqlQuery<userr>(sssw, username, password))
                    {
                        userr cdd = new userr();
                        cdd.userid = r.userid;
                        cdd.loginId = r.loginId;
                        cdd.password = r.password;
                        cdd.userName = r.userName;
                        cdd.userSex = r.userSex;
                        cdd.email = r.email;
                        cdd.phone = r.phone;
                        cdd.userType = r.userType;
                        cdd.sign = r.sign;
                        cdd.headSculptureUrl = r.headSculptureUrl;
                        cdd.registationDate = r.registationDate;
                        cdd.userStateId = r.userStateId;
                        logge.Add(cdd);
                    }
                }
                //查询用户名与头像
                ViewData["logner"] = logge;
                    List<singer> singerDetails = new List<singer>();    //存入
                    using (musicDBEntities5 db = new musicDBEntities5())
                    {
                        // Loads the singer whose id comes from the route, defaulting to 1. No row
                        // gives an empty list and no error.
                        String s = string.Format("select * from singer where singerId={0} ", id);
                        foreach (singer r in db.Database.SqlQuery<singer>(s))
                        {
                            singer cddr = new singer();
                            cddr.singerId = r.singerId;
                            cddr.singerName = r.singerName;
                            cddr.accessCount = r.accessCount;
                            cddr.collectionCount = r.collectionCount;
                            cddr.areaId = r.areaId;
                            cddr.introduce = r.introduce;
                            cddr.birthday = r.birthday;
                            cddr.singerSex = r.singerSex;
                            cddr.photoUrl = r.photoUrl;
                            cddr.debutDate = r.debutDate;
                            cddr.singerStateId = r.singerStateId;
                            singerDetails.Add(cddr);
                        }
                    }
                    ViewBag.singerser = singerDetails;

                   List<Ranking> albumCounts = new List<Ranking>();    //存入
                    using (musicDBEntities5 db = new musicDBEntities5())
                    {
                        // COUNT(*) with no GROUP BY always returns exactly one row, and that row
                        // is 0 when the singer has no albums. The value is wrapped in
                        // Ranking.Score so the view can read it from a list.
                        String sss = string.Format("select count(*) ssr  from cd left join singer on cd.singerId=singer.singerId where singer.singerId={0} ", id);
                        foreach (int r in db.Database.SqlQuery<int>(sss))
                        {
                            Ranking cdd = new Ranking();
                            cdd.Score = r;
                            albumCounts.Add(cdd);
                        }
                    }
                    // It always holds a single Ranking, because the count query returns one row.
                    ViewBag.counttt = albumCounts;

                    List<cd> singerAlbums = new List<cd>();    //存入
                    using (musicDBEntities5 db = new musicDBEntities5())
                    {
                        // Lists every album with this singerId, in the order the database returns
                        // them.
                        String sss = string.Format("select * from cd where singerId={0}", id);
                        foreach (cd r in db.Database.SqlQuery<cd>(sss))
                        {
                            cd cddr = new cd();
                            cddr.CDId = r.CDId;
                            cddr.CDName = r.CDName;
                            cddr.coverUrl = r.coverUrl;
                            cddr.songCount = r.songCount;
                            cddr.publishDate = r.publishDate;
                            cddr.introduce = r.introduce;
                            cddr.singerId = r.singerId;
                            cddr.collectionCount = r.collectionCount;
                            cddr.CDstateId = r.CDstateId;
                            singerAlbums.Add(cddr);
                        }
                    }
                 // The singer page shows these albums through ViewBag.mofg. MusicZJ uses the same
                 // key for its single album.
                 ViewBag.mofg = singerAlbums;
                return View();
            }
        }
        /// <summary>
        /// ZHUANJI
        /// </summary>
        /// <returns></returns>
        public ActionResult MusicZJ(int? id = 1)
        {
            // The same cookie check as Index applies before the album page is built.
            userr hc = null;
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)  //获取Cookie值
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);
                using (musicDBEntities5 db = new musicDBEntities5()) //using语句结束自动关闭数据库连接
                {
                    // The lookup matches the decoded password, so a changed password fails here.
                    hc = db.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);
                }
            }
            if (hc == null)
            {
                zhuxiao();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");

            }
            else
            {
                //使用cookie查找对应的用户
                string username = Request.Cookies["name"].Value.ToString();
                string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
                List<userr> logge = new List<userr>();
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    String sssw = "select * from userr where email=@p0 and password=@p1";
                    // This fills the header user list through a parameterised query, as in Index.
                    foreach (userr r in db.Database.SqlQuery<userr>(sssw, username, password))
                    {
                        userr cdd = new userr();
                        cdd.userid = r.userid;
                        cdd.loginId = r.loginId;
                        cdd.password = r.password;
                        cdd.userName = r.userName;
                        cdd.userSex = r.userSex;
                        cdd.email = r.email;
                        cdd.phone = r.phone;
                        cdd.userType = r.userType;
                        cdd.sign = r.sign;
                        cdd.headSculptureUrl = r.headSculptureUrl;
                        cdd.registationDate = r.registationDate;
                        cdd.userStateId = r.userStateId;
                        logge.Add(cdd);
                    }
                }
                //查询用户名与头像
                ViewData["logner"] = logge;
                List<cd> albums = new List<cd>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // Returns the one album with this id, or nothing when no album has that id.
                    String s = string.Format("select * from cd where CDId={0}",id);
                    foreach (cd r in db.Database.SqlQuery<cd>(s))
                    {
                        cd cddr = new cd();
                        cddr.CDId = r.CDId;
                        cddr.CDName = r.CDName;
                        cddr.coverUrl = r.coverUrl;
                        cddr.songCount = r.songCount;
                        cddr.publishDate = r.publishDate;
                        cddr.introduce = r.introduce;
                        cddr.singerId = r.singerId;
                        cddr.collectionCount = r.collectionCount;
                        cddr.CDstateId = r.CDstateId;
                        albums.Add(cddr);
                    }
                }
                // Shares the ViewBag key mofg with MusicGS, and here it holds at most one album.
                ViewBag.mofg = albums;
                List<AlbumDetail> albumDetails = new List<AlbumDetail>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // The same album, this time joined to its singer so that the view also gets
                    // the singer's name and photo.
                    String ssw = string.Format("select * from cd left join singer on cd.singerId=singer.singerId where cd.CDId={0}",id);
                    foreach (AlbumDetail r in db.Database.SqlQuery<AlbumDetail>(ssw))
                    {
                        AlbumDetail cddr = new AlbumDetail();
                        cddr.CDId = r.CDId;
                        cddr.CDName = r.CDName;
                        cddr.songCount = r.songCount;
                        cddr.coverUrl = r.coverUrl;
                        cddr.publishDate = r.publishDate;
                        cddr.introduce = r.introduce;
                        cddr.singerId = r.singerId;
                        cddr.collectionCount = r.collectionCount;
                        cddr.CDstateId = r.CDstateId;
                        cddr.singerName = r.singerName;
                        // photoUrl is the singer's picture from the joined row.
                        cddr.photoUrl = r.photoUrl;
                        albumDetails.Add(cddr);
                    }
                }
                ViewBag.moert = albumDetails;
                List<AlbumDetail> albumSongs = new List<AlbumDetail>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // Lists the album's songs with their singers. Only the five fields copied
                    // below reach the view.
                    String ssr = string.Format("select  *  from (song left join singer on song.singerId=singer.singerId)left join cd on  cd.CDId =song.CDId where cd.CDId={0}",id);
                    foreach (AlbumDetail r in db.Database.SqlQuery<AlbumDetail>(ssr))
                    {
                        AlbumDetail cddr = new AlbumDetail();
                        cddr.cyricUrl = r.cyricUrl;
                        cddr.singerName = r.singerName;
                        cddr.songName = r.songName;
                        cddr.songId = r.songId;
                        cddr.singerId = r.singerId;
                        albumSongs.Add(cddr);
                    }
                }
                // The view reads these song rows as ViewBag.moaat.
                ViewBag.moaat = albumSongs;
                return View();
            }
        }
        #endregion


        #region Search页面
        /// <summary>
        /// 专辑
        /// </summary>
        /// <returns></returns>
        public ActionResult SelectZJ(int? page = 1)
        {
            // The GET search page lists every album before any search term is entered, after the
            // usual sign-in check.
            userr hc = null;
            //进入界面判断数据库cookie值（先验证是否为空）

            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)  //获取Cookie值
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);
                using (musicDBEntities5 db = new musicDBEntities5()) //using语句结束自动关闭数据库连接
                {
                    // Both cookies must decode and match a user row, or the request is redirected
                    // to logIn.
                    hc = db.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);
                }
            }
            if (hc == null)
            {
                zhuxiao();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");

            }
            else
            {
                //使用cookie查找对应的用户
                string username = Request.Cookies["name"].Value.ToString();
                string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
                List<userr> logge = new List<userr>();
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    String sssw = "select * from userr where email=@p0 and password=@p1";
                    // This fills the header user list as in Index.
                    foreach (userr r in db.Database.SqlQuery<userr>(sssw, username, password))
                    {
                        userr cdd = new userr();
                        cdd.userid = r.userid;
                        cdd.loginId = r.loginId;
                        cdd.password = r.password;
                        cdd.userName = r.userName;
                        cdd.userSex = r.userSex;
                        cdd.email = r.email;
                        cdd.phone = r.phone;
                        cdd.userType = r.userType;
                        cdd.sign = r.sign;
                        cdd.headSculptureUrl = r.headSculptureUrl;
                        cdd.registationDate = r.registationDate;
                        cdd.userStateId = r.userStateId;
                        logge.Add(cdd);
                    }
                }
                //查询用户名与头像
                ViewData["logner"] = logge;

                List<AlbumDetail> foundAlbums = new List<AlbumDetail>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // All albums with their singer names are loaded into memory, and paging
                    // happens afterwards in C#.
                    String ssr = string.Format("select * from cd left join singer on cd.singerId=singer.singerId");
                    foreach (AlbumDetail r in db.Database.SqlQuery<AlbumDetail>(ssr))
                    {
                        AlbumDetail cddr = new AlbumDetail();
                        cddr.CDId = r.CDId;
                        cddr.coverUrl = r.coverUrl;
                        cddr.CDName = r.CDName;
                        cddr.singerName = r.singerName;
                        cddr.singerId= r.singerId;
                        foundAlbums.Add(cddr);
                    }
                }
                // page is null only when explicitly sent empty, and ?? turns that into 1.
                // PagedList rejects page numbers below 1, and a page past the end comes back
                // empty.
                int pageNumber = page ?? 1;
                // Ten per page, so page 3 holds items 21 to 30 of the loaded list.
                IPagedList<AlbumDetail> pagedAlbums = foundAlbums.ToPagedList(pageNumber, 10);
                // Only pagedAlbums is set; the other paged properties of myPagedList keep their
                // default values.
                myPagedList model = new myPagedList();
                model.pagedAlbums = pagedAlbums;
                return View(model);
            }
        }
        /// <summary>
        /// 提交专辑查询
        /// </summary>
        /// <param name="stu"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SelectZJ(cd stu, int? page = 1)
        {
            // The POST search repeats the sign-in check before filtering albums by name.
            userr hc = null;
            //进入界面判断数据库cookie值（先验证是否为空）

            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)  //获取Cookie值
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);
                using (musicDBEntities5 db = new musicDBEntities5()) //using语句结束自动关闭数据库连接
                {
                    hc = db.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);
                }
            }
            if (hc == null)
            {
                zhuxiao();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");

            }
            else
            {
                //使用cookie查找对应的用户
                string username = Request.Cookies["name"].Value.ToString();
                string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
                List<userr> logge = new List<userr>();
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    String sssw = "select * from userr where email=@p0 and password=@p1";
                    // This fills the header user list as in Index.
                    foreach (userr r in db.Database.SqlQuery<userr>(sssw, username, password))
                    {
                        userr cdd = new userr();
                        cdd.userid = r.userid;
                        cdd.loginId = r.loginId;
                        cdd.password = r.password;
                        cdd.userName = r.userName;
                        cdd.userSex = r.userSex;
                        cdd.email = r.email;
                        cdd.phone = r.phone;
                        cdd.userType = r.userType;
                        cdd.sign = r.sign;
                        cdd.headSculptureUrl = r.headSculptureUrl;
                        cdd.registationDate = r.registationDate;
                        cdd.userStateId = r.userStateId;
                        logge.Add(cdd);
                    }
                }
                //查询用户名与头像
                ViewData["logner"] = logge;

                List<AlbumDetail> foundAlbums = new List<AlbumDetail>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // The term is bound as @p0 and wrapped in % on both sides, so it matches album
                    // names that contain it anywhere. Any % or _ typed by the user also act as
                    // LIKE wildcards.
                    String ssr = "select * from cd left join singer on cd.singerId=singer.singerId where cd.CDName like '%'+@p0+'%'";
                    // A null name becomes "", and LIKE '%%' matches every album whose CDName is
                    // not null, so an empty search lists everything.
                    foreach (AlbumDetail r in db.Database.SqlQuery<AlbumDetail>(ssr, stu.CDName ?? ""))
                    {
                        AlbumDetail cddr = new AlbumDetail();
                        cddr.CDId = r.CDId;
                        cddr.coverUrl = r.coverUrl;
                        cddr.CDName = r.CDName;
                        cddr.singerId = r.singerId;
                        cddr.singerName = r.singerName;
                        foundAlbums.Add(cddr);
                    }
                }
                int pageNumber = page ?? 1;
                // Results are paged in memory, ten per page, as in the GET action.
                IPagedList<AlbumDetail> pagedAlbums = foundAlbums.ToPagedList(pageNumber, 10);
                myPagedList model = new myPagedList();
                model.pagedAlbums = pagedAlbums;
                return View(model);
            }
        }

        /// <summary>
        /// 歌手
        /// </summary>
        /// <returns></returns>
        public ActionResult SelectGS(int? page = 1)
        {
            // The GET singer list, shown after the usual sign-in check.
            userr hc = null;
            //进入界面判断数据库cookie值（先验证是否为空）

            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)  //获取Cookie值
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);
                using (musicDBEntities5 db = new musicDBEntities5()) //using语句结束自动关闭数据库连接
                {
                    // A null result sends the request to the sign-out redirect below.
                    hc = db.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);
                }
            }
            if (hc == null)
            {
                zhuxiao();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");

            }
            else
            {
                //使用cookie查找对应的用户
                string username = Request.Cookies["name"].Value.ToString();
                string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
                List<userr> logge = new List<userr>();
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    String sssw = "select * from userr where email=@p0 and password=@p1";
                    // This fills the header user list as in Index.
                    foreach (userr r in db.Database.SqlQuery<userr>(sssw, username, password))
                    {
                        userr cdd = new userr();
                        cdd.userid = r.userid;
                        cdd.loginId = r.loginId;
                        cdd.password = r.password;
                        cdd.userName = r.userName;
                        cdd.userSex = r.userSex;
                        cdd.email = r.email;
                        cdd.phone = r.phone;
                        cdd.userType = r.userType;
                        cdd.sign = r.sign;
                        cdd.headSculptureUrl = r.headSculptureUrl;
                        cdd.registationDate = r.registationDate;
                        cdd.userStateId = r.userStateId;
                        logge.Add(cdd);
                    }
                }
                //查询用户名与头像
                ViewData["logner"] = logge;
                List<singer> foundSingers = new List<singer>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // Loads all singers, but only the id, name and photo are kept.
                    String ssr = string.Format("select * from singer ");
                    foreach (singer r in db.Database.SqlQuery<singer>(ssr))
                    {
                        singer cddr = new singer();
                        cddr.singerId = r.singerId;
                        cddr.singerName = r.singerName;
                        cddr.photoUrl = r.photoUrl;
                        foundSingers.Add(cddr);
                    }
                }
                    int pageNumber = page ?? 1;
                    // This page holds four singers, against ten in the POST search. For example,
                    // nine singers fill pages 1 and 2 with four each and leave one on page 3.
                    IPagedList<singer> pagedSingers = foundSingers.ToPagedList(pageNumber, 4);
                    myPagedList model = new myPagedList();
                    model.pagedSingers = pagedSingers;
                    return View(model);
                
            }
        }

        /// <summary>
        /// 提交歌手查询
        /// </summary>
        /// <param name="stu"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SelectGS(singer stu, int? page = 1)
        {
            // The POST singer search, gated by the same cookie check.
            userr hc = null;
            //进入界面判断数据库cookie值（先验证是否为空）

            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)  //获取Cookie值
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);
                using (musicDBEntities5 db = new musicDBEntities5()) //using语句结束自动关闭数据库连接
                {
                    hc = db.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);
                }
            }
            if (hc == null)
            {
                zhuxiao();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");

            }
            else
            {
                //使用cookie查找对应的用户
                string username = Request.Cookies["name"].Value.ToString();
                string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
                List<userr> logge = new List<userr>();
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    String sssw = "select * from userr where email=@p0 and password=@p1";
                    // This fills the header user list as in Index.
                    foreach (userr r in db.Database.SqlQuery<userr>(sssw, username, password))
                    {
                        userr cdd = new userr();
                        cdd.userid = r.userid;
                        cdd.loginId = r.loginId;
                        cdd.password = r.password;
                        cdd.userName = r.userName;
                        cdd.userSex = r.userSex;
                        cdd.email = r.email;
                        cdd.phone = r.phone;
                        cdd.userType = r.userType;
                        cdd.sign = r.sign;
                        cdd.headSculptureUrl = r.headSculptureUrl;
                        cdd.registationDate = r.registationDate;
                        cdd.userStateId = r.userStateId;
                        logge.Add(cdd);
                    }
                }
                //查询用户名与头像
                ViewData["logner"] = logge;
                List<singer> foundSingers = new List<singer>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // A contains-match on singerName through a bound parameter; an empty or null
                    // term matches every singer with a non-null name.
                    String ssr = "select * from singer where singerName like '%'+@p0+'%'";
                    foreach (singer r in db.Database.SqlQuery<singer>(ssr, stu.singerName ?? ""))
                    {
                        singer cddr = new singer();
                        cddr.singerId = r.singerId;
                        cddr.singerName = r.singerName;
                        cddr.photoUrl = r.photoUrl;
                        foundSingers.Add(cddr);
                    }
                }
                int pageNumber = page ?? 1;
                // Ten results per page, so switching from the GET list to a search changes the
                // page size from four to ten.
                IPagedList<singer> pagedSingers = foundSingers.ToPagedList(pageNumber, 10);
                myPagedList model = new myPagedList();
                model.pagedSingers = pagedSingers;
                return View(model);
            }
        }

        /// <summary>
        /// 歌曲
        /// </summary>
        /// <param name="page"></param>
        /// <returns></returns>
        public ActionResult SelectMUSIC(int? page = 1)
        {
            // The GET song list, shown after the usual sign-in check.
            userr hc = null;
            //进入界面判断数据库cookie值（先验证是否为空）

            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)  //获取Cookie值
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);
                using (musicDBEntities5 db = new musicDBEntities5()) //using语句结束自动关闭数据库连接
                {
                    hc = db.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);
                }
            }
            if (hc == null)
            {
                zhuxiao();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");

            }
            else
            {
                //使用cookie查找对应的用户
                string username = Request.Cookies["name"].Value.ToString();
                string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
                List<userr> logge = new List<userr>();
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    String sssw = "select * from userr where email=@p0 and password=@p1";
                    // This fills the header user list as in Index.
                    foreach (userr r in db.Database.SqlQuery<userr>(sssw, username, password))
                    {
                        userr cdd = new userr();
                        cdd.userid = r.userid;
                        cdd.loginId = r.loginId;
                        cdd.password = r.password;
                        cdd.userName = r.userName;
                        cdd.userSex = r.userSex;
                        cdd.email = r.email;
                        cdd.phone = r.phone;
                        cdd.userType = r.userType;
                        cdd.sign = r.sign;
                        cdd.headSculptureUrl = r.headSculptureUrl;
                        cdd.registationDate = r.registationDate;
                        cdd.userStateId = r.userStateId;
                        logge.Add(cdd);
                    }
                }
                //查询用户名与头像
                ViewData["logner"] = logge;

                List<songs> foundSongs = new List<songs>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // Every song with its singer, where songs with no singer keep a null
                    // singerName.
                    String ssr = string.Format("select * from song left join singer on song.singerId=singer.singerId  ");
                    foreach (songs r in db.Database.SqlQuery<songs>(ssr))
                    {
                        songs cddr = new songs();
                        cddr.songId = r.songId;
                        cddr.cyricUrl = r.cyricUrl;
                        cddr.songName = r.songName;
                        cddr.singerId = r.singerId;
                        //歌手
                        cddr.singerName = r.singerName;
                        foundSongs.Add(cddr);
                    }
                }
                int pageNumber = page ?? 1;
                // Ten songs per page, sliced from the full in-memory list.
                IPagedList<songs> pagedSongs = foundSongs.ToPagedList(pageNumber, 10);
                myPagedList model = new myPagedList();
                model.pagedSongs = pagedSongs;
                return View(model);
            }
        }
        /// <summary>
        /// 提交歌曲查询
        /// </summary>
        /// <param name="stu"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SelectMUSIC(song stu, int? page = 1)
        {
            // The POST song search starts with the same cookie check.
            userr hc = null;
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)  //获取Cookie值
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);
                using (musicDBEntities5 db = new musicDBEntities5()) //using语句结束自动关闭数据库连接
                {
                    hc = db.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);
                }
            }
            if (hc == null)
            {
                zhuxiao();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");

            }
            else
            {
                //使用cookie查找对应的用户
                string username = Request.Cookies["name"].Value.ToString();
                string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
                List<userr> logge = new List<userr>();
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    String sssw = "select * from userr where email=@p0 and password=@p1";
                    // This fills the header user list as in Index.
                    foreach (userr r in db.Database.SqlQuery<userr>(sssw, username, password))
                    {
                        userr cdd = new userr();
                        cdd.userid = r.userid;
                        cdd.loginId = r.loginId;
                        cdd.password = r.password;
                        cdd.userName = r.userName;
                        cdd.userSex = r.userSex;
                        cdd.email = r.email;
                        cdd.phone = r.phone;
                        cdd.userType = r.userType;
                        cdd.sign = r.sign;
                        cdd.headSculptureUrl = r.headSculptureUrl;
                        cdd.registationDate = r.registationDate;
                        cdd.userStateId = r.userStateId;
                        logge.Add(cdd);
                    }
                }
                //查询用户名与头像
                ViewData["logner"] = logge;

                List<songs> foundSongs = new List<songs>();    //存入
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    // songName is matched as a contains-search through @p0, and a null term
                    // becomes "" and lists every song with a non-null name.
                    String ssr = "select * from song left join singer on song.singerId=singer.singerId where songName like '%'+@p0+'%' ";
                    foreach (songs r in db.Database.SqlQuery<songs>(ssr, stu.songName ?? ""))
                    {
                        songs cddr = new songs();
                        cddr.songId = r.songId;
                        cddr.cyricUrl = r.cyricUrl;
                        cddr.songName = r.songName;
                        cddr.singerId = r.singerId;
                        //歌手
                        cddr.singerName = r.singerName;
                        foundSongs.Add(cddr);
                    }
                }
                int pageNumber = page ?? 1;
                // Ten per page, the same size as the unfiltered GET list.
                IPagedList<songs> pagedSongs = foundSongs.ToPagedList(pageNumber, 10);
                myPagedList model = new myPagedList();
                model.pagedSongs = pagedSongs;
                return View(model);
            }
        }

        /// <summary>
        /// The GET playlist page. pai defaults to 1 and lei to 0, and both defaults apply only when
        /// the query string omits them.
        /// </summary>
        public ActionResult playlistDetails(int? pai = 1, int? lei = 0, int? page = 1)
        {
            // Opening this page resets the shared type filter and sort choice to 0, so the next
            // POST or gedanchaxun call starts from no saved state unless it passes its own values.
            Session["zzp"] = 0;
            Session["pa"] = 0;
            // It stays 0 unless the header query below finds a row, and the check after the loop
            // relies on that.
            int userid = 0;
            userr hc = null;
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)  //获取Cookie值
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);
                using (musicDBEntities5 db = new musicDBEntities5()) //using语句结束自动关闭数据库连接
                {
                    hc = db.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);
                }
            }
            if (hc == null)
            {
                zhuxiao();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");

            }
            else
            {
                
                //使用cookie查找对应的用户
                string username = Request.Cookies["name"].Value.ToString();
                string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
                List<userr> logge = new List<userr>();
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    String sssw = "select * from userr where email=@p0 and password=@p1";
                    foreach (userr r in db.Database.SqlQuery<userr>(sssw, username, password))
                    {
                        userr cdd = new userr();
                        cdd.userid = r.userid;
                        cdd.loginId = r.loginId;
                        cdd.password = r.password;
                        cdd.userName = r.userName;
                        cdd.userSex = r.userSex;
                        cdd.email = r.email;
                        cdd.phone = r.phone;
                        cdd.userType = r.userType;
                        cdd.sign = r.sign;
                        cdd.headSculptureUrl = r.headSculptureUrl;
                        cdd.registationDate = r.registationDate;
                        cdd.userStateId = r.userStateId;
                        // Holds the id of the last row returned; for a single matching user this
                        // is that user's id.
                        userid = r.userid;
                        logge.Add(cdd);
                    }
                }
                //查询用户名与头像
                ViewData["logner"] = logge;
                // Reached when the earlier check found a user but this raw query returned no row,
                // or when the stored id is 0.
                if (userid == 0)
                {
                    return Content("<script>alert('检测到登录出了问题，请您重新登录，或联系技术服务'); window.location.href = '/dayByDay/logIn';</script>");
                }
                else
                {
                    List<type> playlistTypes = new List<type>();    //存入
                    using (musicDBEntities5 db = new musicDBEntities5())
                    {
                        // Every playlist type is loaded so the view can offer them as filter
                        // choices.
                        String ssr = string.Format("select * from type");
                        foreach (type r in db.Database.SqlQuery<type>(ssr))
                        {
                            type cddr = new type();
                            cddr.typeId = r.typeId;
                            cddr.typeName = r.typeName;
                            playlistTypes.Add(cddr);
                        }
                    }
                    // The type choices are passed to the view under ViewData["leix"].
                    ViewData["leix"] = playlistTypes;
                    List<Ranking> sst = new List<Ranking>();
                    Ranking strs = new Ranking();
                    // Ranking is reused as a carrier: Score holds the type choice (lei) and Rank
                    // holds the sort choice (pai). A plain GET gives Score 0 and Rank 1.
                    strs.Score  = lei ?? default(int);
                    strs.Rank =  pai ?? default(int);
                    sst.Add(strs);
                    // The view reads the current filter and sort back from ViewData["ssrt"].
                    ViewData["ssrt"] = sst;
                    List<songlists> foundPlaylists = new List<songlists>();    //存入
                    using (musicDBEntities5 db = new musicDBEntities5())
                    {
                        // The list is always ordered by accessCount ascending, whatever pai and
                        // lei hold; they reach the view only through ViewData["ssrt"]. The inner
                        // joins leave out playlists whose type or user row does not exist.
                        String ssr = string.Format("select * from songlist a inner join type b on a.typeId=b.typeId inner join userr c on a.userid=c.userid order by a.accessCount asc ");
                        foreach (songlists r in db.Database.SqlQuery<songlists>(ssr))
                        {
                            songlists cddr = new songlists();
                            cddr.songListId = r.songListId;
                            cddr.userid = r.userid;
                            cddr.songListName = r.songListName;
                            cddr.typeId = r.typeId;
                            cddr.accessCount = r.accessCount;
                            cddr.introduce = r.introduce;
                            cddr.collectionCount = r.collectionCount;
                            cddr.tags = r.tags;
                            cddr.songListStateId = r.songListStateId;
                            cddr.songlistimg = r.songlistimg;
                            cddr.songlistTime = r.songlistTime;
                            cddr.typeName = r.typeName;
                            cddr.userName = r.userName;
                            foundPlaylists.Add(cddr);
                        }
                    }
                    int pageNumber = page ?? 1;
                    // Ten playlists per page, sliced in memory after all of them are loaded.
                    IPagedList<songlists> pagedPlaylists = foundPlaylists.ToPagedList(pageNumber, 10);
                    myPagedList model = new myPagedList();
                    model.pagedPlaylists = pagedPlaylists;
                    return View(model);
                }
            }
        }

        /// <summary>
        /// Accepts the search form. Unlike the GET action, it keeps earlier filter and sort choices
        /// through Session instead of resetting them.
        /// </summary>
        [HttpPost]
        public ActionResult playlistDetails(songlist stu,int? pai = 0, int? lei = 0, int? page = 1)
        {
            // Stays 0 until the header query finds a row, and the check after the loop relies on
            // that.
            int userid = 0;
            userr hc = null;
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)  //获取Cookie值
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);
                using (musicDBEntities5 db = new musicDBEntities5()) //using语句结束自动关闭数据库连接
                {
                    // The decoded password must still match the stored one for the page to load.
                    hc = db.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);
                }
            }
            if (hc == null)
            {
                zhuxiao();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");

            }
            else
            {

                //使用cookie查找对应的用户
                string username = Request.Cookies["name"].Value.ToString();
                string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
                List<userr> logge = new List<userr>();
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    String sssw = "select * from userr where email=@p0 and password=@p1";
                    foreach (userr r in db.Database.SqlQuery<userr>(sssw, username, password))
                    {
                        userr cdd = new userr();
                        cdd.userid = r.userid;
                        cdd.loginId = r.loginId;
                        cdd.password = r.password;
                        cdd.userName = r.userName;
                        cdd.userSex = r.userSex;
                        cdd.email = r.email;
                        cdd.phone = r.phone;
                        cdd.userType = r.userType;
                        cdd.sign = r.sign;
                        cdd.headSculptureUrl = r.headSculptureUrl;
                        cdd.registationDate = r.registationDate;
                        cdd.userStateId = r.userStateId;
                        // Records the matched user's id for the userid == 0 check below.
                        userid = r.userid;
                        logge.Add(cdd);
                    }
                }
                //查询用户名与头像
                ViewData["logner"] = logge;
                // A zero id sends the user back to logIn with a different message from the
                // cookie-failure case.
                if (userid == 0)
                {
                    return Content("<script>alert('检测到登录出了问题，请您重新登录，或联系技术服务'); window.location.href = '/dayByDay/logIn';</script>");
                }
                else
                {
                    List<type> playlistTypes = new List<type>();    //存入
                    using (musicDBEntities5 db = new musicDBEntities5())
                    {
                        // The type list is reloaded on every request so that the filter choices
                        // are current.
                        String ssr = string.Format("select * from type");
                        foreach (type r in db.Database.SqlQuery<type>(ssr))
                        {
                            type cddr = new type();
                            cddr.typeId = r.typeId;
                            cddr.typeName = r.typeName;
                            playlistTypes.Add(cddr);
                        }
                    }
                    ViewData["leix"] = playlistTypes;
                    // A null from the form counts as 0, meaning "no new choice".
                    int leid = lei ?? default(int);
                    int paid = pai ?? default(int);
                    if (leid == 0)
                    {
                        // 0 means "keep the last type". Convert.ToInt32 turns a missing Session
                        // value into 0, which means no type filter.
                        leid = Convert.ToInt32(Session["zzp"]);
                    }
                    else {
                        // 25 acts as the "all types" choice. It clears the saved filter, so later
                        // posts with lei=0 also show every type. For example, lei=3 saves 3, a
                        // later lei=0 reuses 3, and lei=25 returns to 0.
                        if (leid == 25)
                        {
                            leid = 0;
                            Session["zzp"] = 0;
                        }
                        else
                        {
                            // Any other non-zero type is remembered for the following requests.
                            Session["zzp"] = leid;
                        }
                    }
                    // As with the type, 0 means "keep the last sort". There is no value that
                    // clears it, only values that replace it.
                    if (paid == 0)
                    {
                        paid = Convert.ToInt32(Session["pa"]);
                    }
                    else {
                        // The sort choice is saved in Session["pa"], and the POST handler and
                        // gedanchaxun both read it back.
                        Session["pa"] =paid;
                    }


                    List<Ranking> sst = new List<Ranking>();
                    Ranking strs = new Ranking();
                    // Both values are read back from Session after the updates, so the view sees
                    // the effective filter and sort and not the raw parameters.
                    strs.Score = Convert.ToInt32(Session["zzp"]);
                    strs.Rank = Convert.ToInt32(Session["pa"]);
                    sst.Add(strs);
                    ViewData["ssrt"] = sst;
                    List<songlists> foundPlaylists = new List<songlists>();    //存入
                    using (musicDBEntities5 db = new musicDBEntities5())
                    {
                        String ssr = ""; 
                        // With no type filter, the sort alone picks the query: 1 orders by
                        // accessCount, 2 by songlistTime, and any other value, including 0 when
                        // nothing is saved, by collectionCount, all descending.
                        if (leid == 0)
                        {
                            if (paid == 1)
                            {
                                ssr = "select * from songlist a inner join type b on a.typeId=b.typeId inner join userr c on a.userid=c.userid where a.songListName like '%'+@p0+'%' " +
                                " order by a.accessCount desc ";
                            }
                            else if (paid == 2)
                            {
                                ssr = "select * from songlist a inner join type b on a.typeId=b.typeId inner join userr c on a.userid=c.userid where a.songListName like '%'+@p0+'%' " +
                               " order by a.songlistTime desc ";
                            }
                            else {
                                ssr = "select * from songlist a inner join type b on a.typeId=b.typeId inner join userr c on a.userid=c.userid " +
                               " where a.songListName like '%'+@p0+'%' " +
                                " order by a.collectionCount desc";
                            }
                        }
                        else
                        {
                            if (paid == 1)
                            {
                                // string.Format replaces only {0} with the integer type id, and
                                // leaves '%'+@p0+'%' for the bound name parameter.
                                ssr = string.Format("select * from songlist a inner join type b on a.typeId=b.typeId inner join userr c on a.userid=c.userid where a.songListName like '%'+@p0+'%' and a.typeId=" +
                                "{0} order by a.accessCount desc ",leid );
                            }
                            else if (paid == 2)
                            {
                                // Sort 2 with a type filter: the newest playlists first.
                                ssr = string.Format("select * from songlist a inner join type b on a.typeId=b.typeId inner join userr c on a.userid=c.userid where a.songListName like '%'+@p0+'%' and a.typeId=" +
                               "{0} order by a.songlistTime desc  ",leid );
                            }
                            else
                            {
                                // Every other sort value with a type filter orders by
                                // collectionCount.
                                ssr = string.Format("select * from songlist a inner join type b on a.typeId=b.typeId inner join userr c on a.userid=c.userid where a.songListName like '%'+@p0+'%' and a.typeId=" +
                               "{0} order by a.collectionCount desc ", leid);
                            }
                        }
                        // A null playlist name becomes "", so with no search term only the type
                        // and sort choices narrow the list.
                        foreach (songlists r in db.Database.SqlQuery<songlists>(ssr, stu.songListName ?? ""))
                        {
                            songlists cddr = new songlists();
                            cddr.songListId = r.songListId;
                            cddr.userid = r.userid;
                            cddr.songListName = r.songListName;
                            cddr.typeId = r.typeId;
                            cddr.accessCount = r.accessCount;
                            cddr.introduce = r.introduce;
                            cddr.collectionCount = r.collectionCount;
                            cddr.tags = r.tags;
                            cddr.songListStateId = r.songListStateId;
                            cddr.songlistimg = r.songlistimg;
                            cddr.songlistTime = r.songlistTime;
                            cddr.typeName = r.typeName;
                            cddr.userName = r.userName;
                            foundPlaylists.Add(cddr);
                        }
                    }
                    int pageNumber = page ?? 1;
                    // Paging is done in memory at ten per page; the page number is not kept in
                    // Session.
                    IPagedList<songlists> pagedPlaylists = foundPlaylists.ToPagedList(pageNumber, 10);
                    myPagedList model = new myPagedList();
                    model.pagedPlaylists = pagedPlaylists;
                    return View(model);
                }
            }
        }
        #endregion
        /// <summary>
        /// Shares the filter and sort logic of the POST playlistDetails action but carries no
        /// HttpPost attribute, so it also answers GET requests such as paging links. It does not
        /// reset Session, so the saved type and sort carry over.
        /// </summary>
        public ActionResult gedanchaxun(songlist stu, int? pai = 0, int? lei = 0, int? page = 1)
        {
            // Stays 0 unless the header query returns a row.
            int userid = 0;
            userr hc = null;
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)  //获取Cookie值
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);
                using (musicDBEntities5 db = new musicDBEntities5()) //using语句结束自动关闭数据库连接
                {
                    // The same cookie match decides whether this action continues or redirects to
                    // logIn.
                    hc = db.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);
                }
            }
            if (hc == null)
            {
                zhuxiao();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");

            }
            else
            {

                //使用cookie查找对应的用户
                string username = Request.Cookies["name"].Value.ToString();
                string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
                List<userr> logge = new List<userr>();
                using (musicDBEntities5 db = new musicDBEntities5())
                {
                    String sssw = "select * from userr where email=@p0 and password=@p1";
                    foreach (userr r in db.Database.SqlQuery<userr>(sssw, username, password))
                    {
                        userr cdd = new userr();
                        cdd.userid = r.userid;
                        cdd.loginId = r.loginId;
                        cdd.password = r.password;
                        cdd.userName = r.userName;
                        cdd.userSex = r.userSex;
                        cdd.email = r.email;
                        cdd.phone = r.phone;
                        cdd.userType = r.userType;
                        cdd.sign = r.sign;
                        cdd.headSculptureUrl = r.headSculptureUrl;
                        cdd.registationDate = r.registationDate;
                        cdd.userStateId = r.userStateId;
                        // Captured for the zero-id check that follows.
                        userid = r.userid;
                        logge.Add(cdd);
                    }
                }
                //查询用户名与头像
                ViewData["logner"] = logge;
                // A zero id leads to the same logIn redirect message as in playlistDetails.
                if (userid == 0)
                {
                    return Content("<script>alert('检测到登录出了问题，请您重新登录，或联系技术服务'); window.location.href = '/dayByDay/logIn';</script>");
                }
                else
                {
                    List<type> playlistTypes = new List<type>();    //存入
                    using (musicDBEntities5 db = new musicDBEntities5())
                    {
                        // Loads the type choices for the filter list again.
                        String ssr = string.Format("select * from type");
                        foreach (type r in db.Database.SqlQuery<type>(ssr))
                        {
                            type cddr = new type();
                            cddr.typeId = r.typeId;
                            cddr.typeName = r.typeName;
                            playlistTypes.Add(cddr);
                        }
                    }
                    ViewData["leix"] = playlistTypes;
                    // A missing lei or pai from the query string counts as 0, which means "reuse
                    // the saved choice".
                    int leid = lei ?? default(int);
                    int paid = pai ?? default(int);
                    if (leid == 0)
                    {
                        // An unset Session value converts to 0, so the first visit shows every
                        // type.
                        leid = Convert.ToInt32(Session["zzp"]);
                    }
                    else
                    {
                        // 25 clears the saved type filter just as in the POST action, so the two
                        // stay in step.
                        if (leid == 25)
                        {
                            leid = 0;
                            Session["zzp"] = 0;
                        }
                        else
                        {
                            // Any other type number is saved in Session for later requests.
                            Session["zzp"] = leid;
                        }
                    }
                    if (paid == 0)
                    {
                        // The sort falls back to the saved choice, so paging links that omit pai
                        // keep the order.
                        paid = Convert.ToInt32(Session["pa"]);
                    }
                    else
                    {
                        // A non-zero sort replaces the saved one.
                        Session["pa"] = paid;
                    }


                    List<Ranking> sst = new List<Ranking>();
                    Ranking strs = new Ranking();
                    // Score and Rank are read from Session after the updates, as in the POST
                    // action, so the view marks the effective choices.
                    strs.Score = Convert.ToInt32(Session["zzp"]);
                    strs.Rank = Convert.ToInt32(Session["pa"]);
                    sst.Add(strs);
                    ViewData["ssrt"] = sst;
                    List<songlists> foundPlaylists = new List<songlists>();    //存入
                    using (musicDBEntities5 db = new musicDBEntities5())
                    {
                        String ssr = "";
                        // With no type filter the query picks only the sort: 1 accessCount, 2
                        // songlistTime, otherwise collectionCount.
                        if (leid == 0)
                        {
                            if (paid == 1)
                            {
                                ssr = "select * from songlist a inner join type b on a.typeId=b.typeId inner join userr c on a.userid=c.userid where a.songListName like '%'+@p0+'%' " +
                                " order by a.accessCount desc ";
                            }
                            else if (paid == 2)
                            {
                                ssr = "select * from songlist a inner join type b on a.typeId=b.typeId inner join userr c on a.userid=c.userid where a.songListName like '%'+@p0+'%' " +
                               " order by a.songlistTime desc ";
                            }
                            else
                            {
                                ssr = "select * from songlist a inner join type b on a.typeId=b.typeId inner join userr c on a.userid=c.userid " +
                               " where a.songListName like '%'+@p0+'%' " +
                                " order by a.collectionCount desc";
                            }
                        }
                        else
                        {
                            if (paid == 1)
                            {
                                // The integer type id is formatted into the SQL text, while the
                                // name stays a bound parameter.
                                ssr = string.Format("select * from songlist a inner join type b on a.typeId=b.typeId inner join userr c on a.userid=c.userid where a.songListName like '%'+@p0+'%' and a.typeId=" +
                                "{0} order by a.accessCount desc ", leid);
                            }
                            else if (paid == 2)
                            {
                                ssr = string.Format("select * from songlist a inner join type b on a.typeId=b.typeId inner join userr c on a.userid=c.userid where a.songListName like '%'+@p0+'%' and a.typeId=" +
                               "{0} order by a.songlistTime desc  ", leid);
                            }
                            else
                            {
                                ssr = string.Format("select * from songlist a inner join type b on a.typeId=b.typeId inner join userr c on a.userid=c.userid where a.songListName like '%'+@p0+'%' and a.typeId=" +
                               "{0} order by a.collectionCount desc ", leid);
                            }
                        }
                        // The name term comes from the query string or form as songListName, and a
                        // null name lists every playlist the type filter allows.
                        foreach (songlists r in db.Database.SqlQuery<songlists>(ssr, stu.songListName ?? ""))
                        {
                            songlists cddr = new songlists();
                            cddr.songListId = r.songListId;
                            cddr.userid = r.userid;
                            cddr.songListName = r.songListName;
                            cddr.typeId = r.typeId;
                            cddr.accessCount = r.accessCount;
                            cddr.introduce = r.introduce;
                            cddr.collectionCount = r.collectionCount;
                            cddr.tags = r.tags;
                            cddr.songListStateId = r.songListStateId;
                            cddr.songlistimg = r.songlistimg;
                            cddr.songlistTime = r.songlistTime;
                            cddr.typeName = r.typeName;
                            cddr.userName = r.userName;
                            foundPlaylists.Add(cddr);
                        }
                    }
                    int pageNumber = page ?? 1;
                    // Page size is ten. For example, 25 matches give pages of 10, 10 and 5, and
                    // page 4 comes back empty.
                    IPagedList<songlists> pagedPlaylists = foundPlaylists.ToPagedList(pageNumber, 10);
                    myPagedList model = new myPagedList();
                    model.pagedPlaylists = pagedPlaylists;
                    return View(model);
                }
            }
        }
    }
}
