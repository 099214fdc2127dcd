/*
 * Declares the IncidentLog repository contract: a full listing and a serial plus date-range query.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
   public interface IIncidentLogRepository : IRepository<IncidentLog>
    {
        List<IncidentLog> GetAllIncidentLog();

        /// <summary>
        /// Filters by serial and a DateTime window.
        /// </summary>
        List<IncidentLog> GetRaw(string serial, DateTime start, DateTime end);
    }
}
