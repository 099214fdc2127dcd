/*
 * Declares listing and paged reads, lookup by id, by user id, by name or by name and user id, plus
 * create, update, delete by id and an explicit save for FFDashboard records.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFDashboardService
    {
        IEnumerable<FFDashboard> GetFFDashboards();
        IEnumerable<FFDashboard> GetMany(Expression<Func<FFDashboard, bool>> where);
        /// <summary>
        /// Same paging shape as the dashboard detail service: an ordering function over the query,
        /// then skip and records.
        /// </summary>
        IEnumerable<FFDashboard> GetManyPaging(Expression<Func<FFDashboard, bool>> where, 
         Func<IQueryable<FFDashboard>, IOrderedQueryable<FFDashboard>> order,
         int skip,
         int records);
        FFDashboard GetFFDashboard(long id);
        IEnumerable<FFDashboard> GetFFDashboardbyUserId(long UserId);
        FFDashboard GetFFDashboard(string name);
        FFDashboard GetFFDashboard(string name, long userId);
        void CreateFFDashboard(FFDashboard FFDashboard);
        void DeleteFFDashboard(long id);
        void UpdateFFDashboard(FFDashboard FFDashboard);
        void SaveFFDashboard();
    }
}
