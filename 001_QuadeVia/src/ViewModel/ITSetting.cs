/*
 * Stores a server's network settings (static IP, subnet, gateway, DNS, MTU), proxy credentials,
 * and branch, reseller and key codes. Through IDatabaseModelInterface it names its table
 * "ITSettings".
 */
using System;

namespace QuadeVia.ViewModel
{
    public class ITSetting : IDatabaseModelInterface
    {
        /// <summary>
        /// These defaults apply only when a new instance is constructed: an MTU of 1500, the usual
        /// Ethernet value, and Google Public DNS as primary and secondary resolvers. IsStaticIP and
        /// isProxy start as false.
        /// </summary>
        public ITSetting()
        {
            MTU = 1500;
            DNS1 = "8.8.8.8";
            DNS2 = "8.8.4.4";
        }
        public Int64 ID { get; set; }
        public Boolean IsStaticIP { get; set; }
        public string IP { get; set; }
        public int Port { get; set; }
        public string Subnet { get; set; }
        public string Gateway { get; set; }
        public string DNS1 { get; set; }
        public string DNS2 { get; set; }
        public Boolean isProxy { get; set; }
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
        public Int64 MTU { get; set; }
        public string ServerGuid { get; set; }

        /// <summary>
        /// This has no setter and returns the same constant for every instance, so it cannot be
        /// reassigned.
        /// </summary>
        public string TableName { get { return "ITSettings"; } }
    }
}
