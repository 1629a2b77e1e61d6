/*
 * Bundles independently paged PagedList pages of songs, singers, albums, followed singers and
 * playlists into one view model.
 */
using PagedList;
namespace MVC__音乐.Models
{
    public class myPagedList
    {
        public IPagedList<songs> pagedSongs { get; set; }
        public IPagedList<singer> pagedSingers { get; set; }

        public IPagedList<AlbumDetail> pagedAlbums { get; set; }

        public IPagedList<singers> pagedFollowedSingers { get; set; }
        public IPagedList<songlists> pagedPlaylists { get; set; }
    }
}
