/*
 * Thin service over the dashboard-detail repository. Its read methods return whatever the
 * repository gives back for all rows, a filter, a filtered and ordered page, or an id. Each
 * create, update and delete call commits through the shared unit of work straight away, so every
 * write is saved on its own.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class FFDashboardDetailService : IFFDashboardDetailService
    {
        private readonly IFFDashboardDetailRepository FFDashboardDetailRepository;
        private readonly IUnitOfWork unitOfWork;
        public FFDashboardDetailService(IFFDashboardDetailRepository FFDashboardDetailRepository, IUnitOfWork unitOfWork)
        {
            this.FFDashboardDetailRepository = FFDashboardDetailRepository;
            this.unitOfWork = unitOfWork;
        }
        public IEnumerable<FFDashboardDetail> GetFFDashboardDetails()
        {
            var query = FFDashboardDetailRepository.GetAll();
            return query;
        }
        public IEnumerable<FFDashboardDetail> GetMany(Expression<Func<FFDashboardDetail, bool>> where)
        {
            var query = FFDashboardDetailRepository.GetMany(where);
            return query;
        }
        /// <summary>
        /// The filter, the ordering function and the skip/records counts are passed through
        /// unchanged, so paging is done by the repository.
        /// </summary>
        public IEnumerable<FFDashboardDetail> GetManyPaging(Expression<Func<FFDashboardDetail, bool>> where, Func<IQueryable<FFDashboardDetail>, IOrderedQueryable<FFDashboardDetail>> order, int skip, int records)
        {
            var query = FFDashboardDetailRepository.GetManyPaging(where, order, skip, records);
            return query;
        }
        public FFDashboardDetail GetFFDashboardDetail(long id)
        {
            var query = FFDashboardDetailRepository.GetById(id);
            return query;
        }
        public void CreateFFDashboardDetail(FFDashboardDetail FFDashboardDetail)
        {
            FFDashboardDetailRepository.Add(FFDashboardDetail);
            SaveFFDashboardDetail();
        }
        public void DeleteFFDashboardDetail(FFDashboardDetail FFDashboardDetail)
        {
            FFDashboardDetailRepository.Delete(FFDashboardDetail);
            SaveFFDashboardDetail();
        }
        /// <summary>
        /// Loads the entity by id and deletes it, then commits. The lookup result is passed to
        /// Delete without a check.
        /// </summary>
        public void DeleteFFDashboardDetail(long id)
        {
            var FFDashboardDetail = FFDashboardDetailRepository.GetById(id);
            FFDashboardDetailRepository.Delete(FFDashboardDetail);
            SaveFFDashboardDetail();
        }
        public void UpdateFFDashboardDetail(FFDashboardDetail FFDashboardDetail)
        {
            FFDashboardDetailRepository.Update(FFDashboardDetail);
            SaveFFDashboardDetail();
        }
        /// <summary>
        /// Commits everything pending in the injected unit of work, including changes made through
        /// other services that share it.
        /// </summary>
        public void SaveFFDashboardDetail()
        {
            unitOfWork.Commit();
        }
    }
}
