/*
 * Singer entity that pairs scalar profile columns with navigation links to the singer's area,
 * albums and songs, and to the user rows that follow the singer.
 */
namespace MVC__音乐.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class singer
    {
        /// <summary>
        /// The constructor starts all three collections empty, so albums, songs and follower rows
        /// can be added to a new singer at once.
        /// </summary>
        public singer()
        {
            this.cd = new HashSet<cd>();
            this.song = new HashSet<song>();
            this.userWithSinger = new HashSet<userWithSinger>();
        }
    
        public int singerId { get; set; }
        public string singerName { get; set; }
        public Nullable<int> accessCount { get; set; }
        public Nullable<int> collectionCount { get; set; }
        public Nullable<int> areaId { get; set; }
        public string introduce { get; set; }
        public Nullable<System.DateTime> birthday { get; set; }
        public string singerSex { get; set; }
        public string photoUrl { get; set; }
        /// <summary>
        /// debutDate is a nullable int rather than a date, unlike birthday.
        /// </summary>
        public Nullable<int> debutDate { get; set; }
        public Nullable<int> singerStateId { get; set; }
    
        public virtual area area { get; set; }
        public virtual ICollection<cd> cd { get; set; }
        public virtual ICollection<song> song { get; set; }
        public virtual ICollection<userWithSinger> userWithSinger { get; set; }
    }
}
