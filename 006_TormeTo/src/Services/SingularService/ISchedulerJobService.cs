/*
 * Declares reads and writes of SchedulerJob records. These include lookups by predicate or long
 * id, single and bulk creation, update, and deletion by id or by predicate.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq.Expressions;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface ISchedulerJobService
    {
        IEnumerable<SchedulerJob> GetSchedulerJobs();
        IEnumerable<SchedulerJob> GetMany(Expression<Func<SchedulerJob, bool>> where);
        SchedulerJob Get(Expression<Func<SchedulerJob, bool>> where);
        SchedulerJob GetSchedulerJob(long ID);
        /// <summary>
        /// Returns a long, while the bulk create returns nothing.
        /// </summary>
        long CreateSchedulerJob(SchedulerJob SchedulerJob);
        void CreateSchedulerJobBulk(IEnumerable<SchedulerJob> SchedulerJob);
        void UpdateSchedulerJob(SchedulerJob SchedulerJob);
        void DeleteSchedulerJob(long ID);
        void BulkDeleteSchedulerJob(Expression<Func<SchedulerJob, bool>> where);
    }
}
