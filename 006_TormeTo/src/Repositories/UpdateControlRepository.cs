/*
 * Extends the UpdateControl repository with reads filtered by a caller predicate and mapped to
 * UpdateControlViewModel, plus a bulk update through Z.EntityFramework.Extensions.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    public interface IUpdateControlRepository : IRepository<UpdateControl>
    {
        List<UpdateControlViewModel> GetUpdateControlList(Expression<Func<UpdateControl, bool>> where);
        void BulkUpdate(List<UpdateControl> data);
    }

    public class UpdateControlRepository : RepositoryBase<UpdateControl>, IUpdateControlRepository
    {
        public UpdateControlRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public List<UpdateControlViewModel> GetUpdateControlList(Expression<Func<UpdateControl, bool>> where)
        {
            // The query runs at ToList, and a configured UpdateControl map is needed for
            // AutoMapper to convert the list.
            return AutoMapper.Mapper.Map<List<UpdateControlViewModel>>(dbset.Where(where).ToList());
        }

        public void BulkUpdate(List<UpdateControl> data)
        {
            // Updates the listed rows in one bulk operation that does not wait for SaveChanges.
            DataContext.BulkUpdate(data);
        }

    }
}
