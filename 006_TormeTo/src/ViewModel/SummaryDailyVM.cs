/*
 * Defines a wide daily summary row per camera and a narrower row for multi-site export.
 * SummaryDailyVM gathers identity, branch and company fields, in, out and outside traffic with
 * last-week counterparts, visit-duration buckets, customer counts with their MAC strings, sales
 * figures, and change-pattern and accuracy values. Every metric is a plain settable field and
 * nothing here computes one from another, so derived values such as TurnInRate or ReturningRate
 * hold whatever the caller set. MultipleSiteExportVM repeats a subset of the same names.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class SummaryDailyVM
    {
        public long ID { get; set; }
        /// <summary>
        /// Date, Timestamp, ValueDateTime and ValueDateTimeString are separate fields, and nothing
        /// here keeps them consistent.
        /// </summary>
        public long Date { get; set; }
        public long CameraId { get; set; }
        public string CameraName { get; set; }
        public long BranchId { get; set; }
        public long CompanyId { get; set; }
        public string ValueDateTimeString { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int LastWeekValueIn { get; set; }
        public int LastWeekValueOut { get; set; }
        public int LastWeekOutsideTraffic { get; set; }
        public int OutsideTraffic { get; set; }
        public double TurnInRate { get; set; }
        /// <summary>
        /// An int flag rather than a bool, so its meaning depends on what callers store.
        /// </summary>
        public int ThisDayHasData { get; set; }
        public int FifteenMinWifiCount { get; set; }
        public int ThirteenMinWifiCount { get; set; }
        public int OverWifiCount { get; set; }
        public int LessThan15mins { get; set; }
        public int Between15Till30mins { get; set; }
        public int LargerThan30mins { get; set; }
        public int NewCustomer { get; set; }
        public int ReturningCustomer { get; set; }
        public int WeeklyCustomer { get; set; }
        public int MonthlyCustomer { get; set; }
        public int TotalCount { get; set; }
        public double AverageVisitDuration { get; set; }
        public string CustomerMacs { get; set; }
        public string WeeklyCustomerMacs { get; set; }
        public string MonthlyCustomerMacs { get; set; }
        public double ReturningRate { get; set; }
        public long Timestamp { get; set; }
        public int Count { get; set; }
        public System.DateTime ValueDateTime { get; set; }
        /// <summary>
        /// These double counts sit beside the int NewCustomer and ReturningCustomer, and nothing
        /// here links the two pairs.
        /// </summary>
        public double RealNewCustomer { get; set; }
        public double RealReturningCustomer { get; set; }
        /// <summary>
        /// Double copies of ValueIn and ValueOut, set independently of the int fields.
        /// </summary>
        public double ValueInDouble { get; set; }
        public double ValueOutDouble { get; set; }

        public int TransactionCount { get; set; }
        public double AverageAmount { get; set; }
        public double SalesAmount { get; set; }
        public double SalesConversion { get; set; }

        public double ChangesPattern { get; set; }
        public double InChangesPattern { get; set; }
        public double OutChangesPattern { get; set; }
        public double OutsideTrafficChangesPattern { get; set; }
        public double InOutDiscrepancy { get; set; }
        public double AverageDwellTime { get; set; }
        /// <summary>
        /// Defaults to false when not set.
        /// </summary>
        public bool DataChanged { get; set; }
        public double ReportAccuracy { get; set; }
    }

    public class MultipleSiteExportVM
    {
        public long ID { get; set; }
        public long Date { get; set; }
        public long CameraId { get; set; }
        public string ValueDateTimeString { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public double TurnInRate { get; set; }
        public int NewCustomer { get; set; }
        public int ReturningCustomer { get; set; }
        public double AverageVisitDuration { get; set; }
        public System.DateTime ValueDateTime { get; set; }
        public int WeeklyCustomer { get; set; }
        public int MonthlyCustomer { get; set; }
        public double RealNewCustomer { get; set; }
        public double RealReturningCustomer { get; set; }
    }
}
