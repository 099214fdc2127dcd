namespace TormeTo.Enums
{
    /// <summary>
    /// Result of the composite service's settings and scheduler updates. SUCCESS is 0, as
    /// HasBranchOrCounter answers 1 for "has counters" beside it; an error is below zero.
    /// </summary>
    public enum ErrorCode
    {
        UNKNOWN_ERROR = -1,
        SUCCESS = 0
    }
}
