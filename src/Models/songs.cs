/*
 * A flat song row that copies the song entity's columns, adds the singer's name and has no
 * navigation links, so a page of these (pagedSongs) can show each song with its singer.
 */
namespace MVC__音乐.Models
{
    using System;
    
    public partial class songs
    {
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
        public string singerName { get; set; }
    }
}
