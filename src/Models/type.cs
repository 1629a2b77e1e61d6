/*
 * Category entity shared by songs and playlists. The constructor starts both collections empty,
 * and they hold the songs or playlists whose typeId points to this type.
 */
namespace MVC__音乐.Models
{
    using System.Collections.Generic;
    
    public partial class type
    {
        public type()
        {
            this.song = new HashSet<song>();
            this.songlist = new HashSet<songlist>();
        }
    
        public int typeId { get; set; }
        public string typeName { get; set; }
    
        public virtual ICollection<song> song { get; set; }
        public virtual ICollection<songlist> songlist { get; set; }
    }
}
