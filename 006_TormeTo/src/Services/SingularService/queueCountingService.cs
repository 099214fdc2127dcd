/*
 * Creates, updates and queries queueCounting rows through a repository. Every write, single or
 * list, is followed by SavequeueCounting, which calls the unit of work's Commit.
 */
using System.Collections.Generic;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService
{
    public class queueCountingService : IqueueCountingService
    {
        private readonly IqueueCountingRepository queueCountingRepository;
        private readonly IUnitOfWork unitOfWork;

        public queueCountingService(IqueueCountingRepository queueCountingRepository, IUnitOfWork unitOfWork)
        {
            this.queueCountingRepository = queueCountingRepository;
            this.unitOfWork = unitOfWork;
        }

        public queueCounting GetqueueCounting(System.Linq.Expressions.Expression<System.Func<queueCounting, bool>> where)
        {
            return queueCountingRepository.Get(where);
        }

        public void CreatequeueCounting(queueCounting model)
        {
            queueCountingRepository.Add(model);
            SavequeueCounting();
        }

        public void UpdatequeueCounting(queueCounting model)
        {
            queueCountingRepository.Update(model);
            SavequeueCounting();
        }

        /// <summary>
        /// The bulk update is committed with Commit, not BulkCommit.
        /// </summary>
        public void UpdatequeueCountingList(List<queueCounting> model)
        {
            queueCountingRepository.BulkUpdate(model);
            SavequeueCounting();
        }

        /// <summary>
        /// The bulk insert follows the same repository-then-commit order as the single-row writes.
        /// </summary>
        public void CreatequeueCountingList(List<queueCounting> model)
        {
            queueCountingRepository.BulkInsert(model);
            SavequeueCounting();
        }

        /// <summary>
        /// ToList loads all matches before returning.
        /// </summary>
        public IEnumerable<queueCounting> GetqueueCountingMany(System.Linq.Expressions.Expression<System.Func<queueCounting, bool>> where)
        {
            return queueCountingRepository.GetMany(where).ToList();
        }

        /// <summary>
        /// Public, so callers can also commit pending work on this unit of work directly.
        /// </summary>
        public void SavequeueCounting()
        {
            unitOfWork.Commit();
        }
    }
}
