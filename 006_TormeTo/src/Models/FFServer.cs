using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFServer
    {
        /// <summary>
        /// The scheduler heartbeat starts from the helper's default date, unlike
        /// LastBackupDateTime, which the constructor sets.
        /// </summary>
        public DateTime SchedulerLastHeartBeat { get; set; } = Helper.Utility.DefaultDateTime();

        public FFServer()
        {
            // because of not setting the default date of lastbackupdatetime, we need to do it here again
            LastBackupDateTime = new DateTime(1990,1,1,0,0,0);
        }

        [Key]
        public long ID { get; set; }
        public string ServerName { get; set; }
        public string FFServerIP { get; set; }
        public string ServerGUID { get; set; }
        public string ResellerCompanyCode { get; set; }
        public string CompanyCode { get; set; }
        /// <summary>
        /// LastHeartBeat is a long, while SchedulerLastHeartBeat is a DateTime and
        /// RetailCamModuleLastHeartBeat a nullable DateTime, so the three cannot be compared
        /// directly.
        /// </summary>
        public long LastHeartBeat { get; set; }
        public string Version { get; set; }
        public string SBVersion { get; set; }
        /// <summary>
        /// ShouldUpdate, ShouldUpdateSB and ShouldReboot are flags read by the server and acted on.
        /// </summary>
        public bool ShouldUpdate { get; set; }
        public bool ShouldUpdateSB { get; set; }
        public DateTime LastBackupDateTime { get; set; }
        public string BackupFileName { get; set; }
        /// <summary>
        /// These usage and information fields are free text with no length limit.
        /// </summary>
        public string FFCCPUsage { get; set; }
        public string AllDBTableUsageDetails { get; set; }
        public string ServerDriveInformation { get; set; }
        public string ServerAddress { get; set; }
        public string AggregationStatus { get; set; }
        public string EmailAddress { get; set; }
        public string FirmwareReleaseStatus { get; set; }
        public string PageAccess { get; set; }
        public string ResellerID { get; set; }
        public string SchedulerVersion { get; set; }
        public string CounterSoftPatchReleaseStatus { get; set; }
        public bool ShouldReboot { get; set; }
        public string DatabaseInformation { get; set; }
        public string ServerShortId { get; set; }
        public string Remark { get; set; }
        //August 8, 2019 - added to indicate whether or not counting module database exists in ffcountingxxxx
        public bool IsRetailCamModuleDBCreated { get; set; }
        //August 8, 2019 - added to indicate whether or not Webapi.counting module is installed on control panel file structure
        public bool IsRetailCamModuleInstall { get; set; }
        //August 8, 2019 - added to record the last heartbeat of the Webapi.counting module
        public DateTime? RetailCamModuleLastHeartBeat { get; set; }
        /// <summary>
        /// Exactly one fixed GUID marks the central server, and the comparison is case sensitive,
        /// so a lower-case GUID does not match.
        /// </summary>
        public bool IsCentralServer()
        {
            return ServerGUID == "36E75A14-4908-439B-ACE0-1658BE480864";
        }  
    }
}
