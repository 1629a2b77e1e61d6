/*
 * Join entity recording that a user collected a playlist, and when. userId and songListId are
 * nullable and back the userr and songlist links.
 */
namespace MVC__音乐.Models
{
    using System;
    
    public partial class userWithSongList
    {
        public int uSongListId { get; set; }
        public Nullable<int> userId { get; set; }
        public Nullable<int> songListId { get; set; }
        public Nullable<System.DateTime> collectionDate { get; set; }
    
        public virtual songlist songlist { get; set; }
        public virtual userr userr { get; set; }
    }
}
