namespace TormeTo.Models
{
    /// <summary>
    /// FFVideoSchedule.RecordingType / FFCameraSetting.RecordingType; None is the 0 the settings start with.
    /// </summary>
    public enum RecordingTypeEnum
    {
        None = 0,
        Normal,
        NormalFrom90SecondsReset,
        HEALTH_CHECK_RECORDING,
        OfflineSim,
        IONWEBSITE
    }
}
