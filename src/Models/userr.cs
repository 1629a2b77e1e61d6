/*
 * User account entity with login id, password, profile fields, type and state. Its collections
 * hold the playlists the user owns and the join rows for the albums, singers and playlists the
 * user collected.
 */
namespace MVC__音乐.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class userr
    {
        /// <summary>
        /// The constructor starts all four collections empty, so related rows can be added to a new
        /// user without null checks.
        /// </summary>
        public userr()
        {
            this.songlist = new HashSet<songlist>();
            this.userWithCD = new HashSet<userWithCD>();
            this.userWithSinger = new HashSet<userWithSinger>();
            this.userWithSongList = new HashSet<userWithSongList>();
        }
    
        /// <summary>
        /// userid is the key that songlist.userid and the userId of the three join entities point
        /// to.
        /// </summary>
        public int userid { get; set; }
        public string loginId { get; set; }
        public string password { get; set; }
        public string userName { get; set; }
        public string userSex { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public Nullable<int> userType { get; set; }
        public string sign { get; set; }
        public string headSculptureUrl { get; set; }
        public Nullable<System.DateTime> registationDate { get; set; }
        public Nullable<int> userStateId { get; set; }
    
        public virtual ICollection<songlist> songlist { get; set; }
        public virtual ICollection<userWithCD> userWithCD { get; set; }
        public virtual ICollection<userWithSinger> userWithSinger { get; set; }
        public virtual ICollection<userWithSongList> userWithSongList { get; set; }
    }
}
