using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using MVC__音乐.Controllers;
using MVC__音乐.Models;
using Xunit;

namespace MusicSite.Tests
{
    public class BrowseTests : Site
    {
        [Fact]
        public void ChartsShowTheListsThatIndexLeaves()
        {
            // Index and the charts share one context, so the charts read the session lists rebo,
            // zuixin and jinqu that Index stored.
            var context = new FakeContext(Root);
            Assert.IsType<ViewResult>(Open(new dayByDayController(), context: context).Index());
            var charts = Open(new dayByDayController(), context: context);
            // Method groups let one loop call each chart on the same controller.
            foreach (var chart in new Func<ActionResult>[] { charts.MusicBo, charts.MusicBoo, charts.MusicBooo })
                Assert.IsType<ViewResult>(chart());
            Assert.All(new[] { "rebo", "zuixin", "jinqu" }, key => Assert.Equal(9, ((List<songs>)context.Session[key]).Count));
        }

        [Fact]
        public void SongPageShowsTheSongWithItsSinger()
        {
            var controller = Open(new dayByDayController());
            controller.MusicBs(3);
            var song = Assert.Single((List<songs>)controller.ViewBag.mote);
            // Expected names, paths and counts here come from the seeded musicDB.sql, so changing
            // that script changes these tests.
            Assert.Equal("清晨", song.songName);
            Assert.Equal("林一", song.singerName);
            Assert.Equal("Content/music/silence.wav", song.songUrl);
        }

        [Fact]
        public void AlbumPlayerListsTheAlbumsSongs()
        {
            var controller = Open(new dayByDayController());
            controller.MusicBsZJ(3);
            Assert.Equal("Content/img/blank.png", Assert.Single((List<AlbumDetail>)controller.ViewBag.moimg).coverUrl);
            var songs = (List<AlbumDetail>)controller.ViewBag.moZJ;
            Assert.Equal(new[] { "海风", "潮汐" }, songs.Select(s => s.songName));
            Assert.All(songs, s => Assert.Equal("陈二", s.singerName));
        }

        [Fact]
        public void SingerPageCountsTheSingersAlbums()
        {
            var controller = Open(new dayByDayController());
            Assert.IsType<ViewResult>(controller.MusicGS(1));
            Assert.Equal("林一", Assert.Single((List<singer>)controller.ViewBag.singerser).singerName);
            // Score in counttt carries the singer's album count: two, matching the two albums
            // listed next.
            Assert.Equal(2, Assert.Single((List<Ranking>)controller.ViewBag.counttt).Score);
            Assert.Equal(new[] { "晨光", "夜行" }, ((List<cd>)controller.ViewBag.mofg).Select(c => c.CDName));
        }

        [Fact]
        public void AlbumPageShowsTheAlbumSingerAndSongs()
        {
            var controller = Open(new dayByDayController());
            Assert.IsType<ViewResult>(controller.MusicZJ(1));
            var album = Assert.Single((List<AlbumDetail>)controller.ViewBag.moert);
            Assert.Equal("晨光", album.CDName);
            Assert.Equal("林一", album.singerName);
            // songCount of 3 agrees with the three song ids listed in moaat.
            Assert.Equal(3, album.songCount);
            Assert.Equal(new[] { 1, 2, 3 }, ((List<AlbumDetail>)controller.ViewBag.moaat).Select(s => s.songId));
        }

        [Fact]
        public void SearchesFindMatchesOrNothing()
        {
            // A name fragment is enough: "夜" finds one album and "Th" finds one song.
            var albums = Page(Open(new dayByDayController()).SelectZJ(new cd { CDName = "夜" }));
            Assert.Equal("林一", Assert.Single(albums.pagedAlbums).singerName);
            // No match still gives a page model, just an empty one.
            Assert.Empty(Page(Open(new dayByDayController()).SelectGS(new singer { singerName = "无此人" })).pagedSingers);
            var songs = Page(Open(new dayByDayController()).SelectMUSIC(new song { songName = "Th" })).pagedSongs;
            Assert.Equal("Thunder", Assert.Single(songs).songName);
        }

        [Fact]
        public void ListingsPage()
        {
            // Page 2 being the last of two pages, with two songs, ties the song page size to the
            // seeded song count.
            var songs = Page(Open(new dayByDayController()).SelectMUSIC(2)).pagedSongs;
            Assert.Equal(new[] { "Rain", "初见" }, songs.Select(s => s.songName));
            Assert.Equal(2, songs.PageNumber);
            Assert.Equal(2, songs.PageCount);
            var singers = Page(Open(new dayByDayController()).SelectGS(2)).pagedSingers;
            Assert.Equal(new[] { "王五", "赵六" }, singers.Select(s => s.singerName));
            Assert.Equal(6, Page(Open(new dayByDayController()).SelectZJ(1)).pagedAlbums.Count());
        }

        [Fact]
        public void PlaylistsFilterByTypeAndOrder()
        {
            var context = new FakeContext(Root);
            // Maps a result to the playlist names on its page, in page order.
            Func<ActionResult, IEnumerable<string>> names = r => Page(r).pagedPlaylists.Select(l => l.songListName);
            Assert.Equal(5, names(Open(new dayByDayController(), context: context).playlistDetails()).Count());
            // lei filters by type and pai picks the order; each list below pins one branch.
            Assert.Equal(new[] { "清晨听的歌", "夜晚流行", "午后流行" }, names(Open(new dayByDayController(), context: context).gedanchaxun(new songlist(), lei: 1)));
            Assert.Equal(new[] { "午后流行", "清晨听的歌", "夜晚流行" }, names(Open(new dayByDayController(), context: context).gedanchaxun(new songlist(), pai: 1)));
            Assert.Equal(new[] { "夜晚流行", "清晨听的歌", "午后流行" }, names(Open(new dayByDayController(), context: context).gedanchaxun(new songlist(), pai: 2)));
            var controller = Open(new dayByDayController(), context: context);
            Assert.Equal(new[] { "清晨听的歌", "夜晚流行", "午后流行" }, names(controller.gedanchaxun(new songlist(), pai: 3)));
            // After pai: 3 the one Ranking in ssrt holds Score 1 and Rank 3.
            var filter = Assert.Single((List<Ranking>)controller.ViewData["ssrt"]);
            Assert.Equal(1, filter.Score);
            Assert.Equal(3, filter.Rank);
            // A type id such as 25 filters nothing, so all five playlists come back.
            Assert.Equal(5, names(Open(new dayByDayController(), context: context).gedanchaxun(new songlist(), lei: 25)).Count());
            // The name filter matches a fragment: "流行" picks both playlists ending in it.
            Assert.Equal(new[] { "夜晚流行", "午后流行" }, names(Open(new dayByDayController(), context: context).playlistDetails(new songlist { songListName = "流行" })));
        }

        [Fact]
        public void PagesThatNeedLogInSendThereWithoutCookies()
        {
            // Without name and word cookies, every action must return the log-in script instead of
            // a view.
            var controller = Open(new dayByDayController(), loggedIn: false);
            var results = new Func<ActionResult>[]
            {
                () => controller.MusicGS(1), () => controller.MusicZJ(1),
                () => controller.SelectZJ(1), () => controller.SelectZJ(new cd()),
                () => controller.SelectGS(1), () => controller.SelectGS(new singer()),
                () => controller.SelectMUSIC(1), () => controller.SelectMUSIC(new song()),
                () => controller.playlistDetails(), () => controller.playlistDetails(new songlist()),
                () => controller.gedanchaxun(new songlist()),
            };
            Assert.All(results, result => Assert.Equal(SendsToLogIn, Text(result())));
        }
    }
}
