/*
 * Reads and writes verification study report records through a repository and unit of work.
 * Lookups filter by camera, company or a caller predicate and usually return newest first, by
 * Timestamp or by ID. The two save methods parse string-form counts and accuracies into a new
 * record, commit it, and return the repository's GetMaxNum result instead of reading an id from
 * the saved entity. Single updates commit with Commit, while bulk deletes go through BulkCommit.
 */
using System.Collections.Generic;
using System;
using System.Linq.Expressions;
using TormeTo.Models;
using TormeTo.Helper;
using TormeTo.Repositories;
using System.Linq;


namespace TormeTo.Services.SingularService
{
    public class FFVerificationStudyReportService : IFFVerificationStudyReportService
    {
        private readonly IFFVerificationStudyReportRepository ffVerificationStudyReportRepository;
        private readonly Infrastructure.IUnitOfWork unitOfWork;

        public FFVerificationStudyReportService(IFFVerificationStudyReportRepository ffVerificationStudyReportRepository, Infrastructure.IUnitOfWork unitOfWork)
        {
            this.ffVerificationStudyReportRepository = ffVerificationStudyReportRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// All five fields must match exactly; -1 means no match, for example the same camera and
        /// company with sIn 40 instead of 41 returns -1.
        /// </summary>
        public long GetVerificationReportID(long cameraID, string companyCode, int totalVideo, int sIn, int sOut)
        {
            var model = ffVerificationStudyReportRepository.Get(c => (c.FFCameraId == cameraID) && (c.CompanyCode == companyCode) && (c.NoOfLog == totalVideo)
                                                                && (c.OverallSampleSizeIn == sIn) && (c.OverallSampleSizeOut == sOut));
            if (model != null)
                return model.ID;
            return -1;
        }

        public IEnumerable<FFVerificationStudyReport> GetVerificationStudyReport()
        {
            // Every report, newest Timestamp first.
            return ffVerificationStudyReportRepository.GetAll().OrderByDescending(o => o.Timestamp);
        }

        public IEnumerable<FFVerificationStudyReport> GetVerificationStudyReport(string companyCode)
        {
            return ffVerificationStudyReportRepository.GetMany(p => p.CompanyCode == companyCode).OrderByDescending(o => o.Timestamp);
        }

        public IEnumerable<FFVerificationStudyReport> GetVerificationStudyReport(List<long> ids)
        {
            return ffVerificationStudyReportRepository.GetMany(p => ids.Contains(p.FFCameraId)).OrderByDescending(o => o.Timestamp);
        }
        public List<FFVerificationStudyReport> GetVerificationReportListByCameraIDList (List<long> cameraIDList) {
            // Same filter and order as the id-list overload above, materialised as a list.
            return ffVerificationStudyReportRepository.GetMany(p => cameraIDList.Contains(p.FFCameraId)).OrderByDescending(o => o.Timestamp).ToList();
        }
        public FFVerificationStudyReport GetVerificationStudyReportByCamera(string cameraName)
        {
            // Matches through the FFCamera navigation's name, so reports of any cameras sharing
            // that name are considered together.
            var verificationReports = ffVerificationStudyReportRepository.GetMany(p => p.FFCamera.CameraName == cameraName);
            if (verificationReports.Count() == 0)
            {
                return null;
            }
            // Picks the highest ID, not the latest Timestamp.
            return verificationReports.OrderByDescending(o => o.ID).First();
        }

        public FFVerificationStudyReport GetVerificationStudyReportByCameraId(long cameraId)
        {
            var verificationReports = ffVerificationStudyReportRepository.GetMany(p => p.FFCameraId == cameraId);
            // Returns null when the camera has no reports, otherwise the report with the highest
            // ID.
            if (verificationReports.Count() == 0)
            {
                return null;
            }
            return verificationReports.OrderByDescending(o => o.ID).First();
        }

        public void DeleteAction(Expression<Func<FFVerificationStudyReport, bool>> where)
        {
        }

        public List<FFVerificationStudyReport> GetVerificationOfAllBranches(Expression<Func<FFVerificationStudyReport, bool>> where)
        {
            // The predicate is applied by the repository and the result is materialised as a list.
            var gps = ffVerificationStudyReportRepository.GetMany(where).ToList();
            return gps;
        }

        public List<FFVerificationStudyReport> GetVerificationStudyReports(Expression<Func<FFVerificationStudyReport, bool>> where)
        {
            // Same as GetVerificationOfAllBranches: the caller's predicate, materialised as a
            // list.
            var gps = ffVerificationStudyReportRepository.GetMany(where).ToList();
            return gps;
        }

        public long SaveReport(string ffcameraid,
                                    string numoflog,
                                    string aIn,
                                    string aOut,
                                    string sIn,
                                    string sOut,
                                    List<string> arrid,
                                    string createdby,
                                    string summarymsg,
                                    string companycode,
                                    int reportType,
                                    int reportDataType,
                                    string verifiedBy,
                                    long tmpVerifiedTimestamp,
                                    string additionalComment = null)
        {
            var dt1900 = new DateTime(1900, 1, 1, 0, 0, 0);

            // A timestamp of 0 is replaced by Utility.ConvertToTimestamp of 1 January 1900, so
            // zero is never stored.
            tmpVerifiedTimestamp = tmpVerifiedTimestamp == 0 ? Utility.ConvertToTimestamp(dt1900) : tmpVerifiedTimestamp;

            decimal tmpAIn;
            // Invariant culture with NumberStyles.Number, so "98.5" parses to 98.5; text that
            // fails to parse leaves the accuracy at 0 instead of throwing.
            decimal.TryParse(aIn, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out tmpAIn);
            decimal tmpAOut;
            decimal.TryParse(aOut, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out tmpAOut);
            var model = new FFVerificationStudyReport();
            // Unlike the accuracies, these Convert calls throw FormatException on non-numeric text
            // and give 0 for null.
            model.FFCameraId = Convert.ToInt64(ffcameraid);
            model.Summary = summarymsg;
            model.CreatedBy = createdby;
            model.Timestamp = tmpVerifiedTimestamp;
            model.NoOfLog = Convert.ToInt32(numoflog);
            model.OverallAccuracyIn = tmpAIn;
            model.OverallAccuracyOut = tmpAOut;
            model.OverallSampleSizeIn = Convert.ToInt32(sIn);
            model.OverallSampleSizeOut = Convert.ToInt32(sOut);
            model.CompanyCode = companycode;
            model.ReportType = reportType;
            model.ReportDataType = reportDataType;
            model.VerifiedBy = verifiedBy;
            model.AdditionalComment = additionalComment;
            ffVerificationStudyReportRepository.Add(model);
            // The record is committed with Commit before the id is read back.
            unitOfWork.Commit();
            // The returned id is GetMaxNum taken after the commit, not a value read from this
            // model.
            return ffVerificationStudyReportRepository.GetMaxNum();
        }

        public long SaveReportSB(FFCamera camera,
                                    string numoflog,
                                    string aIn,
                                    string aOut,
                                    string sIn,
                                    string sOut,
                                    List<string> arrid,
                                    string createdby,
                                    string summarymsg,
                                    string companycode,
                                    int reportType,
                                    int reportDataType,
                                    string verifiedBy,
                                    Guid key,
                                    string additionalComment = null)
        {
            // Parses the accuracies the same way as SaveReport, with 0 kept on failure.
            decimal tmpAIn;
            decimal.TryParse(aIn, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out tmpAIn);
            decimal tmpAOut;
            decimal.TryParse(aOut, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out tmpAOut);
            // Unlike SaveReport, the timestamp comes from Utility.GetServerTimestamp(0), the key
            // goes into SBKey and SBStatus starts at InProgress. Filename joins branch code and
            // camera name, so branch B01 and camera Door1 give "VerificationStudy_B01_Door1@"
            // followed by DateTime.Now's date as dd.MM.yyyy.
            var model = new FFVerificationStudyReport
            {
                FFCameraId = camera.ID,
                Summary = summarymsg,
                CreatedBy = createdby,
                Timestamp = Utility.GetServerTimestamp(0),
                NoOfLog = Convert.ToInt32(numoflog),
                OverallAccuracyIn = tmpAIn,
                OverallAccuracyOut = tmpAOut,
                OverallSampleSizeIn = Convert.ToInt32(sIn),
                OverallSampleSizeOut = Convert.ToInt32(sOut),
                CompanyCode = companycode,
                ReportType = reportType,
                ReportDataType = reportDataType,
                VerifiedBy = verifiedBy,
                SBKey = key,
                AdditionalComment = additionalComment,
                SBStatus = (int)Enums.VerificationStudyReportProgressEnum.InProgress,
                Filename = "VerificationStudy_" + camera.BranchCode + "_" + camera.CameraName + "@" + DateTime.Now.Date.ToString("dd.MM.yyyy")
            };

            ffVerificationStudyReportRepository.Add(model);
            unitOfWork.Commit();
            // As in SaveReport, the id returned is GetMaxNum read after the commit.
            return ffVerificationStudyReportRepository.GetMaxNum();
        }

        public FFVerificationStudyReport VerifyStudyReport(long? VerifyStudyReportId)
        {
            // A null id becomes 0, so the lookup runs against ID 0.
            return ffVerificationStudyReportRepository.Get(m => m.ID == (VerifyStudyReportId ?? 0));
        }

        public List<ViewModel.FFVerificationStudyReportSettingVM> GetVerificationStudyReportSettingSB(List<string> serials)
        {
            // The serial list goes to the repository unchanged.
            return ffVerificationStudyReportRepository.GetVerificationStudyReportSettingSB(serials);
        }

        public void UpdateFFVerificationStudyReport(FFVerificationStudyReport report)
        {
            ffVerificationStudyReportRepository.Update(report);
            // Commits with Commit, not BulkCommit as the delete path below does.
            unitOfWork.Commit();
        }
        public void DeleteVerificationStudyReports(List<FFVerificationStudyReport> model)
        {
            // Stages all deletions at once and commits them together through BulkCommit.
            ffVerificationStudyReportRepository.BulkDelete(model);
            SaveVerificationStudyReport();
        }
        public void SaveVerificationStudyReport()
        {
            unitOfWork.BulkCommit();
        }
    }
}
