/*
 * Holds one media item produced in a usage log: names, size, per-item sharing, email, download and
 * print choices, a status and an aggregation flag. UsageLogId and UsageLog tie it to its parent.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class MagicMirrorUsageLogMedia
    {
        public System.Guid Id { get; set; }
        public System.Guid UsageLogId { get; set; }
        public string Name { get; set; }
        public string ThumbName { get; set; }
        public int Size { get; set; }
        /// <summary>
        /// These choices are non-nullable bools, so each one defaults to false on a new item.
        /// </summary>
        public bool PostToTwitter { get; set; }
        public bool PostToFacebook { get; set; }
        public bool SendEmail { get; set; }
        public bool Download { get; set; }
        public int PrintQuantity { get; set; }
        public string Status { get; set; }
        public bool PostToInstagram { get; set; }
        public bool IsAggregated { get; set; }
    
        public virtual MagicMirrorUsageLog UsageLog { get; set; }
    }
}
