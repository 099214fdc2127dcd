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

        /// <summary>
        /// Empty strings for no exception, else its message, stack trace and inner exception.
        /// </summary>
        public static ExceptionVM Create(System.Exception ex = null)
        {
            return new ExceptionVM
            {
                Message = ex?.Message ?? "",
                StackTrace = ex?.StackTrace ?? "",
                ExtraInformation = ex?.InnerException?.ToString() ?? ""
            };
        }
    }
}
