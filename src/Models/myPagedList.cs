using PagedList;
namespace MVC__音乐.Models
{
    /// <summary>
    /// Holds one paged result per listing kind; a page normally fills only the property it shows.
    /// </summary>
    public class myPagedList
    {
        public IPagedList<songs> stulist{ get; set; }
        public PagedList.IPagedList<singer> stulists { get; set; }

        public PagedList.IPagedList<AlbumDetail> stulistss { get; set; }

        public PagedList.IPagedList<singers> stulistsss { get; set; }
        public PagedList.IPagedList<songlists> stulistssss { get; set; }
    }
}
