/*
 * Stores a verification report row for a camera. A static query returns, for each camera of a
 * company, its newest verification study report up to a given date, as view models. The query
 * looks up the company code from the id and filters in the database. It then groups the rows and
 * picks the newest one in memory before mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Databases;
using TormeTo.Helper;
using TormeTo.ViewModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class VerificationReport
    {
        [Key]
        public long ID { get; set; }

        public long CameraId { get; set; }
        public long ReportId { get; set; }

        [Column(TypeName = "varchar"), StringLength(30)]
        public string Serial { get; set; }
        public string Filenames { get; set; }
        [Column(TypeName = "nvarchar"), StringLength(30)]
        public string VerifiedBy { get; set; }
        public string AdditionalComment { get; set; }
        public int ReportType { get; set; }
        public int ReportDataType { get; set; }
        [Column(TypeName = "nvarchar"), StringLength(250)]
        public string ReportFilename { get; set; }
        public int SBStatus { get; set; }
        public Guid Key { get; set; }

        /// <summary>
        /// The latest verification study report, up to the given date, of each counter of the
        /// company (of that branch only when branchID is not 0); none unless asked for.
        /// </summary>
        public static List<FFVerificationStudyReportVM> GetVerificationReportAuto(TormeToContext db, long companyID, DateTime date, long branchID, bool isGenerateVerificationReport)
        {
            // Returns an empty list, not null, when generation is off, so callers can iterate the
            // result without a null check.
            if (!isGenerateVerificationReport)
                return new List<FFVerificationStudyReportVM>();
            var companyCode = db.company.Where(c => c.ID == companyID).Select(c => c.CompanyCode).FirstOrDefault();
            // The cut-off date is converted to the same form as Timestamp so that the <= test runs
            // inside the database query. A report at exactly the cut-off is kept.
            var until = Utility.ConvertToTimestamp(date);
            // A branchID of 0 means every branch of the company. ToList ends the database part, so
            // every matching report is loaded before the grouping. Example: camera 7 has reports
            // at timestamps 100 and 200, and the cut-off is 150; only the report at 100 passes the
            // filter and is returned. On equal timestamps the first row loaded wins, because
            // OrderByDescending is stable.
            return db.ffVerificationStudyReport
                .Where(r => r.FFCamera.CompanyCode == companyCode && (branchID == 0 || r.FFCamera.BranchId == branchID) && r.Timestamp <= until)
                .Select(r => new { Report = r, r.FFCamera.BranchId })
                .ToList()
                .GroupBy(g => g.Report.FFCameraId)
                .Select(s => s.OrderByDescending(o => o.Report.Timestamp).First())
                .Select(s => new FFVerificationStudyReportVM
                {
                    ID = s.Report.ID,
                    FFCameraId = s.Report.FFCameraId,
                    BranchId = s.BranchId,
                    CompanyID = companyID,
                    CompanyCode = s.Report.CompanyCode,
                    Timestamp = s.Report.Timestamp,
                    ReportDateTime = Utility.ConvertToDateTime(s.Report.Timestamp),
                    CreatedBy = s.Report.CreatedBy,
                    VerifiedBy = s.Report.VerifiedBy,
                    NoOfLog = s.Report.NoOfLog,
                    OverallAccuracyIn = s.Report.OverallAccuracyIn,
                    OverallAccuracyOut = s.Report.OverallAccuracyOut,
                    OverallSampleSizeIn = s.Report.OverallSampleSizeIn,
                    OverallSampleSizeOut = s.Report.OverallSampleSizeOut,
                })
                .ToList();
        }
    }
}
