using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MVC__音乐.Controllers;
using MVC__音乐.Models;
using Xunit;

namespace MusicSite.Tests
{
    public class MineTests : Site
    {
        /// <summary>
        /// Popup pages answer with this: reload the page that opened them, then close.
        /// </summary>
        private const string Reload = "<script> window.opener.location.href=window.opener.location.href;window.close();</script>";

        /// <summary>
        /// An upload with only a file name. SaveAs writes "png" so a new file can be told from a
        /// kept one.
        /// </summary>
        private class Upload : HttpPostedFileBase
        {
            private readonly string name;
            public Upload(string name) { this.name = name; }
            public override string FileName { get { return name; } }
            public override void SaveAs(string filename) { File.WriteAllText(filename, "png"); }
        }

        /// <summary>
        /// Single throws if the list id is missing from the counts or appears twice.
        /// </summary>
        private static int Count(List<songListWithSongs> counts, int songListId)
        {
            return counts.Single(c => c.songListId == songListId).count;
        }

        [Fact]
        public void PlainPagesAreViews()
        {
            Assert.IsType<ViewResult>(Open(new mineController()).Index());
            Assert.IsType<ViewResult>(Open(new APIController()).Index());
            Assert.IsType<ViewResult>(Open(new mineController()).AddPlaylist());
            var controller = Open(new mineController());
            Assert.IsType<ViewResult>(controller.SCtian());
            // logner holds the signed-in seeded user.
            Assert.Equal("天天", Assert.Single((List<userr>)controller.ViewData["logner"]).userName);
        }

        [Fact]
        public void NewPlaylistShowsOnMyHomePage()
        {
            var added = Open(new mineController()).AddPlaylist(new songlist { songListName = "新歌单", typeId = 2, introduce = "新的", tags = "新" });
            Assert.Equal(Reload, Text(added));
            var controller = Open(new mineController());
            Assert.IsType<ViewResult>(controller.myHomePage());
            var mine = (List<songlist>)controller.ViewBag.stulist;
            Assert.Equal(new[] { "清晨听的歌", "民谣时光", "新歌单" }, mine.Select(l => l.songListName));
            // A new playlist gets the tiantian.jpg cover and comes last on the owner's list.
            Assert.Equal("Models/myPlaylist/img/tiantian.jpg", mine.Last().songlistimg);
            // Playlist 1 keeps its three seeded songs.
            Assert.Equal(3, Count((List<songListWithSongs>)controller.ViewBag.ssrtt, 1));
        }

        [Fact]
        public void PlaylistPageShowsOwnerAndSongs()
        {
            var controller = Open(new mineController());
            Assert.IsType<ViewResult>(controller.playlistDetails(1));
            var list = Assert.Single((List<songlists>)controller.ViewBag.stulist);
            Assert.Equal("天天", list.userName);
            Assert.Equal(new[] { "晨光", "微风", "海风" }, ((List<gedan>)controller.ViewBag.selcct).Select(g => g.songName));
        }

        [Fact]
        public void EditPlaylistSavesAnUploadOrKeepsTheImage()
        {
            var form = Open(new mineController());
            form.editPlaylist(2);
            // The edit form offers the three seeded playlist types.
            Assert.Equal(3, ((List<type>)form.ViewData["typesOfs"]).Count);
            var old = Assert.Single((List<songlists>)form.ViewData["selcct"]);

            // Without an upload, the current image path is sent back and kept.
            var edit = new songlists { songListId = 2, songListName = "民谣新编", typeId = 1, introduce = "改过", tags = "新", songListStateId = 1, songlistimg = old.songlistimg };
            Assert.Equal("<script>alert('修改成功！！'); window.location.href = '/mine/myHomePage';</script>", Text(Open(new mineController()).editPlaylist(null, edit)));
            using (var db = new musicDBEntities5())
            {
                var saved = db.songlist.Single(l => l.songListId == 2);
                Assert.Equal("民谣新编", saved.songListName);
                Assert.Equal("Models/myPlaylist/img/tiantian.jpg", saved.songlistimg);
            }

            const string failed = "<script>alert('修改失败！！'); window.location.href = '/mine/editPlaylist';</script>";
            // A .aspx upload is refused, and as checked below, no .aspx file is left in the
            // folder.
            Assert.Equal(failed, Text(Open(new mineController()).editPlaylist(new Upload("cover.aspx"), edit)));
            // tiantian.jpg is overwritten with "jpg" first, so an upload of the same name must not
            // replace it.
            var kept = Path.Combine(Root, "Models/myPlaylist/img/tiantian.jpg");
            File.WriteAllText(kept, "jpg");
            Text(Open(new mineController()).editPlaylist(new Upload("tiantian.jpg"), edit));
            Assert.Equal("jpg", File.ReadAllText(kept));
            using (var db = new musicDBEntities5())
            {
                var image = db.songlist.Single(l => l.songListId == 2).songlistimg;
                // Saved uploads get a 32-hex-digit name and keep their extension, so a same-named
                // upload leaves the existing image alone.
                Assert.Matches("^Models/myPlaylist/img/[0-9a-f]{32}\\.jpg$", image);
                Assert.True(File.Exists(Path.Combine(Root, image)));
            }
            Assert.Empty(Directory.GetFiles(Path.Combine(Root, "Models/myPlaylist/img"), "*.aspx"));

            // Playlist 3 is not on this user's home page list. Editing it fails and leaves its
            // name.
            edit.songListId = 3;
            Assert.Equal(failed, Text(Open(new mineController()).editPlaylist(null, edit)));
            using (var db = new musicDBEntities5())
                Assert.Equal("摇滚现场", db.songlist.Single(l => l.songListId == 3).songListName);
        }

