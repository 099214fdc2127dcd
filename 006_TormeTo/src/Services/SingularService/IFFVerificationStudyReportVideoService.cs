/*
 * Declares the contract for FFVerificationStudyReportVideo records. They can be read in full, by
 * report id or by predicate, and deleted by list, by predicate, by single record or via a report
 * view model. A list of string ids can be saved against a number.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFVerificationStudyReportVideoService
    {
        IEnumerable<FFVerificationStudyReportVideo> GetVerificationStudyReportVideo();
        IEnumerable<FFVerificationStudyReportVideo> GetVerificationStudyReportVideo(long verificationReportId);
        IEnumerable<FFVerificationStudyReportVideo> GetVerificationStudyReportVideos(Expression<Func<FFVerificationStudyReportVideo, bool>> where);
        void DeleteVerificationStudyReportVideos(List<FFVerificationStudyReportVideo> model);
        void DeleteAction(Expression<Func<FFVerificationStudyReportVideo, bool>> where);
        /// <summary>
        /// Takes the report view model and returns a list of video records.
        /// </summary>
        List<FFVerificationStudyReportVideo> DeleteVerifyStudyReport(FFVerificationStudyReportViewModel model);
        void DeleteVerifyStudyReport(FFVerificationStudyReportVideo model);
        /// <summary>
        /// Takes a nullable report id and returns the matching videos as a list.
        /// </summary>
        List<FFVerificationStudyReportVideo> VerifyStudyReport(long? VerifyStudyReportId);
        /// <summary>
        /// The arrid strings go with the long num, which ties them to one value.
        /// </summary>
        void SaveReport(List<string> arrid, long num);
        List<FFVerificationStudyReportVideo> getByReportID(long ID);

    }
}
