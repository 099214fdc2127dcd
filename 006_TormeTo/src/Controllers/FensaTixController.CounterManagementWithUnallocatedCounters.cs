/*
 * Gathers the companies, branches and counters shown on the counter-management page and hands them
 * to the view through ViewBag. The data read depends on the role in MyHelper. For super admins it
 * also looks up cameras not yet assigned to a branch. It then enriches them with settings,
 * heartbeat logs and health-check firmware, and splits them into online and offline lists. For
 * other roles, the company, branch and counter lists are built only from the caller's own company
 * code.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Builds the counter-management page. Super admins get the companies flagged FensaTix,
        /// their branches and counters, plus the unassigned counters split into online and offline;
        /// everyone else gets only their own company.
        /// </summary>
        public ActionResult CounterManagement2()
        {
            // The company looked up here is used only outside the super-admin path, where its ID
            // selects which branches are read.
            var company = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode);
            var companyList = new List<Company>();
            var companyIDList = companyList.Select(s => s.ID).ToList();
            var branchList = new List<FFBranchViewModel>();
            var counterList = new List<FFCameraViewModel>();
            // Both lists start empty so the view always receives non-null collections; outside the
            // super-admin path they stay empty.
            var unallocatedCounterList = new NewUnallocatedCounterListViewModel
            {
                OnlineCounters = new List<NewCounterViewModel>(),
                OfflineCounters = new List<NewCounterViewModel>()
            };

            if (MyHelper.Role == "superadmin")
            {
                if (MyHelper.Role == "superadmin")
                {
                    // Only companies that are not deleted and have the FensaTix flag set are kept,
                    // and each is trimmed to its name and ID.
                    companyList = companyService.GetMany(w => w.FensaTix == true && w.IsDeleted == false).Select(s => new Company
                    {
                        CompanyName = s.CompanyName,
                        ID = s.ID
                    }).ToList();

                    companyIDList = companyList.Select(s => s.ID).ToList();

                    // Branches must belong to one of those companies, be undeleted, have a branch
                    // code and a non-zero company ID. The CompanyCode field receives the owning
                    // company's name, or an empty string when no company in the list matches.
                    branchList = ffBranchService.GetBranches(w => companyIDList.Contains(w.CompanyId) && w.IsDeleted == false && w.BranchCode != null && w.CompanyId != 0).Select(s => new FFBranchViewModel
                    {
                        BranchName = s.BranchName,
                        CompanyId = s.CompanyId,
                        ID = s.ID,
                        BranchCode = s.BranchCode,
                        CompanyCode = companyList.Find(f => f.ID == s.CompanyId) == null ? "" : companyList.Find(f => f.ID == s.CompanyId).CompanyName
                    }).ToList();

                }
                else
                {
                    companyList = companyService.GetCompanyByResellerCompanyCode(MyHelper.CompanyCode).Select(s => new Company
                    {
                        CompanyName = s.CompanyName,
                        ID = s.ID
                    }).ToList();

                    var resellerBranches = new List<FFBranchViewModel>();
                    foreach (var c in companyList)
                    {
                        var companyBranches = ffBranchService.GetBranches(w => w.CompanyId == c.ID && w.IsDeleted == false).Select(s => new FFBranchViewModel
                        {
                            BranchName = s.BranchName,
                            ID = s.ID,
                            BranchCode = s.BranchCode,
                            CompanyId = s.CompanyId,
                            CompanyCode = companyList.Find(f => f.ID == s.CompanyId) == null ? "" : companyList.Find(f => f.ID == s.CompanyId).CompanyName

                        });
                        resellerBranches.AddRange(companyBranches);
                    }
                    branchList = resellerBranches.Select(s => new FFBranchViewModel
                    {
                        BranchName = s.BranchName,
                        CompanyId = s.CompanyId,
                        ID = s.ID,
                        BranchCode = s.BranchCode,
                        CompanyCode = companyList.Find(f => f.ID == s.CompanyId) == null ? "" : companyList.Find(f => f.ID == s.CompanyId).CompanyName
                    }).ToList();

                }

                // Counters already attached to any of the selected branches are read in a single
                // call using the branch ID list.
                var branchIDList = branchList.Select(s => s.ID).ToList();
                counterList = ffCameraService.GetAllCamerasByBranchIdList(branchIDList, true, false, false);

                // Unassigned cameras are those with CompanyCode "New" and BranchId 0. A camera
                // counts as online when its last heartbeat is at most two days before now (UTC).
                // For example, a heartbeat 36 hours old gives 1.5 days and is online, while one 3
                // days old is offline.
                var newCounterList = ffCameraService.GetCameras(w => w.CompanyCode == "New" && w.BranchId == 0).Select(s => new FFCameraViewModel
                {
                    CompanySerial = s.CompanySerial,
                    DateUpdated = s.DateUpdated,
                    ExternalIP = s.ExternalIP,
                    ID = s.ID,
                    IsOnline = DateTime.UtcNow.Subtract(Utility.ConvertToDateTime(s.LastHeartBeat)).TotalDays <= 2,
                    LastHeartBeat = s.LastHeartBeat,
                    LastHeartBeatDateTime = Utility.ConvertToDateTime(s.LastHeartBeat),
                    ResellerCompanyCode = s.ResellerCompanyCode,
                    Serial = s.Serial,
                    Server = s.Server,
                    CameraFirmwareVersion = s.CameraFirmwareVersion
                }).OrderByDescending(o => o.LastHeartBeat).ToList();

                var CounterSerialList = newCounterList.Select(s => s.Serial).ToList();
                // The log window runs from midnight two days before today up to midnight today.
                // For day D, that covers D-2 00:00 through D 00:00.
                DateTime DateTimeLogCheckEndDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                DateTime DateTimeLogCheckStartDate = DateTimeLogCheckEndDate.AddDays(-2);

                // Health-check logs are fetched once for all unassigned serials, so the
                // per-counter counts below are taken from this in-memory list.
                var CounterHealthCheckLogList = heartBeatCheckingService.GetHealthCheckLogs(CounterSerialList, DateTimeLogCheckStartDate, DateTimeLogCheckEndDate, true, false, false, 0).ToList();
                // Grouping by ID collapses any duplicate rows, so each camera ID is passed to the
                // settings lookup once.
                var counterIDList = newCounterList.GroupBy(g => g.ID).Select(s => s.FirstOrDefault().ID).ToList();
                var CounterSettingList = new List<FFCameraSetting>();

                CounterSettingList = ffCompositeService.GetCounterSettingList(counterIDList).ToList();

                // Firmware versions recorded in health checks are collected per serial so they can
                // replace the version stored on the camera record.
                var FFCounterHealthCheckViewModelList = counterHealthCheckService.GetCounterHealthChecks(w => CounterSerialList.Contains(w.Serial)).Select(s => new FFCameraViewModel
                {
                    CameraFirmwareVersion = s.CameraFirmwareVersion,
                    Serial = s.Serial
                }).ToList();

                // The unassigned list is rebuilt with per-counter extras. CeilingHeight is 0 when
                // the counter has no setting. HasCeilingHeight is true only when a setting exists
                // and its LastUpdatedTimestamp is later than the camera's DateUpdated.
                // HeartBeatCount is the number of log entries for the serial, so a serial with
                // three entries gets 3 and one with none gets 0. The firmware from health checks
                // wins when present.
                newCounterList = newCounterList.Select(s => new FFCameraViewModel
                {
                    CeilingHeight = CounterSettingList.Find(f => f.CameraId == s.ID) == null ? 0: CounterSettingList.Find(f => f.CameraId == s.ID).ceilingHeight,
                    CompanySerial = s.CompanySerial,
                    DateUpdated = s.DateUpdated,
                    ExternalIP = s.ExternalIP,
                    HasCeilingHeight = CounterSettingList.Find(f => f.CameraId == s.ID) != null && Utility.ConvertToDateTime(CounterSettingList.Find(f => f.CameraId == s.ID).LastUpdatedTimestamp) > s.DateUpdated,
                    ID = s.ID,

                    HeartBeatCount = CounterHealthCheckLogList.Find(f => f.Serial == s.Serial) == null ? 0: CounterHealthCheckLogList.Where(f => f.Serial == s.Serial).ToList().Count,

                    IsOnline = s.IsOnline,
                    LastHeartBeat = s.LastHeartBeat,
                    LastHeartBeatDateTime = s.LastHeartBeatDateTime,
                    ResellerCompanyCode = s.ResellerCompanyCode,
                    Serial = s.Serial,
                    Server = s.Server,
                    CameraFirmwareVersion = FFCounterHealthCheckViewModelList.Find(f=>f.Serial == s.Serial)!= null ? FFCounterHealthCheckViewModelList.Find(f => f.Serial == s.Serial).CameraFirmwareVersion : s.CameraFirmwareVersion
                }).OrderByDescending(o => o.LastHeartBeat).ToList();

                var onlineCounters = new List<NewCounterViewModel>();
                // Online counters are ordered by server, then company serial, then oldest
                // heartbeat first.
                onlineCounters = newCounterList
                .Where(w => w.IsOnline)
                .Select(s => new NewCounterViewModel
                {
                    CeilingHeight = s.CeilingHeight,
                    CompanySerial = s.CompanySerial,
                    ExternalIP = s.ExternalIP,
                    HeartBeatCount = s.HeartBeatCount,
                    ID = s.ID,
                    IsOnline = s.IsOnline,
                    LastHeartBeat = s.LastHeartBeat,
                    LastHeartBeatDateTime = s.LastHeartBeatDateTime,
                    ResellerCompanyCode = s.ResellerCompanyCode,
                    Serial = s.Serial,
                    Server = s.Server,
                    CameraFirmwareVersion = s.CameraFirmwareVersion
                }).OrderBy(o => o.Server).ThenBy(o => o.CompanySerial).ThenBy(o => o.LastHeartBeatDateTime).ToList();

                var offlineCounters = new List<NewCounterViewModel>();
                // Offline counters with the most heartbeat log entries in the window come first,
                // then the same server, company-serial and heartbeat ordering as the online list
                // applies.
                offlineCounters = newCounterList
                .Where(w => !w.IsOnline)
                .Select(s => new NewCounterViewModel
                {
                    CeilingHeight = s.CeilingHeight,
                    CompanySerial = s.CompanySerial,
                    ExternalIP = s.ExternalIP,
                    HeartBeatCount = s.HeartBeatCount,
                    ID = s.ID,
                    IsOnline = s.IsOnline,
                    LastHeartBeat = s.LastHeartBeat,
                    LastHeartBeatDateTime = s.LastHeartBeatDateTime,
                    ResellerCompanyCode = s.ResellerCompanyCode,
                    Serial = s.Serial,
                    Server = s.Server,
                    CameraFirmwareVersion = s.CameraFirmwareVersion
                }).OrderByDescending(o => o.HeartBeatCount).ThenBy(o => o.Server).ThenBy(o => o.CompanySerial).ThenBy(o => o.LastHeartBeatDateTime).ToList();

                unallocatedCounterList.OnlineCounters = onlineCounters;
                unallocatedCounterList.OfflineCounters = offlineCounters;

            }
            else
            {
                // Outside the super-admin path, the company list holds only the undeleted company
                // whose code matches the caller's.
                companyList = companyService.GetMany(w => w.CompanyCode == MyHelper.CompanyCode && w.IsDeleted == false).Select(s => new Company
                {
                    CompanyName = s.CompanyName,
                    ID = s.ID
                }).ToList();

                // The "user" role sees only branches permitted by the user's FFBranchAccess,
                // mapped to UserAccessVM before being passed to the branch service. These branches
                // carry no CompanyId or CompanyCode.
                if (MyHelper.Role == "user")
                {
                    var user = userService.GetUser(MyHelper.UserName);
                    var userAccess = AutoMapper.Mapper.Map<UserAccessVM>(user.FFBranchAccess);
                    branchList = ffBranchService.GetAllBranches(company.ID, userAccess).Select(s => new FFBranchViewModel
                    {
                        BranchName = s.BranchName,
                        ID = s.ID,
                        BranchCode = s.BranchCode,
                    }).ToList();
                }
                else
                {
                    // Any other role gets every undeleted branch of its company, with CompanyCode
                    // filled with the company name as in the super-admin path.
                    branchList = ffBranchService.GetBranches(w => w.CompanyId == company.ID && w.IsDeleted == false).Select(s => new FFBranchViewModel
                    {
                        BranchName = s.BranchName,
                        ID = s.ID,
                        BranchCode = s.BranchCode,
                        CompanyId = s.CompanyId,
                        CompanyCode = companyList.Find(f => f.ID == s.CompanyId) == null ? "" : companyList.Find(f => f.ID == s.CompanyId).CompanyName

                    }).ToList();
                }

                // Counters are fetched with one service call per branch and appended, so the
                // number of calls grows with the branch count.
                foreach (var brch in branchList)
                {
                    var counters = ffCameraService.GetAllCamerasByBranchId(brch.ID).Select(s => new FFCameraViewModel
                    {
                        BranchId = s.BranchId,
                        CameraName = s.CameraName,
                        ID = s.ID,
                        Serial = s.Serial,
                        CompanySerial = s.CompanySerial
                    });

                    counterList.AddRange(counters);
                }

            }

            // Companies with ID 0 are dropped before the lists are sorted for display.
            companyList = companyList.Where(w => w.ID != 0).OrderBy(o => o.CompanyName).ToList();
            branchList = branchList.OrderBy(o => o.CompanyCode).ThenBy(o => o.BranchName).ToList();
            counterList = counterList.OrderBy(o => o.BranchName).ThenBy(o => o.CameraName).ToList();

            // The view reads all four lists from ViewBag, so the key names here must match what
            // the view expects.
            ViewBag.companyList = companyList;
            ViewBag.branchList = branchList;
            ViewBag.counterList = counterList;
            ViewBag.unallocatedCounterList = unallocatedCounterList;
            return View();
        }
    }
}
