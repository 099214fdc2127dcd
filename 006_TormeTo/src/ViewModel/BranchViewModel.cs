using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A branch as the prediction tool (002_PredictiveAnalytics, its BranchViewModel) and the
    /// branch set-up forms exchange it.
    /// </summary>
    public class BranchViewModel
    {
        public long ID { get; set; }
        public int WindowSize { get; set; }
        public double SMAPEThreshold { get; set; }
        public double RMSEThreshold { get; set; }
        public string DataPredictionStatus { get; set; }
        public DateTime LastPredictionDateTime { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string Country { get; set; }
        public string CountryAbbr { get; set; }
        public string StoreType { get; set; }
        public string Timezone { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double FloorSize { get; set; }
    }
}
