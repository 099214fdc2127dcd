/*
 * Snapshot of one device's state: its identity and the company and branch it belongs to, network
 * details (internal and external IP and port, gateway, DHCP, Wifi, Softether and its IP),
 * temperature, memory and storage readings, version and patch version, last boot, a message and
 * when the reading was taken. Unlike Jetson, it has no foreign keys and most readings are strings.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class JetsonHealthCheck
    {
        public long id { get; set; }
        public string Name { get; set; }
        public string Serial { get; set; }
        public string CompanyCode { get; set; }
        public string CompanySerial { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        /// <summary>
        /// A string here, while Jetson holds a bool of the same name.
        /// </summary>
        public string Softether { get; set; }
        public string SoftetherIP { get; set; }
        public bool DriveThruStart { get; set; }
        public string ExternalIP { get; set; }
        public string ExternalPort { get; set; }
        public string InternalIP { get; set; }
        public string Gateway { get; set; }
        public bool DHCP { get; set; }
        public string Temp { get; set; }
        public bool Wifi { get; set; }
        public string Memory { get; set; }
        public string Storage { get; set; }
        public string Version { get; set; }
        public string PatchVersion { get; set; }
        /// <summary>
        /// The reading time is held twice: as this DateTime string and as the long Timestamp.
        /// </summary>
        public string DateTime { get; set; }
        public long Timestamp { get; set; }
        public string LastBoot { get; set; }
        public string Message { get; set; }
    }
}
