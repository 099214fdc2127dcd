/*
 * Describes one scheduled recording for a camera and later holds its verification results: system
 * and manual counts, accuracies and differences for in and out. It links to reports through
 * FFVerificationStudyReportVideo rows. A new instance starts pending retrieval, with its creation
 * and retrieval times both set to the UTC time of construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFVideoSchedule
    {
        [Key]
        public long ID { get; set; }
        public long FFCameraId { get; set; }
        [ForeignKey("FFCameraId")]
        public virtual FFCamera FFCamera { get; set; }
        public DateTime ScheduleDateTime { get; set; }
        public int Duration { get; set; }
        public Guid SessionKey { get; set; }
        public string FileName { get; set; }
        public long Timestamp { get; set; }
        public int Progress { get; set; }
        public int Status { get; set; }
        public long VerificationStudyTimestamp { get; set; }
        public int SystemCountIn { get; set; }
        public int SystemCountOut { get; set; }
        public int ManualCountIn { get; set; }
        public int ManualCountOut { get; set; }
        public decimal AccuracyIn { get; set; }
        public decimal AccuracyOut { get; set; }
        public string VerifyBy { get; set; }
        public string CompanyCode { get; set; }
        public string OverallComment { get; set; }
        public int SBStatus { get; set; }
        public virtual ICollection<FFVerificationStudyReportVideo> FFVerificationStudyReportVideo { get; set; }
        public int RecordingType { get; set; }
        public DateTime RowCreatedDateTime { get; set; }
        public int DifferenceIn { get; set; }
        public int DifferenceOut { get; set; }
        /// <summary>
        /// This initializer runs before the constructor body and stores the enum member
        /// PendingForRetrieval as its int value, so the column holds a number rather than a name.
        /// </summary>
        public int VideoScheduleRetrivalStatus { get; set; } = Convert.ToInt32(Enums.VideoScheduleSettingRetrivalStatus.PendingForRetrieval);

        public DateTime VideoScheduleRetrievalDateTime { get; set; }

        public FFVideoSchedule()
        {
            Progress = 0;
            Status = 0;
            // Both times come from separate UtcNow reads, so they have DateTimeKind Utc and may
            // differ by a few ticks.
            RowCreatedDateTime = DateTime.UtcNow;
            VideoScheduleRetrievalDateTime = DateTime.UtcNow;
        }
        /// <summary>
        /// Not mapped: null until code fills it, and never stored.
        /// </summary>
        [NotMapped] public List<ViewModel.DeviceUploadStatus> DevicesUpload { get; set; }
    }
}
