/*
 * sendEmailLogs records are handled through lookups by predicate or long Id, creation returning a
 * long, update, and deletion by Id or by predicate.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq.Expressions;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface ISendEmailLogService
    {
        IEnumerable<sendEmailLogs> GetSendEmailLogs();
        IEnumerable<sendEmailLogs> GetMany(Expression<Func<sendEmailLogs, bool>> where);
        sendEmailLogs Get(Expression<Func<sendEmailLogs, bool>> where);
        sendEmailLogs GetSendEmailLog(long Id);
        long CreateSendEmailLog(sendEmailLogs sendEmailLog);
        void UpdateSendEmailLog(sendEmailLogs sendEmailLog);
        void DeleteSendEmailLog(long Id);
        /// <summary>
        /// Takes a predicate instead of an id, unlike DeleteSendEmailLog.
        /// </summary>
        void BulkDeleteSendEmailLog(Expression<Func<sendEmailLogs, bool>> where);
    }
}
