/*
 * Describes a server's state for monitoring views: identity, heartbeat, update flags and versions,
 * backup age, disk and database usage, firmware and patch release lists, and the scheduler
 * heartbeat. Most values arrive as preformatted strings. Only the two scheduler properties derive
 * anything, and they read SchedulerLastHeartBeat each time they are accessed. Two small classes
 * carry aggregation status and a pair of server addresses.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class FFServerViewModel
    {
        public long ID { get; set; }
        public bool DefaultDBBackupOverdue { get; set; }
        public string ServerName { get; set; }
        public string FFServerIP { get; set; }
        public List<string> AggregationStatusList { get; set; }
        public string AggregationStatus { get; set; }
        public string LastDataAggregationRunDateTime { get; set; }
        public string ServerGUID { get; set; }
        public string ResellerCompanyCode { get; set; }
        public string CompanyCode { get; set; }
        public long LastHeartBeat { get; set; }
        public string LastOnlineTime { get; set; }
        public string Status { get; set; }
        public bool CanFFCCPUpdate { get; set; }
        public bool CanSBUpdate { get; set; }
        public string Version { get; set; }
        public string SBVersion { get; set; }
        public bool ShouldUpdate { get; set; }
        public bool ShouldUpdateSB { get; set; }
        public DateTime LastBackupDateTime { get; set; }
        public string LastBackupDateTimeString { get; set; }
        public string BackupFileName { get; set; }
        public double LastBackupSince { get; set; }
        public string LastBackupSinceString { get; set; }
        public string FFCCPUsage { get; set; }
        public string AllDBTableUsageDetails { get; set; }

        public string ServerDriveInformation { get; set; }
        public string FFCCPMemoryUsage { get; set; }
        public string FFCCPFensaTixFolderMemoryUsage { get; set; }
        public string TotalDBUsage { get; set; }
        public string DriveName { get; set; }
        public string AvailableSpaceToCurrentUser { get; set; }
        public string AvailableSpace { get; set; }
        public string SizeOfDrive { get; set; }
        public List<CounterFirmwareReleaseVM> CounterFirmwareList { get; set; }
        public List<CounterFirmwareReleaseVM> CounterSoftPatchList { get; set; }
        public string FirmwareReleaseStatus { get; set; }
        public string CounterSoftPatchReleaseStatus { get; set; }
        public string ResellerID { get; set; }
        public string SchedulerVersion { get; set; }
        public DateTime SchedulerLastHeartBeat { get; set; }
        /// <summary>
        /// Recomputed on every read against DateTime.UtcNow. More than 60 minutes since the
        /// heartbeat gives SchedulerOffline; 60 minutes or less gives SchedulerOnline. For example,
        /// a last beat 61 minutes ago reads offline. A heartbeat stored in local time would shift
        /// this by the zone offset, and an unset value (DateTime.MinValue) always reads offline.
        /// </summary>
        public string SchedulerStatus
        {
            get
            {
                return (DateTime.UtcNow - SchedulerLastHeartBeat).TotalMinutes > 60 ? "SchedulerOffline" : "SchedulerOnline";
            }
        }
        public string SchedulerLastHeartBeatString
        {
            get
            {
                // Uses a 12-hour clock, so 14:05 shows as 02:05 with the current culture's PM
                // designator. An unset value prints year 0001 at 12:00 AM.
                return SchedulerLastHeartBeat.ToString("yyyy-MM-dd hh:mmtt");
            }
        }
        public bool ShouldReboot { get; set; }
        public string DatabaseInformation { get; set; }
        public string Remark { get; set; }
    }
    public class ServerAggregationStatus
    {
        public string AggregationStatus { get; set; }
        public string LastDataAggregationRunDateTime { get; set; }
    }
    public class ServerAddress
    {
        public string QueueServer { get; set; }
        public string LiveOccupancyServer { get; set; }
    }
}
