/*
 * Flat record that keeps company, server and branch details for one branch in a single row, keyed
 * by ID through the data annotations Key attribute. BranchID and CompanyID are plain long values
 * with no foreign key attribute or navigation property, so nothing in this type links them to
 * other tables or checks that they exist.
 */
using TormeTo.Interface;
using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class AllServerBranch
    {
        public AllServerBranch()
        {

        }

        [Key]
        public long ID { get; set; }
        public string CompanyName { get; set; }
        public String CompanyCode { get; set; }
        public String ServerAddress { get; set; }
        public String ServerName { get; set; }
        public long BranchID { get; set; }
        public String BranchName { get; set; }
        public String BranchCode { get; set; }
        /// <summary>
        /// Operating hours, time zone, offset and the upload window are free text. No format is
        /// enforced here, so readers must parse them.
        /// </summary>
        public String OperatingHour { get; set; }
        public String Region { get; set; }
        public String Country { get; set; }
        public String Timezone { get; set; }
        public String Offset { get; set; }
        public Double Latitude { get; set; }
        public Double Longitude { get; set; }
        public Boolean IsStaticIP { get; set; }
        public Boolean IsITSettingConfigured { get; set; }
        public String KeyCode { get; set; }
        public String ServerGUID { get; set; }
        public int EstimatedCounters { get; set; }
        public String InstalledCounterSerial { get; set; }
        public int InstalledCounterCount { get; set; }
        public String ITSettingIP { get; set; }
        public String InstalledCounterIP { get; set; }
        public String InstalledCounterExternalIP { get; set; }
        public String VideoUploadStartTime { get; set; }
        public String VideoUploadEndTime { get; set; }
        public long CompanyID { get; set; }
        public int TrialStatus { get; set; }
    }
}
