/*
 * Extends the AllServerUser repository with a filtered list of AllServerUserViewModel and with
 * List-taking bulk update and delete. A List argument selects these over the IEnumerable forms.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Collections.Generic;
using TormeTo.ViewModel;

namespace TormeTo.Repositories
{
    public interface IAllServerUserRepository
        : IRepository<AllServerUser>
    {
        List<AllServerUserViewModel> GetAllServerUserList(Expression<System.Func<AllServerUser, bool>> where);

        void BulkUpdate(List<AllServerUser> data);

        void BulkDelete(List<AllServerUser> data);
    }
}
