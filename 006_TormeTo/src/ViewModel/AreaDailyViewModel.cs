using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One day of an area's counts for the experience-centre report, with its parent area, the
    /// wifi dwell counts split by the area's thresholds and their shares in percent; or, summed up
    /// for a month, one area's or area category's row with its change against the month before.
    /// </summary>
    public class AreaDailyViewModel
    {
        public long AreaId { get; set; }
        public string AreaName { get; set; }
        public long? ParentAreaId { get; set; }
        public string ParentAreaName { get; set; }
        public DateTime ValueDateTime { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int LessIntervalWifiCount { get; set; }
        public int BetweenIntervalWifiCount { get; set; }
        public int OverIntervalWifiCount { get; set; }
        public double LessIntervalWifiPercentage { get; set; }
        public double BetweenIntervalWifiPercentage { get; set; }
        public double OverIntervalMinWifiPercentage { get; set; }
        public double ReturningRate { get; set; }
        public double NewCustomerRate { get; set; }
        public double VisitDuration { get; set; }
        public double VisitorRate { get; set; }
        public int VisitorTarget { get; set; }
        public int MinDwellThreshold { get; set; }
        public int MaxDwellThreshold { get; set; }

        /// <summary>Change against last month in percent of last month's value (0 without one).</summary>
        public double ValueInDiff { get; set; }
        public double ReturningRateDiff { get; set; }
        public double VisitorRateDiff { get; set; }

        /// <summary>Averages over all rows of the same table (the area categories).</summary>
        public double AverageValueIn { get; set; }
        public double AverageReturningRate { get; set; }
        public double AverageNewCustomerRate { get; set; }
        public double AverageVisitDuration { get; set; }
    }
}
