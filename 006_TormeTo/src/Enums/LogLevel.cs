namespace TormeTo.Enums
{
    /// <summary>
    /// Level the composite service's LogWriter is called with, as the counter service's
    /// LogWriter numbers them: 0 on an error path, 1 on success, 3 for a debug record. LogWriter
    /// writes a file for the first two only.
    /// </summary>
    public enum LogLevel
    {
        Catch = 0,
        Try = 1,
        Debug = 3
    }
}
