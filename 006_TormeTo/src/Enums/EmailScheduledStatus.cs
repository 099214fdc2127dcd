namespace TormeTo.Enums
{
    /// <summary>
    /// A scheduled e-mail's Active flag (0 off, anything else on, as the mail jobs read it) and a
    /// report page's emailSchedulerStatus.
    /// </summary>
    public enum EmailScheduledStatus
    {
        NotActive = 0,
        Active = 1
    }
}
