/*
 * Reads operating-hour rows from the inherited dbset for one branch or several, copying BranchId,
 * StartTime, EndTime, Day and isDayOff into view models. Both methods run the query at once with
 * ToList.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Repositories
{
    public class FFBranchOperatingHourRepository : RepositoryBase<FFBranchOperatingHour>,
        IFFBranchOperatingHourRepository
    {
        public FFBranchOperatingHourRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

        /// <summary>
        /// Each row is kept when its BranchId is in branchIds, so duplicates and order in the list
        /// do not matter. An empty list matches no row and returns an empty list.
        /// </summary>
        public List<FFBranchOperatingHourViewModel> GetBranchOperatingHourByBranchIds(List<long> branchIds)
        {
            var query = dbset.Where(b => branchIds.Contains((long)b.BranchId)).Select(branch => new FFBranchOperatingHourViewModel
            {
                BranchId = branch.BranchId,
                StartTime = branch.StartTime,
                EndTime = branch.EndTime,
                Day = branch.Day,
                isDayOff = branch.isDayOff

            }).ToList();

            return query;
        }

        /// <summary>
        /// Uses the same projection as the list version but filters by equality on a single branch
        /// id.
        /// </summary>
        public List<FFBranchOperatingHourViewModel> GetBranchOperatingHourByBranchId(long branchId)
        {
            var query = dbset.Where(b => b.BranchId == branchId).Select(branch => new FFBranchOperatingHourViewModel
            {
                BranchId = branch.BranchId,
                StartTime = branch.StartTime,
                EndTime = branch.EndTime,
                Day = branch.Day,
                isDayOff = branch.isDayOff

            }).ToList();

            return query;
        }
    }
}
