/*
 * Holds one camera's daily health-check report with a list of heartbeat entries, each breaking a
 * date into year, month, day and hour with a heartbeat count and issue fields.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class SingleDailyHCRep
    {
        public string companyname { get; set; }
        public string branchname { get; set; }
        public string cameraname { get; set; }
        public List<HBByDateTime> Heartbeat { get; set; }
        public string heartbeatStat { get; set; }
        public string Offline { get; set; }
        public bool DateSync { get; set; }
    }
    /// <summary>
    /// Every field is a string, including the date parts and heartbeat count, so numeric use needs
    /// parsing.
    /// </summary>
    public class HBByDateTime
    {
        public string Year { get; set; }
        public string Month { get; set; }
        public string Day { get; set; }
        public string Hour { get; set; }
        public string numOfHB { get; set; }
        public string StorageIssue { get; set; }
        public string Raspicam { get; set; }
        public string MemoryIssue { get; set; }
        public string CountingData { get; set; }
        public string WifiData { get; set; }
    }
}
