/*
 * Carries the result of a counter verification: the verifier, report type and settings, remark,
 * result file name, report key and location, plus a list of video slots comparing system counts
 * with manual counts and their accuracy.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class OfflineSimVerificationResultVM
    {
        public string VerifyBy { get; set; }
        public string CounterSerial { get; set; }
        public List<VerificationVideoList> VideoList { get; set; }
        public string ReportType { get; set; }
        public string ReportDataType { get; set; }
        public string DataCriteria { get; set; }
        /// <summary>
        /// An int rather than a bool; its allowed values are not defined here.
        /// </summary>
        public int GenerateVerificationReport { get; set; }
        public string VerificationRemark { get; set; }
        public string VerificationResultFileName { get; set; }
        public string VerificationReportKey { get; set; }
        public string GeoLocation { get; set; }
    }

    public class VerificationVideoList
    {
        public DateTime ScheduleDateTime { get; set; }
        public int SystemCountIn { get; set; }
        public int SystemCountOut { get; set; }
        public int ManualCountIn { get; set; }
        public int ManualCountOut { get; set; }
        public decimal AccuracyIn { get; set; }
        public decimal AccuracyOut { get; set; }
    }
}
