/*
 * Gives read and write access to FFDashboard records by passing queries to the injected repository
 * and committing writes through the unit of work. Reads come back as the repository returns them,
 * filtered by id, owner user id, dashboard name or a caller-supplied predicate. Each create,
 * update and delete call commits on its own through SaveFFDashboard, so callers have no separate
 * save step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService
{
    public class FFDashboardService : IFFDashboardService
    {
        private readonly IFFDashboardRepository FFDashboardRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFDashboardService(IFFDashboardRepository FFDashboardRepository, IUnitOfWork unitOfWork)
        {
            this.FFDashboardRepository = FFDashboardRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<FFDashboard> GetFFDashboards()
        {
            var model = FFDashboardRepository.GetAll();
            return model;
        }

        public IEnumerable<FFDashboard> GetMany(Expression<Func<FFDashboard, bool>> where)
        {
            var model = FFDashboardRepository.GetMany(where);
            return model;
        }

        /// <summary>
        /// The filter and ordering are handed on unchanged. skip is the number of rows passed over
        /// and records is the page size, so page 3 with 20 rows per page uses skip 40 and records
        /// 20.
        /// </summary>
        public IEnumerable<FFDashboard> GetManyPaging(Expression<Func<FFDashboard, bool>> where, Func<IQueryable<FFDashboard>, IOrderedQueryable<FFDashboard>> order, int skip, int records)
        {
            var model = FFDashboardRepository.GetManyPaging(where, order, skip, records);
            return model;
        }

        public FFDashboard GetFFDashboard(long id)
        {
            var model = FFDashboardRepository.GetById(id);
            return model;
        }

        public IEnumerable<FFDashboard> GetFFDashboardbyUserId(long UserId)
        {
            var model = FFDashboardRepository.GetMany(d => d.UserId == UserId);
            return model;
        }

        /// <summary>
        /// Matches on name alone across all users. Use the overload that also takes userId when two
        /// users may hold dashboards with the same name.
        /// </summary>
        public FFDashboard GetFFDashboard(string name)
        {
            var model = FFDashboardRepository.Get(d => d.DashboardName == name);
            return model;

        }

        public FFDashboard GetFFDashboard(string name, long userId)
        {
            var model = FFDashboardRepository.Get(d => d.DashboardName == name && d.UserId == userId);
            return model;

        }

        public void CreateFFDashboard(FFDashboard FFDashboard)
        {
            FFDashboardRepository.Add(FFDashboard);
            SaveFFDashboard();
        }

        /// <summary>
        /// The entity is loaded first because the repository deletes by instance; the commit
        /// follows in the same call.
        /// </summary>
        public void DeleteFFDashboard(long id)
        {
            var FFDashboard = FFDashboardRepository.GetById(id);
            FFDashboardRepository.Delete(FFDashboard);
            SaveFFDashboard();
        }

        public void UpdateFFDashboard(FFDashboard FFDashboard)
        {
            FFDashboardRepository.Update(FFDashboard);
            SaveFFDashboard();

        }

        /// <summary>
        /// Commits every change pending on the unit of work, including changes staged there by
        /// anything else that uses it.
        /// </summary>
        public void SaveFFDashboard()
        {
            unitOfWork.Commit();
        }
    }
}
