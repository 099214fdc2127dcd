/*
 * Data holders for footfall counting reports at quarter-hour, hour, day, week and month level.
 * Page models wrap a camera, chart data, a link and a Countings list of rows for views and
 * exports. Row classes carry raw ValueIn and ValueOut counts alongside stored OutsideTraffic and
 * TurnInRate values. FFCameraCountingValueDayViewModel2 extends the day row with its hourly rows,
 * and FFCameraCountingValueWeekViewModel has one computed property that passes a value through
 * unchanged.
 */
using TormeTo.Services;
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Unlike DayViewModel this also carries a single Date and an hourFrom to hourTo window as
    /// ints; nothing here checks that hourFrom is not after hourTo.
    /// </summary>
    public class QuaterHourViewModel
    {
        public string CameraName { get; set; }
        public string BranchName { get; set; }
        public string Date { get; set; }
        public int hourFrom { get; set; }
        public int hourTo { get; set; }
        public string dateFrom { get; set; }
        public string dateTo { get; set; }
    }

    public class DayViewModel
    {
        public string CameraName { get; set; }
        public string BranchName { get; set; }
        public string dateFrom { get; set; }
        public string dateTo { get; set; }
    }

    /// <summary>
    /// Row type held in FFCountingQuarterHourViewModel.Countings. Day is an Int32 stored beside the
    /// full ValueDateTime, so the two can disagree if they are set separately.
    /// </summary>
    public class FFCameraCountingValueViewModel
    {
        public Int32 Counter { get; set; }
        public DateTime ValueDateTime { get; set; }
        public Int32 ValueIn { get; set; }
        public Int32 ValueOut { get; set; }
        public Int32 Day { get; set; }
    }

    /// <summary>
    /// Hour row that holds time in several forms: ValueDateTime, ValueDateTimeString,
    /// ValueTimestamp and the long timestamp. Each is set on its own, and nothing keeps them in
    /// step.
    /// </summary>
    public class FFCameraCountingValueHourViewModel
    {
        public string Date { get; set; }
        public DateTime ValueDateTime { get; set; }
        public string ValueDateTimeString { get; set; }
        public Int32 Hour { get; set; }
        public Int32 ValueIn { get; set; }
        public Int32 ValueOut { get; set; }
        public Int32 OutsideTraffic { get; set; }
        public Double TurnInRate { get; set; }
        public Int32 Day { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string BranchName { get; set; }
        public string CameraName { get; set; }
        public Int64 CameraId { get; set; }
        /// <summary>
        /// isAlive and isAggregated are public fields with an explicit default of 0, not
        /// auto-properties like the other members.
        /// </summary>
        public int isAlive = 0;
        public int isAggregated = 0;
        public string PatchStatus { get; set; }
        public DateTime ValueTimestamp { get; set; }
        public long timestamp { get; set; }
        public string BranchCode { get; set; }
        /// <summary>
        /// The setter is internal, so only code in the same assembly can assign CompanySerial,
        /// while reading it is public.
        /// </summary>
        public string CompanySerial { get; internal set; }
    }

    /// <summary>
    /// Day row with a second pair of counts (ValueIn2, ValueOut2) and visitor fields. Its DateTime
    /// member is a long, not a System.DateTime; the DateTime value lives in ValueDateTime.
    /// </summary>
    public class FFCameraCountingValueDayViewModel
    {
        public string Date { get; set; }
        public long DateTime { get; set; }
        public Int32 ValueIn { get; set; }
        public Int32 ValueOut { get; set; }
        public Int32 ValueIn2 { get; set; }
        public Int32 ValueOut2 { get; set; }
        public Int32 OutsideTraffic { get; set; }
        public Double TurnInRate { get; set; }
        public Int32 Day { get; set; }
        public string Code { get; set; }
        public string Color { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public string BranchName { get; set; }
        public string CameraName { get; set; }
        /// <summary>
        /// VisitedLastMonth and VisitedLastWeek are strings here but Int32 in
        /// FFCameraCountingValueDayViewModel3, so copying between the two classes needs a
        /// conversion.
        /// </summary>
        public string VisitedLastMonth { get; set; }
        public string VisitedLastWeek { get; set; }
        public int TotalCount { get; set; }
        public DateTime ValueDateTime { get; set; }
        public int New { get; set; }
        public string Country { get; set; }
        public string City { get; set; }
        public int NewCustomer { get; set; }
        public int ReturningCustomer { get; set; }
        public double AverageVisitDuration { get; set; }
    }

    /// <summary>
    /// Variant where Date is a System.DateTime, the text forms are kept in DateStr and DateString,
    /// and the date and name fields start lower-case.
    /// </summary>
    public class FFCameraCountingValueDayViewModel3
    {
        public DateTime Date { get; set; }
        public string DateStr { get; set; }
        public long DateTime { get; set; }
        public DateTime ValueDateTime { get; set; }
        public string DateString { get; set; }
        public Int32 ValueIn { get; set; }
        public Int32 ValueOut { get; set; }
        public Int32 OutsideTraffic { get; set; }
        public Double TurnInRate { get; set; }
        public Int32 Day { get; set; }
        public string Code { get; set; }
        public string Color { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string branchName { get; set; }
        public string cameraName { get; set; }
        public Int32 VisitedLastMonth { get; set; }
        public Int32 VisitedLastWeek { get; set; }
        public int TotalCount { get; set; }
        public int New { get; set; }
    }



    /// <summary>
    /// Extends the day row with its hourly breakdown. The list is null until assigned, and nothing
    /// checks that its hours fall on this row's day.
    /// </summary>
    public class FFCameraCountingValueDayViewModel2: FFCameraCountingValueDayViewModel
    {
        public List<FFCameraCountingValueHourViewModel> ffCameraCountingValueHourViewModel { get; set; }    
    }

    /// <summary>
    /// Month is a string label, and TurnInRate is stored here rather than derived from ValueIn and
    /// OutsideTraffic.
    /// </summary>
    public class FFCameraCountingValueMonthViewModel
    {
        public string Month { get; set; }
        public Int32 ValueIn { get; set; }
        public Int32 ValueOut { get; set; }
        public Int32 OutsideTraffic { get; set; }
        public Double TurnInRate { get; set; }
    }

    public class FFCountingQuarterHourViewModel
    {
        public FFCameraViewModel Camera { get; set; }
        public String Link { get; set; }
        public List<FFCameraCountingValueViewModel> Countings { get; set; }
    }

    public class FFCountingHourViewModel
    {
        public FFCameraViewModel Camera { get; set; }
        public ChartViewModel ChartData { get; set; }
        public String Link { get; set; }
        public List<FFCameraCountingValueHourViewModel> Countings { get; set; }
        public bool ShowOutValue { get; set; }
        public string Url { get; set; }
    }

    public class FFCountingDayViewModel
    {
        public FFCameraViewModel Camera { get; set; }
        public ChartViewModel ChartData { get; set; }
        public String Link { get; set; }
        public List<FFCameraCountingValueDayViewModel> Countings { get; set; }
        public bool ShowOutValue { get; set; }
        public string Url { get; set; }
    }
    /// <summary>
    /// Same shape as FFCountingDayViewModel, except that Countings holds MultipleSiteExportVM rows.
    /// </summary>
    public class FFCountingDayinExportViewModel
    {
        public FFCameraViewModel Camera { get; set; }
        public ChartViewModel ChartData { get; set; }
        public String Link { get; set; }
        public List<MultipleSiteExportVM> Countings { get; set; }
        public bool ShowOutValue { get; set; }
        public string Url { get; set; }
    }
    /// <summary>
    /// Export wrappers for sales-conversion and staff-hours rows; unlike the counting wrappers,
    /// they have no Camera or ShowOutValue member.
    /// </summary>
    public class FFSalesConversioninExportViewModel
    {
        public String Link { get; set; }
        public List<FFEPosTransactionDataViewModel> Countings { get; set; }        
        public ChartViewModel ChartData { get; set; }        
        public string Url { get; set; }
    }
    public class FFStaffHoursDatainExportViewModel
    {
        public String Link { get; set; }
        public List<StaffHoursViewModel> Countings { get; set; }
        public ChartViewModel ChartData { get; set; }
        public string Url { get; set; }
    }
    /// <summary>
    /// Weekly wrapper; it lacks the Url member that the hour and day wrappers carry.
    /// </summary>
    public class FFCountingWeekViewModel
    {
        public FFCameraViewModel Camera { get; set; }
        public ChartViewModel ChartData { get; set; }
        public String Link { get; set; }
        public List<FFCameraCountingValueWeekViewModel> Countings { get; set; }
        public bool ShowOutValue { get; set; }
    }

    public class FFCameraCountingValueWeekViewModel
    {
        public string Date { get; set; }
        public DateTime ValueDateTime { get; set; }
        public Int32 ValueIn { get; set; }
        public Int32 ValueOut { get; set; }
        public Int32 OutsideTraffic { get; set; }
        /// <summary>
        /// Week and Year are stored separately from ValueDateTime and Date, and nothing derives one
        /// from the other.
        /// </summary>
        public Int32 Week { get; set; }
        public int Year { get; set; }
        /// <summary>
        /// Computed on each read and has no setter; for example, when OutsideTraffic is 120 it
        /// returns 120.
        /// </summary>
        public int RealCalculatedOT => OutsideTraffic;
    }

    /// <summary>
    /// Daily row with the members of FFCameraCountingValueDayViewModel up to CameraName, minus the
    /// second count pair, but with lower-case date and name fields.
    /// </summary>
    public class FFCameraCountingValueDailyViewModel
    {
        public string Date { get; set; }
        public long DateTime { get; set; }
        public Int32 ValueIn { get; set; }
        public Int32 ValueOut { get; set; }        
        public Int32 OutsideTraffic { get; set; }
        public Double TurnInRate { get; set; }
        public Int32 Day { get; set; }
        public string Code { get; set; }
        public string Color { get; set; }
        public string startDate { get; set; }
        public string endDate { get; set; }
        public string branchName { get; set; }
        public string cameraName { get; set; }
    }

    public class FFWeeklyReportVM
    {
        public string BranchName { get; set; }
        public string CameraName { get; set; }
        public FFCameraViewModel Camera { get; set; }
    }

    public class FFCountingDifferenceWeekViewModel
    {
        public FFCameraViewModel Camera { get; set; }
        public String Link { get; set; }
        public List<FFCameraCountingValueDifferenceWeekViewModel> Countings { get; set; }
    }
    /// <summary>
    /// Per-branch comparison row. Difference is a Double, DifferenceCount is Int32, and the rate,
    /// dwell and ReturningCustomer members are float, so arithmetic that mixes them widens to
    /// double. Rank is stored here, not computed.
    /// </summary>
    public class FFCameraCountingValueDifferenceWeekViewModel
    {
        public string Branch { get; set; }
        public Int64 BranchId { get; set; }
        public string Date { get; set; }
        public Int32 ValueIn { get; set; }
        public Int32 ValueOut { get; set; }
        public Int32 DifferenceCount { get; set; }
        public Int32 NewCustomer { get; set; }
        public Double Difference { get; set; }
        public float TurnInRate { get; set; }
        public float DifferenceTurnInRate { get; set; }
        public int Rank { get; set; }
        public float DwellTime { get; set; }
        public float ReturningCustomer { get; set; }
    }
}
