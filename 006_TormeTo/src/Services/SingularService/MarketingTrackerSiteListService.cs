/*
 * Adds, deletes and updates MarketingTrackerReportSiteList entries through the site list
 * repository, committing the injected unit of work after each change. It also queries these
 * entries by predicate. Callers pass whole entities to the write methods, so no lookup by key
 * happens here.
 */
using System;
using System.Collections.Generic;
using System.Web;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using System.Linq.Expressions;
using TormeTo.Databases;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Stores a TormeToContext and a MarketingTrackerReportSiteList instance from the constructor,
    /// but the shown methods use only the repository and unit of work.
    /// </summary>
    public class MarketingTrackerSiteListService : IMarketingTrackerSiteListService
    {
        private readonly TormeToContext context;
        private readonly IMarketingTrackerSiteListRepository marketingTrackerSiteListRepository;
        private readonly IUnitOfWork unitOfWork;
        private readonly MarketingTrackerReportSiteList mtr;
        /// <summary>
        /// Takes four dependencies, with the context last.
        /// </summary>
        public MarketingTrackerSiteListService(IMarketingTrackerSiteListRepository marketingTrackerSiteListRepository, IUnitOfWork unitOfWork, MarketingTrackerReportSiteList mtr,
            TormeToContext context)
        {
            this.marketingTrackerSiteListRepository = marketingTrackerSiteListRepository;
            this.unitOfWork = unitOfWork;
            this.mtr = mtr;
            this.context = context;
        }

        /// <summary>
        /// Adds the entry and commits at once, so each call is its own commit.
        /// </summary>
        public void addReport(MarketingTrackerReportSiteList  marketingTrackerReportSiteList)
        {
            marketingTrackerSiteListRepository.Add(marketingTrackerReportSiteList);
            unitOfWork.Commit();
        }

        /// <summary>
        /// Deletes the entity the caller passes, with no lookup first, then commits.
        /// </summary>
        public void deleteReport(MarketingTrackerReportSiteList marketingTrackerReportSiteList)
        {
            marketingTrackerSiteListRepository.Delete(marketingTrackerReportSiteList);
            unitOfWork.Commit();
        }

        /// <summary>
        /// Hands the caller's entity to Update, then commits.
        /// </summary>
        public void updateReport(MarketingTrackerReportSiteList marketingTrackerReportSiteList)
        {
            marketingTrackerSiteListRepository.Update(marketingTrackerReportSiteList);
            unitOfWork.Commit();
        }

        /// <summary>
        /// Returns the repository's GetMany result without ToList, so when the rows are read
        /// depends on what the repository returns.
        /// </summary>
        public IEnumerable<MarketingTrackerReportSiteList> GetMany(Expression<Func<MarketingTrackerReportSiteList, bool>> where)
        {
            var MarketingTrackerGeneratedReportSiteLists = marketingTrackerSiteListRepository.GetMany(where);
            return MarketingTrackerGeneratedReportSiteLists;
        }

    }
}
