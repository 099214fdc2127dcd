/*
 * Reads verification study reports through the entity set from the repository base. It can return
 * the highest report ID, the reports for a set of cameras, or per-camera report settings. The
 * settings come from joining reports to the camera table on camera ID and filtering by camera
 * serial.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Repositories
{
    public class FFVerificationStudyReportRepository : RepositoryBase<FFVerificationStudyReport>, IFFVerificationStudyReportRepository
    {
        public FFVerificationStudyReportRepository(IDatabaseFactory databaseFactory)
           : base(databaseFactory)
        {

        }

        public long GetMaxNum()
        {
            // On an empty table this throws rather than returning zero, because Max over an empty
            // set has no value.
            return this.dbset.Max(m => m.ID);
        }

        public List<FFVerificationStudyReport> GetVerificationReportListByCameraIDList(List<long> cameraIDList)
        {
            // Contains becomes a SQL IN list, so an empty camera list returns no reports.
            return this.dbset.Where(r => cameraIDList.Contains(r.FFCameraId)).ToList();
        }

        public List<FFVerificationStudyReportSettingVM> GetVerificationStudyReportSettingSB(List<string> serials)
        {
            // The inner join drops reports with no matching camera. Distinct merges rows whose
            // serial and three report fields all match, so two reports of the same type and
            // verifier on one camera give one row.
            return this.dbset.Join(this.DataContext.ffCamera, a => a.FFCameraId, b => b.ID, (a, b) => new FFVerificationStudyReportSettingVM
            {
                Serial = b.Serial,
                ReportDataType = a.ReportDataType,
                ReportType = a.ReportType,
                VerifiedBy = a.VerifiedBy
            }).Where(w=>serials.Contains(w.Serial)).Distinct().ToList();
        }
    }
}
