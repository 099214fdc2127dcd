/*
 * Declares lookup, create, update and delete for AutoExportLog records. It also declares a
 * per-company list, a query for all logs and a bulk delete over a List.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface IAutoExportLogService
    {
        AutoExportLog GetAutoExportLog(Expression<Func<AutoExportLog, bool>> where);

        List<AutoExportLog> GetMultipleAutoExportLog(Expression<Func<AutoExportLog, bool>> where);

        void CreateAutoExportLog(AutoExportLog model);

        void UpdateAutoExportLog(AutoExportLog model);
        List<AutoExportLog> GetAutoExportLogData(long companyId);
        /// <summary>
        /// DeleteAutoExportLog takes an int and DeleteAutoExportLogById takes a long; they are
        /// distinct names, not overloads.
        /// </summary>
        void DeleteAutoExportLog(int id);
        void DeleteAutoExportLogById(long id);
        IEnumerable<AutoExportLog> GetAllAutoExportLogs();
        /// <summary>
        /// Bulk delete takes a List of records rather than ids or a predicate.
        /// </summary>
        void BulkDeleteLog(List<AutoExportLog> model);
    }
}
