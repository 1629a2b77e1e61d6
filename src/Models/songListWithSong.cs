/*
 * Join entity that links one playlist to one song and records when the song was added. Both ids
 * are nullable.
 */
namespace MVC__音乐.Models
{
    using System;
    
    public partial class songListWithSong
    {
        public int slSongId { get; set; }
        public Nullable<int> songListId { get; set; }
        public Nullable<int> songId { get; set; }
        public Nullable<System.DateTime> collectionDate { get; set; }
    
        public virtual song song { get; set; }
        public virtual songlist songlist { get; set; }
    }
}
