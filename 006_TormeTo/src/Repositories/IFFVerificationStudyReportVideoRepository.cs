/*
 * Declares the FFVerificationStudyReportVideo repository contract, with model-driven and
 * list-driven deletes.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IFFVerificationStudyReportVideoRepository : IRepository<FFVerificationStudyReportVideo>
    {
        /// <summary>
        /// Returns a list of FFVerificationStudyReportVideo rows even though it is named as a
        /// delete.
        /// </summary>
        List<FFVerificationStudyReportVideo> DeleteVerifyStudyReport(FFVerificationStudyReportViewModel model);

        void BulkDelete(List<FFVerificationStudyReportVideo> data);
    }
}
