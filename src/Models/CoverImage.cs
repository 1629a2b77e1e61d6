/*
 * An image record with name, introduction and source, and an optional album id. The context
 * exposes it through the set named img.
 */
namespace MVC__音乐.Models
{
    using System;
    
    public partial class CoverImage
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Introduction { get; set; }
        public string Source { get; set; }
        public Nullable<int> AlbumId { get; set; }
    }
}
