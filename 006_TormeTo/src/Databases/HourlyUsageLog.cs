/*
 * Aggregated usage for one company, device and media item: integer totals for posts, emails,
 * downloads, prints and people counts, float durations and height, and a creation time. There are
 * no navigation properties, so the three ids are plain Guids.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class HourlyUsageLog
    {
        public System.Guid Id { get; set; }
        public System.Guid CompanyId { get; set; }
        public System.Guid DeviceId { get; set; }
        public System.Guid MediaId { get; set; }
        public int TotalUsageLog { get; set; }
        public int TotalPostToTwitter { get; set; }
        public int TotalPostToInstagram { get; set; }
        public int TotalPostToFaceBook { get; set; }
        public int TotalEmailSent { get; set; }
        public int TotalDownload { get; set; }
        public int TotalPrintQuantity { get; set; }
        public float TotalInSceneTime { get; set; }
        public float TotalEngagementTime { get; set; }
        public float AverageHeight { get; set; }
        public int TotalPeopleEngaged { get; set; }
        public int TotalPeopleHappy { get; set; }
        public int TotalPeopleHasGlasses { get; set; }
        public System.DateTime DatetimeCreated { get; set; }
        /// <summary>
        /// Averages are stored beside the totals rather than derived from them, so changing
        /// TotalInSceneTime leaves AvgInSceneTime as it was, and whoever writes one has to set the
        /// other.
        /// </summary>
        public float AvgInSceneTime { get; set; }
        public float AvgEngagementTime { get; set; }
        public float TotalHappyDuration { get; set; }
        public float AvgHappyDuration { get; set; }
        public int TotalViewingAnalytic { get; set; }
    }
}
