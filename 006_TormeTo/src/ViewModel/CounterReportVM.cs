/*
 * Declares plain data-carrier classes for counter screens and requests. None has logic,
 * constructors or initializers, so every property holds its type's default (0, false or null)
 * until a caller sets it. CounterReportVM nests an FFCameraViewModel and CounterPowerLog holds
 * hourly FFCameraCountingValueHourViewModel entries, which ties these shapes to the other view
 * models in this namespace.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Routing;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Pairs a camera with status, progress and type codes stored as plain ints. Any meaning of
    /// those codes comes from the code that fills them, not from this class.
    /// </summary>
    public class CounterReportVM
    {
        public FFCameraViewModel Camera { get; set; }
        public int Status { get; set; }
        public int SBStatus { get; set; }
        public string Filename { get; set; }
        public int Progress { get; set; }
        public int ReportDataType { get; set; }
        public int ReportType { get; set; }
        /// <summary>
        /// Nullable, so an absent report id stays null instead of becoming 0. The accuracy values
        /// beside it are decimal, so they keep exact decimal digits.
        /// </summary>
        public long? ReportId { get; set; }
        public decimal AccuracyIn { get; set; }
        public decimal AccuracyOut { get; set; }
        public string Email { get; set; }
        public int SizeIn { get; set; }
        public int SizeOut { get; set; }
        public int ReportSent { get; set; }
        public string CompanyName { get; set; }
        public string BranchCode { get; set; }
        public long FFCameraID { get; set; }
    }
    public class CounterOnlineStatus
    {
        /// <summary>
        /// Lower-case property names are serialized as written, for example version and count.
        /// </summary>
        public string version { get; set; }
        public int count { get; set; }
    }

    public class CounterZoneAllocation
    {
        public long Id {get;set;}
        public string ZoneName { get; set; }
        public long ZoneId { get; set; }
    }

    public class PutCounterDisable
    {
        public long Id { get; set; }
        /// <summary>
        /// Pairs a record id with the flag to apply. If the flag is left unset it defaults to
        /// false.
        /// </summary>
        public bool isDisabled { get; set; }
    }

    public class YearlyCounterLiveView
    {
        public int Month { get; set; }
        public string monthString { get; set; }
        /// <summary>
        /// Each row pairs a month number with two flags and two paths. Nothing here keeps a flag in
        /// step with its path.
        /// </summary>
        public bool HasLiveViewWithLine { get; set; }
        public bool HasLiveViewWithoutLine { get; set; }
        public string LiveViewWithLinePath { get; set; }
        public string LiveViewWithoutLinePath { get; set; }
    }

    public class CounterPowerLog
    {
        public long Id { get; set; }

        public string CameraName { get; set; }
        public bool IsDisabled { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        public List<FFCameraCountingValueHourViewModel> CameraHourlyData { get; set; }
        public string Serial { get; set; }
    }

    public class CommissionsViewModel
    {
        /// <summary>
        /// Every field except degree is a string, so values arrive as text and are not parsed here.
        /// </summary>
        public string manual { get; set; }
        public string needUpdate { get; set; }
        public string companySerial { get; set; }
        public int degree { get; set; }
        public string colour { get; set; }
        public string isRMA { get; set; }
        public string variants { get; set; }
        public string remark { get; set; }
        public string soldTo { get; set; }
        public string storeName { get; set; }
        public string CMType { get; set; }
        public string previous_version { get; set; }
    }
}
