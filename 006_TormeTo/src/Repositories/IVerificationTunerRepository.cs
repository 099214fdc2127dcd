/*
 * Declares the VerificationTuner repository contract, with a predicate query returning view models
 * and a bulk update.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IVerificationTunerRepository : IRepository<VerificationTuner>
    {
        /// <summary>
        /// The predicate targets VerificationTuner entities; the results are
        /// VerificationTunerViewModel.
        /// </summary>
        List<VerificationTunerViewModel> GetVerificationTunerList(Expression<Func<VerificationTuner, bool>> where);

        void BulkUpdate(List<VerificationTuner> data);
    }
}
