/*
 * Wraps a repository of per-branch, per-weekday target records, passing queries straight through
 * and following each write with a commit on the shared unit of work. Create, update, single delete
 * and bulk create and delete first stage their change in the repository, then call the private
 * save helper, which commits. Updates stamp UpdatedTimestamp with the current UTC time before
 * handing the entity on. Lookups by branch and weekday compare the stored Day with the integer
 * value of DayOfWeek.
 */
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Entity;
using TormeTo.Helper;
using System;

namespace TormeTo.Services.SingularService
{
    public class FFBranchDailyTargetService : IFFBranchDailyTargetService
    {
        private readonly IFFBranchDailyTargetRepository FFBranchDailyTargetRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFBranchDailyTargetService(IFFBranchDailyTargetRepository FFBranchDailyTargetRepository, IUnitOfWork unitOfWork)
        {
            this.FFBranchDailyTargetRepository = FFBranchDailyTargetRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<FFBranchDailyTarget> GetFFBranchDailyTargets()
        {
            return FFBranchDailyTargetRepository.GetAll();
        }

        public IEnumerable<FFBranchDailyTarget> GetMany(Expression<Func<FFBranchDailyTarget, bool>> where)
        {
            return FFBranchDailyTargetRepository.GetMany(where);
        }

        public FFBranchDailyTarget GetOne(Expression<Func<FFBranchDailyTarget, bool>> where)
        {
            return FFBranchDailyTargetRepository.Get(where);
        }

        public IEnumerable<FFBranchDailyTarget> GetFFBranchDailyTarget(long BranchId)
        {
            return FFBranchDailyTargetRepository.GetMany(w => w.BranchId == BranchId);
        }

        /// <summary>
        /// Day is stored as the enum's integer, so Monday is matched as 1 and Sunday as 0; Get
        /// yields a single record for the pair.
        /// </summary>
        public FFBranchDailyTarget GetFFBranchDailyTarget(long BranchId, DayOfWeek Day) {
            return FFBranchDailyTargetRepository.Get(w => w.BranchId == BranchId && w.Day == (int) Day);
        }

        public void CreateFFBranchDailyTarget(FFBranchDailyTarget FFBranchDailyTarget)
        {
            FFBranchDailyTargetRepository.Add(FFBranchDailyTarget);
            SaveFFBranchDailyTarget();
        }

        public void CreateFFBranchDailyTargetBulk(IEnumerable<FFBranchDailyTarget> FFBranchDailyTarget)
        {
            FFBranchDailyTargetRepository.BulkInsert(FFBranchDailyTarget);
            SaveFFBranchDailyTarget();
        }

        public void UpdateFFBranchDailyTarget(FFBranchDailyTarget FFBranchDailyTarget)
        {
            // The stamp is set on the caller's entity before Update, so it becomes part of the
            // committed change.
            FFBranchDailyTarget.UpdatedTimestamp = Utility.ConvertToTimestamp(DateTime.UtcNow);
            FFBranchDailyTargetRepository.Update(FFBranchDailyTarget);
            SaveFFBranchDailyTarget();
        }

        public void BulkUpdateFFBranchDailyTarget(IEnumerable<FFBranchDailyTarget> FFBranchDailyTargets)
        {
            // Select is deferred, so each timestamp is set only when BulkUpdate enumerates the
            // sequence, and each item gets its own clock reading.
            FFBranchDailyTargets = FFBranchDailyTargets.Select(x => {
                x.UpdatedTimestamp = Utility.ConvertToTimestamp(DateTime.UtcNow);
                return x;
            });
            FFBranchDailyTargetRepository.BulkUpdate(FFBranchDailyTargets);
        }
 
        public void DeleteFFBranchDailyTarget(long BranchId, DayOfWeek Day)
        {
            // The row is found by branch and weekday first, because the repository deletes an
            // entity rather than a key.
            var FFBranchDailyTarget = GetFFBranchDailyTarget(BranchId, Day);
            FFBranchDailyTargetRepository.Delete(FFBranchDailyTarget);
            SaveFFBranchDailyTarget();
        }

        public void BulkDeleteFFBranchDailyTarget(Expression<Func<FFBranchDailyTarget, bool>> where)
        {
            // Every record the caller's predicate matches is passed to BulkDelete, and one commit
            // follows for the whole batch.
            var items = FFBranchDailyTargetRepository.GetMany(where);
            FFBranchDailyTargetRepository.BulkDelete(items);
            SaveFFBranchDailyTarget();
        }
        
        /// <summary>
        /// Commits everything the calling method staged in the repository as a single unit of work.
        /// </summary>
        private void SaveFFBranchDailyTarget()
        {
            unitOfWork.Commit();
        }
    }
}
