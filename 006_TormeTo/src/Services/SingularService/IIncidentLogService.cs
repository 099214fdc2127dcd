/*
 * Declares the contract for IncidentLog records. Logs can be created singly or in bulk, updated,
 * and read in full or by predicate.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IIncidentLogService
    {
        void CreateIncidentLog(IncidentLog model);
        void UpdateIncidentLog(IncidentLog model);
        /// <summary>
        /// The bulk variant takes a list of logs.
        /// </summary>
        void CreateIncidentLogBulk(List<IncidentLog> models);
        IEnumerable<IncidentLog> GetAllIncidentLog();
        IEnumerable<IncidentLog> GetIncidentLogMany(Expression<Func<IncidentLog, bool>> where);
        IncidentLog GetIncidentLog(Expression<Func<IncidentLog, bool>> where);


    }
}
