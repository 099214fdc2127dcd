namespace TormeTo.Helper
{
    /// <summary>
    /// The outcome the counter-update actions of FensaTixController report in their JSON result:
    /// saved, failed, or refused because the entry already exists.
    /// </summary>
    public enum UpdateResult
    {
        Success,
        Error,
        Exists
    }
}
