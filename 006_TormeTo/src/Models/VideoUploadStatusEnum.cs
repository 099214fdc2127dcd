namespace TormeTo.Models
{
    /// <summary>
    /// FFVideoSchedule.Status: 1 is scheduled and waiting for the counter ("status=1 for
    /// scheduled"), 2 recorded and uploaded (the default IFFCompositeService.CreateOfflineSimSchedule
    /// gives), 3 is a video whose verification study is recorded (the value
    /// FFVideoScheduleService.VerificationStudyPost sets and the "create report" queries select);
    /// a conversion error is below zero.
    /// </summary>
    public enum VideoUploadStatusEnum
    {
        Waiting = 1,
        Done = 2,
        Verified = 3,
        ErrorConverting = -1
    }
}
