/*
 * Holds one camera's daily health-check row: company, branch and camera names, hourly0, heartbeat
 * status and offline status, all as strings.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFCDailyHCRep
    {
        public string companyname { get; set; }
        public string branchname { get; set; }
        public string cameraname { get; set; }
        public string hourly0 { get; set; }
        public string heartbeatStat { get; set; }
        public string Offline { get; set; }
    }
}
