/*
 * Declares the VerificationReviewer repository contract, with a predicate query returning view
 * models and a bulk update.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IVerificationReviewerRepository : IRepository<VerificationReviewer>
    {
        /// <summary>
        /// The predicate targets VerificationReviewer entities; the results are
        /// VerificationReviewerViewModel.
        /// </summary>
        List<VerificationReviewerViewModel> GetVerificationReviewerList(Expression<Func<VerificationReviewer, bool>> where);

        void BulkUpdate(List<VerificationReviewer> data);
    }
}
