/*
 * Contract for VerificationReviewer records, with predicate-based lookups, a fetch of all records,
 * and single and list forms of both create and update.
 */
using TormeTo.Models;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.SingularService
{
    public interface IVerificationReviewerService
    {
        VerificationReviewer GetVerificationReviewer(Expression<Func<VerificationReviewer, bool>> where);
        IEnumerable<VerificationReviewer> GetAllVerificationReviewers();
        IEnumerable<VerificationReviewer> GetVerificationReviewers(Expression<Func<VerificationReviewer, bool>> where);
        void CreateVerificationReviewer(VerificationReviewer model);
        void CreateVerificationReviewerList(List<VerificationReviewer> model);
        void UpdateVerificationReviewer(VerificationReviewer model);
        void UpdateVerificationReviewerList(List<VerificationReviewer> model);
        /// <summary>
        /// Returns a long, unlike CreateVerificationReviewer, which returns nothing.
        /// </summary>
        long CreateNewVerificationReviewer(VerificationReviewer model);
        /// <summary>
        /// Deletion takes the whole model rather than an id.
        /// </summary>
        void DeleteVerificationReviewer(VerificationReviewer model);
    }
}
