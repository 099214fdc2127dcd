namespace FootfallCounter_ServerDatabaseBackup
{
    /// <summary>
    /// Carries error details as plain strings so a failure can be reported after the exception
    /// itself is gone; any property may be null.
    /// </summary>
    public class ExceptionVM
    {
        /// <summary>
        /// Message
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// StackTrace
        /// </summary>
        public string StackTrace { get; set; }
        /// <summary>
        /// Store extraInfo like Parameter or ErrorName
        /// </summary>
        public string ExtraInformation { get; set; }
    }
}
