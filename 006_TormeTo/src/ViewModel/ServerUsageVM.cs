/*
 * Reports server storage usage as preformatted strings: database, FFCCP and folder usage, and
 * drive and database information. ServerDriveInformation gives one drive's sizes, and FFCCPUsage
 * repeats three of the ServerUsageVM fields.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class ServerUsageVM
    {
        public string AllDBTableUsageDetails { get; set; }
        public string TotalDBUsage { get; set; }
        public string FFCCPMemoryUsage { get; set; }
        public string FFCCPFensaTixFolderMemoryUsage { get; set; }
        /// <summary>
        /// A string rather than a ServerDriveInformation list, so drive details here are carried as
        /// text.
        /// </summary>
        public string ServerDriveInformation { get; set; }
        public string DatabaseInformation { get; set; }
    }

    public class ServerDriveInformation
    {
        public string DriveName { get; set; }
        public string AvailableSpaceToCurrentUser { get; set; }
        public string AvailableSpace { get; set; }
        public string SizeOfDrive { get; set; }
    }

    public class FFCCPUsage
    {
        public string TotalDBUsage { get; set; }
        public string FFCCPMemoryUsage { get; set; }
        public string FFCCPFensaTixFolderMemoryUsage { get; set; }
    }
}
