/*
 * Reads counter camera records (FFCamera) from the database and hands them to callers either as
 * FFCameraViewModel lists mapped with AutoMapper or as composite data sets that bundle a camera
 * with its branch, company, settings, health checks, schedules, reports and heartbeats. Most
 * queries are filtered and ordered inside the database, then materialized with ToList before
 * mapping, so callers get in-memory lists. Type-based filtering is built from LinqKit predicates,
 * which is why those queries run through AsExpandable. The aggregation methods run several queries
 * in a fixed order, each using ID lists taken from the results of the one before.
 */
using AutoMapper;
using LinqKit;
using LinqKit.Core;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Repository over the FFCamera set; dbset and DataContext come from RepositoryBase and are
    /// shared by every method here.
    /// </summary>
    public class FFCameraRepository : RepositoryBase<FFCamera>, IFFCameraRepository
    {
        #region Constructor

        /// <summary>
        /// The database factory is passed to the base class, which owns the context that all
        /// queries below use.
        /// </summary>
        public FFCameraRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        #endregion

        #region Camera ID And Name

        /// <summary>
        /// Returns only ID and name for each camera with a non-negative ID, sorted by name.
        /// </summary>
        public List<FFCameraViewModel> GetAllCameraIDAndName()
        {
            var ffCameraViewList = (from camera in this.dbset
                where camera.ID >= 0
                select new FFCameraViewModel
                {
                    ID = camera.ID,
                    CameraName = camera.CameraName
                }).ToList();

            // The sort runs in memory on the projected list, after the database query has
            // finished.
            ffCameraViewList = ffCameraViewList.OrderBy(o => o.CameraName).ToList();
            return ffCameraViewList;
        }

        #endregion

        #region Get Camera

        /// <summary>
        /// Combines up to three OR branches, one per enabled flag, each also requiring the camera's
        /// branch to be in branchIdList. For example, includeCounter plus includeWifiCounter
        /// matches pi, 3D, BS or VC counters and wifi counters in those branches.
        /// </summary>
        public List<FFCameraViewModel> GetAllCameraByBranchIDList(List<long> branchIdList, bool includeCounter = true, bool includeWifiCounter = false, bool includeHeatmapCounter = false)
        {
            // Each flag adds an alternative with Or; if no flag is set, the starter keeps its
            // default false predicate and the query matches nothing.
            var predicate = PredicateBuilder.New<FFCamera>();
            if (includeCounter)
                predicate = predicate.Or(w => branchIdList.Contains(w.BranchId) && (w.CounterCameraType.Contains("pi") || w.CounterCameraType.Contains("3D") || w.CounterCameraType.Equals("BS") || w.CounterCameraType.Equals("VC")));
            if (includeWifiCounter)
                predicate = predicate.Or(w => branchIdList.Contains(w.BranchId) && w.CounterCameraType == "wifi");
            if (includeHeatmapCounter)
                predicate = predicate.Or(w => branchIdList.Contains(w.BranchId) && w.CounterCameraType == "Heatmap");

            // AsExpandable lets LinqKit expand the combined predicate into an expression the query
            // provider can translate to SQL.
            var ffCameraList = dbset.AsExpandable()
                .Where(predicate)
                .OrderBy(o => o.CameraName)
                .ToList();

            return Mapper.Map<List<FFCameraViewModel>>(ffCameraList); ;
        }

        /// <summary>
        /// Each of the three sub-predicates starts from the caller's where clause and is narrowed
        /// to its camera type only when its flag is set. The three are then ORed together, so a row
        /// is returned if it satisfies any of them.
        /// </summary>
        public List<FFCameraViewModel> GetAllCameras(
            System.Linq.Expressions.Expression<Func<FFCamera, bool>> where,
            bool includeCounter = true,
            bool includeWifiCounter = false,
            bool includeHeatmapCounter = false)
        {
            var predicateMain = PredicateBuilder.New<FFCamera>();
            var predicateCounter = PredicateBuilder.New<FFCamera>(where);
            var predicateWifiCounter = PredicateBuilder.New<FFCamera>(where);
            var predicateHeatmapCounter = PredicateBuilder.New<FFCamera>(where);

            // The counter type here accepts only pi or 3D. GetAllCameraByBranchIDList also accepts
            // BS and VC.
            if (includeCounter)
                predicateCounter = predicateCounter.And(w => w.CounterCameraType.Contains("pi") || w.CounterCameraType.Contains("3D"));
            if (includeWifiCounter)
                predicateWifiCounter = predicateWifiCounter.And(w => w.CounterCameraType == "wifi");
            if (includeHeatmapCounter)
                predicateHeatmapCounter = predicateHeatmapCounter.And(w => w.CounterCameraType == "Heatmap");

            predicateMain = predicateMain.Or(predicateCounter).Or(predicateWifiCounter).Or(predicateHeatmapCounter);

            var ffCameraList = dbset.AsExpandable()
                .Where(predicateMain)
                .OrderBy(o => o.CameraName)
                .ToList();

            return Mapper.Map<List<FFCameraViewModel>>(ffCameraList);
        }

        /// <summary>
        /// Returns all cameras of one branch, sorted by name, with no filter on camera type.
        /// </summary>
        public List<FFCameraViewModel> GetCameraByBranchID(long branchId)
        {
            var ffCameraList = dbset
                .Where(c => c.BranchId == branchId)
                .OrderBy(o => o.CameraName)
                .ToList();

            return Mapper.Map<List<FFCameraViewModel>>(ffCameraList);
        }

        /// <summary>
        /// Same result shape as GetCameraByIds, but sorted by camera name.
        /// </summary>
        public List<FFCameraViewModel> GetCamerasByIDs(List<long> cameraIds)
        {
            var ffCameraList = dbset
                .Where(c => cameraIds.Contains(c.ID))
                .OrderBy(o => o.CameraName)
                .ToList();

            return Mapper.Map<List<FFCameraViewModel>>(ffCameraList);
        }

        /// <summary>
        /// Maps the first camera with this ID and makes sure the branch name ends with the branch
        /// code in brackets.
        /// </summary>
        public FFCameraViewModel GetCameraById(long camId)
        {
            var ffCameraModel = dbset
                .Where(c => c.ID == camId).FirstOrDefault();

            var ffCamViewModel = Mapper.Map<FFCameraViewModel>(ffCameraModel);

            // The suffix is appended only when the name does not already end in ") ", so a name
            // that is already formatted is not suffixed twice. For example, "Main" with code "B1"
            // becomes "Main (B1) ".
            if (ffCamViewModel.BranchName.Substring(ffCamViewModel.BranchName.Length - 2) != ") ")
                ffCamViewModel.BranchName = ffCamViewModel.BranchName + " (" + ffCamViewModel.BranchCode + ") ";

            return ffCamViewModel;
        }

        /// <summary>
        /// Maps the whole camera set, so every row is loaded.
        /// </summary>
        public List<FFCameraViewModel> GetAllCameras()
        {
            var ffCameraVM = Mapper.Map<List<FFCameraViewModel>>(dbset);
            return ffCameraVM;
        }

        /// <summary>
        /// Returns the cameras whose IDs are in camIds, in the order the database returns them.
        /// </summary>
        public List<FFCameraViewModel> GetCameraByIds(List<long> camIds)
        {
            var ffCameraList = dbset
                .Where(c => camIds.Contains(c.ID))
                .ToList();

            var ffCameraVM = Mapper.Map<List<FFCameraViewModel>>(ffCameraList);
            return ffCameraVM;
        }
        #endregion

        #region camera version

        /// <summary>
        /// Applies the caller's expression in the database and maps the matching rows without
        /// sorting them.
        /// </summary>
        public List<FFCameraViewModel> GetCameras(System.Linq.Expressions.Expression<Func<FFCamera, bool>> where)
        {
            var ffCamera = dbset.Where(where).ToList();

            var cameraViewModel = Mapper.Map<List<FFCameraViewModel>>(ffCamera);
            return cameraViewModel;
        }

        /// <summary>
        /// Matches cameras whose own company code or reseller company code equals companyCode. Only
        /// four fields are projected into each view model.
        /// </summary>
        public List<FFCameraViewModel> GetCameraByResellerCompanyCode(string companyCode)
        {
            var ffCameraVM = dbset
                .Where(c => c.ResellerCompanyCode == companyCode || c.CompanyCode == companyCode)
                .Select(camera => new FFCameraViewModel
                {
                    ID = camera.ID,
                    CameraName = camera.CameraName,
                    CompanyCode = camera.CompanyCode,
                    ResellerCompanyCode = camera.ResellerCompanyCode
                })
                .ToList();

            return ffCameraVM;
        }
        #endregion

        /// <summary>
        /// Joins the camera with the one video schedule given by scheduleId, which must belong to
        /// cameraId. The rows are materialized with ToList before the report objects are built, so
        /// that construction runs in memory.
        /// </summary>
        public IEnumerable<FFVideoVerificationStudyLogRemarkReport> GetSummaryLogRemark(long cameraId, long scheduleId)
        {
            var data = (from a in this.dbset
                        join b in this.DataContext.ffVideoSchedule on a.ID equals b.FFCameraId
                        where b.FFCameraId == cameraId && b.ID == scheduleId
                        select new { a, b }).ToList().Select(m => new FFVideoVerificationStudyLogRemarkReport
                        {
                            Camera = m.a,
                            VideoSchedule = m.b
                        }).AsEnumerable();

            return data;
        }

        /// <summary>
        /// Same join and filter as GetSummaryLogRemark, but wraps each pair in
        /// FFVideoVerificationReport instead.
        /// </summary>
        public IEnumerable<FFVideoVerificationReport> GetSummary(long cameraId, long scheduleId)
        {
            var data = (from a in this.dbset
                        join b in this.DataContext.ffVideoSchedule on a.ID equals b.FFCameraId
                        where b.FFCameraId == cameraId && b.ID == scheduleId
                        select new { a, b }).ToList().Select(m => new FFVideoVerificationReport
                        {
                            Camera = m.a,
                            VideoSchedule = m.b
                        }).AsEnumerable();

            return data;
        }

        /// <summary>
        /// Returns FFCamera entities, not view models, already materialized into a list.
        /// </summary>
        public IEnumerable<FFCamera> GetMany(System.Linq.Expressions.Expression<Func<FFCamera, bool>> where)
        {
            var counters = dbset
                .Where(where)
                .ToList();

            return counters;
        }

        #region BulkUpdate

        /// <summary>
        /// Hands the whole list to the context's BulkUpdate in a single call.
        /// </summary>
        public void BulkUpdate(List<FFCamera> data)
        {
            DataContext.BulkUpdate(data);
        }

        #endregion BulkUpdate

        /// <summary>
        /// Returns the first camera with this company code, or null when there is none.
        /// </summary>
        public FFCamera GetCamerabyCompanycode(string companyCode)
        {
            var ffCameraModel = dbset
                .Where(c => c.CompanyCode == companyCode).FirstOrDefault();

            return ffCameraModel;
        }

        /// <summary>
        /// Returns raw entities for every camera in the given branches, with no camera-type filter
        /// and no ordering.
        /// </summary>
        public List<FFCamera> GetAllCameraByBranchIDListinExport(IEnumerable<long> branchIdList)
        {
            var ffCameraModelexport = new List<FFCamera>();

            ffCameraModelexport = dbset
                .Where(w => branchIdList.Contains(w.BranchId)).ToList();

            return ffCameraModelexport;
        }

        /// <summary>
        /// Selects only cameras that have a name, a company code other than "New", a branch code
        /// and a non-zero BranchId. For each one it projects the notification stage, serial and
        /// allocation time.
        /// </summary>
        public List<uploadedParamFCVM> GetCamerasNotificationStage()
        {

            var listUploadedParam = new List<uploadedParamFCVM>();


            listUploadedParam = DataContext.ffCamera
                .Where(fc =>
                        !string.IsNullOrEmpty(fc.CameraName) &&
                        !string.IsNullOrEmpty(fc.CompanyCode) &&
                        !fc.CompanyCode.Equals("New") &&
                        !string.IsNullOrEmpty(fc.BranchCode) &&
                        fc.BranchId != 0
                )
                .Select(fc =>
                    new uploadedParamFCVM
                    {
                        notificationStage = fc.notificationStage,
                        serial = fc.Serial,
                        allocationDate = fc.AllocationDateTime,
                    }).ToList();

            return listUploadedParam;

        }

        /// <summary>
        /// Loads everything the counter health-check aggregation needs in one pass. The order
        /// matters because each query is keyed by IDs taken from the previous results: counters,
        /// then health checks by serial, settings by camera ID, branches and operating hours by
        /// branch ID, and companies by the CompanyId of the loaded branches.
        /// </summary>
        public CounterHealthCheckAggregationRequiredDataSet GetCounterHealthCheckAggregationRequiredDataSet(string serial = null)
        {
            var dataResult = new CounterHealthCheckAggregationRequiredDataSet();
            // Firmware versions are taken from version rows with BuiltNumber below 181. The
            // distinct version strings then limit which counters are included when no serial is
            // given.
            var FirmwareVersionModels = DataContext.ffCameraVersion.Where(f => f.BuiltNumber < 181 && !string.IsNullOrEmpty(f.Version)).ToList();
            var FirmwareVersionList = FirmwareVersionModels.Select(s => s.Version).Distinct().ToList();
            // With no serial, every assigned counter outside the excluded company codes whose
            // firmware is in that list is loaded. With a serial, only that counter is loaded, and
            // the firmware and empty-company-code checks are not applied.
            var CounterList = serial.IsNullOrEmpty() ?
            DataContext.ffCamera.Where(f => !string.IsNullOrEmpty(f.Serial) && !string.IsNullOrEmpty(f.CompanyCode) && f.CompanyCode.ToLower() != "new" && f.CompanyCode.ToLower() != "testlab" && f.CompanyCode.ToLower() != "fensatix" && f.BranchId != 0 && !string.IsNullOrEmpty(f.CameraFirmwareVersion) && FirmwareVersionList.Contains(f.CameraFirmwareVersion)).ToList() :
            DataContext.ffCamera.Where(f => !string.IsNullOrEmpty(f.Serial) && f.Serial == serial && f.CompanyCode.ToLower() != "new" && f.CompanyCode.ToLower() != "testlab" && f.CompanyCode.ToLower() != "fensatix" && f.BranchId != 0).ToList();

            dataResult.CounterList = CounterList;
            var CounterSerialList = CounterList.Select(s => s.Serial).ToList();
            // Health checks must belong to a loaded counter's serial and have non-empty company
            // and branch codes and non-zero branch and company IDs.
            var CounterHealthCheckList = DataContext.CounterHealthCheck.Where(f => !string.IsNullOrEmpty(f.Serial) && !string.IsNullOrEmpty(f.CompanyCode) && !string.IsNullOrEmpty(f.BranchCode) && f.BranchID != 0 && f.CompanyID != 0 && CounterSerialList.Contains(f.Serial)).ToList();

            dataResult.CounterHealthCheckList = CounterHealthCheckList;
            var CounterIDList = CounterList.Select(s => s.ID).ToList();
            var FFCameraSettingList = DataContext.ffCameraSetting.Where(f => CounterIDList.Contains(f.CameraId)).ToList();


            dataResult.FFCameraSettingList = FFCameraSettingList;

            // Distinct leaves one ID per branch. For example, counters in branches 5, 5 and 7 give
            // [5, 7].
            var BranchIDList = CounterList.Select(s => s.BranchId).Distinct().ToList();
            var BranchList = DataContext.ffBranch.Where(f => BranchIDList.Contains(f.ID) && f.ID != 0).ToList();

            dataResult.BranchList = BranchList;
            var BranchOperatingHourList = DataContext.ffBranchOperatingHour.Where(f => BranchIDList.Contains(f.BranchId)).ToList();

            dataResult.BranchOperatingHourList = BranchOperatingHourList;
            // Company IDs come from the branch rows actually found, so a counter whose branch row
            // is missing adds no company.
            var CompanyIDList = BranchList.Select(s => s.CompanyId).Distinct().ToList();

            var CompanyList = DataContext.company.Where(f => CompanyIDList.Contains(f.ID) && f.ID != 0).ToList();
            dataResult.CompanyList = CompanyList;

            return dataResult;
        }

        /// <summary>
        /// Each counter (all, or those in ids) with its latest verification study report; the
        /// report fields stay at their defaults for a counter with none.
        /// </summary>
        public List<CounterReportVM> GetCounterWithReport(List<long> ids = null)
        {
            // A null ids list means all counters. An empty list yields no counters and an empty
            // result.
            var counters = (ids == null ? dbset : dbset.Where(w => ids.Contains(w.ID))).ToList();
            var counterIds = counters.Select(s => s.ID).ToList();
            // Reports are grouped by camera, and only the one with the highest Timestamp is kept.
            // For example, camera 10 with reports at 100 and 200 uses the one at 200.
            var reports = DataContext.ffVerificationStudyReport.Where(w => counterIds.Contains(w.FFCameraId)).ToList()
                .GroupBy(g => g.FFCameraId).ToDictionary(g => g.Key, g => g.OrderByDescending(o => o.Timestamp).First());
            return counters.Select(counter =>
            {
                FFVerificationStudyReport report;
                // When a counter has no report, TryGetValue leaves report null, and the ?. and ??
                // operators below supply the defaults.
                reports.TryGetValue(counter.ID, out report);
                return new CounterReportVM
                {
                    Camera = Mapper.Map<FFCameraViewModel>(counter),
                    FFCameraID = counter.ID,
                    BranchCode = counter.BranchCode,
                    ReportId = report?.ID,
                    SBStatus = report?.SBStatus ?? 0,
                    Filename = report?.Filename,
                    Progress = report?.NoOfLog ?? 0,
                    ReportType = report?.ReportType ?? 0,
                    ReportDataType = report?.ReportDataType ?? 0,
                    AccuracyIn = report?.OverallAccuracyIn ?? 0,
                    AccuracyOut = report?.OverallAccuracyOut ?? 0,
                    SizeIn = report?.OverallSampleSizeIn ?? 0,
                    SizeOut = report?.OverallSampleSizeOut ?? 0,
                    ReportSent = report?.ReportSent ?? 0
                };
            }).ToList();
        }

        /// <summary>
        /// The counter with this serial and everything its settings page shows: company and its
        /// settings, health check, branch, camera setting, video schedules and operating hours.
        /// Null when there is no such counter.
        /// </summary>
        public CounterSettingViewModel GetCounterSetting(string serial)
        {
            // Counter lookup and the null check happen in GetCounterVideoScheduleandOperatingHour,
            // so this method only adds the remaining related rows.
            var result = GetCounterVideoScheduleandOperatingHour(serial);
            if (result == null)
                return null;
            result.Branch = DataContext.ffBranch.FirstOrDefault(f => f.ID == result.Counter.BranchId);
            // When the branch is missing, companyId falls back to 0, and the three company lookups
            // query with that value.
            var companyId = result.Branch != null ? result.Branch.CompanyId : 0;
            result.Company = DataContext.company.FirstOrDefault(f => f.ID == companyId);
            result.CompanySetting = DataContext.CompanySetting.FirstOrDefault(f => f.CompanyId == companyId);
            result.CompanyCounterSetting = DataContext.CompanyCounterSetting.FirstOrDefault(f => f.CompanyId == companyId);
            result.CounterHealthCheck = DataContext.CounterHealthCheck.FirstOrDefault(f => f.Serial == serial);
            result.FFCameraSetting = DataContext.ffCameraSetting.FirstOrDefault(f => f.CameraId == result.Counter.ID);
            return result;
        }

        /// <summary>
        /// The counter with this serial, its video schedules and its branch's regular and special
        /// operating hours. Null when there is no such counter.
        /// </summary>
        public CounterSettingViewModel GetCounterVideoScheduleandOperatingHour(string serial)
        {
            // Uses the first counter whose serial matches; the schedules and operating hours are
            // then looked up by that counter's ID and BranchId.
            var counter = dbset.FirstOrDefault(f => f.Serial == serial);
            if (counter == null)
                return null;
            return new CounterSettingViewModel
            {
                Counter = counter,
                VideoScheduleList = DataContext.ffVideoSchedule.Where(f => f.FFCameraId == counter.ID).ToList(),
                BranchOperatingHourList = DataContext.ffBranchOperatingHour.Where(f => f.BranchId == counter.BranchId).ToList(),
                BranchSpecialOperatingHourList = DataContext.ffBranchSpecialOperatingHour.Where(f => f.BranchId == counter.BranchId).ToList()
            };
        }

        /// <summary>
        /// The counter with this serial, its site, and its heartbeats and daily figures of
        /// TriggerDay (taken as a whole UTC day). Null when there is no such counter.
        /// </summary>
        public DailyHeartbeatRequiredDataSet GetCounterDailyHeartbeatRequiredDataSet(string serial, ref DateTime TriggerDay)
        {
            var counter = dbset.FirstOrDefault(f => f.Serial == serial);
            if (counter == null)
                return null;
            // TriggerDay is cut to midnight and, being passed by ref, the caller's value changes
            // too. For example, 14:30 on a day becomes 00:00 of the same day.
            TriggerDay = TriggerDay.Date;
            // The heartbeat filter uses the half-open range [dayStart, dayEnd), so a heartbeat at
            // exactly the next midnight belongs to the following day.
            long dayStart = Utility.ConvertToTimestamp(TriggerDay), dayEnd = Utility.ConvertToTimestamp(TriggerDay.AddDays(1));
            var branch = DataContext.ffBranch.FirstOrDefault(f => f.ID == counter.BranchId);
            var companyId = branch != null ? branch.CompanyId : 0;
            return new DailyHeartbeatRequiredDataSet
            {
                Counter = counter,
                SameSiteCounterList = dbset.Where(w => w.BranchId == counter.BranchId && w.ID != counter.ID).ToList(),
                CounterHealthCheck = DataContext.CounterHealthCheck.FirstOrDefault(f => f.Serial == serial),
                Branch = branch,
                Company = DataContext.company.FirstOrDefault(f => f.ID == companyId),
                FFCameraSetting = DataContext.ffCameraSetting.FirstOrDefault(f => f.CameraId == counter.ID),
                BranchOperatingHourList = DataContext.ffBranchOperatingHour.Where(f => f.BranchId == counter.BranchId).ToList(),
                CounterHeartBeatList = DataContext.ffCounterCameraHC.Where(f => f.Serial == serial && f.Timestamp >= dayStart && f.Timestamp < dayEnd).ToList(),
                CounterDailyData = DataContext.ffReportSummaryDaily.FirstOrDefault(f => f.CameraId == counter.ID && f.Date == dayStart),
                CounterBranchDailyData = DataContext.FFBranchSummaryDailyReport.FirstOrDefault(f => f.BranchId == counter.BranchId && f.Date == dayStart)
            };
        }

        /// <summary>
        /// Up to upgradeCount counters of the given type on the given server whose firmware is not
        /// the latest version.
        /// </summary>
        public List<FFCamera> GetRequiredUpgradeCameraLists(int upgradeCount, string counterCameraType, string serverAddress, string latestFirmwareVersion)
        {
            // Ordering by ID before Take makes each batch of upgradeCount counters come out in a
            // fixed order from one call to the next.
            return dbset.Where(w => w.CounterCameraType == counterCameraType && w.Server == serverAddress && w.CameraFirmwareVersion != latestFirmwareVersion)
                .OrderBy(o => o.ID).Take(upgradeCount).ToList();
        }
    }
}
