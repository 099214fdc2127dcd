using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// Central-server copy of one user of a client server (ServerGUID), kept in step by
    /// AllServerUserService.
    /// </summary>
    public class AllServerUser
    {
        [Key]
        public long ID { get; set; }
        public string ServerGUID { get; set; }
        public string ServerShortId { get; set; }
        public long UserID { get; set; }
        public string UserName { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string UserRole { get; set; }
        public long CompanyID { get; set; }
        public string CompanyCode { get; set; }
        public string PasswordHashed { get; set; }
        public string Salt { get; set; }
        public bool IsDeleted { get; set; }
        public DateTime? DeleteDate { get; set; }
    }
}
