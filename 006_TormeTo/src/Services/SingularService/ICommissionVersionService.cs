/*
 * Declares create and update of CommissionVersion records, plus queries for all records, many by
 * predicate, or one by predicate.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface ICommissionVersionService
    {
        void CreateCommissionVersion(CommissionVersion model);

        void UpdateCommissionVersion(CommissionVersion model);

        IEnumerable<CommissionVersion> GetAllCommissionVersion();

        IEnumerable<CommissionVersion> GetCommissionVersionMany(Expression<Func<CommissionVersion, bool>> where);

        /// <summary>
        /// Returns a single CommissionVersion for a predicate, next to GetCommissionVersionMany,
        /// which returns an IEnumerable.
        /// </summary>
        CommissionVersion GetCommissionVersion(Expression<Func<CommissionVersion, bool>> where);

    }
}
