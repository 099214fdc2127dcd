namespace TormeTo.Models
{
    /// <summary>Names of the events a Notification tells of.</summary>
    public static class EventConstants
    {
        public static class EventType
        {
            public const string HOURLY_REPORT_DOWN = "HOURLY_REPORT_DOWN";
        }
    }
}
