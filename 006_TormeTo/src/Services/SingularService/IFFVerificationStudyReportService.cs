/*
 * Declares the contract for FFVerificationStudyReport records. Reports can be listed whole, by
 * company code, by id list, by camera name, id or id list, or by predicate. They are saved from
 * raw string counts, updated, or deleted by predicate or by list. A view-model query keyed by
 * serial strings is also declared.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Web;
using Z.EntityFramework.Extensions;

using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFVerificationStudyReportService
    {
        IEnumerable<FFVerificationStudyReport> GetVerificationStudyReport();
        /// <summary>
        /// Overloads differ only in the filter argument: none, one company code string, or a list
        /// of long ids.
        /// </summary>
        IEnumerable<FFVerificationStudyReport> GetVerificationStudyReport(string companyCode);
        IEnumerable<FFVerificationStudyReport> GetVerificationStudyReport(List<long> ids);
        List<FFVerificationStudyReport> GetVerificationOfAllBranches(Expression<Func<FFVerificationStudyReport, bool>> where);
        List<FFVerificationStudyReport> GetVerificationStudyReports(Expression<Func<FFVerificationStudyReport, bool>> where);
        void DeleteAction(Expression<Func<FFVerificationStudyReport, bool>> where);
        /// <summary>
        /// All counts and the camera id arrive as strings, and the related ids as a string list.
        /// The result is a long, and additionalComment may be left out, in which case it is null.
        /// </summary>
        long SaveReport(string ffcameraid, string numoflog, string aIn, string aOut, string sIn, string sOut, List<string> arrid, string createdby, string summarymsg, string companycode, int reportType, int reportDataType, string verifiedBy, long tmpVerifiedTimestamp, string additionalComment = null);
        /// <summary>
        /// Differs from SaveReport in its inputs. It takes an FFCamera object in place of the
        /// camera id string, and a Guid key in place of the long timestamp. It also returns a long.
        /// </summary>
        long SaveReportSB(FFCamera camera, string numoflog, string aIn, string aOut, string sIn, string sOut, List<string> arrid, string createdby, string summarymsg, string companycode, int reportType, int reportDataType, string verifiedBy, Guid key, string additionalComment = null);
        /// <summary>
        /// The id is a nullable long, so callers may pass null.
        /// </summary>
        FFVerificationStudyReport VerifyStudyReport(long? VerifyStudyReportId);
        FFVerificationStudyReport GetVerificationStudyReportByCamera(string cameraName);
        FFVerificationStudyReport GetVerificationStudyReportByCameraId(long cameraId);
        List<FFVerificationStudyReport> GetVerificationReportListByCameraIDList(List<long> cameraIDList);
        /// <summary>
        /// Looks up a report id from a camera id, company code and three int counts, and returns it
        /// as a long.
        /// </summary>
        long GetVerificationReportID(long cameraID, string companyCode, int totalVideo, int sIn, int sOut);
        List<FFVerificationStudyReportSettingVM> GetVerificationStudyReportSettingSB(List<string> serials);

        void UpdateFFVerificationStudyReport(FFVerificationStudyReport report);
        void DeleteVerificationStudyReports(List<FFVerificationStudyReport> model);
    }
}
