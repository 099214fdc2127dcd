/*
 * Declares listing, predicate and paged reads, lookup by long id, create, update, delete by id or
 * by instance, and an explicit save for FFDashboardDetail records.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;


namespace TormeTo.Services.SingularService
{
    public interface IFFDashboardDetailService
    {
        IEnumerable<FFDashboardDetail> GetFFDashboardDetails();
        IEnumerable<FFDashboardDetail> GetMany(Expression<Func<FFDashboardDetail, bool>> where);
        /// <summary>
        /// The caller supplies the ordering as a function over the query, then skip and records
        /// give the offset and page size; for example, skip 20 with records 10 would ask for the
        /// third page of ten.
        /// </summary>
        IEnumerable<FFDashboardDetail> GetManyPaging(Expression<Func<FFDashboardDetail, bool>> where,
         Func<IQueryable<FFDashboardDetail>, IOrderedQueryable<FFDashboardDetail>> order,
         int skip,
         int records);
        FFDashboardDetail GetFFDashboardDetail(long id);
        void CreateFFDashboardDetail(FFDashboardDetail FFDashboardDetail);
        void DeleteFFDashboardDetail(long id);
        void DeleteFFDashboardDetail(FFDashboardDetail FFDashboardDetail);
        void UpdateFFDashboardDetail(FFDashboardDetail FFDashboardDetail);
        void SaveFFDashboardDetail();
    }
}
