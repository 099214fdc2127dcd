/*
 * Declares the operations for FFBranchDailyTarget records: reading them all, by a caller-supplied
 * predicate, by branch id, or by branch id and DayOfWeek, and creating, updating and deleting them
 * one at a time or in bulk. Predicates are expression trees rather than compiled delegates, so an
 * implementation can inspect or translate them.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFBranchDailyTargetService
    {
        IEnumerable<FFBranchDailyTarget> GetFFBranchDailyTargets();
        IEnumerable<FFBranchDailyTarget> GetMany(Expression<Func<FFBranchDailyTarget, bool>> where);
        FFBranchDailyTarget GetOne(Expression<Func<FFBranchDailyTarget, bool>> where);
        IEnumerable<FFBranchDailyTarget> GetFFBranchDailyTarget(long BranchId);
        /// <summary>
        /// Adding a DayOfWeek to the branch id narrows the result from a sequence to a single
        /// FFBranchDailyTarget.
        /// </summary>
        FFBranchDailyTarget GetFFBranchDailyTarget(long BranchId, DayOfWeek Day);
        void CreateFFBranchDailyTarget(FFBranchDailyTarget FFBranchDailyTarget);
        void CreateFFBranchDailyTargetBulk(IEnumerable<FFBranchDailyTarget> FFBranchDailyTarget);
        void UpdateFFBranchDailyTarget(FFBranchDailyTarget FFBranchDailyTarget);
        void BulkUpdateFFBranchDailyTarget(IEnumerable<FFBranchDailyTarget> FFBranchDailyTargets);
        void DeleteFFBranchDailyTarget(long BranchId, DayOfWeek Day);
        void BulkDeleteFFBranchDailyTarget(Expression<Func<FFBranchDailyTarget, bool>> where);
    }
}
