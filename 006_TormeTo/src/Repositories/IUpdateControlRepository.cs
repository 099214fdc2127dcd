/*
 * Declares the UpdateControl repository contract, with a predicate query returning view models and
 * a bulk update.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IUpdateControlRepository : IRepository<UpdateControl>
    {
        /// <summary>
        /// The filter is written against UpdateControl entities, while the results are
        /// UpdateControlViewModel.
        /// </summary>
        List<UpdateControlViewModel> GetUpdateControlList(Expression<Func<UpdateControl, bool>> where);

        void BulkUpdate(List<UpdateControl> data);
    }
}
