/*
 * Carries a server's heartbeat report as strings: identity and company codes, software versions,
 * address and email, status text for aggregation, firmware and soft-patch releases, and an app
 * config file.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class ServerHeartBeatVM
    {
        public string serverID { get; set; }
        public string serverName { get; set; }
        public string companyCode { get; set; }
        public string resellerCompanyCode { get; set; }
        public string version { get; set; }
        public string sbVersion { get; set; }
        public string serverAddress { get; set; }
        public string aggregationStatus { get; set; }
        public string emailAddress { get; set; }
        public string firmwareReleaseStatus { get; set; }
        public string counterSoftPatchReleaseStatus { get; set; }
        public string AppConfigFile { get; set; }
    }
}
