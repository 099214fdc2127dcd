/*
 * Flat carrier of company, server and branch fields. All members are plain auto-properties with no
 * logic, so strings start null, numbers at zero and flags false until a caller sets them.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class AllServerBranchViewModel
    {
        public long ID { get; set; }
        public string CompanyName { get; set; }
        public string CompanyCode { get; set; }
        public string ServerAddress { get; set; }
        public string ServerName { get; set; }
        public long BranchID { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string OperatingHour { get; set; }
        public string Region { get; set; }
        public string Country { get; set; }
        public string Timezone { get; set; }
        /// <summary>
        /// Offset is a string kept beside Timezone, so a caller has to parse it before doing any
        /// arithmetic with it.
        /// </summary>
        public string Offset { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public bool IsStaticIP { get; set; }
        public bool IsITSettingConfigured { get;  set; }
        public string KeyCode { get; set; }
        public string ServerGUID { get; set; }
        public int EstimatedCounters { get; set; }
    }
}
