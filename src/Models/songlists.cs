/*
 * A playlist view shape with validation. It mirrors the songlist columns, adds the owner's name
 * and head image and the type name, and uses DataAnnotations attributes to check name,
 * introduction and tags when MVC validates the bound model.
 */
namespace MVC__音乐.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;

    public partial class songlists
    {
        public int songListId { get; set; }
        public Nullable<int> userid { get; set; }
        /// <summary>
        /// The name is required and limited to 18 characters. For example, an empty string fails
        /// the Required check with the message 歌单名不能为空.
        /// </summary>
        [Display(Name = "歌单名")]
        [Required(ErrorMessage = "{0}不能为空")]//ErrorMessage要求的错误提示
        [StringLength(18, ErrorMessage = "{0}最大长度不能超过18")]
        public string songListName { get; set; }
        public Nullable<int> typeId { get; set; }
        public Nullable<int> accessCount { get; set; }
        /// <summary>
        /// The introduction is required and limited to 800 characters. Its Display name is the same
        /// text as the name's, so its error messages show that text.
        /// </summary>
        [Display(Name = "歌单名")]
        [Required(ErrorMessage = "{0}不能为空")]//ErrorMessage要求的错误提示
        [StringLength(800, ErrorMessage = "{0}最大长度不能超过800")]
        public string introduce { get; set; }
        public Nullable<int> collectionCount { get; set; }
        /// <summary>
        /// tags is optional but limited to 6 characters, so a 7-character value fails the
        /// StringLength check.
        /// </summary>
        [Display(Name = "歌单名")]
        [StringLength(6, ErrorMessage = "{0}最大长度不能超过6")]
        public string tags { get; set; }
        public Nullable<int> songListStateId { get; set; }
        public string songlistimg { get; set; }
        public Nullable<System.DateTime> songlistTime { get; set; }
        public string userName { get; set; }
        public string typeName { get; set; }
        public string headSculptureUrl { get; set; }
    }
}
