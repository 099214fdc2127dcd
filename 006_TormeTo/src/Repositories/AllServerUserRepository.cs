/*
 * Gives data access to AllServerUser records and adds filtered list reads that return view models,
 * along with bulk update and bulk delete. All calls go through the data context and entity set
 * from the repository base.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;
using System.Collections.Generic;
using TormeTo.ViewModel;
using System.Linq.Expressions;
using System;
using AutoMapper;
using System.Linq;

namespace TormeTo.Repositories
{
    public class AllServerUserRepository : RepositoryBase<AllServerUser>, IAllServerUserRepository
    {
        public AllServerUserRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public List<AllServerUserViewModel> GetAllServerUserList(Expression<Func<AllServerUser, bool>> @where)
        {
            // The filter runs in the database when ToList loads the rows, and AutoMapper then maps
            // the loaded entities to view models.
            return Mapper.Map<List<AllServerUserViewModel>>(dbset.Where(@where).ToList());
        }

        public void BulkUpdate(List<AllServerUser> data)
        {
            DataContext.BulkUpdate(data);
        }

        public void BulkDelete(List<AllServerUser> data)
        {
            // Deletes the whole list through one bulk call on the data context.
            DataContext.BulkDelete(data);
        }
    }
}
