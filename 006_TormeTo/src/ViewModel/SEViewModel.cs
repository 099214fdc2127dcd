/*
 * Each new instance fills itself with an expiry one day after local now, a generated user name and
 * a generated password.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class SEViewModel
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Expired { get; set; }

        public SEViewModel()
        {
            DateTime now = DateTime.Now;
            now = now.AddDays(1);
            // Formatted as year/month/day with 24-hour time.
            Expired = now.ToString("yyyy/MM/dd HH:mm:ss");

            // The name is "VPN" followed by the first five hex characters of a new Guid.
            this.Username = "VPN" + Guid.NewGuid().ToString().Substring(0, 5);
            // Returns 8 characters, at least one of them non-alphanumeric.
            this.Password = System.Web.Security.Membership.GeneratePassword(8, 1);
        }
    }
}
