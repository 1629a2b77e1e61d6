/*
 * Join entity recording that a user collected an album, and when. Both ids are nullable, and the
 * cd and userr links follow them.
 */
namespace MVC__音乐.Models
{
    using System;
    
    public partial class userWithCD
    {
        public int uCDId { get; set; }
        public Nullable<int> userId { get; set; }
        public Nullable<int> CDId { get; set; }
        public Nullable<System.DateTime> collectionDate { get; set; }
    
        public virtual cd cd { get; set; }
        public virtual userr userr { get; set; }
    }
}
