/*
 * Declares the contract for generateEmailLogs records. Records are read in full, by predicate or
 * by long id, created, updated, and deleted by id or in bulk by predicate.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using Z.EntityFramework.Extensions;

namespace TormeTo.Services.SingularService
{
    public interface IGenerateEmailLogService
    {
        IEnumerable<generateEmailLogs> GetGenerateEmailLogs();
        IEnumerable<generateEmailLogs> GetMany(Expression<Func<generateEmailLogs, bool>> where);
        generateEmailLogs Get(Expression<Func<generateEmailLogs, bool>> where);
        generateEmailLogs GetGenerateEmailLog(long Id);
        void CreateGenerateEmailLog(generateEmailLogs generateEmailLog);
        void UpdateGenerateEmailLog(generateEmailLogs generateEmailLog);
        void DeleteGenerateEmailLog(long Id);
        /// <summary>
        /// Deletes by predicate instead of by id, so one call covers every record the expression
        /// selects.
        /// </summary>
        void BulkDeleteGenerateEmailLog(Expression<Func<generateEmailLogs, bool>> where);

    }
}
