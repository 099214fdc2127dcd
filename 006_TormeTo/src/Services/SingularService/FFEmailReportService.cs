/*
 * Offers create, read, update and delete operations on FFEmailReport records through its
 * repository, plus a read of every FFReport record through a second repository. Each write first
 * goes to the repository and is then saved by SaveFFEmailReport, which calls Commit on the
 * injected unit of work. CreateEmailScheduler only adds its row, so that row waits for a later
 * commit.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class FFEmailReportService : IFFEmailReportService
    {
        private readonly IFFEmailReportRepository FFEmailReportRepository;
        private readonly IFFReportRepository ffReportRepository;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// All three dependencies are injected and kept for the life of the service; nothing here
        /// checks them for null.
        /// </summary>
        public FFEmailReportService(
            IFFEmailReportRepository FFEmailReportRepository, IFFReportRepository ffReportRepository, IUnitOfWork unitOfWork)
        {
            this.FFEmailReportRepository = FFEmailReportRepository;
            this.ffReportRepository = ffReportRepository;
            this.unitOfWork = unitOfWork;
        }
        /// <summary>
        /// Unlike the other reads, this one calls ToList, so the FFReport rows are read into a list
        /// before the method returns.
        /// </summary>
        public List<FFReport> GetFFReports()
        {
            var FFReports = ffReportRepository.GetAll().ToList();
            return FFReports;
        }
        public IEnumerable<FFEmailReport> GetFFEmailReports()
        {
            var FFEmailReports = FFEmailReportRepository.GetAll();
            return FFEmailReports;
        }

        public IEnumerable<FFEmailReport> GetMany(Expression<Func<FFEmailReport, bool>> where)
        {
            var FFEmailReports = FFEmailReportRepository.GetMany(where);
            return FFEmailReports;
        }

        /// <summary>
        /// The filter, ordering function, skip count and record count go to the repository
        /// unchanged; this method adds no paging arithmetic or range checks of its own.
        /// </summary>
        public IEnumerable<FFEmailReport> GetManyPaging(Expression<Func<FFEmailReport, bool>> where,
        Func<IQueryable<FFEmailReport>, IOrderedQueryable<FFEmailReport>> order,
        int skip, int records)
        {
            var FFEmailReports = FFEmailReportRepository.GetManyPaging(where, order, skip, records);
            return FFEmailReports;
        }

        public FFEmailReport GetFFEmailReport(long id)
        {
            var FFEmailReport = FFEmailReportRepository.GetById(id);
            return FFEmailReport;
        }
        
        /// <summary>
        /// Create, delete and update each act on the repository and then commit at once, so one
        /// call saves one change.
        /// </summary>
        public void CreateFFEmailReport(FFEmailReport FFEmailReport)
        {
            FFEmailReportRepository.Add(FFEmailReport);
            SaveFFEmailReport();
        }

        public void DeleteFFEmailReport(long id)
        {
            var FFEmailReport = FFEmailReportRepository.GetById(id);
            FFEmailReportRepository.Delete(FFEmailReport);
            SaveFFEmailReport();
        }

        /// <summary>
        /// Every row whose Email equals the argument is deleted, then a single commit saves them
        /// together; when no row matches, the commit still runs.
        /// </summary>
        public void DeleteFFEmailReportByEmailAdd(string email)
        {
            var FFEmailReports = FFEmailReportRepository.GetMany(w => w.Email == email);
            foreach (var f in FFEmailReports)
            {
                FFEmailReportRepository.Delete(f);
            }
            SaveFFEmailReport();
        }

        public void UpdateFFEmailReport(FFEmailReport FFEmailReport)
        {
            FFEmailReportRepository.Update(FFEmailReport);
            SaveFFEmailReport();
        }

        public void SaveFFEmailReport()
        {
            unitOfWork.Commit();
        }

        /// <summary>
        /// Unlike CreateFFEmailReport, this does not commit, so the added row is stored only when
        /// SaveFFEmailReport or another committing method runs afterwards.
        /// </summary>
        public void CreateEmailScheduler(FFEmailReport model)
        {
            this.FFEmailReportRepository.Add(model);
        }
        
        /// <summary>
        /// ToList runs the filtered query before returning, so the caller gets a ready list.
        /// </summary>
        public List<FFEmailReport> GetEmailSchedulerList(string companyId)
        {
            // A row matches when its CompanyCode equals companyId.
            return this.FFEmailReportRepository.GetMany(r => r.CompanyCode == companyId).ToList();
        }
    }
}
