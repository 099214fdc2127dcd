/*
 * Wraps the camera repository with camera lookups, filtered and ordered listings, and writes. Each
 * write stages its change through the repository and then calls SaveFFCamera or SaveFFCameraAsync,
 * which commit through the unit of work's bulk commit. List queries pass predicates to GetMany and
 * usually order by branch name then camera name, or by latest heartbeat. Several methods forward
 * directly to repository-specific queries that return view models, settings or report rows.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Threading.Tasks;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public partial class FFCameraService : IFFCameraService
    {
        /// <summary>
        /// Set once in the constructor and used by every read and write below.
        /// </summary>
        private readonly IFFCameraRepository ffCameraRepository;
        /// <summary>
        /// Only the two save methods touch this, so every write here commits through BulkCommit or
        /// BulkCommitAsync.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;

        public FFCameraService(IFFCameraRepository ffCameraRepository, IUnitOfWork unitOfWork)
        {
            this.ffCameraRepository = ffCameraRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Filters on both branchId and cameraId, so this returns the requested camera within
        /// that branch.
        /// </summary>
        public FFCamera GetCameraById(int branchId, int cameraId)
        {
            // Filters on BranchId and camera ID together.
            return ffCameraRepository.Get(w => w.BranchId == branchId && w.ID == cameraId);
        }

        /// <summary>
        /// Matches on ID alone, unlike the two-argument overload, so the camera is found whatever
        /// branch it is in.
        /// </summary>
        public FFCamera GetCameraById(long cameraId)
        {
            return ffCameraRepository.Get(w => w.ID == cameraId);
        }

        /// <summary>
        /// The caller's predicate is passed to the repository unchanged.
        /// </summary>
        public FFCamera GetCamera(Expression<Func<FFCamera, bool>> where)
        {
            return ffCameraRepository.Get(where);
        }

        public void CreateCamera(FFCamera model)
        {
            // Add only stages the entity; the save right after commits it, so callers need no
            // separate save.
            ffCameraRepository.Add(model);
            SaveFFCamera();
        }

        public void UpdateCamera(FFCamera model)
        {
            ffCameraRepository.Update(model);
            SaveFFCamera();
        }

        public void UpdateCameraList(IEnumerable<FFCamera> model)
        {
            // Stages the whole set with one bulk update and commits once, instead of one commit
            // per camera as repeated UpdateCamera calls would do.
            ffCameraRepository.BulkUpdate(model);
            SaveFFCamera();
        }

        public async Task UpdateCameraListAsync(List<FFCamera> model)
        {
            // Staging is synchronous; only the commit is awaited.
            ffCameraRepository.BulkUpdate(model);
            await SaveFFCameraAsync();
        }

        public void DeleteCamera(int id)
        {
            // The entity is loaded first because Delete takes an entity, not an id.
            var camera = ffCameraRepository.GetById(id);
            ffCameraRepository.Delete(camera);
            SaveFFCamera();
        }

        public IEnumerable<FFCamera> GetAllCameras()
        {
            // Keeps cameras with a name, a branch code, a nonzero BranchId and a company code that
            // is neither empty nor "New"; for example a fully named camera with BranchId 0 is left
            // out.
            return ffCameraRepository.GetMany(o => !string.IsNullOrEmpty(o.CameraName) && !string.IsNullOrEmpty(o.CompanyCode)
                                                      && !o.CompanyCode.Equals("New") && !string.IsNullOrEmpty(o.BranchCode)
                                                      && o.BranchId != 0)
                                             .OrderBy(o => o.BranchName).ThenBy(o => o.CameraName);
        }
        public IEnumerable<FFCamera> GetAllCamerasForPatchStage()
        {
            // Keeps cameras with a serial, a company code and a server address containing "portal"
            // or "footfallcounter", most recent heartbeat first.
            return ffCameraRepository.GetMany(o => !string.IsNullOrEmpty(o.Server)
                                                   && !string.IsNullOrEmpty(o.CompanyCode)
                                                   && (o.Server.Contains("portal") || o.Server.Contains("footfallcounter"))
                                                   && !string.IsNullOrEmpty(o.Serial)
                                          ).OrderByDescending(o => o.LastHeartBeat);
        }
        public IEnumerable<FFCamera> GetAllCamerasForFirmwareStage()
        {
            // Same filter and order as the patch-stage list.
            return ffCameraRepository.GetMany(o => !string.IsNullOrEmpty(o.Server)
                                                   && !string.IsNullOrEmpty(o.CompanyCode)
                                                   && (o.Server.Contains("portal") || o.Server.Contains("footfallcounter"))
                                                   && !string.IsNullOrEmpty(o.Serial)
                                          ).OrderByDescending(o => o.LastHeartBeat);
        }

        public IEnumerable<FFCamera> GetAllCamerasByBranchId(long branchId)
        {
            // No name filter or ordering here, unlike the GetAllCameras overloads.
            return ffCameraRepository.GetMany(p => p.BranchId == branchId);
        }

        public List<FFCameraViewModel> GetAllCamerasByBranchIdList(List<long> branchIdList, bool includeCounter = true, bool includeWifiCounter = false, bool includeHeatmapCounter = false)
        {
            // By default counters are included and wifi and heatmap counters are not; the flags
            // are passed by name to the repository.
            return ffCameraRepository.GetAllCameraByBranchIDList(branchIdList, includeCounter: includeCounter, includeWifiCounter: includeWifiCounter, includeHeatmapCounter: includeHeatmapCounter);
        }


        public List<FFCameraViewModel> GetAllCameras(Expression<Func<FFCamera, bool>> where, bool includeCounter = true, bool includeWifiCounter = false, bool includeHeatmapCounter = false)
        {
            return ffCameraRepository.GetAllCameras(where, includeCounter, includeWifiCounter, includeHeatmapCounter);
        }

        public IEnumerable<FFCamera> GetAllCameras(string companyCode, UserAccessVM userAccess = null)
        {
            // The literal "ALL" returns every camera with no filter and no ordering.
            if (companyCode == "ALL")
            {
                return ffCameraRepository.GetAll();
            }
            else
            {
                // A non-null userAccess with an empty branchIds list falls through to the
                // company-wide query below, so an empty list means no branch restriction rather
                // than no cameras.
                if (userAccess != null)
                    if (userAccess.branchIds.Count > 0)
                        return ffCameraRepository.GetMany(o => !string.IsNullOrEmpty(o.CameraName) && o.CompanyCode == companyCode && o.BranchId != 0 && userAccess.branchIds.Contains(o.BranchId))
                                                 .OrderBy(o => o.BranchName).ThenBy(o => o.CameraName);

                return ffCameraRepository.GetMany(o => !string.IsNullOrEmpty(o.CameraName) && o.CompanyCode == companyCode && o.BranchId != 0)
                                         .OrderBy(o => o.BranchName).ThenBy(o => o.CameraName);
            }
        }

        public IEnumerable<FFCamera> GetAllCameras(string branchCode, int count)
        {
            // Take(count) is applied without ordering, so which cameras come back depends on the
            // order GetMany yields.
            return ffCameraRepository.GetMany(o => !string.IsNullOrEmpty(o.CameraName) && o.BranchCode == branchCode).Take(count);
        }

        public IEnumerable<FFCamera> GetAllCamerasByBranchIdAndBranchCode(long? branchId, string branchCode)
        {
            // Branch id, branch code and a non-empty camera name must all hold; ordered as in
            // GetAllCameras.
            return ffCameraRepository.GetMany(o => !string.IsNullOrEmpty(o.CameraName) && o.BranchId == branchId && o.BranchCode.CompareTo(branchCode) == 0)
                                        .OrderBy(o => o.BranchName).ThenBy(o => o.CameraName);
        }

        /// <summary>
        /// Every synchronous write in this class ends with this call.
        /// </summary>
        public void SaveFFCamera()
        {
            unitOfWork.BulkCommit();
        }

        public async Task SaveFFCameraAsync()
        {
            await unitOfWork.BulkCommitAsync();
        }

        /// <summary>
        /// Only the report's FFCameraId is used, so this returns the camera the report belongs to.
        /// </summary>
        public FFCamera VerifyStudyReport(FFVerificationStudyReport model)
        {
            return ffCameraRepository.Get(m => m.ID == model.FFCameraId);
        }

        public IEnumerable<FFVideoVerificationReport> GetSummary(long x, long y)
        {
            // Both arguments are passed through as given.
            return ffCameraRepository.GetSummary(x, y);
        }

        public IEnumerable<FFVideoVerificationStudyLogRemarkReport> GetSummaryLogRemark(long x, long y)
        {
            return ffCameraRepository.GetSummaryLogRemark(x, y);
        }

        public IEnumerable<FFCamera> GetCameras(Expression<Func<FFCamera, bool>> where)
        {
            return ffCameraRepository.GetMany(where);
        }

        public IEnumerable<uploadedParamFCVM> GetCamerasNotificationStage(List<string> serial)
        {
            // The full notification-stage list is loaded before filtering by serial in memory.
            var list = ffCameraRepository.GetCamerasNotificationStage();

            // The HashSet removes duplicates using uploadedParamFCVM's default equality, so only
            // entries equal under that type's equality are merged.
            var result = new HashSet<uploadedParamFCVM>(list);
            list = result.Where(w => serial.Contains(w.serial)).ToList();

            return list;
        }

        public List<FFCamera> GetCameraListByCompanyCode(string companyCode)
        {
            return ffCameraRepository.GetMany(w => w.CompanyCode == companyCode).ToList();
        }

        public List<FFCamera> GetCameraListByResellerCompanyCode(string companyCode)
        {
            // Matches on ResellerCompanyCode rather than CompanyCode, drops cameras with no branch
            // code, and orders by branch name only.
            return ffCameraRepository.GetMany(w => w.ResellerCompanyCode == companyCode && w.BranchCode != null).OrderBy(o => o.BranchName).ToList();
        }

        public async Task<UpdateCounterResponse> UpdateCounterAsync(FFCamera counter)
        {
            // Runs UpdateCamera, commit included, on a separate task and awaits it; IsSuccessful
            // is set only if the update returns, and an exception from it surfaces at the await
            // instead of as a false flag.
            Task<UpdateCounterResponse> t = Task<UpdateCounterResponse>.Factory.StartNew(() =>
            {
                UpdateCounterResponse response = new UpdateCounterResponse();
                UpdateCamera(counter);
                response.IsSuccessful = true;
                return response;
            });
            return await t;
        }

        public List<FFCamera> GetCameraListForSuperadmin()
        {
            // Same filter as the parameterless GetAllCameras except that BranchId is not checked,
            // so cameras with BranchId 0 are included.
            return ffCameraRepository.GetMany(o => !string.IsNullOrEmpty(o.CameraName) && !string.IsNullOrEmpty(o.CompanyCode)
                                                      && !o.CompanyCode.Equals("New") && !string.IsNullOrEmpty(o.BranchCode))
                                                      .OrderBy(o => o.BranchName).ThenBy(o => o.CameraName).ToList();
        }


        public List<CounterReportVM> GetCounterWithReport(List<long> ids = null)
        {

            // A null ids list is passed to the repository as is.
            return ffCameraRepository.GetCounterWithReport(ids);
        }

        public FFCamera getCamerabyCompanyCode(string companyCode)
        {
            return ffCameraRepository.GetCamerabyCompanycode(companyCode);
        }

        public GetCounterSettingResponse GetCounterSetting(string serial)
        {
            GetCounterSettingResponse response = new GetCounterSettingResponse();
            // Repository exceptions are caught and turned into ErrorMessage; IsSuccessful is only
            // set true after the lookup returns, so callers check the flag instead of catching.
            try
            {
                response.CounterSetting = ffCameraRepository.GetCounterSetting(serial);
                response.IsSuccessful = true;
            }
            catch (Exception e)
            {
                response.ErrorMessage = Utility.ProcessExceptionDetails(e);
            }
            return response;
        }

        public GetCounterSettingResponse GetCounterVideoScheduleandOperatingHour(string serial)
        {
            GetCounterSettingResponse response = new GetCounterSettingResponse();
            // Same error handling as GetCounterSetting: failures fill ErrorMessage and leave
            // IsSuccessful unset.
            try
            {
                response.CounterSetting = ffCameraRepository.GetCounterVideoScheduleandOperatingHour(serial);
                response.IsSuccessful = true;
            }
            catch (Exception e)
            {
                response.ErrorMessage = Utility.ProcessExceptionDetails(e);
            }
            return response;
        }
        public List<FFCamera> GetAllCameraByBranchIDList(IEnumerable<long> branchIdList)
        {
            // Calls the repository's export query and returns entities, whereas
            // GetAllCamerasByBranchIdList returns view models.
            return ffCameraRepository.GetAllCameraByBranchIDListinExport(branchIdList);
        }

        public List<FFCamera> GetRequiredUpgradeCameraLists(int upgradeCount, string counterCameraType, string serverAddress, string latestFirmwareVersion)
        {
            // All four arguments go to the repository unchanged.
            return ffCameraRepository.GetRequiredUpgradeCameraLists(upgradeCount, counterCameraType, serverAddress, latestFirmwareVersion);
        }
    }
}
