/*
 * Reads marketing tracker site list rows, hides the base lookups with versions that skip
 * soft-deleted rows, and lists report IDs for an area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Databases;

namespace TormeTo.Repositories
{
    // <summary>   Marketing tracker site list repository. </summary>
    public class MarketingTrackerSiteListRepository: RepositoryBase<MarketingTrackerReportSiteList>, IMarketingTrackerSiteListRepository
    {
        public MarketingTrackerSiteListRepository(IDatabaseFactory databaseFactory) : base(databaseFactory) { }

        /// <summary>
        /// Applies isDeleted == false before the caller's predicate and returns null when nothing
        /// matches; because the method hides rather than overrides, a call through a RepositoryBase
        /// reference bypasses this filter.
        /// </summary>
        public new MarketingTrackerReportSiteList Get(Expression<Func<MarketingTrackerReportSiteList, bool>> where)
        {
            var query = dbset.Where(w => w.isDeleted == false).Where(where).FirstOrDefault();
            return query;
        }

        public new IEnumerable<MarketingTrackerReportSiteList> GetMany(Expression<Func<MarketingTrackerReportSiteList, bool>> where)
        {
            // The query stays deferred, so it runs again each time the result is enumerated.
            var query = dbset.Where(w => w.isDeleted == false).Where(where);
            return query;
        }

        public new MarketingTrackerReportSiteList GetById(Expression<Func<MarketingTrackerReportSiteList, bool>> where)
        {
            return dbset.Where(w => w.isDeleted == false).Where(where).FirstOrDefault();
        }
        public List<long> GetMarketingTrackerReportIDListByAreaID(long areaID)
        {
            List<long> marketingTrackerReportIDList = new List<long>();
            // This context is created and disposed but never queried; the query uses dbset.
            using (var db = new TormeToContext())
            {
                // Unlike the lookups above, this also counts deleted rows; only the ID column is
                // selected in SQL, the unwrap runs in memory, and duplicate IDs or an empty list
                // pass through as they are.
                marketingTrackerReportIDList = dbset
                    .Where(marketingTrackerSiteList => marketingTrackerSiteList.areaID == areaID)
                    .Select(s => new { s.MarketingTrackerReportID }).AsEnumerable().Select(s => s.MarketingTrackerReportID)
                    .ToList();
            }
            return marketingTrackerReportIDList;
        }



    }
}
