/*
 * Album entity whose scalar columns sit beside navigation links to the owning singer, the album's
 * songs and the user collection rows that reference it.
 */
namespace MVC__音乐.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class cd
    {
        /// <summary>
        /// Both collections start as empty sets, so songs and collection rows can be added to a new
        /// album without null checks.
        /// </summary>
        public cd()
        {
            this.song = new HashSet<song>();
            this.userWithCD = new HashSet<userWithCD>();
        }
    
        public int CDId { get; set; }
        public string CDName { get; set; }
        public string coverUrl { get; set; }
        public Nullable<int> songCount { get; set; }
        public Nullable<System.DateTime> publishDate { get; set; }
        /// <summary>
        /// singerId is nullable, so an album can exist with no singer, and in that case the singer
        /// link is null.
        /// </summary>
        public Nullable<int> singerId { get; set; }
        public string introduce { get; set; }
        public Nullable<int> collectionCount { get; set; }
        public Nullable<int> CDstateId { get; set; }
    
        public virtual singer singer { get; set; }
        public virtual ICollection<song> song { get; set; }
        public virtual ICollection<userWithCD> userWithCD { get; set; }
    }
}
