/*
 * Holds one branch's figures for a single hour: in, out and outside-traffic counts with
 * previous-period values, turn-in rate, zone and heat-map figures, sales and conversion, plus time
 * in several forms (long, DateTime, string). It has no constructor, so strings are null and
 * numbers zero until callers fill them.
 */
using TormeTo.Interface;
using System;

namespace TormeTo.ViewModel
{
    public class BranchSummaryHourlyReportViewModel
        : IHourlyCountingValues, ICountingandOutsideTraffic, ICountingValue, IWithBranchId
    {
        public long Date { get; set; }
        public DateTime ValueDateTime { get; set; }
        public long Timestamp { get; set; }
        public long BranchId { get; set; }
        public string BranchName { get; set; }
        public int ValueIn { get; set; }
        public int LastValueIn { get; set; }
        public string ValueInString { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public int LastOutsideTraffic { get; set; }
        public double TurnInRate { get; set; }
        public double LastTurnInRate { get; set; }
        public int ZoneCounting { get; set; }
        public int HeatMapStay { get; set; }
        public int HeatMapPassBy { get; set; }
        /// <summary>
        /// HeatMapAvgDwell is a float, the only single-precision value here.
        /// </summary>
        public float HeatMapAvgDwell { get; set; }
        public int TransactionCount { get; set; }
        public double SalesAmount { get; set; }
        public double AverageAmount { get; set; }
        public double SalesConversion { get; set; }
        public double LastSalesConversion { get; set; }
        public string PatchStatus { get; set; }
        public int Day { get; set; }
        public bool IsWeekend { get; set; }
        public string Hour { get; set; }
        /// <summary>
        /// These are non-nullable here, unlike the matching properties on the daily model, so an
        /// unset value reads 0 rather than null.
        /// </summary>
        public double ValueInDouble { get; set; }
        public double OutsideTrafficDouble { get; set; }
        public string DateString { get; set; }
        public int AggregationStatus { get; set; }
        public string branchCode { get; set; }
        /// <summary>
        /// With an internal setter, only code in this assembly can assign Occupancy.
        /// </summary>
        public int Occupancy { get; internal set; }
        public double LastWeekValueInDouble { get; set; }
        public double ValueOutDouble { get; set; }
        public double Longitude { get; set; }
        public double Latitude { get; set; }
        
    }
}
