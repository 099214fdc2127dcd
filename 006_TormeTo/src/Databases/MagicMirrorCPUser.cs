/*
 * User account belonging to one company: name, email, an integer UserRole, a Status string, and
 * HashedPassword with Salt stored as separate strings.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class MagicMirrorCPUser
    {
        public System.Guid Id { get; set; }
        public System.DateTime DatetimeCreated { get; set; }
        public string UserName { get; set; }
        public string HashedPassword { get; set; }
        public string Salt { get; set; }
        public string Email { get; set; }
        public int UserRole { get; set; }
        public string Status { get; set; }
        public System.Guid CompanyId { get; set; }
    
        public virtual MagicMirrorCompany Company { get; set; }
    }
}
