namespace TormeTo.Enums
{
    /// <summary>
    /// ScheduledEmail.Active: 1 while the scheduled mail is sent, 0 once it is deactivated.
    /// </summary>
    public enum EmailActiveStatus
    {
        Inactive = 0
    }
}
