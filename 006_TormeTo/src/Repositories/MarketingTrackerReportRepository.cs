/*
 * Queries marketing tracker reports. Get, GetMany and GetById run caller-supplied predicates on
 * the repository's shared dbset. The two list methods each open and dispose their own
 * TormeToContext and project results to name, start date and end date.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Repositories
{
    public class MarketingTrackerReportRepository : RepositoryBase<MarketingTrackerReport>, IMarketingTrackerReportRepository
    {
        public MarketingTrackerReportRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }

        /// <summary>
        /// Returns the first report matching the predicate, or null when none does.
        /// </summary>
        public MarketingTrackerReport Get(System.Linq.Expressions.Expression<Func<MarketingTrackerReport, bool>> where)
        {
            return dbset.Where(where).FirstOrDefault();
        }

        /// <summary>
        /// Returns a deferred sequence; the query runs only when it is enumerated, so the
        /// repository's context must still be alive then.
        /// </summary>
        public IEnumerable<MarketingTrackerReport> GetMany(System.Linq.Expressions.Expression<Func<MarketingTrackerReport, bool>> where)
        {
            return dbset.Where(where);
        }

        /// <summary>
        /// Behaves exactly like Get: the first predicate match or null, whatever the predicate
        /// tests.
        /// </summary>
        public MarketingTrackerReport GetById(System.Linq.Expressions.Expression<Func<MarketingTrackerReport, bool>> where)
        {
            return dbset.Where(where).FirstOrDefault();
        }
        /// <summary>
        /// Keeps only reports lying wholly inside the window: start at or after startTime and end
        /// at or before endTime. A report that only overlaps the window is excluded. An empty
        /// reportIDList yields an empty result.
        /// </summary>
        public List<MarketingTrackerDataViewModel> GetActivityTrackerReportListWithinTimeByReportIDList(DateTime startTime, DateTime endTime, List<long> reportIDList)
        {
            List<MarketingTrackerDataViewModel> result = new List<MarketingTrackerDataViewModel>();

            // ToList must run inside this using block, because the context is disposed at its end
            // and a deferred query would fail afterwards.
            using (var dbContext = new Databases.TormeToContext())
            {
                result = dbContext.marketingTrackerReports.Where(marketingTrackerReports => reportIDList.Contains(marketingTrackerReports.ID) 
                                                            && marketingTrackerReports.startDate >= startTime 
                                                            && marketingTrackerReports.endDate <= endTime)
                    .Select(marketingTrackerReports => new MarketingTrackerDataViewModel {Name = marketingTrackerReports.Name, startDate = marketingTrackerReports.startDate, endDate=marketingTrackerReports.endDate}).ToList();
            }
            return result;
        }
        /// <summary>
        /// Same projection as the method above without any time filter; each listed ID found in
        /// marketingTrackerReports gives one entry.
        /// </summary>
        public List<MarketingTrackerDataViewModel> GetActivityTrackerReportListByReportIDList(List<long> reportIDList)
        {
            List<MarketingTrackerDataViewModel> result = new List<MarketingTrackerDataViewModel>();

            using (var dbContext = new Databases.TormeToContext())
            {
                result = dbContext.marketingTrackerReports.Where(marketingTrackerReports => reportIDList.Contains(marketingTrackerReports.ID))
                    .Select(marketingTrackerReports => new MarketingTrackerDataViewModel { Name = marketingTrackerReports.Name, startDate = marketingTrackerReports.startDate, endDate = marketingTrackerReports.endDate }).ToList();
            }
            return result;
        }
    }
}
