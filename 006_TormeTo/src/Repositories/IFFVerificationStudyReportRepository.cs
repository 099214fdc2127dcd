/*
 * Declares the FFVerificationStudyReport repository contract: a maximum-number query, a lookup by
 * camera ids, and settings fetched by device serials.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IFFVerificationStudyReportRepository : IRepository<FFVerificationStudyReport>
    {
        /// <summary>
        /// Returns a single long maximum, not a record.
        /// </summary>
        long GetMaxNum();
        List<FFVerificationStudyReport> GetVerificationReportListByCameraIDList(List<long> cameraIDList);
        /// <summary>
        /// Keyed by string serials, whereas the list query above is keyed by camera ids.
        /// </summary>
        List<FFVerificationStudyReportSettingVM> GetVerificationStudyReportSettingSB(List<string> serials);
    }
}
