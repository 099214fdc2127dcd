/*
 * Credential row keyed by ID, with a user name, password, created and expiry times and a company
 * code. Nothing here compares dateExpired with the clock.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFRemoteAccess
    {
        [Key]
        public long ID { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public DateTime dateCreated { get; set; }
        public DateTime dateExpired { get; set; }
        public string companyCode { get; set; }
    }
}
