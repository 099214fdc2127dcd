/*
 * Holds a counter's network settings: IP, subnet, gateway, two DNS entries and a static-IP flag,
 * MTU, server and port, and proxy address, port and credentials next to an isProxy flag.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterITSettingVM
    {
        public string DNS1 { get; set; }
        public string DNS2 { get; set; }
        public string Gateway { get; set; }
        public string IP { get; set; }
        public bool IsStaticIP { get; set; }
        public long MTU { get; set; }
        public int Port { get; set; }
        public string ProxyAddress { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUsername { get; set; }
        public string ProxyPassword { get; set; }
        public string Subnet { get; set; }
        public string Server { get; set; }
        public bool isProxy { get; set; }
    }
}
