using System;
using System.Collections.Generic;
using System.Net.Http;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Written from its callers (ActionController.AddIncidentLog, UploadIncident): keeps the
    /// incident logs devices upload, through IIncidentLogService from the container. A log that
    /// can't be kept comes back with its LogError set.
    /// </summary>
    public class CentralisedLoggingService : IDisposable
    {
        private readonly IIncidentLogService incidentLogService = MvcApplication.container.GetInstance<IIncidentLogService>();

        public List<IncidentLog> AddCentralisedLog(List<IncidentLog> logs, int userId, HttpRequestMessage request)
        {
            foreach (IncidentLog log in logs)
            {
                try
                {
                    incidentLogService.CreateIncidentLog(log);
                }
                catch (Exception ex)
                {
                    log.LogError = ex.GetBaseException().Message;
                    ProgramLog.Log("AddCentralisedLog|| " + log.Serial + ": " + log.LogError, request);
                }
            }
            return logs;
        }

        public void Dispose()
        {
        }
    }
}
