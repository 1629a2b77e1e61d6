/*
 * A flat copy of the playlist columns without the creation time or any navigation links.
 * songListId is its only non-nullable field, so it reads as 0 when unset.
 */
namespace MVC__音乐.Models
{
    using System;

    public partial class userWithSongLists
    {
        public int songListId { get; set; }
        public Nullable<int> userid { get; set; }
        public string songListName { get; set; }
        public Nullable<int> typeId { get; set; }
        public Nullable<int> accessCount { get; set; }
        public string introduce { get; set; }
        public Nullable<int> collectionCount { get; set; }
        public string tags { get; set; }
        public Nullable<int> songListStateId { get; set; }
        public string songlistimg { get; set; }
    }
}
