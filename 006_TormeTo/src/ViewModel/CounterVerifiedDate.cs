/*
 * Ties a camera to its verified date and branch, plus report settings: a daily-data flag, report
 * status, creator, date text and an optional download date range.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterVerifiedDate
    {
        public long CameraID { get; set; }
        public DateTime VerifiedDateTime { get; set; }
        public string CameraName { get; set; }
        public string BranchName { get; set; }
        public long BranchID { get; set; }

        public bool GetDailyData { get; set; }
        public int ReportStatus { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// Nullable, so either end of the download range can be left unset.
        /// </summary>
        public DateTime? DataDownloadFromDate { get; set; }
        public DateTime? DataDownloadToDate { get; set; }
        public string FFDateString { get; set; }
    }
}
