// Log codes and status values 001 reads. The log codes are the
// isTry values Utility.LogWriter switches on: 0 failed, 1 success, 2 success-exception, 3 processing.
namespace QuadeVia.EnumClass
{
    public enum LogType { ERROR = 0, SUCCESS = 1, SUCCESS_EXCEPTION = 2, PROCESSING = 3 }

    public enum LogAction { Error = 0, Stopped = 1, Started = 3 }

    public enum LoggerValueType { Fail = 0, Completed = 1, Start = 3 }

    /// <summary>Passed to LogWriter's int parameter as is, so plain int constants.</summary>
    public static class LogMessageType
    {
        public const int Error = 0;
        public const int RecordUpdate = 1;
        public const int RecordCreated = 3;
    }

    /// <summary>The central server's DisableClientServerCounterCounting: 0 no command, 1 enable, 2 disable.</summary>
    public enum RemoteControlStatus { Active = 1, Disable = 2 }

    public static class AppEnum
    {
        public enum LogWriterMode { Error = 0, ProcessEnd = 1, ProcessStart = 3 }

        public enum LogWriterName { CheckServerRebootCommand, CounterHeartbeat, CounterRecentHealthCheck, ServerHeartbeat, ServerUsageDetails }
    }
}
