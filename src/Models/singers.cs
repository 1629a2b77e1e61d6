/*
 * A flat copy of the singer columns with the area's name added and no navigation properties, so
 * one row carries its area name directly. myPagedList pages these as followed singers.
 */
namespace MVC__音乐.Models
{
    using System;
    
    public partial class singers
    {
        public int singerId { get; set; }
        public string singerName { get; set; }
        public Nullable<int> accessCount { get; set; }
        public Nullable<int> collectionCount { get; set; }
        public Nullable<int> areaId { get; set; }
        public string introduce { get; set; }
        public Nullable<System.DateTime> birthday { get; set; }
        public string singerSex { get; set; }
        public string photoUrl { get; set; }
        public Nullable<int> debutDate { get; set; }
        public Nullable<int> singerStateId { get; set; }
        public string areaName { get; set; }
    }
}
