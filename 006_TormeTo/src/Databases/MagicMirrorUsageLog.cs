/*
 * Records one usage session on a device: the two disclaimer answers, an email address, creation
 * time, a LogData string, a customer identifier, a status and follow-link times. It also carries
 * keys for the company, medium, device and playlist schedule. Only Medium has a navigation here,
 * and the session's media items hang off UsageLogMedias.
 */
namespace TormeTo.Databases
{
    using System;
    using System.Collections.Generic;
    
    public partial class MagicMirrorUsageLog
    {

        /// <summary>
        /// The set starts empty so items can be added before the log is saved.
        /// </summary>
        public MagicMirrorUsageLog()
        {
            this.UsageLogMedias = new HashSet<MagicMirrorUsageLogMedia>();
        }
    
        public System.Guid Id { get; set; }
        /// <summary>
        /// Unlike in MMCP_MMLog, Disclaimer1, Disclaimer2 and TotalEmail are not nullable here, so
        /// copying from a null log value needs a default such as GetValueOrDefault().
        /// </summary>
        public bool Disclaimer1 { get; set; }
        public bool Disclaimer2 { get; set; }
        public string EmailAddress { get; set; }
        public System.DateTime DatetimeCreated { get; set; }
        public string LogData { get; set; }
        public string CustomerIdentifier { get; set; }
        public System.Guid CompanyId { get; set; }
        public System.Guid MediaId { get; set; }
        public System.Guid DeviceId { get; set; }
        public System.Guid PlaylistScheduleId { get; set; }
        public string Status { get; set; }
        public Nullable<System.DateTime> FacebookFollowLink { get; set; }
        public Nullable<System.DateTime> TwitterFollowLink { get; set; }
        public Nullable<System.DateTime> InstagramFollowLink { get; set; }
        public Nullable<System.DateTime> YoutubeFollowLink { get; set; }
        public Nullable<System.DateTime> LinkedInFollowLink { get; set; }
        public int TotalEmail { get; set; }
    
        public virtual MagicMirrorMedium Medium { get; set; }
        public virtual ICollection<MagicMirrorUsageLogMedia> UsageLogMedias { get; set; }
    }
}
