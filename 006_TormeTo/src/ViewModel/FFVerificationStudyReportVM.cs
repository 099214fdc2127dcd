using System;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A counter's verification study report joined with its company, branch and the counter's
    /// weekly check figures.
    /// </summary>
    public class FFVerificationStudyReportVM
    {
        public long ID { get; set; }
        public long FFCameraId { get; set; }
        public long FFCameraFFCameraIDKey { get => FFCameraId; set => FFCameraId = value; }
        public string Serial { get; set; }
        public long CompanyID { get; set; }
        public long CompanyId { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyReferenceCode { get; set; }
        public long BranchId { get; set; }
        public long SiteId { get; set; }
        public string Status { get; set; }
        public long Timestamp { get; set; }
        public DateTime ReportDateTime { get; set; }
        public string CreatedBy { get; set; }
        public string VerifiedBy { get; set; }
        public int NoOfLog { get; set; }
        public decimal OverallAccuracyIn { get; set; }
        public decimal OverallAccuracyOut { get; set; }
        public int OverallSampleSizeIn { get; set; }
        public int OverallSampleSizeOut { get; set; }
        public CompanySetting companySetting { get; set; }
        public DayOfWeek FirstDayOfWeek { get; set; }
        public bool DataScalingModuleEnabled { get; set; }
        public double DailyNormalMaximum { get; set; }
        public double DailyNormalMinimum { get; set; }
        public double ReferenceWeeklyMean { get; set; }
        public DateTime LastAmFailureDateTime { get; set; }
        public bool NoLinkDetected { get; set; }
        public int NoLinkPeriodInHour { get; set; }
        public int NumberOfAmFailureOverDays { get; set; }
        public int NumberOfAmFailureOverLastInspection { get; set; }
        public int NumberOfResetOverLastInspection { get; set; }
        public int NumberOfStepChangeOverLastInspection { get; set; }
        public bool TamperingSwitchOpen { get; set; }
        public bool UnitOff { get; set; }
        public long VerificationReportId { get; set; }
        public string VerificationReportStatus { get; set; }
        public bool VetoModuleEnabled { get; set; }
        public bool VideoSignalPresent { get; set; }
        public string WeeklyTrendResult { get; set; }
        public int SampleSizeIn { get; set; }
        public int SampleSizeOut { get; set; }
        public int RunInDays { get; set; }
    }
}
