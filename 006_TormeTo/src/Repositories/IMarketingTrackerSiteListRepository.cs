/*
 * Declares the MarketingTrackerReportSiteList repository contract, with predicate lookups and a
 * query from area id to report ids.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public interface IMarketingTrackerSiteListRepository : IRepository<MarketingTrackerReportSiteList>
    {
        MarketingTrackerReportSiteList Get(Expression<Func<MarketingTrackerReportSiteList, bool>> where);

        IEnumerable<MarketingTrackerReportSiteList> GetMany(Expression<Func<MarketingTrackerReportSiteList, bool>> where);

        MarketingTrackerReportSiteList GetById(Expression<Func<MarketingTrackerReportSiteList, bool>> where);

        /// <summary>
        /// Returns bare report ids, which fit the id-list inputs of
        /// IMarketingTrackerReportRepository.
        /// </summary>
        List<long> GetMarketingTrackerReportIDListByAreaID(long areaID);

    }
}
