using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One exported row (a counter or a site, per hour, day, week or month). The custom export
    /// reads any column by property name, so the names here are the template's column names.
    /// </summary>
    public partial class ExportedData
    {
        public string Company { get; set; }
        public string Site { get; set; }
        public string Counter { get; set; }
        public long BranchId { get; set; }
        public string branchCode { get; set; }
        public long CameraId { get; set; }
        public string CameraSerial { get; set; }
        public string ZoneID { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public List<string> SiteTags { get; set; }
        public int SiteTagsCount { get; set; }

        /// <summary>The slot, formatted with the export's date (and time) format.</summary>
        public string DateTime { get; set; }
        public DateTime ValueDateTime { get; set; }
        public string Day { get; set; }
        public int Week { get; set; }
        public string WeekString { get; set; }
        public string Month { get; set; }

        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public double TurnInRate { get; set; }
        public double AvgVisitDuration { get; set; }
        public double NewCustomer { get; set; }
        public double ReturningCustomer { get; set; }
        public int ReturnInWeek { get; set; }
        public int LessThanFifteen { get; set; }
        public int LessThanThirty { get; set; }
        public int OverThirty { get; set; }
        public double SalesConversion { get; set; }
        public double SalesAmount { get; set; }
        public int TransactionCount { get; set; }
        public double AvgTransactionValue { get; set; }
        public int CoverageDays { get; set; }
        public string AggregationStatus { get; set; }
        public string VerificationStatus { get; set; }
    }
}
