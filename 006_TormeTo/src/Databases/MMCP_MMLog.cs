/*
 * Holds one log row for a device: a time span, type, action and status strings, audience measures,
 * process resource readings, sharing flags and follow-link times. Each row is tied to a device, a
 * medium, a playlist schedule and a session. Nearly every measure is nullable, so a row can carry
 * only the figures that apply to its kind of entry. Id, the four Guid keys and IsAggregated are
 * not nullable and always hold a value.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class MMCP_MMLog
    {
        public System.Guid Id { get; set; }
        /// <summary>
        /// StartTime and EndTime may each be null; subtracting them gives a null TimeSpan? when
        /// either is missing, so check HasValue before using a duration.
        /// </summary>
        public Nullable<System.DateTime> StartTime { get; set; }
        public Nullable<System.DateTime> EndTime { get; set; }
        public string LogType { get; set; }
        public string ActionName { get; set; }
        public string Content { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// These float? measures are stored independently of the HasEngaged and WasHappy flags
        /// below, so code must not infer one from the other.
        /// </summary>
        public Nullable<float> TotalInScene { get; set; }
        public Nullable<float> EngagementDuration { get; set; }
        public Nullable<float> HappyDuration { get; set; }
        public Nullable<bool> HasEngaged { get; set; }
        public Nullable<bool> WasHappy { get; set; }
        public Nullable<bool> HasGlasses { get; set; }
        public Nullable<float> Height { get; set; }
        public string FirstLocation { get; set; }
        public string LastLocation { get; set; }
        /// <summary>
        /// The processor times are strings, unlike the memory figures below, so they must be parsed
        /// before any arithmetic.
        /// </summary>
        public string TotalProcessorTime { get; set; }
        public string UserProcessorTime { get; set; }
        /// <summary>
        /// Memory counters are long?, so null means no reading was stored, which is distinct from a
        /// reading of zero.
        /// </summary>
        public Nullable<long> VirtualMemoryAllocated { get; set; }
        public Nullable<long> PhysicalMemoryAllocated { get; set; }
        public Nullable<long> PrivateMemoryAllocated { get; set; }
        public Nullable<long> NonpagedSystemMemoryAllocated { get; set; }
        public Nullable<long> PagedSystemMemoryAllocated { get; set; }
        public Nullable<long> PagedMemoryAllocated { get; set; }
        public Nullable<long> PeakPagedMemoryAllocated { get; set; }
        public Nullable<long> PeakVirtualMemoryAllocated { get; set; }
        public Nullable<long> PeakPhysicalMemoryAllocated { get; set; }
        public string LastMediaLoadTime { get; set; }
        public Nullable<bool> PostedToTwitter { get; set; }
        public Nullable<bool> PostedToInstagram { get; set; }
        public Nullable<bool> PostedToFacebook { get; set; }
        public Nullable<bool> EmailSent { get; set; }
        public Nullable<bool> Downloaded { get; set; }
        public Nullable<int> PrintQuantity { get; set; }
        public Nullable<bool> Disclaimer1 { get; set; }
        public Nullable<bool> Disclaimer2 { get; set; }
        /// <summary>
        /// The *FollowLink properties hold DateTime? values rather than links; null means no time
        /// was recorded.
        /// </summary>
        public Nullable<System.DateTime> FacebookFollowLink { get; set; }
        public Nullable<System.DateTime> TwitterFollowLink { get; set; }
        public Nullable<System.DateTime> InstagramFollowLink { get; set; }
        public Nullable<System.DateTime> YoutubeFollowLink { get; set; }
        public Nullable<System.DateTime> LinkedInFollowLink { get; set; }
        public System.Guid MediaId { get; set; }
        public System.Guid DeviceId { get; set; }
        public System.Guid PlaylistScheduleId { get; set; }
        public System.Guid SessionId { get; set; }
        /// <summary>
        /// IsAggregated is a plain bool, so a new row starts as false unless it is set.
        /// </summary>
        public bool IsAggregated { get; set; }
        public Nullable<System.DateTime> CreatedDateTime { get; set; }
        public Nullable<int> TotalEmail { get; set; }
    
        /// <summary>
        /// Virtual lets Entity Framework override these navigations in a proxy for lazy loading;
        /// DeviceId and MediaId sit beside them as plain key columns.
        /// </summary>
        public virtual MagicMirrorDevice Device { get; set; }
        public virtual MagicMirrorMedium Medium { get; set; }
    }
}
