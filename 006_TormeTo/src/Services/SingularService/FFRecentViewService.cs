/*
 * Gives access to FFRecentView records through the injected repository. Every create, update and
 * delete commits immediately through the unit of work. Reads pass straight through and return all
 * records, the records that match a predicate, one ordered page of matching records, or a single
 * record by id.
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
    public class FFRecentViewService : IFFRecentViewService
    {
        private readonly IFFRecentViewRepository FFRecentViewRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFRecentViewService(IFFRecentViewRepository FFRecentViewRepository, IUnitOfWork unitOfWork)
        {
            this.FFRecentViewRepository = FFRecentViewRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<FFRecentView> GetFFRecentViews()
        {
            var model = FFRecentViewRepository.GetAll();
            return model;
        }

        public IEnumerable<FFRecentView> GetMany(Expression<Func<FFRecentView, bool>> where)
        {
            var model = FFRecentViewRepository.GetMany(where);
            return model;
        }

        /// <summary>
        /// skip is the number of rows passed over and records is the page size; for example, skip 0
        /// with records 10 asks for the first page of ten.
        /// </summary>
        public IEnumerable<FFRecentView> GetManyPaging(Expression<Func<FFRecentView, bool>> where, Func<IQueryable<FFRecentView>, IOrderedQueryable<FFRecentView>> order, int skip, int records)
        {
            var model = FFRecentViewRepository.GetManyPaging(where, order, skip, records);
            return model;
        }

        public FFRecentView GetFFRecentView(long id)
        {
            var model = FFRecentViewRepository.GetById(id);
            return model;
        }

        public void CreateFFRecentView(FFRecentView FFRecentView)
        {
            FFRecentViewRepository.Add(FFRecentView);
            SaveFFRecentView();
        }

        /// <summary>
        /// The entity is fetched by id first because Delete takes an instance; the commit follows
        /// in the same call.
        /// </summary>
        public void DeleteFFRecentView(long id)
        {
            var FFRecentView = FFRecentViewRepository.GetById(id);
            FFRecentViewRepository.Delete(FFRecentView);
            SaveFFRecentView();
        }

        public void UpdateFFRecentView(FFRecentView FFRecentView)
        {
            FFRecentViewRepository.Update(FFRecentView);
            SaveFFRecentView();

        }

        /// <summary>
        /// Commits every change pending on the unit of work, not only FFRecentView changes.
        /// </summary>
        public void SaveFFRecentView()
        {
            unitOfWork.Commit();
        }
    }
}
