/*
 * Holds one user's account fields: ID, username, name, email, company code and name, role, and
 * default page. It also holds a deletion flag, the last login as a string and as a numeric
 * timestamp, and password, hashed password and salt strings.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class UserViewModel
    {
        public Int64 ID { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string PasswordHashed { get; set; }
        public string Salt { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string LastLogin { get; set; }
        public long LastLoginTimestamp { get; set; }
        public String CompanyCode { get; set; }
        public String UserRole { get; set; }
        public String CompanyName { get; set; }
        public bool IsDeleted { get; set; }
        public string DefaultPage { get; set; }
    }
}
