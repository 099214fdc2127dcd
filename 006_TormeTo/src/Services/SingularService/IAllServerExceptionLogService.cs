/*
 * Declares read, write and bulk operations for AllServerExceptionLog records. Records are
 * addressed either by a long Id or by an expression predicate.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IAllServerExceptionLogService
    {
        IEnumerable<AllServerExceptionLog> GetAllServerExceptionLogs();

        IEnumerable<AllServerExceptionLog> GetMany(Expression<Func<AllServerExceptionLog, bool>> @where);

        /// <summary>
        /// Get takes a predicate and GetAllServerExceptionLog takes an Id, so both return a single
        /// record through different keys.
        /// </summary>
        AllServerExceptionLog Get(Expression<Func<AllServerExceptionLog, bool>> @where);

        AllServerExceptionLog GetAllServerExceptionLog(long Id);

        /// <summary>
        /// Single create returns a long, while the bulk create accepts any IEnumerable and returns
        /// nothing.
        /// </summary>
        long CreateAllServerExceptionLog(AllServerExceptionLog AllServerExceptionLog);
        void CreateAllServerExceptionLogBulk(IEnumerable<AllServerExceptionLog> AllServerExceptionLog);

        void UpdateAllServerExceptionLog(AllServerExceptionLog AllServerExceptionLog);
        void BulkUpdateAllServerExceptionLog(IEnumerable<AllServerExceptionLog> AllServerExceptionLog);
        void DeleteAllServerExceptionLog(long Id);
        /// <summary>
        /// Bulk delete selects records with a predicate, whereas single delete takes one Id.
        /// </summary>
        void BulkDeleteAllServerExceptionLog(Expression<Func<AllServerExceptionLog, bool>> where);
    }
}
