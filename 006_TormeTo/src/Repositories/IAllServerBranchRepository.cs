/*
 * Extends the AllServerBranch repository with a filtered list of AllServerBranchViewModel and with
 * List-taking bulk update and delete. A List argument selects these over the inherited IEnumerable
 * forms.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Repositories
{
    public interface IAllServerBranchRepository
         : IRepository<AllServerBranch>
    {
        List<AllServerBranchViewModel> GetAllServerBranchList(Expression<System.Func<AllServerBranch, bool>> where);

        void BulkUpdate(List<AllServerBranch> data);

        void BulkDelete(List<AllServerBranch> data);
    }
}
