/*
 * Manages marketing tracker reports whose SiteList entries carry their own isDeleted flag. GetMany
 * and Get strip deleted sites from each report's SiteList before returning it.
 * GetIncludingDeletedSite returns the list untouched. Deleting a report is a soft delete that sets
 * IsDeleted on the report and commits.
 */
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class MarketingTrackerReportService : IMarketingTrackerReportService
    {
        private readonly TormeToContext context;
        private readonly IMarketingTrackerReportRepository marketingTrackerReportRepository;
        private readonly IUnitOfWork unitOfWork;

        private readonly MarketingTrackerReport mtr;

        public MarketingTrackerReportService(IMarketingTrackerReportRepository marketingTrackerReportRepository, IUnitOfWork unitOfWork, 
            MarketingTrackerReport mtr, TormeToContext context)
        {
            this.marketingTrackerReportRepository = marketingTrackerReportRepository;
            this.unitOfWork = unitOfWork;
            this.mtr = mtr;
            this.context = context;
        }

        public void addReport(MarketingTrackerReport marketingTrackerReport)
        {
            marketingTrackerReportRepository.Add(marketingTrackerReport);
            this.unitOfWork.Commit();
        }


        /// <summary>
        /// The report is fetched by ID, marked IsDeleted and committed. No repository Delete call
        /// is made, so the row stays in the store.
        /// </summary>
        public void deleteReport(long Id)
        {
            var siteId = marketingTrackerReportRepository.Get(w => w.ID == Id);
            siteId.IsDeleted = true;

            this.unitOfWork.Commit();
        }

        public void updateReport(MarketingTrackerReport marketingTrackerReport)
        {
            marketingTrackerReportRepository.Update(marketingTrackerReport);
            this.unitOfWork.Commit();
        }

        public void Save()
        {
            this.unitOfWork.Commit();
        }

        public IEnumerable<MarketingTrackerReport> GetMany(Expression<Func<MarketingTrackerReport, bool>> where)
        {
            // ToList materializes the reports so that ForEach can replace each SiteList with a
            // filtered list. For example, a report with three sites, one of them flagged
            // isDeleted, comes back with two.
            var MarketingTrackerReport = marketingTrackerReportRepository.GetMany(where).ToList();

            MarketingTrackerReport.ForEach(e => {
                e.SiteList = e.SiteList.Where(w => !w.isDeleted).ToList();
            });

            return MarketingTrackerReport;
        }

        public MarketingTrackerReport Get(long ID)
        {
            var MarketingTrackerReport = marketingTrackerReportRepository.GetById(ID);

            MarketingTrackerReport.SiteList = MarketingTrackerReport.SiteList.Where(w => !w.isDeleted).ToList();

            return MarketingTrackerReport;
        }

        /// <summary>
        /// Reads the same report as Get, but keeps the sites flagged isDeleted in SiteList.
        /// </summary>
        public MarketingTrackerReport GetIncludingDeletedSite(long ID) {
            var MarketingTrackerReport = marketingTrackerReportRepository.GetById(ID);

            return MarketingTrackerReport;

        }

    }
}
