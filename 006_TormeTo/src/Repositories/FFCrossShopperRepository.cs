/*
 * Binds RepositoryBase to FFCrossShopper and adds one query that finds the newest stored timestamp
 * for a branch, with a fallback date when the branch has no rows.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Linq;
using log4net.Repository.Hierarchy;
using System;

namespace TormeTo.Repositories
{
    public class FFCrossShopperRepository : RepositoryBase<FFCrossShopper>, IFFCrossShopperRepository
    {
        public FFCrossShopperRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
        /// <summary>
        /// Returns the newest ValueDateTime among this branch's rows; if there are none, it returns
        /// midnight of the same day one month back, so the result is never earlier than that.
        /// </summary>
        public DateTime GetLastDate(long branchId)
        {
            // Ordering newest-first means First() below returns the maximum ValueDateTime; Count()
            // and First() each run their own query.
            var data = dbset.Where(r => r.BranchId == branchId).OrderByDescending(r => r.ValueDateTime);
            if (data.Count() > 0)
                return data.First().ValueDateTime;
            else
            {
                DateTime input = DateTime.Now;
                // AddMonths clamps to the shorter month, so day 31 minus one month lands on that
                // month's last day rather than overflowing.
                input = input.AddMonths(-1);
                return input.Date;
            }
        }
    }
}
