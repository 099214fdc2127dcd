namespace TormeTo.Enums
{
    /// <summary>
    /// SBStatus of an FFVerificationStudyReport: a new report is saved as InProgress while its
    /// file is being produced.
    /// </summary>
    public enum VerificationStudyReportProgressEnum
    {
        InProgress = 1
    }
}
