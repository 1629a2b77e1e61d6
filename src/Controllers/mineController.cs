/*
 * Serves the signed-in user's personal area: their own playlists, favourited playlists and albums,
 * and followed singers, plus creating, editing and deleting playlists, removing songs from them
 * and favouriting a playlist. Every action except Index, Logout and the AddPlaylist form first
 * compares the "name" cookie with a userr email and the "word" cookie, passed through
 * WordCookie.Unprotect, with its password. When nothing matches, the action expires both cookies
 * through Logout and returns a script that sends the browser to the login page. The read pages run
 * raw SQL through Entity Framework, copy each row into new model objects and hand the lists to
 * views under ViewData and ViewBag keys. Write actions open a new context for each step and judge
 * success by the row count that SaveChanges returns.
 */
using MVC__音乐.Models;
using PagedList;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace MVC__音乐.Controllers
{
    /// <summary>
    /// Each database step opens and disposes its own musicDBEntities5 context. No entity or
    /// change-tracking state carries over from one step to the next, so an entity read in one block
    /// cannot be saved through another.
    /// </summary>
    public class mineController : Controller
    {
        // GET: mine
        public ActionResult Index()
        {
            // Renders the default view with no data and makes no login check.
            return View();
        }



        //退出登录
        public ActionResult Logout()
        {
            //清除cookies
            Response.Cookies["name"].Expires = DateTime.Now.AddSeconds(-1);
            // Setting Expires one second in the past makes the browser drop both cookies. Indexing
            // Response.Cookies adds the cookie to the response even when the request did not carry
            // it, so the expiry is sent either way.
            Response.Cookies["word"].Expires = DateTime.Now.AddSeconds(-1);
            // Returns a script rather than a redirect result so the browser shows the alert before
            // loading /dayByDay/Index. When other actions call Logout they ignore this result and
            // rely only on the cookie expiry it sets.
            return Content("<script>alert('已退出账号！！'); window.location.href = '/dayByDay/Index';</script>");
        }

        //当前登录的用户，cookie不对时注销登录并返回null
        private userr loginUser()
        {
            // Stays null unless both cookies are present and a userr row matches the cookie email
            // and the unprotected password exactly.
            userr users = null;
            if (Request.Cookies["name"] != null && Request.Cookies["word"] != null)
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                // The word cookie holds the password in a wrapped form, and only the value
                // returned by WordCookie.Unprotect is compared with the password column.
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);
                using (musicDBEntities5 contxt = new musicDBEntities5())
                {
                    users = contxt.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);
                }
            }
            // A missing cookie and a failed lookup are handled the same way: both cookies are
            // expired so the next request starts logged out. Callers still have to return their
            // own response when this method gives null.
            if (users == null)
            {
                Logout();
            }
            return users;
        }

        //歌单是否是这个用户自己的
        private bool ownsPlaylist(userr users, int? songListId)
        {
            // True only when one songlist row has both the given id and the caller's userid. A
            // playlist that does not exist and one owned by someone else both give false, so
            // callers cannot tell these cases apart.
            using (musicDBEntities5 contxt = new musicDBEntities5())
            {
                return contxt.songlist.Any(m => m.songListId == songListId && m.userid == users.userid);
            }
        }

        //我的主页
        public ActionResult myHomePage()
        {
            //获取userid
            int userid = 0;
            // Login check: users stays null when either cookie is missing, and the branch below
            // treats that the same as a failed lookup.
            userr users = null;
            // Missing cookies skip the lookup entirely and leave users null.
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);

                //实例化实体类
                using (musicDBEntities5 contxt = new musicDBEntities5())
                {
                    users = contxt.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);

                }
            }
            // Logout is called only for its cookie expiry. The alert script returned on the next
            // line is what the browser actually receives.
            if (users == null)
            {
                //注销登录
                Logout();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");
            }
            else
            {
        

                // Both cookies are certain to exist here, because users can be non-null only when
                // the lookup above ran.
                string username = Request.Cookies["name"].Value.ToString();
                string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
                List<userr> listlogner = new List<userr>();
                using (musicDBEntities5 contxt = new musicDBEntities5())
                {
                    // The {0} and {1} placeholders are sent to SqlQuery as separate parameter
                    // values rather than spliced into the text. The results become userr objects
                    // that the context does not track.
                    string sql = "select * from userr where email={0} and password={1}";

                    DbRawSqlQuery<userr> listStus = contxt.Database.SqlQuery<userr>(sql, username, password);

                    // Each row is copied into a new userr. If more than one row matched,
                    // listlogner holds them all and userid ends up as the id of the last row.
                    foreach (var item in listStus)
                    {
                        userr userNew = new userr();
                        userNew.userid = item.userid;
                        userNew.loginId = item.loginId;
                        userNew.password = item.password;
                        userNew.userName = item.userName;
                        userNew.userSex = item.userSex;
                        userNew.email = item.email;
                        userNew.phone = item.phone;
                        userNew.userType = item.userType;
                        userNew.sign = item.sign;
                        userNew.headSculptureUrl = item.headSculptureUrl;
                        userNew.registationDate = item.registationDate;
                        userNew.userStateId = item.userStateId;
                        userid = item.userid;
                        listlogner.Add(userNew);
                    }
                }

                // The user's details are stored under ViewData key "logner" as a list rather than
                // as a single object.
                ViewData["logner"] = listlogner;

                // userid stays 0 only when the raw query returned no rows, for example when the
                // user's row changed between the two lookups. The page is then refused instead of
                // rendering without a user.
                if (userid == 0)
                {
                    return Content("<script>alert('检测到登录出了问题，请您重新登录，或联系技术服务'); window.location.href = '/dayByDay/logIn';</script>");
                }

                //我的歌单
                List<songlist> playlists = new List<songlist>();
                using (musicDBEntities5 context = new musicDBEntities5())
                {
                    // userid is an int, so string.Format can only place digits into this query
                    // text.
                    string sql = string.Format("select  *  from songlist where userid={0}", userid);

                    DbRawSqlQuery<songlist> listStus = context.Database.SqlQuery<songlist>(sql);

                    // The query has no ORDER BY, so the playlists reach ViewBag.stulist in
                    // whatever order the database returns them.
                    foreach (var item in listStus)
                    {
                        songlist stu = new songlist();
                        stu.songListId = item.songListId;
                        stu.userid = item.userid;
                        stu.songListName = item.songListName;
                        stu.typeId = item.typeId;
                        stu.introduce = item.introduce;
                        stu.collectionCount = item.collectionCount;
                        stu.tags = item.tags;
                        stu.songListStateId = item.songListStateId;
                        stu.accessCount = item.accessCount;
                        stu.songlistimg = item.songlistimg;
                        playlists.Add(stu);
                    }
                }


                ViewBag.stulist = playlists;

                //歌单下的歌曲数
                List<songListWithSongs> songCounts = new List<songListWithSongs>();
                using (musicDBEntities5 context5 = new musicDBEntities5())
                {
                    // Counts songs for every playlist in the table, not only this user's. For
                    // example, link rows (5,a), (5,b) and (7,c) give {5: 2} and {7: 1}. A playlist
                    // with no songs gets no entry at all rather than a zero.
                    string sql3 = "select songListId,count(songListId) count from songListWithSong GROUP BY songListId  ";

                    DbRawSqlQuery<songListWithSongs> listStus3 = context5.Database.SqlQuery<songListWithSongs>(sql3);

                    foreach (var item in listStus3)
                    {
                        songListWithSongs songCount = new songListWithSongs();
                        songCount.songListId = item.songListId;
                        songCount.count = item.count;
                        songCounts.Add(songCount);
                    }
                }


                // ViewBag.ssrtt pairs each songListId with its song count.
                ViewBag.ssrtt = songCounts;



                return View();
            
            }
        }

        //歌单详情页
        public ActionResult playlistDetails(int? id = 1)
        {
            // Shows one playlist to any signed-in user, whoever owns it, and id defaults to 1 when
            // the request gives none. The login check and the copy of the user's details follow
            // the same steps as myHomePage.
            userr users = null;
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);

                //实例化实体类
                using (musicDBEntities5 contxt = new musicDBEntities5())
                {
                    users = contxt.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);

                }
            }
            if (users == null)
            {
                //注销登录
                Logout();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");
            }


            string username = Request.Cookies["name"].Value.ToString();
            string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
            List<userr> listlogner = new List<userr>();
            using (musicDBEntities5 contxt = new musicDBEntities5())
            {
                string sql = "select * from userr where email={0} and password={1}";

                DbRawSqlQuery<userr> listStus = contxt.Database.SqlQuery<userr>(sql, username, password);

                foreach (var item in listStus)
                {
                    userr userNew = new userr();
                    userNew.userid = item.userid;
                    userNew.loginId = item.loginId;
                    userNew.password = item.password;
                    userNew.userName = item.userName;
                    userNew.userSex = item.userSex;
                    userNew.email = item.email;
                    userNew.phone = item.phone;
                    userNew.userType = item.userType;
                    userNew.sign = item.sign;
                    userNew.headSculptureUrl = item.headSculptureUrl;
                    userNew.registationDate = item.registationDate;
                    userNew.userStateId = item.userStateId;

                    listlogner.Add(userNew);
                }
            }

            ViewData["logner"] = listlogner;


            List<songlists> playlists = new List<songlists>();
            using (musicDBEntities5 context = new musicDBEntities5())
            {
                // Joins the owner's userr row, so each songlists item also carries the owner's
                // userName and headSculptureUrl. If id matches no playlist, the list is empty.
                string sql = string.Format("select * from userr join songlist on userr.userid=songlist.userid where songlist.songListId={0}", id);

                DbRawSqlQuery<songlists> listStus = context.Database.SqlQuery<songlists>(sql);

                foreach (var item in listStus)
                {
                    songlists stu = new songlists();
                    stu.songListId = item.songListId;
                    stu.userid = item.userid;
                    stu.songListName = item.songListName;
                    stu.typeId = item.typeId;
                    stu.introduce = item.introduce;
                    stu.collectionCount = item.collectionCount;
                    stu.tags = item.tags;
                    stu.songListStateId = item.songListStateId;
                    stu.accessCount = item.accessCount;
                    stu.songlistimg = item.songlistimg;
                    stu.userName = item.userName;
                    stu.headSculptureUrl = item.headSculptureUrl;
                    playlists.Add(stu);
                }
            }

            ViewBag.stulist = playlists;


            List<gedan> playlistSongs = new List<gedan>();
            using (musicDBEntities5 context = new musicDBEntities5())
            {
                // The inner joins drop any link whose songId has no song row and any song whose
                // singerId has no singer row. ViewBag.selcct can therefore hold fewer songs than
                // the count in ssrtt for the same playlist.
                string sql2 = string.Format("select * from songlist a inner join songListWithSong b on a.songListId=b.songListId inner join song c on b.songId=c.songId inner join singer d on c.singerId=d.singerId where a.songListId={0}", id);

                DbRawSqlQuery<gedan> listStus2 = context.Database.SqlQuery<gedan>(sql2);

                foreach (var item in listStus2)
                {
                    // Only the singer name, song id, song name and playlist id are kept for each
                    // row.
                    gedan playlistSong = new gedan();
                    playlistSong.singerName = item.singerName;
                    playlistSong.songId = item.songId;
                    playlistSong.songName = item.songName;
                    playlistSong.songListId = item.songListId;
                    playlistSongs.Add(playlistSong);
                }
            }

            ViewBag.selcct = playlistSongs;


            List<songListWithSongs> songCounts = new List<songListWithSongs>();
            using (musicDBEntities5 context5 = new musicDBEntities5())
            {
                // These are the same all-playlist song counts that myHomePage builds.
                string sql3 = "select songListId,count(songListId) count from songListWithSong GROUP BY songListId  ";

                DbRawSqlQuery<songListWithSongs> listStus3 = context5.Database.SqlQuery<songListWithSongs>(sql3);

                foreach (var item in listStus3)
                {
                    songListWithSongs songCount = new songListWithSongs();
                    songCount.songListId = item.songListId;
                    songCount.count = item.count;
                    songCounts.Add(songCount);
                }
            }


            ViewBag.ssrtt = songCounts;

            return View();
        }

        //添加歌单
        public ActionResult AddPlaylist()
        {
            // Shows the creation form. Only the post below requires a login; this form does not.
            return View();
        }
        /// <summary>
        /// Receives the form-bound songlist. Fields not set below come from model binding, while
        /// the owner, the counters, the state and the image are set here.
        /// </summary>
        [HttpPost]
        public ActionResult AddPlaylist(songlist sst)
        {
            userr users = null;
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);

                //实例化实体类
                using (musicDBEntities5 contxt = new musicDBEntities5())
                {
                    users = contxt.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);

                }
            }
            if (users == null)
            {
                //注销登录
                Logout();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");
            }



            string username = Request.Cookies["name"].Value.ToString();
            string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
            List<userr> listlogner = new List<userr>();
            using (musicDBEntities5 contxt = new musicDBEntities5())
            {
                string sql = "select * from userr where email={0} and password={1}";

                DbRawSqlQuery<userr> listStus = contxt.Database.SqlQuery<userr>(sql, username, password);

                foreach (var item in listStus)
                {
                    userr userNew = new userr();
                    userNew.userid = item.userid;
                    userNew.loginId = item.loginId;
                    userNew.password = item.password;
                    userNew.userName = item.userName;
                    userNew.userSex = item.userSex;
                    userNew.email = item.email;
                    userNew.phone = item.phone;
                    userNew.userType = item.userType;
                    userNew.sign = item.sign;
                    userNew.headSculptureUrl = item.headSculptureUrl;
                    userNew.registationDate = item.registationDate;
                    userNew.userStateId = item.userStateId;

                    listlogner.Add(userNew);
                    // sst.userid takes the id of each matching row in turn, so the last row wins.
                    // With no rows it keeps its bound value.
                    sst.userid = userNew.userid;
                }
            }

            ViewData["logner"] = listlogner;



            // A new playlist starts with accessCount and collectionCount of 1, state id 1 and a
            // fixed default image path relative to the site root.
            sst.accessCount = 1;
            sst.collectionCount = 1;
            sst.songListStateId = 1;
            sst.songlistimg = "Models/myPlaylist/img/tiantian.jpg";



            //添加操作
            int i = 0;
            using (musicDBEntities5 context = new musicDBEntities5())
            {
                context.songlist.Add(sst);
                // SaveChanges returns the number of rows written, so any value above 0 means the
                // insert reached the database.
                i = context.SaveChanges();



            }
            if (i > 0)
            {
                // The script reloads the page in the window that opened this one, then closes the
                // current window.
                return Content("<script> window.opener.location.href=window.opener.location.href;window.close();</script>");
            }
            else
            {
                // On failure the browser goes back to the home page instead of reopening the form.
                return Content("<script>alert('添加失败！！'); window.location.href = '/mine/myHomePage';</script>");
            }
        }

        //我收藏的歌单
        public ActionResult myFavorites()
        {
            // userid is filled from the raw user query below and becomes the key for the
            // favourites join.
            int userid = 0;
            userr users = null;
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);

                //实例化实体类
                using (musicDBEntities5 contxt = new musicDBEntities5())
                {
                    users = contxt.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);

                }
            }
            if (users == null)
            {
                //注销登录
                Logout();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");
            }


            string username = Request.Cookies["name"].Value.ToString();
            string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
            List<userr> listlogner = new List<userr>();
            using (musicDBEntities5 contxt = new musicDBEntities5())
            {
                string sql = "select * from userr where email={0} and password={1}";

                DbRawSqlQuery<userr> listStus = contxt.Database.SqlQuery<userr>(sql, username, password);

                foreach (var item in listStus)
                {
                    userr userNew = new userr();
                    userNew.userid = item.userid;
                    userNew.loginId = item.loginId;
                    userNew.password = item.password;
                    userNew.userName = item.userName;
                    userNew.userSex = item.userSex;
                    userNew.email = item.email;
                    userNew.phone = item.phone;
                    userNew.userType = item.userType;
                    userNew.sign = item.sign;
                    userNew.headSculptureUrl = item.headSculptureUrl;
                    userNew.registationDate = item.registationDate;
                    userNew.userStateId = item.userStateId;
                    userid = item.userid;
                    listlogner.Add(userNew);
                }
            }

            ViewData["logner"] = listlogner;

            if (userid == 0)
            {
                return Content("<script>alert('检测到登录出了问题，请您重新登录，或联系技术服务'); window.location.href = '/dayByDay/logIn';</script>");
            }

            //返回我收藏的歌单的数据集合
            List<userWithSongLists> playlists = new List<userWithSongLists>();
            using (musicDBEntities5 context5 = new musicDBEntities5())
            {
                // Starts from this user's userWithSongList rows, so each favourited playlist
                // appears once per favourite row. A favourite that points at a missing playlist
                // drops out of the inner join.
                string sql3 = string.Format("select * from userr a inner join userWithSongList b on a.userid=b.userid inner join songlist c on b.songListId=c.songListId where b.userid={0}", userid);

                DbRawSqlQuery<userWithSongLists> listStus3 = context5.Database.SqlQuery<userWithSongLists>(sql3);

                foreach (var item in listStus3)
                {
                    // Only songlist columns are copied. The joined user columns are read but not
                    // kept.
                    userWithSongLists playlist = new userWithSongLists();
                    playlist.songListId = item.songListId;
                    playlist.userid = item.userid;
                    playlist.songListName = item.songListName;
                    playlist.typeId = item.typeId;
                    playlist.introduce = item.introduce;
                    playlist.collectionCount = item.collectionCount;
                    playlist.tags = item.tags;
                    playlist.songListStateId = item.songListStateId;
                    playlist.accessCount = item.accessCount;
                    playlist.songlistimg = item.songlistimg;
                    playlists.Add(playlist);
                }
            }

            ViewBag.stulist = playlists;

            //查询收藏的歌单下的歌曲数量
            List<songListWithSongs> songCounts = new List<songListWithSongs>();
            using (musicDBEntities5 context5 = new musicDBEntities5())
            {
                // The counts cover all playlists. A favourited playlist has an entry only if it
                // contains at least one song.
                string sql3 = "select songListId,count(songListId) count from songListWithSong GROUP BY songListId  ";

                DbRawSqlQuery<songListWithSongs> listStus3 = context5.Database.SqlQuery<songListWithSongs>(sql3);

                foreach (var item in listStus3)
                {
                    songListWithSongs songCount = new songListWithSongs();
                    songCount.songListId = item.songListId;
                    songCount.count = item.count;
                    songCounts.Add(songCount);
                }
            }

            ViewBag.ssrtt = songCounts;


            return View();
        }


        //我收藏的专辑
        public ActionResult myFavoriteAlbum()
        {
            // Same login check and copy of user details as myHomePage, followed by the user's
            // favourited albums.
            int userid = 0;
            userr users = null;
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);

                //实例化实体类
                using (musicDBEntities5 contxt = new musicDBEntities5())
                {
                    users = contxt.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);

                }
            }
            if (users == null)
            {
                //注销登录
                Logout();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");
            }


            string username = Request.Cookies["name"].Value.ToString();
            string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
            List<userr> listlogner = new List<userr>();
            using (musicDBEntities5 contxt = new musicDBEntities5())
            {
                string sql = "select * from userr where email={0} and password={1}";

                DbRawSqlQuery<userr> listStus = contxt.Database.SqlQuery<userr>(sql, username, password);

                foreach (var item in listStus)
                {
                    userr userNew = new userr();
                    userNew.userid = item.userid;
                    userNew.loginId = item.loginId;
                    userNew.password = item.password;
                    userNew.userName = item.userName;
                    userNew.userSex = item.userSex;
                    userNew.email = item.email;
                    userNew.phone = item.phone;
                    userNew.userType = item.userType;
                    userNew.sign = item.sign;
                    userNew.headSculptureUrl = item.headSculptureUrl;
                    userNew.registationDate = item.registationDate;
                    userNew.userStateId = item.userStateId;
                    userid = item.userid;
                    listlogner.Add(userNew);
                }
            }

            ViewData["logner"] = listlogner;

            if (userid == 0)
            {
                return Content("<script>alert('检测到登录出了问题，请您重新登录，或联系技术服务'); window.location.href = '/dayByDay/logIn';</script>");
            }

            //查出我收藏的专辑的信息
            List<AlbumDetail> listcds = new List<AlbumDetail>();
            using (musicDBEntities5 context = new musicDBEntities5())
            {
                // Albums come from this user's userWithCD links joined to cd and singer. An album
                // whose singerId matches no singer row is left out.
                string sql = string.Format("select * from cd a inner join userWithCD b on a.CDId=b.CDId inner join singer c on a.singerId=c.singerId where b.userid={0}", userid);

                DbRawSqlQuery<AlbumDetail> listStus = context.Database.SqlQuery<AlbumDetail>(sql);

                foreach (var item in listStus)
                {
                    // Only the id, singer name, album name, song count and cover URL are copied
                    // into AlbumDetail.
                    AlbumDetail stu = new AlbumDetail();
                    stu.CDId = item.CDId;
                    stu.singerName = item.singerName;
                    stu.CDName = item.CDName;
                    stu.songCount = item.songCount;
                    stu.coverUrl = item.coverUrl;
                    listcds.Add(stu);
                }
            }

            // No song-count list is set here, because songCount is read from the joined row
            // itself.
            ViewBag.stulist = listcds;


            return View();
        }


        //我关注的歌手
        public ActionResult myFocus(int? page=1)
        {
            // page defaults to 1 and goes to PagedList below, which shows four followed singers
            // per page.
            int userid = 0;
            userr users = null;
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);

                //实例化实体类
                using (musicDBEntities5 contxt = new musicDBEntities5())
                {
                    users = contxt.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);

                }
            }
            if (users == null)
            {
                //注销登录
                Logout();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");
            }


            string username = Request.Cookies["name"].Value.ToString();
            string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
            List<userr> listlogner = new List<userr>();
            using (musicDBEntities5 contxt = new musicDBEntities5())
            {
                string sql = "select * from userr where email={0} and password={1}";

                DbRawSqlQuery<userr> listStus = contxt.Database.SqlQuery<userr>(sql, username, password);

                foreach (var item in listStus)
                {
                    userr userNew = new userr();
                    userNew.userid = item.userid;
                    userNew.loginId = item.loginId;
                    userNew.password = item.password;
                    userNew.userName = item.userName;
                    userNew.userSex = item.userSex;
                    userNew.email = item.email;
                    userNew.phone = item.phone;
                    userNew.userType = item.userType;
                    userNew.sign = item.sign;
                    userNew.headSculptureUrl = item.headSculptureUrl;
                    userNew.registationDate = item.registationDate;
                    userNew.userStateId = item.userStateId;
                    userid = item.userid;
                    listlogner.Add(userNew);
                }
            }

            ViewData["logner"] = listlogner;

            if (userid == 0)
            {
                return Content("<script>alert('检测到登录出了问题，请您重新登录，或联系技术服务'); window.location.href = '/dayByDay/logIn';</script>");
            }


            //查出我关注的歌手的信息
            List<singers> listsingers = new List<singers>();
            using (musicDBEntities5 context = new musicDBEntities5())
            {
                // Singers are also joined to area, so a followed singer whose areaId matches no
                // area row is not shown.
                string sql = string.Format("select * from singer a inner join userWithSinger b on a.singerId=b.singerId inner join area c on a.areaId=c.areaId where b.userid={0}", userid);

                DbRawSqlQuery<singers> listStus = context.Database.SqlQuery<singers>(sql);

                foreach (var item in listStus)
                {
                    // All matching singers are loaded first and paged in memory afterwards, so the
                    // database query does not depend on page.
                    singers stu = new singers();
                    stu.singerId = item.singerId;
                    stu.singerName = item.singerName;
                    stu.photoUrl = item.photoUrl;
                    listsingers.Add(stu);
                }
            }


            // A null page becomes 1. With 10 followed singers and four per page, page 1 holds
            // singers 1 to 4, page 2 holds 5 to 8 and page 3 holds 9 and 10. PagedList expects a
            // page number of 1 or more.
            int pageNumber = page ?? 1;
            var pagedFollowedSingers = listsingers.ToPagedList(pageNumber, 4);

            //实例化帮助类
            myPagedList model = new myPagedList();
            // The paged list reaches the view as a property of the myPagedList model, not through
            // ViewBag.
            model.pagedFollowedSingers = pagedFollowedSingers;
            return View(model);
        }

        //我听过的
        public ActionResult SCtian()
        {
            // Only checks the login and loads the user's details into ViewData["logner"]; this
            // action passes the view no other data.
            int userid = 0;
            userr users = null;
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);

                //实例化实体类
                using (musicDBEntities5 contxt = new musicDBEntities5())
                {
                    users = contxt.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);

                }
            }
            if (users == null)
            {
                //注销登录
                Logout();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");
            }


            string username = Request.Cookies["name"].Value.ToString();
            string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
            List<userr> listlogner = new List<userr>();
            using (musicDBEntities5 contxt = new musicDBEntities5())
            {
                string sql = "select * from userr where email={0} and password={1}";

                DbRawSqlQuery<userr> listStus = contxt.Database.SqlQuery<userr>(sql, username, password);

                foreach (var item in listStus)
                {
                    userr userNew = new userr();
                    userNew.userid = item.userid;
                    userNew.loginId = item.loginId;
                    userNew.password = item.password;
                    userNew.userName = item.userName;
                    userNew.userSex = item.userSex;
                    userNew.email = item.email;
                    userNew.phone = item.phone;
                    userNew.userType = item.userType;
                    userNew.sign = item.sign;
                    userNew.headSculptureUrl = item.headSculptureUrl;
                    userNew.registationDate = item.registationDate;
                    userNew.userStateId = item.userStateId;
                    userid = item.userid;
                    listlogner.Add(userNew);
                }
            }

            ViewData["logner"] = listlogner;

            if (userid == 0)
            {
                return Content("<script>alert('检测到登录出了问题，请您重新登录，或联系技术服务'); window.location.href = '/dayByDay/logIn';</script>");
            }


            return View();
        }

        //删除歌单
        public ActionResult deletePlaylist(int? id = 1)
        {
            // loginUser already expires the cookies on failure, so this branch only needs to
            // return the alert.
            userr users = loginUser();
            if (users == null)
            {
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");
            }
            //只能删除自己的歌单
            if (!ownsPlaylist(users, id))
            {
                // A playlist the user does not own and an id that does not exist both stop here
                // with the same failure alert, before anything is deleted.
                return Content("<script>alert('删除失败！！'); window.location.href = '/mine/myHomePage';</script>");
            }

            //查询带有当前歌单的歌曲这是单中间表数量
            int i = 0;
            // i holds the playlist delete count, j the result of the last link delete, and m the
            // number of links counted first.
            int j = 0;
            int m = 0;
            using (musicDBEntities5 context = new musicDBEntities5())
            {
                // count without GROUP BY returns exactly one row even when no links exist, so m is
                // read as 0 for an empty playlist.
                string sql = string.Format("select count(songListId) count from songListWithSong where songListId={0}", id);

                DbRawSqlQuery<songListWithSongs> listStus = context.Database.SqlQuery<songListWithSongs>(sql);

                foreach (var item in listStus)
                {
                    m = item.count;
                }
            }

            //删除相关歌单的所有歌曲
            for (int ii = 0; ii < m; ii++)
            {
                // Each pass opens a new context and removes the first link still present for this
                // playlist, so m passes remove m links. For example, three songs give m = 3 and
                // three single-row deletes, each saving 1.
                using (musicDBEntities5 context = new musicDBEntities5())
                {
                    //删除所有中间表信息
                    songListWithSong link = context.songListWithSong.FirstOrDefault(mm => mm.songListId == id);

                    context.songListWithSong.Remove(link);


                    // j keeps only the count from the last pass.
                    j = context.SaveChanges();

                }
            }


            //删除我的歌单
            using (musicDBEntities5 contxt = new musicDBEntities5())
            {
                //删除
                songlist playlist = contxt.songlist.FirstOrDefault(mm => mm.songListId == id);

                // The playlist row is removed only after all of its song links have been deleted.
                contxt.songlist.Remove(playlist);

                i = contxt.SaveChanges();

            }

            // Success requires the playlist delete to write a row and, when links existed, the
            // last link delete to write one as well. An empty playlist (m = 0) succeeds on i
            // alone.
            if (i > 0 && (j > 0 || m == 0))
            {
                return Content("<script>alert('删除成功！！'); window.location.href = '/mine/myHomePage';</script>");
            }
            else
            {
                return Content("<script>alert('删除失败！！'); window.location.href = '/mine/myHomePage';</script>");
            }
        }

        // 编辑歌单
        public ActionResult editPlaylist(int? id = 1)
        {
            // Fills the edit form with the full type list for the category choice and the current
            // playlist's fields. Unlike the post below, this action does not check ownership.
            int userid = 0;
            userr users = null;
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);

                //实例化实体类
                using (musicDBEntities5 contxt = new musicDBEntities5())
                {
                    users = contxt.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);

                }
            }
            if (users == null)
            {
                //注销登录
                Logout();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");
            }

            string username = Request.Cookies["name"].Value.ToString();
            string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
            List<userr> listlogner = new List<userr>();
            using (musicDBEntities5 contxt = new musicDBEntities5())
            {
                string sql = "select * from userr where email={0} and password={1}";

                DbRawSqlQuery<userr> listStus = contxt.Database.SqlQuery<userr>(sql, username, password);

                foreach (var item in listStus)
                {
                    userr userNew = new userr();
                    userNew.userid = item.userid;
                    userNew.loginId = item.loginId;
                    userNew.password = item.password;
                    userNew.userName = item.userName;
                    userNew.userSex = item.userSex;
                    userNew.email = item.email;
                    userNew.phone = item.phone;
                    userNew.userType = item.userType;
                    userNew.sign = item.sign;
                    userNew.headSculptureUrl = item.headSculptureUrl;
                    userNew.registationDate = item.registationDate;
                    userNew.userStateId = item.userStateId;
                    userid = item.userid;
                    listlogner.Add(userNew);
                }
            }

            ViewData["logner"] = listlogner;

            if (userid == 0)
            {
                return Content("<script>alert('检测到登录出了问题，请您重新登录，或联系技术服务'); window.location.href = '/dayByDay/logIn';</script>");
            }


            //查询所有分类
            List<type> typesOfs = new List<type>();
            using (musicDBEntities5 context = new musicDBEntities5())
            {
                string sql = string.Format("select * from type");


                DbRawSqlQuery<type> listStus3 = context.Database.SqlQuery<type>(sql);

                foreach (var item in listStus3)
                {
                    // Only typeId and typeName are copied into each option.
                    type playlistType = new type();
                    playlistType.typeId = item.typeId;
                    playlistType.typeName = item.typeName;
                    typesOfs.Add(playlistType);
                }
            }

            // 将“分类”列表传给页面
            ViewData["typesOfs"] = typesOfs;

            //当前歌单信息
            List<songlists> playlists = new List<songlists>();
            using (musicDBEntities5 context = new musicDBEntities5())
            {
                // Only the songlist table is read, so these items carry no owner name or avatar.
                // songlistTime is copied here, which the other pages do not copy.
                string sql = string.Format("select * from songlist where songListId={0}", id);

                DbRawSqlQuery<songlists> listStus = context.Database.SqlQuery<songlists>(sql);

                foreach (var item in listStus)
                {
                    songlists stu = new songlists();
                    stu.songListId = item.songListId;
                    stu.userid = item.userid;
                    stu.songListName = item.songListName;
                    stu.typeId = item.typeId;
                    stu.introduce = item.introduce;
                    stu.tags = item.tags;
                    stu.songListStateId = item.songListStateId;
                    stu.songlistimg = item.songlistimg;
                    stu.songlistTime = item.songlistTime;
                    playlists.Add(stu);
                }
            }

            // Stored as a list under ViewData["selcct"]; the list is empty when id matches
            // nothing.
            ViewData["selcct"] = playlists;


            return View();
        }
        /// <summary>
        /// Applies the edit form. stu carries the bound fields, including songListId, and img is
        /// the optional uploaded cover. Ownership is checked before any file is written.
        /// </summary>
        [HttpPost]
        public ActionResult editPlaylist(HttpPostedFileBase img, songlists stu)
        {
            userr users = loginUser();
            if (users == null)
            {
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");
            }
            //只能修改自己的歌单
            if (!ownsPlaylist(users, stu.songListId))
            {
                // The redirect carries no id, so the edit form reopens with its default id of 1.
                return Content("<script>alert('修改失败！！'); window.location.href = '/mine/editPlaylist';</script>");
            }

            //执行图片上传操作
            if (img != null)
            {
                //只收图片，以新的文件名保存，不覆盖已有的文件
                string extension = Path.GetExtension(img.FileName).ToLower();
                // Extensions are compared in lower case, so "Cover.PNG" passes as ".png". A file
                // with no extension gives an empty string, which is not in the list and is
                // refused.
                if (!new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp" }.Contains(extension))
                {
                    return Content("<script>alert('修改失败！！'); window.location.href = '/mine/editPlaylist';</script>");
                }
                // ToString("N") gives 32 hex digits without hyphens, so each upload gets a new
                // name such as 32 characters plus ".png" and never replaces an existing file.
                string fileName = Guid.NewGuid().ToString("N") + extension;
                //获取当前应用程序在服务器上的物理文件系统路径
                string path = Server.MapPath("~") + "/Models/myPlaylist/img/" + fileName;
                //保存文件到本地
                img.SaveAs(path);

                // The stored path is relative to the site root and points at the folder the file
                // was saved into. Without an upload, songlistimg keeps whatever the form posted,
                // and that value is written below.
                stu.songlistimg = "Models/myPlaylist/img/" + fileName;

            }

            
            //修改操作
            int i = 0;
            using (musicDBEntities5 contxt = new musicDBEntities5())
            {
                //查询id
               songlist playlist = contxt.songlist.FirstOrDefault(m => m.songListId == stu.songListId);

                //修改
                playlist.songListName = stu.songListName;
                // All six fields are overwritten from the form, so a field missing from the post
                // is saved as null.
                playlist.songlistimg = stu.songlistimg;
                playlist.introduce = stu.introduce;
                playlist.tags = stu.tags;
                playlist.typeId = stu.typeId;
                playlist.songListStateId = stu.songListStateId;
                // Entity Framework writes only when some value differs from what was loaded.
                // Submitting the form unchanged therefore makes SaveChanges return 0 and takes the
                // failure branch.
                i = contxt.SaveChanges();

            }

            if(i>0)
            {
                return Content("<script>alert('修改成功！！'); window.location.href = '/mine/myHomePage';</script>");
            }
            else
            {
                return Content("<script>alert('修改失败！！'); window.location.href = '/mine/editPlaylist';</script>");
            }
        }



        // 删除歌单里的歌曲
        public ActionResult deleteSong(int id, int songListId)
        {
            // Removes one song from one playlist: id is the songId and songListId is the playlist.
            // Both are non-nullable, so the request must supply them.
            userr users = loginUser();
            if (users == null)
            {
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");
            }
            //只能删除自己歌单里的歌曲
            if (!ownsPlaylist(users, songListId))
            {
                // The replies from this action after the login check are bare alert scripts with
                // no redirect.
                return Content("<script>alert('删除失败！！')</script>");
            }

            int i = 0;
  
                using (musicDBEntities5 contxt = new musicDBEntities5())
                {
                //通过songId和歌单id查询数据---查询
                songListWithSong link = contxt.songListWithSong.FirstOrDefault(m => m.songId == id && m.songListId == songListId);
                    //删除
                    if (link != null)
                    {
                        // When no link matches, nothing is removed and SaveChanges returns 0,
                        // which reports failure. Deleting the same song a second time therefore
                        // fails.
                        contxt.songListWithSong.Remove(link);
                    }
                //保存
                i= contxt.SaveChanges();
                }

                // i is 1 when the single link row was removed.
                if (i > 0)
                    return Content("<script>alert('删除成功！！')</script>");
                else
                    return Content("<script>alert('删除失败！！')</script>");
            
           
        }


        //收藏歌单
        public ActionResult collectionOfPlaylists(int ids)
        {
            // Adds a playlist id to the signed-in user's favourites. Success returns the bare text
            // "true" and failures return alert scripts, so the response text is the only signal of
            // the outcome.
            int userid = 0;
            userr users = null;
            if (Request.Cookies["name"] == null || Request.Cookies["word"] == null)
            {

            }
            else
            {
                string usernames = Request.Cookies["name"].Value.ToString();
                string passwords = WordCookie.Unprotect(Request.Cookies["word"].Value);

                //实例化实体类
                using (musicDBEntities5 contxt = new musicDBEntities5())
                {
                    users = contxt.userr.FirstOrDefault(m => m.email == usernames && m.password == passwords);

                }
            }
            if (users == null)
            {
                //注销登录
                Logout();
                return Content("<script>alert('您已修改密码，或其他原因请重新登录'); window.location.href = '/dayByDay/logIn';</script>");
            }


            string username = Request.Cookies["name"].Value.ToString();
            string password = WordCookie.Unprotect(Request.Cookies["word"].Value);
            List<userr> listlogner = new List<userr>();
            using (musicDBEntities5 contxt = new musicDBEntities5())
            {
                string sql = "select * from userr where email={0} and password={1}";

                DbRawSqlQuery<userr> listStus = contxt.Database.SqlQuery<userr>(sql, username, password);

                foreach (var item in listStus)
                {
                    userr userNew = new userr();
                    userNew.userid = item.userid;
                    userNew.loginId = item.loginId;
                    userNew.password = item.password;
                    userNew.userName = item.userName;
                    userNew.userSex = item.userSex;
                    userNew.email = item.email;
                    userNew.phone = item.phone;
                    userNew.userType = item.userType;
                    userNew.sign = item.sign;
                    userNew.headSculptureUrl = item.headSculptureUrl;
                    userNew.registationDate = item.registationDate;
                    userNew.userStateId = item.userStateId;
                    userid = item.userid;
                    listlogner.Add(userNew);
                }
            }

            ViewData["logner"] = listlogner;

            if (userid == 0)
            {
                return Content("<script>alert('检测到登录出了问题，请您重新登录，或联系技术服务'); window.location.href = '/dayByDay/logIn';</script>");
            }


            // The timestamp is taken once, before the existence check, and becomes collectionDate.
            var date = DateTime.Now;


            //查询该条数据是否存在
            userWithSongList stu = null;
            using (musicDBEntities5 context5 = new musicDBEntities5())
            {
                // The single & between two bools acts as a plain logical AND here, so a row
                // matches only when both the user and the playlist match. Neither whether ids
                // exists nor who owns it is checked.
                stu = context5.userWithSongList.FirstOrDefault(m => m.userId == userid&m.songListId==ids);

             

            }

            // A link is inserted only when none exists yet, so a repeated request for the same
            // playlist gets the "already favourited" alert instead of adding a second row.
            if (stu == null)
            {
                int i = 0;
                //收藏
                using (musicDBEntities5 contxt = new musicDBEntities5())
                {
                    userWithSongList link = new userWithSongList();
                    link.userId = userid;
                    link.songListId = ids;
                    link.collectionDate = date;
                    contxt.userWithSongList.Add(link);

                    i = contxt.SaveChanges();

                }


                if (i > 0)
                {
                    // The plain "true" is the only reply from this action that is not a script.
                    return Content("true");
                }
                else
                {
                    return Content("<script>alert('收藏失败！！')</script>");
                }

            }
            else
            {
                return Content("<script>alert('您已收藏过')</script>");
            }


        }
    }
}
