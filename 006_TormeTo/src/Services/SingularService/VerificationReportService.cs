/*
 * Provides reads and writes of verification reports over the repository, and each write is
 * followed at once by a commit of the unit of work through SaveVerificationReport.
 * GetVerificationReports returns the repository's sequence as it comes, while
 * GetVerificationReportData copies its ID matches into a list.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public class VerificationReportService : IVerificationReportService
    {
        private readonly IVerificationReportRepository VerificationReportRepository;
        private readonly IUnitOfWork unitOfWork;


        public VerificationReportService(IVerificationReportRepository VerificationReportRepository, IUnitOfWork unitOfWork)
        {
            this.VerificationReportRepository = VerificationReportRepository;
            this.unitOfWork = unitOfWork;
        }

        public VerificationReport GetVerificationReport(Expression<Func<VerificationReport, bool>> where)
        {
            return VerificationReportRepository.Get(where);
        }
        public IEnumerable<VerificationReport> GetVerificationReports(Expression<Func<VerificationReport, bool>> where)
        {
            return VerificationReportRepository.GetMany(where);
        }
        /// <summary>
        /// Adds the report and commits before returning, so the stored state includes it when the
        /// caller continues.
        /// </summary>
        public void CreateVerificationReport(VerificationReport model)
        {
            this.VerificationReportRepository.Add(model);
            SaveVerificationReport();
        }
        public List<VerificationReport> GetVerificationReportData(long id)
        {
            return VerificationReportRepository.GetMany(r => r.ID == id).ToList();
        }
        public void UpdateVerificationReport(VerificationReport model)
        {
            VerificationReportRepository.Update(model);
            SaveVerificationReport();
        }
        /// <summary>
        /// Takes an int ID, loads the report by it, deletes that entity and commits, all within the
        /// one call.
        /// </summary>
        public void DeleteVerificationReport(int id)
        {
            var remoteaccess = VerificationReportRepository.GetById(id);
            VerificationReportRepository.Delete(remoteaccess);
            SaveVerificationReport();
        }
        /// <summary>
        /// Returns the repository's full set without filtering or copying it into a list.
        /// </summary>
        public IEnumerable<VerificationReport> GetAllVerificationReports()
        {
            return VerificationReportRepository.GetAll();
        }
        public void SaveVerificationReport()
        {
            unitOfWork.Commit();
        }
    }
}
