/*
 * Entity row for an administrator account in the admin set, holding a login id, a password, a
 * display name and an optional user type.
 */
namespace MVC__音乐.Models
{
    using System;
    
    public partial class admin
    {
        public int adminId { get; set; }
        public string loginId { get; set; }
        public string password { get; set; }
        public string adminName { get; set; }
        public Nullable<int> userType { get; set; }
    }
}
