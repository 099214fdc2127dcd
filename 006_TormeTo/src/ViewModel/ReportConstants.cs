namespace TormeTo.ViewModel
{
    /// <summary>Names the report layer gives its lines and groupings.</summary>
    public static class ReportConstants
    {
        /// <summary>Whether a report line falls in an opening period.</summary>
        public enum TimePeriod
        {
            Off,
            On
        }

        /// <summary>How the values of a branch report are grouped.</summary>
        public enum GroupBy
        {
            Hourly,
            Minutes,
            Daily
        }
    }
}
