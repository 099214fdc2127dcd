namespace TormeTo.Enums
{
    /// <summary>
    /// Period of the rows GetAreaData returns; its callers pass 1 for hourly and 2 for daily.
    /// </summary>
    public enum DateFormatRecordLevel
    {
        Hourly = 1,
        Daily = 2
    }
}
