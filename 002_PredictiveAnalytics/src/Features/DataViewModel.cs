/*
 * Plain data types that carry camera and branch prediction settings, predicted averages, branch
 * opening hours and the hourly or daily feature rows fed to a model. Only the two feature-row
 * constructors run any code. They start HistoricalCounts as an empty list, so a new row can be
 * filled without a null check.
 */
using Newtonsoft.Json;
using PredictiveAnalytics.Modules;
using System;
using System.Collections.Generic;

namespace PredictiveAnalytics.Features
{
    public class DataViewModel
    {

    }

    class CounterViewModel
    {
        public long CameraID { get; set; }
        public int WindowSize { get; set; }
        public double SMAPEThreshold { get; set; }
        public double RMSEThreshold { get; set; }
        public string DataPredictionStatus { get; set; }
        public DateTime LastPredictionDateTime { get; set; }
    }

    class BranchViewModel
    {
        public long ID { get; set; }
        public int WindowSize { get; set; }
        public double SMAPEThreshold { get; set; }
        public double RMSEThreshold { get; set; }
        public string DataPredictionStatus { get; set; }
        public DateTime LastPredictionDateTime { get; set; }
    }

    /// <summary>
    /// Groups one prediction run's results. It holds the setting lists for branches and counters
    /// next to their daily and hourly averages, with the start and two separate end points held as
    /// long timestamps.
    /// </summary>
    class AggregatedPredictedViewModel
    {
        
        public long StartDateTimestamp { get; set; }
        public long BranchDailyPredictionEndDateTimestamp { get; set; }
        public long CounterHourlyPredictionEndDateTimestamp { get; set; }

        public List<BranchViewModel> BranchList { get; set; }

        public List<BranchDailyAverageViewModel> AggregatedDailyBranchPredictions { get; set; }

        public List<CounterViewModel> CounterList { get; set; }

        public List<CounterHourlyAverageViewModel> AggregatedCounterHourlyPredictions { get; set; }
    }

    /// <summary>
    /// HourlyCounterFeatureExtractor matches Day against (int)DayOfWeek, so 0 is Sunday and 6 is
    /// Saturday. It reads only the Hour of StartTime and EndTime, so the DateTime.MinValue default
    /// acts as hour 0.
    /// </summary>
    public class FFBranchOperatingHour
    {
        public long BranchID;
        public long CameraID;
        public int Day;

        public DateTime StartTime = DateTime.MinValue;

        public DateTime EndTime = DateTime.MinValue;

        public bool isDayOff;
    }

    public class BranchDailyAverageViewModel
    {
        public long BranchID;
        
        public ulong Date;

        public uint AverageValue;
    }

    /// <summary>
    /// One averaged count for a camera at one hour. The extractor keeps it only if ValueDateTime
    /// falls on an open day, between the opening hour and the closing hour.
    /// </summary>
    public class CounterHourlyAverageViewModel
    {
        public long CameraID;

        public DateTime ValueDateTime = DateTime.MinValue;

        public uint AverageValue;
    }

    public class DailyBranchFeatureData
    {
        // Input
        public ulong EpochClock;
        public ushort DayOfWeek;
        public ushort DayOfMonth;
        public ushort DayOfYear;
        public ushort WeekOfMonth;
        public ushort WeekOfYear;
        public ushort MonthOfYear;
        public ushort QuarterOfYear;
        public ushort Year;
        public bool IsSunday;
        public bool IsMonday;
        public bool IsTuesday;
        public bool IsWednesday;
        public bool IsThursday;
        public bool IsFriday;
        public bool IsSaturday;
        public uint Count;
        public List<uint> HistoricalCounts;

        /// <summary>
        /// Starting with an empty list lets the extractor clear and refill HistoricalCounts on any
        /// row.
        /// </summary>
        public DailyBranchFeatureData()
        {
            HistoricalCounts = new List<uint>();
        }
    }

    /// <summary>
    /// One hourly training or prediction row. The extractor stores DayOfMonth, DayOfYear and
    /// MonthOfYear counted from 0 and Year in full. Count is the label, and HistoricalCounts holds
    /// the chosen earlier hourly counts.
    /// </summary>
    public class HourlyCounterFeatureData
    {
        public ulong EpochClock;
        public ushort HourOfDay;
        public ushort DayOfWeek;
        public ushort DayOfMonth;
        public ushort DayOfYear;
        public ushort WeekOfMonth;
        public ushort WeekOfYear;
        public ushort MonthOfYear;
        public ushort QuarterOfYear;
        public ushort Year;
        public bool IsSunday;
        public bool IsMonday;
        public bool IsTuesday;
        public bool IsWednesday;
        public bool IsThursday;
        public bool IsFriday;
        public bool IsSaturday;
        public uint Count;
        public List<uint> HistoricalCounts;

        /// <summary>
        /// The extractor calls Clear and Add on this list for every row, so it must not be null.
        /// </summary>
        public HourlyCounterFeatureData()
        {
            HistoricalCounts = new List<uint>();
        }
    }
}
