namespace TormeTo.ViewModel
{
    /// <summary>
    /// A metric value split in three by two thresholds: the part below Threshold1, the part between
    /// the two, and the part above Threshold2 (the custom report's three columns).
    /// </summary>
    public class DataRetrievalDistributionVM
    {
        public double Threshold1 { get; set; }
        public double Threshold2 { get; set; }
        public double LessThan { get; set; }
        public double Within { get; set; }
        public double MoreThan { get; set; }
    }
}
