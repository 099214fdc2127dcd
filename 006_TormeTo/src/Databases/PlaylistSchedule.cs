/*
 * Schedules one playlist for a company with a date range, a time window, a Days string and an int
 * OccuranceType. Devices attach through PlaylistScheduleDevices, and crash logs link back through
 * CrashLogs.
 */
namespace TormeTo.Databases
{
    using System;
    using System.Collections.Generic;
    
    public partial class PlaylistSchedule
    {

        public PlaylistSchedule()
        {
            this.CrashLogs = new HashSet<CrashLog>();
            this.PlaylistScheduleDevices = new HashSet<PlaylistScheduleDevice>();
        }
    
        public System.Guid Id { get; set; }
        public int OccuranceType { get; set; }
        public System.Guid PlaylistId { get; set; }
        /// <summary>
        /// Dates and times are kept as separate DateTime pairs, so any check using both has to
        /// combine StartDate and EndDate with the time parts of StartTime and EndTime.
        /// </summary>
        public System.DateTime StartDate { get; set; }
        public System.DateTime EndDate { get; set; }
        public System.DateTime StartTime { get; set; }
        public System.DateTime EndTime { get; set; }
        public System.Guid CompanyId { get; set; }
        public string Days { get; set; }
    
        public virtual MagicMirrorCompany Company { get; set; }
        public virtual ICollection<CrashLog> CrashLogs { get; set; }
        public virtual MagicMirrorCPPlaylist Playlist { get; set; }
        public virtual ICollection<PlaylistScheduleDevice> PlaylistScheduleDevices { get; set; }
    }
}
