/*
 * A plain record of id, name, introduction and source, with no navigation links.
 */
namespace MVC__音乐.Models
{
    public partial class MediaItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Introduction { get; set; }
        public string Source { get; set; }
    }
}
