/*
 * Inserts, updates and looks up counter firmware patch log records through the repository. Each
 * write is committed through the unit of work straight away.
 */
using TormeTo.Repositories;
using System;
using System.Linq.Expressions;
using System.Web;
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Services.SingularService
{
    public class CounterFirmwarePatchLogService : ICounterFirmwarePatchLogService
    {
        private readonly ICounterFirmwarePatchLogRepository CounterFirmwarePatchLogRepository;
        private readonly IUnitOfWork unitOfWork;

        public CounterFirmwarePatchLogService(ICounterFirmwarePatchLogRepository CounterFirmwarePatchLogRepository, IUnitOfWork unitOfWork)
        {
            this.CounterFirmwarePatchLogRepository = CounterFirmwarePatchLogRepository;
            this.unitOfWork = unitOfWork;
        }

        public void InsertCounterFirmwarePatchLog(CounterFirmwarePatchLog model)
        {
            CounterFirmwarePatchLogRepository.Add(model);
            SaveCounterFirmwarePatchLog();
        }

        public void UpdateCounterFirmwarePatchLog(CounterFirmwarePatchLog model)
        {
            CounterFirmwarePatchLogRepository.Update(model);
            SaveCounterFirmwarePatchLog();
        }
        /// <summary>
        /// Despite the name, this returns the single record that the repository's Get finds for the
        /// predicate, not a collection.
        /// </summary>
        public CounterFirmwarePatchLog GetMultipleCounterFirmwarePatchLog(Expression<Func<CounterFirmwarePatchLog, bool>> where)
        {
            return CounterFirmwarePatchLogRepository.Get(where);
        }
        /// <summary>
        /// Public, so a caller can also commit pending changes on the shared unit of work without
        /// writing anything through this service.
        /// </summary>
        public void SaveCounterFirmwarePatchLog()
        {
            unitOfWork.Commit();
        }
    }
}
