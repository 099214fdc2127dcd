/*
 * Reads and writes incident log rows through a repository. Each add, update or bulk insert is
 * committed with the unit of work's Commit. Multi-row reads, including the lookup by serial and
 * time range through the repository's GetRaw, are turned into lists before they are returned.
 */
using System.Collections.Generic;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using Newtonsoft.Json;

namespace TormeTo.Services.SingularService
{
    public class IncidentLogService : IIncidentLogService
    {
        private readonly IIncidentLogRepository IncidentLogRepository;
        private readonly IUnitOfWork unitOfWork;

        public IncidentLogService(IIncidentLogRepository IncidentLogRepository, IUnitOfWork unitOfWork)
        {
            this.IncidentLogRepository = IncidentLogRepository;
            this.unitOfWork = unitOfWork;
        }

        public IncidentLog GetIncidentLog(System.Linq.Expressions.Expression<System.Func<IncidentLog, bool>> where)
        {
            return IncidentLogRepository.Get(where);
        }

        public void CreateIncidentLog(IncidentLog model)
        {
            IncidentLogRepository.Add(model);
            SaveIncidentLog();
        }

        public void UpdateIncidentLog(IncidentLog model)
        {
            IncidentLogRepository.Update(model);
            SaveIncidentLog();
        }

        public IEnumerable<IncidentLog> GetAllIncidentLog()
        {
            return IncidentLogRepository.GetAll();
        }

        /// <summary>
        /// ToList runs the query at once, so the returned sequence is already loaded even though
        /// the declared type is IEnumerable.
        /// </summary>
        public IEnumerable<IncidentLog> GetIncidentLogMany(System.Linq.Expressions.Expression<System.Func<IncidentLog, bool>> where)
        {
            return IncidentLogRepository.GetMany(where).ToList();
        }

        /// <summary>
        /// Passes the serial and the start and end times unchanged to GetRaw, then copies the
        /// result into a list.
        /// </summary>
        public IEnumerable<IncidentLog> GetIncidentLogBySerial(string serial, DateTime start, DateTime end)
        {
            return IncidentLogRepository.GetRaw(serial, start, end).ToList();
        }

        /// <summary>
        /// The bulk insert is followed by Commit, the same save step used for single rows.
        /// </summary>
        public void CreateIncidentLogBulk(List<IncidentLog> models)
        {
            IncidentLogRepository.BulkInsert(models);
            SaveIncidentLog();
        }

        public void SaveIncidentLog()
        {
            unitOfWork.Commit();
        }
    }
}
