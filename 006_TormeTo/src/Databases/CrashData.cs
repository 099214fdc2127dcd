/*
 * Flat record of a process crash: when it happened, its type and name, processor times kept as
 * strings, a series of 64-bit memory counters, a SentSuccessfully flag and four lastFileLog_
 * fields describing a file entry. It has no navigation properties.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class CrashData
    {
        public System.Guid GUID { get; set; }
        public System.DateTime Time { get; set; }
        public string CrashType { get; set; }
        public string Name { get; set; }
        public string TotalProcessorTime { get; set; }
        public string UserProcessorTime { get; set; }
        /// <summary>
        /// Every memory column is a long, so counts above int.MaxValue (2,147,483,647) still fit.
        /// </summary>
        public long VirtualMemoryAllocated64 { get; set; }
        public long PhysicalMemoryAllocated64 { get; set; }
        public long PrivateMemoryAllocated64 { get; set; }
        public long NonpagedSystemMemoryAllocated64 { get; set; }
        public long PagedSystemMemoryAllocated64 { get; set; }
        public long PagedMemoryAllocated64 { get; set; }
        public long PeakPagedMemoryAllocated64 { get; set; }
        public long PeakVirtualMemoryAllocated64 { get; set; }
        public long PeakPhysicalMemoryAllocated64 { get; set; }
        public bool SentSuccessfully { get; set; }
        public int lastFileLog_MediaID { get; set; }
        public string lastFileLog_Name { get; set; }
        public string lastFileLog_Type { get; set; }
        public string lastFileLog_LoadTime { get; set; }
    }
}
