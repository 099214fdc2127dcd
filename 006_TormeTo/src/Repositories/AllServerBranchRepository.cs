/*
 * Data access for AllServerBranch records. It reads filtered rows through the inherited dbset and
 * maps them to view models, and it passes whole lists to the inherited data context for bulk
 * update or delete.
 */
namespace TormeTo.Repositories
{
    using TormeTo.Infrastructure;
    using TormeTo.Models;
    using System.Linq;
    using System.Linq.Expressions;
    using System;
    using System.Data.Entity;
    using System.Collections.Generic;
    using TormeTo.ViewModel;
    using TormeTo.Databases;
    using AutoMapper;

    public class AllServerBranchRepository : RepositoryBase<AllServerBranch>, IAllServerBranchRepository
    {
        public AllServerBranchRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }

        public List<AllServerBranchViewModel> GetAllServerBranchList(Expression<Func<AllServerBranch, bool>> @where)
        {
            // ToList runs the query before mapping, so the mapper gets loaded entities. No
            // soft-delete filter is applied here.
            return Mapper.Map<List<AllServerBranchViewModel>>(dbset.Where(where).ToList());
        }

        public void BulkUpdate(List<AllServerBranch> data)
        {
            DataContext.BulkUpdate(data);
        }

        public void BulkDelete(List<AllServerBranch> data)
        {
            DataContext.BulkDelete(data);
        }
    }
}
