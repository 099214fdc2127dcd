/*
 * Reads branch health-check entries with raw SQL for all branches, the branches of one company
 * code, or the branches with one name. Each query left-joins branches to health checks. A branch
 * with no checks still appears once, with empty message and timestamp, and a branch with several
 * checks appears once per check. Rows sort by company code, then branch name, then newest
 * timestamp first.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls.WebParts;
using TormeTo.ViewModel;
namespace TormeTo.Repositories
{
    public class MMHealthChecksRepository : RepositoryBase<MMHealthCheck>, IMMHealthChecksRepository
    {
        public MMHealthChecksRepository(IDatabaseFactory databaseFactory)
           : base(databaseFactory)
        { }
        public IEnumerable<MMHealthChecks2ViewModel> GetMMHealthCheck(string CompanyCode)
        {
            IEnumerable<MMHealthChecks2ViewModel> _Output = null;
            string query = string.Empty;
            // BranchId is cast to text of up to 256 characters before mapping. The company code is
            // bound as the @CompanyCode parameter, not pasted into the SQL text.
            query = "select cast(mmbranches.BranchId as varchar(256)) As BranchId, mmbranches.BranchName, mmbranches.CompanyCode, mmhealthchecks.[message], mmhealthchecks.[timestamp] from mmbranches Left join mmhealthchecks on mmbranches.BranchId =mmhealthchecks.branchid  where  mmbranches.CompanyCode=@CompanyCode order by mmbranches.CompanyCode,mmbranches.BranchName, mmhealthchecks.[timestamp] desc";
            // A null company code is sent as DBNull, and an equals comparison with NULL matches
            // nothing, so no rows return. The query runs only when the result is enumerated, and
            // runs again on each enumeration.
            _Output = this.DataContext.Database.SqlQuery<MMHealthChecks2ViewModel>(query, new SqlParameter("@CompanyCode", (object)CompanyCode ?? DBNull.Value));
            return _Output;
        }
        public IEnumerable<MMHealthChecks2ViewModel> GetMMHealthCheck()
        {
            IEnumerable<MMHealthChecks2ViewModel> _Output = null;
            string query = string.Empty;
            // With no filter, this returns every branch across all companies.
            query = "select cast(mmbranches.BranchId as varchar(256)) As BranchId, mmbranches.BranchName, mmbranches.CompanyCode, mmhealthchecks.[message], mmhealthchecks.[timestamp] from mmbranches Left join mmhealthchecks on mmbranches.BranchId =mmhealthchecks.branchid order by mmbranches.CompanyCode, mmbranches.BranchName, mmhealthchecks.[timestamp] desc";
            _Output = this.DataContext.Database.SqlQuery<MMHealthChecks2ViewModel>(query);
            return _Output;
        }

        public IEnumerable<MMHealthChecks2ViewModel> GetMMHealthCheckByBranchName(string branchName)
        {
            IEnumerable<MMHealthChecks2ViewModel> _Output = null;
            string query = string.Empty;
            query = "select cast(mmbranches.BranchId as varchar(256)) As BranchId, mmbranches.BranchName, mmbranches.CompanyCode, mmhealthchecks.[message], mmhealthchecks.[timestamp] from mmbranches Left join mmhealthchecks on mmbranches.BranchId =mmhealthchecks.branchid  where  mmbranches.BranchName=@BranchName order by mmbranches.CompanyCode, mmbranches.BranchName, mmhealthchecks.[timestamp] desc";
            // Nulls are handled as in the company-code overload: a null name matches no branch and
            // returns no rows.
            _Output = this.DataContext.Database.SqlQuery<MMHealthChecks2ViewModel>(query, new SqlParameter("@BranchName", (object)branchName ?? DBNull.Value));
            return _Output;
        }
    }
}
