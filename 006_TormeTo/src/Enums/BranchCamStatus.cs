namespace TormeTo.Enums
{
    /// <summary>
    /// The Status of a video schedule: 3 once its counting is complete and it shows in the
    /// verification study lists (the video schedule service selects Status == 3).
    /// </summary>
    public enum BranchCamStatus
    {
        Complete = 3
    }
}
