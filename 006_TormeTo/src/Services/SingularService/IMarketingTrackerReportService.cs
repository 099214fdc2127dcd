using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares add, delete by long id, update, predicate reads and id lookups for
    /// MarketingTrackerReport, with a separate parameterless Save member.
    /// </summary>
    public interface IMarketingTrackerReportService
    {         
        void addReport(MarketingTrackerReport marketingTrackerReport);

        void deleteReport(long Id);

        void updateReport(MarketingTrackerReport marketingTrackerReport);

        IEnumerable<MarketingTrackerReport> GetMany(Expression<Func<MarketingTrackerReport, bool>> where);

        MarketingTrackerReport Get(Int64 ID);

        /// <summary>
        /// Kept apart from Get, which has the same Int64 id signature, so callers pick between the
        /// two lookups by name.
        /// </summary>
        MarketingTrackerReport GetIncludingDeletedSite(Int64 ID);

        void Save();
    }
}
