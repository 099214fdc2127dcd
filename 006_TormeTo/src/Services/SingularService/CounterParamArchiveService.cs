/*
 * Exposes reads and writes of counter parameter archive records through the repository and unit of
 * work. Single-record writes and the list update commit through Commit, while the list insert uses
 * the unit of work's BulkCommit instead. Each write method saves as soon as its repository call
 * returns.
 */
using System;
using System.Collections.Generic;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using System.Web.Http;
using System.Web.Mvc;

namespace TormeTo.Services.SingularService
{
    public class CounterParamArchiveService : ICounterParamArchiveService
    {
        private readonly ICounterParamArchiveRepository CounterParamArchiveRepository;
        private readonly IUnitOfWork unitOfWork;
 
        public CounterParamArchiveService(ICounterParamArchiveRepository CounterParamArchiveRepository, IUnitOfWork unitOfWork)
        {
            this.CounterParamArchiveRepository = CounterParamArchiveRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Two overloads: this one takes a predicate, the one below takes a primary key and uses
        /// GetById.
        /// </summary>
        public CounterParamArchive GetCounterParamArchive(System.Linq.Expressions.Expression<Func<CounterParamArchive, bool>> where)
        {
            return CounterParamArchiveRepository.Get(where);

        }

        public CounterParamArchive GetCounterParamArchive(long id)
        {
            return CounterParamArchiveRepository.GetById(id);

        }

        public IEnumerable<CounterParamArchive> GetAllCounterParamArchives()
        {
            return CounterParamArchiveRepository.GetAll();
        }

        public IEnumerable<CounterParamArchive> GetCounterParamArchives(System.Linq.Expressions.Expression<Func<CounterParamArchive, bool>> where)
        {
            return CounterParamArchiveRepository.GetMany(where);
        }

        public string CreateCounterParamArchive(CounterParamArchive model)
        {
            CounterParamArchiveRepository.Add(model);
            SaveCounterParamArchive();
            return "";
        }

        /// <summary>
        /// Unlike the other writes, the bulk insert is saved with BulkCommit rather than through
        /// SaveCounterParamArchive.
        /// </summary>
        public void CreateCounterParamArchiveList(List<CounterParamArchive> model)
        {
            CounterParamArchiveRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }

        public void UpdateCounterParamArchive(CounterParamArchive model)
        {
            CounterParamArchiveRepository.Update(model);
            SaveCounterParamArchive();
        }
        /// <summary>
        /// The whole list goes to the repository's BulkUpdate in one call, but it is saved with the
        /// ordinary Commit.
        /// </summary>
        public void UpdateCounterParamArchiveList(List<CounterParamArchive> model)
        {
            CounterParamArchiveRepository.BulkUpdate(model);
            SaveCounterParamArchive();
        }

        public void DeleteCounterParamArchive(CounterParamArchive model)
        {
            CounterParamArchiveRepository.Delete(model);
            SaveCounterParamArchive();
        }

        /// <summary>
        /// Public, so callers can commit pending changes on the shared unit of work directly.
        /// </summary>
        public void SaveCounterParamArchive()
        {
            unitOfWork.Commit();
        }
    }
}
