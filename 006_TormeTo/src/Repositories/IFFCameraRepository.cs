/*
 * Declares the FFCamera repository contract. Most lookups return FFCameraViewModel objects rather
 * than entities, chosen by id, id list, branch, company code or predicate. Some return entities or
 * report rows. It also offers a bulk update and queries that assemble the data sets for counter
 * settings, health-check aggregation and daily heartbeat.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFCameraRepository : IRepository<FFCamera>
    {
        /// <summary>
        /// Takes two long arguments, x and y, and returns FFVideoVerificationReport rows;
        /// GetSummaryLogRemark below takes the same pair.
        /// </summary>
        IEnumerable<FFVideoVerificationReport> GetSummary(long x, long y);
        IEnumerable<FFVideoVerificationStudyLogRemarkReport> GetSummaryLogRemark(long x, long y);
        IEnumerable<FFCamera> GetMany(Expression<Func<FFCamera, bool>> where);
        FFCameraViewModel GetCameraById(long camId);
        List<FFCameraViewModel> GetCameraByIds(List<long> camIds);
        List<FFCameraViewModel> GetAllCameras();
        List<FFCameraViewModel> GetCameras(Expression<Func<FFCamera, bool>> where);
        List<FFCameraViewModel> GetCameraByResellerCompanyCode(string companyCode);
        List<FFCameraViewModel> GetAllCameraIDAndName();
        /// <summary>
        /// includeCounter defaults to true, and includeWifiCounter and includeHeatmapCounter
        /// default to false. The predicate overload below uses the same defaults.
        /// </summary>
        List<FFCameraViewModel> GetAllCameraByBranchIDList(List<long> branchIdList, bool includeCounter = true, bool includeWifiCounter = false, bool includeHeatmapCounter = false);
        List<FFCameraViewModel> GetAllCameras(Expression<Func<FFCamera, bool>> where, bool includeCounter = true, bool includeWifiCounter = false, bool includeHeatmapCounter = false);
        List<FFCameraViewModel> GetCameraByBranchID(long branchId);
        List<FFCameraViewModel> GetCamerasByIDs(List<long> cameraIds);
        /// <summary>
        /// ids defaults to null, so the method can be called without an id list.
        /// </summary>
        List<CounterReportVM> GetCounterWithReport(List<long> ids = null);
        FFCamera GetCamerabyCompanycode(string companyCode);
        List<FFCamera> GetAllCameraByBranchIDListinExport(IEnumerable<long> branchIdList);
        /// <summary>
        /// Takes a whole list of FFCamera entities in one call.
        /// </summary>
        void BulkUpdate(List<FFCamera> data);
        List<uploadedParamFCVM> GetCamerasNotificationStage(); //FF-386
        CounterSettingViewModel GetCounterSetting(string serial);//v2.3.4 FF-491
        CounterSettingViewModel GetCounterVideoScheduleandOperatingHour(string serial);//v2.3.4 FF-491
        /// <summary>
        /// serial defaults to null, so a call with no argument is allowed.
        /// </summary>
        CounterHealthCheckAggregationRequiredDataSet GetCounterHealthCheckAggregationRequiredDataSet(string serial = null); //v2.5.3 V2.1 FF-384 Issue Tracker page
        /// <summary>
        /// TriggerDay is passed by ref, so the callee can change the caller's variable, which must
        /// be assigned before the call.
        /// </summary>
        DailyHeartbeatRequiredDataSet GetCounterDailyHeartbeatRequiredDataSet(string serial, ref DateTime TriggerDay); //v2.5.3 V2.1 FF-384 Issue Tracker page
        /// <summary>
        /// All four arguments are required, and the result is FFCamera entities rather than view
        /// models.
        /// </summary>
        List<FFCamera> GetRequiredUpgradeCameraLists(int upgradeCount, string counterCameraType, string serverAddress, string latestFirmwareVersion); //[v4.1.1] FF-739 Update software page //edit v5.3.7 add serverAddress accordingly
    }
}
