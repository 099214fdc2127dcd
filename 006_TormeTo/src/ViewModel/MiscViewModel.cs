/*
 * Network and proxy settings for a device, plus a response type that extends MethodResponse with a
 * KeyCode. IPList and IPPortList sit beside the single IP and Port, and nothing here ties them
 * together.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class ITSettingViewModel
    {
        public long ID { get; set; }
        public bool IsStaticIP { get; set; }
        public string IP { get; set; }
        public List<string> IPList { get; set; }
        public List<int> IPPortList { get; set; }
        public int Port { get; set; }
        public string Subnet { get; set; }
        public string Gateway { get; set; }
        public string DNS1 { get; set; }
        public string DNS2 { get; set; }
        public bool isProxy { get; set; }
        public string ProxyAddress { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUsername { get; set; }
        public string ProxyPassword { get; set; }
        public string KeyCode { get; set; }
        public string CounterKeyCode { get; set; }
        public int CounterReplace { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string ResellerCompanyCode { get; set; }
        public string Server { get; set; }

		public long MTU { get; set; }
		public long CompanyID { get; set; }
    }
    /// <summary>
    /// Inherits its result fields from MethodResponse and adds KeyCode.
    /// </summary>
    public class getProcessITSetting : MethodResponse
    {
        public string KeyCode { get; set; }
    }
}
