/*
 * Holds prediction data: daily branch averages, hourly counter averages, per-counter window size,
 * error thresholds and status, and an internal bundle that collects branch and counter lists with
 * their aggregated predictions and timestamp bounds.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class BranchDailyAverageViewModel
    {
        /// <summary>
        /// Public fields rather than properties, each starting at 0.
        /// </summary>
        public long BranchID = 0;
        public long Date = 0;
        public long AverageValue = 0;
        public int PredictedAverage = 0;

        /// <summary>
        /// Alias for the Date field: setting TimeStamp to 5 makes Date 5, and setting Date changes
        /// TimeStamp the same way.
        /// </summary>
        public long TimeStamp { get => Date; set => Date = value; }
        public int ValueIn = 0;
        public int ValueOut = 0;
    }

    public class CounterHourlyAverageViewModel
    {
        public long CameraID = 0;
        /// <summary>
        /// Starts at DateTime.MinValue, the same value as default(DateTime).
        /// </summary>
        public DateTime ValueDateTime = DateTime.MinValue;
        public long AverageValue = 0;
        public int PredictedAverage = 0;

        /// <summary>
        /// Alias for CameraID; both names read and write the same field.
        /// </summary>
        public long FFCameraFFCameraIDKey { get => CameraID; set => CameraID = value; }
        public int AverageValueIn = 0;
        public int AverageValueOut = 0;
        public int TotalValue = 0;
        public string ManualZoneID;
        public int Timing = 0;
        public bool isPredictedAverageValue = false;
    }

    public class CounterViewModel
    {
        public long CameraID { get; set; }
        public int WindowSize { get; set; }
        public double SMAPEThreshold { get; set; }
        public double RMSEThreshold { get; set; }
        public string DataPredictionStatus { get; set; }
        public DateTime LastPredictionDateTime { get; set; }
    }

    /// <summary>
    /// Internal, so only code in this assembly can use it.
    /// </summary>
    internal class AggregatedPredictedViewModel
    {
        public long StartDateTimestamp { get; set; }
        public long BranchDailyPredictionEndDateTimestamp { get; set; }
        public long CounterHourlyPredictionEndDateTimestamp { get; set; }
        public List<BranchViewModel> BranchList { get; set; }
        public List<BranchDailyAverageViewModel> AggregatedDailyBranchPredictions { get; set; }
        public List<CounterViewModel> CounterList { get; set; }
        public List<CounterHourlyAverageViewModel> AggregatedCounterHourlyPredictions { get; set; }
    }
}
