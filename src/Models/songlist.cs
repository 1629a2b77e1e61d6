/*
 * Playlist entity holding the owner id, name, type, counters, tags, image and creation time. It
 * links to its type, its owning user, its song join rows and the rows of users who collected it.
 */
namespace MVC__音乐.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class songlist
    {
        /// <summary>
        /// Both join collections start empty, so songs or collectors can be added to a new playlist
        /// straight away.
        /// </summary>
        public songlist()
        {
            this.songListWithSong = new HashSet<songListWithSong>();
            this.userWithSongList = new HashSet<userWithSongList>();
        }
    
        public int songListId { get; set; }
        /// <summary>
        /// userid is the key that the userr link follows. It is nullable, so a playlist may have no
        /// owner.
        /// </summary>
        public Nullable<int> userid { get; set; }
        public string songListName { get; set; }
        public Nullable<int> typeId { get; set; }
        public Nullable<int> accessCount { get; set; }
        public string introduce { get; set; }
        public Nullable<int> collectionCount { get; set; }
        public string tags { get; set; }
        public Nullable<int> songListStateId { get; set; }
        public string songlistimg { get; set; }
        public Nullable<System.DateTime> songlistTime { get; set; }
    
        public virtual type type { get; set; }
        public virtual userr userr { get; set; }
        public virtual ICollection<songListWithSong> songListWithSong { get; set; }
        public virtual ICollection<userWithSongList> userWithSongList { get; set; }
    }
}
