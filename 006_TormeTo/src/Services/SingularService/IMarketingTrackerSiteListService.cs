using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares add, delete, update and predicate reads for MarketingTrackerReportSiteList entries.
    /// </summary>
    public interface IMarketingTrackerSiteListService
    {
        void addReport(MarketingTrackerReportSiteList marketingTrackerReportSiteList);

        /// <summary>
        /// Unlike the report service, deletion here takes the whole entity, not an id.
        /// </summary>
        void deleteReport(MarketingTrackerReportSiteList marketingTrackerReportSiteList);

        void updateReport(MarketingTrackerReportSiteList marketingTrackerReportSiteList);

        IEnumerable<MarketingTrackerReportSiteList> GetMany(Expression<Func<MarketingTrackerReportSiteList, bool>> where);
    }
}
