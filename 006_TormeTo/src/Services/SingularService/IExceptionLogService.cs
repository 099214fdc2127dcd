/*
 * Declares the exception log service: listing, predicate and id lookups, creation returning a
 * long, update, deletes by id or predicate, and a LogException helper.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IExceptionLogService
    {
        IEnumerable<ExceptionLog> GetExceptionLogs();

        IEnumerable<ExceptionLog> GetMany(Expression<Func<ExceptionLog, bool>> where);

        ExceptionLog Get(Expression<Func<ExceptionLog, bool>> where);

        ExceptionLog GetExceptionLog(long Id);

        long CreateExceptionLog(ExceptionLog exceptionLog);

        /// <summary>
        /// Takes the method name and exception; extraMessage and errorCode are optional and default
        /// to null.
        /// </summary>
        void LogException(string MethodName, Exception ex, string extraMessage = null, string errorCode = null);

        void UpdateExceptionLog(ExceptionLog exceptionLog);

        void DeleteExceptionLog(long Id);

        void BulkDeleteExceptionLog(Expression<Func<ExceptionLog, bool>> where);
    }
}
