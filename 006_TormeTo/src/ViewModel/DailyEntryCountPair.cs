namespace TormeTo.ViewModel
{
    /// <summary>
    /// One day of the daily purchasing conversion rate (KPI1 of the data manager); the data manager
    /// returns an empty list of them.
    /// </summary>
    public class DailyEntryCountPair
    {
    }
}
