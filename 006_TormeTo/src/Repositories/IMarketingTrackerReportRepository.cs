/*
 * Declares the MarketingTrackerReport repository contract: three predicate lookups, plus two
 * queries that turn report id lists into MarketingTrackerDataViewModel rows.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IMarketingTrackerReportRepository : IRepository<MarketingTrackerReport>
    {
        /// <summary>
        /// Get and GetById share the same signature, so each selects one report by expression.
        /// </summary>
        MarketingTrackerReport Get(Expression<Func<MarketingTrackerReport, bool>> where);

        IEnumerable<MarketingTrackerReport> GetMany(Expression<Func<MarketingTrackerReport, bool>> where);

        MarketingTrackerReport GetById(Expression<Func<MarketingTrackerReport, bool>> where);

        /// <summary>
        /// Differs from the next member only by the DateTime window applied to the same report id
        /// list.
        /// </summary>
        List<MarketingTrackerDataViewModel> GetActivityTrackerReportListWithinTimeByReportIDList(DateTime startTime, DateTime endTime, List<long> reportIDList);
        List<MarketingTrackerDataViewModel> GetActivityTrackerReportListByReportIDList(List<long> reportIDList);
    }
}
