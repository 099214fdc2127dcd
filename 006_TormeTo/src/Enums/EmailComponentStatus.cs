namespace TormeTo.Enums
{
    /// <summary>
    /// generateStatus / sendStatus of a scheduled mail's logs: 0 when the step failed (the jobs
    /// try it again while fewer than four attempts were made that day), 1 when it succeeded.
    /// </summary>
    public enum EmailComponentStatus
    {
        Fail = 0,
        Success = 1
    }
}
