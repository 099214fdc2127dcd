/*
 * Holds a server IP string and port number; an unset Port is 0.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class OnlineSimVM
    {
        public string ServerIP { get; set; }
        public int Port { get; set; }
    }
}
