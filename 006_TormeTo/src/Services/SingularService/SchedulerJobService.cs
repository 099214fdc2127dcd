/*
 * Reads and writes scheduler job records through the scheduler job repository. Each write goes
 * through SaveSchedulerJob, which commits the shared unit of work. Lookups use an ID or a
 * caller-supplied expression. Deletes remove either one job by ID or every job matching an
 * expression. Read methods return the repository's results and commit nothing.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class SchedulerJobService : ISchedulerJobService
    {
        private readonly ISchedulerJobRepository SchedulerJobRepository;
        private readonly IUnitOfWork unitOfWork;
        public SchedulerJobService(ISchedulerJobRepository SchedulerJobRepository, IUnitOfWork unitOfWork)
        {
            this.SchedulerJobRepository = SchedulerJobRepository;
            this.unitOfWork = unitOfWork;
        }
        public IEnumerable<SchedulerJob> GetSchedulerJobs()
        {
            return SchedulerJobRepository.GetAll();
        }

        public IEnumerable<SchedulerJob> GetMany(Expression<Func<SchedulerJob, bool>> where)
        {
            return SchedulerJobRepository.GetMany(where);
        }

        public SchedulerJob Get(Expression<Func<SchedulerJob, bool>> where)
        {
            return SchedulerJobRepository.Get(where);
        }

        public SchedulerJob GetSchedulerJob(long ID)
        {
            return SchedulerJobRepository.Get(w => w.ID == ID);
        }

        /// <summary>
        /// ID is read only after SaveSchedulerJob, so the caller gets the key as it stands after
        /// the commit.
        /// </summary>
        public long CreateSchedulerJob(SchedulerJob SchedulerJob)
        {
            SchedulerJobRepository.Add(SchedulerJob);
            SaveSchedulerJob();
            return SchedulerJob.ID;
        }
        /// <summary>
        /// The whole set goes through one BulkInsert and then a single ordinary commit.
        /// </summary>
        public void CreateSchedulerJobBulk(IEnumerable<SchedulerJob> SchedulerJob)
        {
            SchedulerJobRepository.BulkInsert(SchedulerJob);
            SaveSchedulerJob();
        }
        public void UpdateSchedulerJob(SchedulerJob SchedulerJob)
        {
            SchedulerJobRepository.Update(SchedulerJob);
            SaveSchedulerJob();
        }

        /// <summary>
        /// Unlike GetSchedulerJob, this fetches with GetById rather than an expression, then
        /// deletes and commits.
        /// </summary>
        public void DeleteSchedulerJob(long ID)
        {
            var model = SchedulerJobRepository.GetById(ID);
            SchedulerJobRepository.Delete(model);
            SaveSchedulerJob();
        }
        /// <summary>
        /// Jobs are found with the given expression, and whatever GetMany returns is handed to
        /// BulkDelete in one call. The commit is the ordinary Commit, not a bulk one.
        /// </summary>
        public void BulkDeleteSchedulerJob(Expression<Func<SchedulerJob, bool>> where)
        {
            var model = SchedulerJobRepository.GetMany(where);
            SchedulerJobRepository.BulkDelete(model);
            SaveSchedulerJob();
        }

        private void SaveSchedulerJob()
        {
            unitOfWork.Commit();
        }
    }
}
