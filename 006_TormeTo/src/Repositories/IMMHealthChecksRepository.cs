/*
 * Declares the MMHealthCheck repository contract, returning MMHealthChecks2ViewModel rows for all
 * health checks, one company code, or one branch name.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
     public interface IMMHealthChecksRepository : IRepository<MMHealthCheck>
    {
        /// <summary>
        /// GetMMHealthCheck is overloaded: with a company code it filters, and without one it takes
        /// no filter.
        /// </summary>
        IEnumerable<MMHealthChecks2ViewModel> GetMMHealthCheck(string CompanyCode);
        IEnumerable<MMHealthChecks2ViewModel> GetMMHealthCheck();
          IEnumerable<MMHealthChecks2ViewModel> GetMMHealthCheckByBranchName(string branchName);
    }
}
