namespace TormeTo.Models
{
    /// <summary>
    /// The values of FFBranchSpecialOperatingHour.RecurrenceType; None is a special operating hour
    /// that does not repeat.
    /// </summary>
    public enum SpecialOperatingHourRecurrenceType
    {
        None
    }
}
