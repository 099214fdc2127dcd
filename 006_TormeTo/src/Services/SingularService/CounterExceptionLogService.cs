/*
 * Records counter exception log entries and filters them with a caller-supplied predicate. Storage
 * is delegated to the repository and persistence to the shared unit of work.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class CounterExceptionLogService : ICounterExceptionLogService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly ICounterExceptionLogRepository repo;

        public CounterExceptionLogService(IUnitOfWork unitOfWork, ICounterExceptionLogRepository repo)
        {
            this.unitOfWork = unitOfWork;
            this.repo = repo;
        }

        /// <summary>
        /// Adds the entry and commits at once, so each call is written on its own rather than
        /// batched with later changes.
        /// </summary>
        public void Create(CounterExceptionLog log)
        {
            repo.Add(log);
            Save();
        }

        public IEnumerable<CounterExceptionLog> GetMany(Expression<Func<CounterExceptionLog, bool>> where)
        {
            return repo.GetMany(where);
        }

        public void Save()
        {
            this.unitOfWork.Commit();
        }
    }
}
