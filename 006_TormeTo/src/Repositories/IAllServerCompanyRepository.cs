/*
 * Extends the AllServerCompany repository with a filtered list of AllServerCompanyViewModel and
 * with List-taking bulk update and delete. A List argument selects these over the inherited
 * IEnumerable forms.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Collections.Generic;
using TormeTo.ViewModel;

namespace TormeTo.Repositories
{
    public interface IAllServerCompanyRepository
         : IRepository<AllServerCompany>
    {
        List<AllServerCompanyViewModel> GetAllServerCompanyList(Expression<System.Func<AllServerCompany, bool>> where);

        void BulkUpdate(List<AllServerCompany> data);

        void BulkDelete(List<AllServerCompany> data);
    }
}
