/*
 * Gives create, read, update and delete access to FFReport records by passing each call to the
 * injected repository. Every write method calls SaveFFReport after its repository step.
 * SaveFFReport commits the injected unit of work, so each write is saved before the method
 * returns.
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
    public class FFReportService : IFFReportService
    {
        private readonly IFFReportRepository FFReportRepository;
        private readonly IUnitOfWork unitOfWork;
        public FFReportService(
            IFFReportRepository FFReportRepository, IUnitOfWork unitOfWork)
        {
            this.FFReportRepository = FFReportRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns the repository result as it comes, without the ToList that
        /// FFEmailReportService.GetFFReports applies.
        /// </summary>
        public IEnumerable<FFReport> GetFFReports()
        {
            var FFReports = FFReportRepository.GetAll();
            return FFReports;
        }

        public IEnumerable<FFReport> GetMany(Expression<Func<FFReport, bool>> where)
        {
            var FFReports = FFReportRepository.GetMany(where);
            return FFReports;
        }

        /// <summary>
        /// Filter, order, skip and records reach the repository as given; no checks are made here
        /// on negative or zero counts.
        /// </summary>
        public IEnumerable<FFReport> GetManyPaging(Expression<Func<FFReport, bool>> where,
        Func<IQueryable<FFReport>, IOrderedQueryable<FFReport>> order,
        int skip, int records)
        {
            var FFReports = FFReportRepository.GetManyPaging(where, order, skip, records);
            return FFReports;
        }

        public FFReport GetFFReport(long id)
        {
            var FFReport = FFReportRepository.GetById(id);
            return FFReport;
        }
        
        public void CreateFFReport(FFReport FFReport)
        {
            FFReportRepository.Add(FFReport);
            SaveFFReport();
        }

        /// <summary>
        /// The row is looked up by id first because the repository's Delete takes the entity rather
        /// than the key.
        /// </summary>
        public void DeleteFFReport(long id)
        {
            var FFReport = FFReportRepository.GetById(id);
            FFReportRepository.Delete(FFReport);
            SaveFFReport();
        }

        public void UpdateFFReport(FFReport FFReport)
        {
            FFReportRepository.Update(FFReport);
            SaveFFReport();
        }

        /// <summary>
        /// Public, so callers can commit through the same unit of work without making another
        /// write.
        /// </summary>
        public void SaveFFReport()
        {
            unitOfWork.Commit();
        }
    }
}