        [Fact]
        public void DeletePlaylistRemovesItAndItsSongLinks()
        {
            Assert.Equal("<script>alert('删除成功！！'); window.location.href = '/mine/myHomePage';</script>", Text(Open(new mineController()).deletePlaylist(1)));
            using (var db = new musicDBEntities5())
            {
                Assert.False(db.songlist.Any(l => l.songListId == 1));
                Assert.False(db.songListWithSong.Any(l => l.songListId == 1));
                // Playlist 1's three song links go with it: three of the seven seeded links,
                // leaving four.
                Assert.Equal(4, db.songListWithSong.Count());
            }
            Assert.Equal("<script>alert('删除失败！！'); window.location.href = '/mine/myHomePage';</script>", Text(Open(new mineController()).deletePlaylist(3)));
            using (var db = new musicDBEntities5())
                Assert.True(db.songlist.Any(l => l.songListId == 3));
        }

        [Fact]
        public void DeleteSongRemovesOnlyItsLinkInMyPlaylist()
        {
            using (var db = new musicDBEntities5())
            {
                // Song 6 now sits in playlists 1 and 2. Only the link in playlist 2 may go.
                db.songListWithSong.Add(new songListWithSong { songListId = 2, songId = 6 });
                db.SaveChanges();
            }
            Assert.Equal("<script>alert('删除成功！！')</script>", Text(Open(new mineController()).deleteSong(6, 2)));
            // The same link a second time is already gone, so it fails.
            Assert.Equal("<script>alert('删除失败！！')</script>", Text(Open(new mineController()).deleteSong(6, 2)));
            // Song 10 in playlist 3 fails, and its link stays.
            Assert.Equal("<script>alert('删除失败！！')</script>", Text(Open(new mineController()).deleteSong(10, 3)));
            using (var db = new musicDBEntities5())
            {
                Assert.Equal(new int?[] { 1 }, db.songListWithSong.Where(l => l.songId == 6).Select(l => l.songListId).ToArray());
                Assert.True(db.songListWithSong.Any(l => l.songId == 10));
            }
        }

        [Fact]
        public void CollectingAPlaylistTwice()
        {
            // The first collect answers "true". A repeat is refused and adds no second row.
            Assert.Equal("true", Text(Open(new mineController()).collectionOfPlaylists(1)));
            Assert.Equal("<script>alert('您已收藏过')</script>", Text(Open(new mineController()).collectionOfPlaylists(1)));
            using (var db = new musicDBEntities5())
                Assert.Equal(1, db.userWithSongList.Count(u => u.userId == 1 && u.songListId == 1));
        }

        [Fact]
        public void FavouritesListWhatIHaveCollected()
        {
            var playlists = Open(new mineController());
            playlists.myFavorites();
            Assert.Equal("摇滚现场", Assert.Single((List<userWithSongLists>)playlists.ViewBag.stulist).songListName);
            // Playlist 3 holds two songs.
            Assert.Equal(2, Count((List<songListWithSongs>)playlists.ViewBag.ssrtt, 3));

            var albums = Open(new mineController());
            albums.myFavoriteAlbum();
            Assert.Equal(new[] { "晨光 林一", "Thunder Lee Four" }, ((List<AlbumDetail>)albums.ViewBag.stulist).Select(a => a.CDName + " " + a.singerName));
        }

        [Fact]
        public void FollowedSingersPageByFour()
        {
            // Page 2 of 2 holding one singer fits four a page with five singers followed.
            var model = Page(Open(new mineController()).myFocus(2));
            Assert.Equal("王五", Assert.Single(model.pagedFollowedSingers).singerName);
            Assert.Equal(2, model.pagedFollowedSingers.PageCount);
        }

        [Fact]
        public void MyPagesSendToLogInWithoutCookies()
        {
            // Every one of my pages must send a visitor without cookies to log in.
            var controller = Open(new mineController(), loggedIn: false);
            var results = new Func<ActionResult>[]
            {
                controller.myHomePage, () => controller.playlistDetails(1), () => controller.AddPlaylist(new songlist()),
                controller.myFavorites, controller.myFavoriteAlbum, () => controller.myFocus(1), controller.SCtian,
                () => controller.editPlaylist(1), () => controller.collectionOfPlaylists(1),
                () => controller.editPlaylist(null, new songlists { songListId = 1 }), () => controller.deletePlaylist(1), () => controller.deleteSong(6, 1),
            };
            Assert.All(results, result => Assert.Equal(SendsToLogIn, Text(result())));
        }
    }
}
