namespace TormeTo.Enums
{
    /// <summary>
    /// A daily or hourly summary row's AggregationStatus: 2 is a complete aggregation (the rows
    /// the reports count, "Complete" in the server list), as opposed to 1 "Partial" and 0 "N/A".
    /// </summary>
    public enum EnumAggregationStatus
    {
        HaveResolution = 2
    }
}
