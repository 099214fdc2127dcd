/*
 * Declares the contract for FFVideoSchedule records. Schedules can be created one at a time or in
 * a list, with or without returning their ids, and updated or deleted singly or in bulk. They are
 * looked up by Guid key, camera, company, name, status, id list or predicate. Accuracy-audit view
 * models and serial-keyed view models are also declared, along with a string-based verification
 * post and an async fetch of verification files.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Web;
using Z.EntityFramework.Extensions;

namespace TormeTo.Services.SingularService
{
    public interface IFFVideoScheduleService
    {
        void CreateVideoSchedule(FFVideoSchedule model);
        void CreateVideoSchedules(List<FFVideoSchedule> models);
        /// <summary>
        /// Returns a list of long ids for the schedules it creates.
        /// </summary>
        List<long> CreateVideoSchedulesReturnIDs(List<FFVideoSchedule> models);
        void UpdateVideoSchedule(FFVideoSchedule model);
        void UpdateVideoScheduleList(List<FFVideoSchedule> model);
        void DeleteVideoSchedule(FFVideoSchedule model);
        void DeleteVideoScheduleBulk(List<FFVideoSchedule> model);
        IEnumerable<FFVideoSchedule> GetVideoScheduleIncludedInReport();
        IEnumerable<FFVideoSchedule> GetVideoScheduleIncludedInReport(long cameraId);
        FFVideoSchedule GetVideoScheduleByKey(Guid key);
        IEnumerable<FFVideoSchedule> GetVideoSchedule();
        FFVideoSchedule GetVideoSchedule(Expression<Func<FFVideoSchedule, bool>> where);
        IEnumerable<FFVideoSchedule> GetVideoSchedule(string companyCode);
        IEnumerable<FFVideoSchedule> GetVideoSchedule(long cameraId);
        /// <summary>
        /// Takes both a schedule id and an int status, and returns a sequence rather than a single
        /// schedule.
        /// </summary>
        IEnumerable<FFVideoSchedule> GetVideoSchedule(long ffVideoScheduleId, int status);
        IEnumerable<FFVideoSchedule> GetVideoScheduleList(Expression<Func<FFVideoSchedule, bool>> where);
        IEnumerable<FFVideoSchedule> GetVideoScheduleByName(string cameraName);
        /// <summary>
        /// Take defaults to 5 when omitted, so a call with only a camera id asks for five
        /// schedules.
        /// </summary>
        IEnumerable<FFVideoSchedule> GetVideoScheduleRecording(long cameraId, int take = 5);
        IEnumerable<FFVideoSchedule> GetVideoScheduleCreateReport(long cameraId);
        IEnumerable<FFVideoSchedule> GetVideoSchedule(List<long> videoID);
        IEnumerable<FFVideoSchedule> GetAllVideoSchedule();

        List<FFVideoScheduleViewModelSB> GetSchedulesSB(List<string> serials);
        List<FFVideoScheduleViewModelSB> GetSchedulesInProgress(List<string> serials);
        void DeleteAction(Expression<Func<FFVideoSchedule, bool>> where);
        List<AccuracyAuditViewModel> ViewSchedule();

        List<AccuracyAuditViewModel> ViewSchedule(string companyCode);
        List<AccuracyAuditViewModel> ViewSchedule(List<long> ids);
        /// <summary>
        /// All eight arguments, the counts as well as the comments, are strings, and nothing is
        /// returned.
        /// </summary>
        void VerificationStudyPost(string sys_countin, string sys_countout, string ml_countin, string ml_countout,
            string Hresult_in,string Hresult_out, string Hid, string Ovrallcomment);

        /// <summary>
        /// The only asynchronous member. It returns a Task that resolves to the response type for
        /// the given serial.
        /// </summary>
        Task<GetCounterVerificationFilesResponse> GetCounterVerificationFileList(string serial);
    }
}
