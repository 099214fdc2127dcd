/*
 * Declares the database job log service: listing, predicate and id lookups, single and bulk
 * creation, update, delete by id, and bulk deletion by predicate.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IDatabaseJobLogService
    {
        IEnumerable<DatabaseJobLog> GetDatabaseJobLogs();

        IEnumerable<DatabaseJobLog> GetMany(Expression<Func<DatabaseJobLog, bool>> where);

        DatabaseJobLog Get(Expression<Func<DatabaseJobLog, bool>> where);

        DatabaseJobLog GetDatabaseJobLog(long Id);

        /// <summary>
        /// Returns a long, while bulk creation returns nothing.
        /// </summary>
        long CreateDatabaseJobLog(DatabaseJobLog DatabaseJobLog);

        void CreateDatabaseJobLogBulk(IEnumerable<DatabaseJobLog> DatabaseJobLog);

        void UpdateDatabaseJobLog(DatabaseJobLog DatabaseJobLog);

        void DeleteDatabaseJobLog(long Id);

        /// <summary>
        /// Deletes by predicate rather than by a supplied list of entities.
        /// </summary>
        void BulkDeleteDatabaseJobLog(Expression<Func<DatabaseJobLog, bool>> where);
    }
}
