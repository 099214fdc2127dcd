/*
 * Declares the operations callers use to find, create, update and delete FFCamera records by id,
 * branch, company code or predicate, and to build camera view models, counter settings,
 * verification summaries and firmware-upgrade candidate lists. Predicate parameters are Expression
 * trees rather than plain delegates, so an implementation can translate the filter into a
 * data-store query instead of running it in memory.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraService
    {
        /// <summary>
        /// Two lookups by id: one scoped by a branch id plus an int camera id, the other by a long
        /// camera id alone.
        /// </summary>
        FFCamera GetCameraById(int branchId, int cameraId);
        FFCamera GetCameraById(long cameraId);
        FFCamera GetCamera(Expression<Func<FFCamera, bool>> where);
        void CreateCamera(FFCamera model);
        void UpdateCamera(FFCamera model);
        void UpdateCameraList(IEnumerable<FFCamera> model);
        /// <summary>
        /// The async batch update takes a List, while its synchronous counterpart accepts any
        /// IEnumerable.
        /// </summary>
        Task UpdateCameraListAsync(List<FFCamera> model);
        void DeleteCamera(int id);
        IEnumerable<FFCamera> GetAllCameras();
        IEnumerable<FFCamera> GetAllCamerasForPatchStage();
        IEnumerable<FFCamera> GetAllCamerasForFirmwareStage();
        IEnumerable<FFCamera> GetAllCamerasByBranchId(long branchId);
        /// <summary>
        /// With the defaults, counter data is included, and the wifi and heatmap counters are left
        /// out unless a caller sets those flags to true.
        /// </summary>
        List<FFCameraViewModel> GetAllCamerasByBranchIdList(List<long> branchIdList, bool includeCounter = true, bool includeWifiCounter = false, bool includeHeatmapCounter = false);
        List<FFCameraViewModel> GetAllCameras(Expression<Func<FFCamera, bool>> where, bool includeCounter = true, bool includeWifiCounter = false, bool includeHeatmapCounter = false);
        /// <summary>
        /// The userAccess argument is optional and defaults to null.
        /// </summary>
        IEnumerable<FFCamera> GetAllCameras(string companyCode, UserAccessVM userAccess = null);
        IEnumerable<FFCamera> GetAllCameras(string companyCode, int count);
        IEnumerable<FFCamera> GetAllCamerasByBranchIdAndBranchCode(long? branchId, string branchCode);

        FFCamera VerifyStudyReport(FFVerificationStudyReport model);
        IEnumerable<FFVideoVerificationReport> GetSummary(long x, long y);
        IEnumerable<FFVideoVerificationStudyLogRemarkReport> GetSummaryLogRemark(long x, long y);
        IEnumerable<FFCamera> GetCameras(Expression<Func<FFCamera, bool>> where);
        IEnumerable<uploadedParamFCVM> GetCamerasNotificationStage(List<string> serial);
        List<FFCamera> GetCameraListByCompanyCode(string companyCode);
        List<FFCamera> GetCameraListByResellerCompanyCode(string companyCode);
        List<FFCamera> GetCameraListForSuperadmin();
        List<CounterReportVM> GetCounterWithReport(List<long> ids = null);
        /// <summary>
        /// Declared apart from the create, update and delete members, and the contract does not say
        /// whether those persist on their own.
        /// </summary>
        void SaveFFCamera();
        FFCamera getCamerabyCompanyCode(string companyCode);

        List<FFCamera> GetAllCameraByBranchIDList(IEnumerable<long> branchIdList);
        Task<UpdateCounterResponse> UpdateCounterAsync(FFCamera counter);

        GetCounterSettingResponse GetCounterSetting(string serial);

        GetCounterSettingResponse GetCounterVideoScheduleandOperatingHour(string serial);

        /// <summary>
        /// Takes an upgradeCount plus camera type, server address and latest firmware version as
        /// the inputs for choosing cameras that need an upgrade.
        /// </summary>
        List<FFCamera> GetRequiredUpgradeCameraLists(int upgradeCount, string counterCameraType, string serverAddress, string latestFirmwareVersion);
    }
}
