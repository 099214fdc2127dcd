/*
 * Proxy connection settings: address, port, and a user name with password.
 */
using TormeTo.Models;
using System.Web;
namespace TormeTo.ViewModel
{
    public class ProxyVM
    {
        public string ProxyAddress { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUserName { get; set; }
        public string ProxyPassword { get; set; }
    }
}
