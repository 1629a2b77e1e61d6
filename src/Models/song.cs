/*
 * Song entity with play, download and collection counts, song and lyric URLs and duration. It also
 * links to its album, singer and type, and to the playlist rows that hold it.
 */
namespace MVC__音乐.Models
{
    using System;
    using System.Collections.Generic;
    
    public partial class song
    {
        /// <summary>
        /// Only the playlist join collection is created here. The album, singer and type links are
        /// single references and stay null until they are set or loaded.
        /// </summary>
        public song()
        {
            this.songListWithSong = new HashSet<songListWithSong>();
        }
    
        public int songId { get; set; }
        public string songName { get; set; }
        public Nullable<int> singerId { get; set; }
        public Nullable<int> CDId { get; set; }
        public string language { get; set; }
        public Nullable<int> playCount { get; set; }
        public Nullable<int> downloadCount { get; set; }
        public Nullable<int> collectionCount { get; set; }
        public Nullable<System.DateTime> publishDate { get; set; }
        public string songUrl { get; set; }
        public string cyricUrl { get; set; }
        public Nullable<double> songTime { get; set; }
        public Nullable<int> typeId { get; set; }
        public Nullable<int> songStateId { get; set; }
    
        public virtual cd cd { get; set; }
        public virtual singer singer { get; set; }
        public virtual type type { get; set; }
        public virtual ICollection<songListWithSong> songListWithSong { get; set; }
    }
}
