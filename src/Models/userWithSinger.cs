/*
 * Join entity recording that a user follows a singer, with the date. Both ids are nullable and
 * back the singer and userr links.
 */
namespace MVC__音乐.Models
{
    using System;
    
    public partial class userWithSinger
    {
        public int uSingerId { get; set; }
        public Nullable<int> userId { get; set; }
        public Nullable<int> singerId { get; set; }
        public Nullable<System.DateTime> collectionDate { get; set; }
    
        public virtual singer singer { get; set; }
        public virtual userr userr { get; set; }
    }
}
