/*
 * Declares lookup, create, update and delete for AutoImportLog records. It also declares a list by
 * long id, a query for all logs and a bulk delete over a List.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface IAutoImportLogService
    {
        AutoImportLog GetAutoImportLog(Expression<Func<AutoImportLog, bool>> where);

        List<AutoImportLog> GetMultipleAutoImportLog(Expression<Func<AutoImportLog, bool>> where);

        void CreateAutoImportLog(AutoImportLog model);

        void UpdateAutoImportLog(AutoImportLog model);
        List<AutoImportLog> GetAutoImportLogData(long id);
        /// <summary>
        /// DeleteAutoImportLog takes an int and DeleteAutoImportLogById a long, under different
        /// names.
        /// </summary>
        void DeleteAutoImportLog(int id);
        void DeleteAutoImportLogById(long id);
        IEnumerable<AutoImportLog> GetAllAutoImportLogs();
        void BulkDeleteLog(List<AutoImportLog> model);
    }
}
