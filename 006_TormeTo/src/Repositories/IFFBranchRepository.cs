/*
 * Declares the FFBranch repository contract: predicate lookups on entities, health-check and
 * map-location queries returning view models, and a company-to-branch-id lookup.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFBranchRepository : IRepository<FFBranch>
    {
        /// <summary>
        /// Selects by predicate, not by key, with the same signature as Get below.
        /// </summary>
        FFBranch GetById(Expression<System.Func<FFBranch, bool>> where); //FF-449
        FFBranch Get(Expression<System.Func<FFBranch, bool>> where); //FF-266
        IEnumerable<FFBranch> GetMany(Expression<System.Func<FFBranch, bool>> where); //FF-266

        List<BranchHealthCheckViewModel> getBranchHealthChecks();

        /// <summary>
        /// Scoped by a company id and a UserAccessVM; the next overload takes explicit branch ids
        /// instead.
        /// </summary>
        List<BranchHealthCheckViewModel> getBranchHealthChecks(long companyId, UserAccessVM userAccess);
        List<BranchHealthCheckViewModel> getBranchHealthChecks(List<long> ids);
        List<BranchMapDataViewModel> GetBranchLocationDetails(long companyId); //FF-295
        /// <summary>
        /// Takes branch ids directly instead of a company id.
        /// </summary>
        List<BranchMapDataViewModel> GetBranchLocationDetails(List<long> bids); //FF-295
        List<long> GetBranchIdsByCompanyId(long companyId);
    }
}
