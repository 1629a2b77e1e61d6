/*
 * Entity for a region. Its constructor starts the singer collection empty, and that collection
 * holds the singers whose areaId points to this area.
 */
namespace MVC__音乐.Models
{
    using System.Collections.Generic;
    
    public partial class area
    {
        public area()
        {
            this.singer = new HashSet<singer>();
        }
    
        public int areaId { get; set; }
        public string areaName { get; set; }
    
        public virtual ICollection<singer> singer { get; set; }
    }
}
