/*
 * Adds two things to the generic FFCCPUpdateZIPDetail repository: filtered reads returned as view
 * models, and whole-list update and delete. Reads run the caller's predicate on the inherited
 * dbset, load the rows, then map them. The bulk calls pass entire lists to
 * Z.EntityFramework.Extensions on DataContext.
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
    public interface IFFCCPUpdateZIPDetailRepository : IRepository<FFCCPUpdateZIPDetail>
    {
        List<FFCCPUpdateZIPDetailViewModel> GetFFCCPUpdateZIPDetailList(Expression<Func<FFCCPUpdateZIPDetail, bool>> where);
        void BulkUpdate(List<FFCCPUpdateZIPDetail> data);
        void BulkDelete(List<FFCCPUpdateZIPDetail> data);
    }

    public class FFCCPUpdateZIPDetailRepository : RepositoryBase<FFCCPUpdateZIPDetail>, IFFCCPUpdateZIPDetailRepository
    {
        public FFCCPUpdateZIPDetailRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public List<FFCCPUpdateZIPDetailViewModel> GetFFCCPUpdateZIPDetailList(Expression<Func<FFCCPUpdateZIPDetail, bool>> where)
        {
            // ToList runs the query before AutoMapper sees anything, so mapping works on loaded
            // entities. An empty match maps to an empty list.
            return AutoMapper.Mapper.Map<List<FFCCPUpdateZIPDetailViewModel>>(dbset.Where(where).ToList());
        }

        public void BulkUpdate(List<FFCCPUpdateZIPDetail> data)
        {
            DataContext.BulkUpdate(data);
        }

        public void BulkDelete(List<FFCCPUpdateZIPDetail> data)
        {
            // Like BulkUpdate, this acts on the database directly and does not wait for
            // SaveChanges.
            DataContext.BulkDelete(data);
        }

    }
}
