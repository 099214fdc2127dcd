/*
 * Declares queries and changes for ApiAction records. It also declares asynchronous jobs that take
 * counter lists, file paths, file names or branch lists, and report back either a bool or a
 * response object.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public interface IApiActionService
    {
        ApiAction GetAction(Expression<Func<ApiAction, bool>> where);

        IEnumerable<ApiAction> GetActions(Expression<Func<ApiAction, bool>> where);

        IEnumerable<ApiAction> GetUnreadActions();

        /// <summary>
        /// Narrows unread actions by a company code and a camera name; GetUnreadActions takes no
        /// filter.
        /// </summary>
        IEnumerable<ApiAction> GetUnreadActionsPi(string companyCode, string cameraName);

        void CreateAction(ApiAction model);

        void UpdateAction(ApiAction model);

        /// <summary>
        /// Deletion is chosen by predicate here, not by passing a record as update does.
        /// </summary>
        void DeleteAction(Expression<Func<ApiAction, bool>> where);

        Task<bool> ProcessCounterHeartBeatData(List<FFCameraViewModel> CounterList);

        /// <summary>
        /// Takes two string paths: the compiled ZIP file and a file server project root.
        /// </summary>
        Task<bool> ProcessCompiledCounterLiveView(string CompiledZIPFilePath, string FileServerProjectRoot);

        Task<bool> DeleteLanguageBackupFile(string backupFileName);

        /// <summary>
        /// This is the one job that returns a response object rather than a bool. It needs FFBranch
        /// entries and a ServerIdentification.
        /// </summary>
        Task<GenerateDataIntegrityReportResponse> ProcessDataIntegrityReportGeneration(List<FFBranch> BranchIDList, ServerIdentification thisServer);

        Task<bool> CleanRCCPIISLog();

        Task<bool> CleanLeftoverLanguageLib();
    }
}
