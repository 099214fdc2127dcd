/*
 * Extends the VerificationReviewer repository with reads filtered by a caller predicate and mapped
 * to VerificationReviewerViewModel, plus a bulk update through Z.EntityFramework.Extensions on
 * DataContext.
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
    public interface IVerificationReviewerRepository : IRepository<VerificationReviewer>
    {
        List<VerificationReviewerViewModel> GetVerificationReviewerList(Expression<Func<VerificationReviewer, bool>> where);
        void BulkUpdate(List<VerificationReviewer> data);
    }

    public class VerificationReviewerRepository : RepositoryBase<VerificationReviewer>, IVerificationReviewerRepository
    {
        public VerificationReviewerRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public List<VerificationReviewerViewModel> GetVerificationReviewerList(Expression<Func<VerificationReviewer, bool>> where)
        {
            // The predicate runs in the database at ToList, and AutoMapper then needs a configured
            // map. An empty result maps to an empty list.
            return AutoMapper.Mapper.Map<List<VerificationReviewerViewModel>>(dbset.Where(where).ToList());
        }

        public void BulkUpdate(List<VerificationReviewer> data)
        {
            // Writes the whole list in one bulk call, without SaveChanges.
            DataContext.BulkUpdate(data);
        }

    }
}
