/*
 * Declares the data patch log service: single or list lookup by predicate, create, update, delete,
 * full listing, and a bulk delete taking a list of logs.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IDataPatchLogService
    {
        DataPatchLog GetDataPatchLog(Expression<Func<DataPatchLog, bool>> where);

        List<DataPatchLog> GetMultipleDataPatchLog(Expression<Func<DataPatchLog, bool>> where);

        void CreateDataPatchLog(DataPatchLog model);

        void UpdateDataPatchLog(DataPatchLog model);

        void DeleteDataPatchLog(DataPatchLog model);

        IEnumerable<DataPatchLog> GetAllDataPatchLog();

        void BulkDeleteLog(List<DataPatchLog> model);
    }
}
