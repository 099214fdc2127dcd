using log4net;
using Newtonsoft.Json;
using System.Net.Http;

namespace TormeTo.Helper
{
    /// <summary>
    /// Written from its callers (ActionController.IncidentScannerAndCounterRequests, the counters' device endpoints): their trace
    /// log, handed on to log4net under the logger "ProgramLog".
    /// </summary>
    public static class ProgramLog
    {
        private static readonly ILog log = LogManager.GetLogger("ProgramLog");

        public static void Log(object message, HttpRequestMessage request = null)
        {
            log.Info(request == null ? message : request.Method + " " + request.RequestUri + " " + message);
        }

        public static void Log(string message, string source, object data)
        {
            log.Info(message + " " + source + " " + (data == null ? "" : JsonConvert.SerializeObject(data)));
        }
    }
}
