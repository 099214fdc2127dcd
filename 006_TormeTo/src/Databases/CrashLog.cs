/*
 * Crash record stamped with a creation time, an MMID string, a crash type, and the media, playlist
 * and schedule Guids, with processor times as strings and long memory counters.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class CrashLog
    {
        public System.Guid Id { get; set; }
        public System.DateTime DatetimeCreated { get; set; }
        public string MMID { get; set; }
        public string CrashType { get; set; }
        public System.Guid MediaId { get; set; }
        public System.Guid PlaylistId { get; set; }
        public System.Guid PlaylistScheduleId { get; set; }
        public string TotalProcessorTime { get; set; }
        public string UserProcessorTime { get; set; }
        public string LastMediaLoadTime { get; set; }
        public long VirtualMemoryAllocated { get; set; }
        public long PhysicalMemoryAllocated { get; set; }
        public long PrivateMemoryAllocated { get; set; }
        public long NonpagedSystemMemoryAllocated { get; set; }
        public long PagedSystemMemoryAllocated { get; set; }
        public long PagedMemoryAllocated { get; set; }
        public long PeakPagedMemoryAllocated { get; set; }
        public long PeakVirtualMemoryAllocated { get; set; }
        public long PeakPhysicalMemoryAllocated { get; set; }
    
        /// <summary>
        /// Only PlaylistScheduleId has a navigation property. MediaId and PlaylistId are bare
        /// Guids, so loading the media or playlist takes a separate query.
        /// </summary>
        public virtual PlaylistSchedule PlaylistSchedule { get; set; }
    }
}
