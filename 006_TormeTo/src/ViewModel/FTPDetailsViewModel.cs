/*
 * Holds FTP connection details: host name, user name, password and directory, all as strings.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class FTPDetailsViewModel
    {
        public string HostName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Directory { get; set; }
    }
}
