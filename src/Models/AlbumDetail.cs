/*
 * A flat record that joins album columns with singer and song columns, so one instance describes
 * one album together with one song, the singer's name and the singer's photo. myPagedList pages
 * these as pagedAlbums.
 */
namespace MVC__音乐.Models
{
    using System;
    
    public partial class AlbumDetail
    {
        public int CDId { get; set; }
        public string CDName { get; set; }
        public string coverUrl { get; set; }
        public Nullable<int> songCount { get; set; }
        public Nullable<System.DateTime> publishDate { get; set; }
        public Nullable<int> singerId { get; set; }
        public string introduce { get; set; }
        public Nullable<int> collectionCount { get; set; }
        public Nullable<int> CDstateId { get; set; }
        public string singerName { get; set; }
        public string songUrl { get; set; }
        public string cyricUrl { get; set; }
        public string songName { get; set; }
        public string photoUrl { get; set; }
        /// <summary>
        /// songId is a plain int, unlike the nullable album counters, so an unset value reads as 0
        /// rather than null.
        /// </summary>
        public int songId { get; set; }
    }
}
