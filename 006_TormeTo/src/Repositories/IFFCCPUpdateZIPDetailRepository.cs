/*
 * Declares the FFCCPUpdateZIPDetail repository contract: a predicate query returning view models,
 * plus list-based bulk update and bulk delete.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFCCPUpdateZIPDetailRepository : IRepository<FFCCPUpdateZIPDetail>
    {
        /// <summary>
        /// Filters on the entity type but returns FFCCPUpdateZIPDetailViewModel rows.
        /// </summary>
        List<FFCCPUpdateZIPDetailViewModel> GetFFCCPUpdateZIPDetailList(Expression<Func<FFCCPUpdateZIPDetail, bool>> where);
        void BulkUpdate(List<FFCCPUpdateZIPDetail> data);
        void BulkDelete(List<FFCCPUpdateZIPDetail> data);
    }
}
