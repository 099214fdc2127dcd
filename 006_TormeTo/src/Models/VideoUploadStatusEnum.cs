namespace TormeTo.Models
{
    /// <summary>
    /// FFVideoSchedule.Status: 3 is a video whose verification study is recorded (the value
    /// FFVideoScheduleService.VerificationStudyPost sets and the "create report" queries select).
    /// </summary>
    public enum VideoUploadStatusEnum
    {
        Verified = 3
    }
}
