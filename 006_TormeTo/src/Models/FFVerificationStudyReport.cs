/*
 * Records one accuracy report for a camera, tied to FFCamera through FFCameraId and to its video
 * schedules through FFVerificationStudyReportVideo link rows. Overall accuracies are decimals with
 * separate int sample sizes for in and out, and VerifiedDateTime is worked out from Timestamp each
 * time it is read rather than stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFVerificationStudyReport
    {
        [Key]
        public long ID { get; set; }
        public long FFCameraId { get; set; }
        [ForeignKey("FFCameraId")]
        public virtual FFCamera FFCamera { get; set; }
        public String Summary { get; set; }
        public String CreatedBy { get; set; }
        public long Timestamp { get; set; }
        public int NoOfLog { get; set; }
        public int ReportType { get; set; }
        public int ReportDataType { get; set; }
        public decimal OverallAccuracyIn { get; set; }
        public decimal OverallAccuracyOut { get; set; }
        public int OverallSampleSizeIn { get; set; }
        public int OverallSampleSizeOut { get; set; }
        public String CompanyCode { get; set; }
        public string VerifiedBy { get; set; }
        public int SBStatus { get; set; }
        public Guid SBKey { get; set; }
        public String Filename { get; set; }
        public int ReportSent { get; set; }
        public String AdditionalComment { get; set; }

        public virtual ICollection<FFVerificationStudyReportVideo> FFVerificationStudyReportVideo { get; set; }
        [NotMapped] public DateTime VerifiedDateTime => Helper.Utility.ConvertToDateTime(Timestamp);
        /// <summary>
        /// Both download bounds are nullable, so a report can carry no range, only one end, or
        /// both.
        /// </summary>
        public DateTime? DataDownloadFromDate { get; set; }
        public DateTime? DataDownloadToDate { get; set; }
    }
}
