/*
 * Builds a JSON feed of camera and counter health for the signed-in user, paired with a list of
 * companies for selection. Health-check rows are loaded first and narrowed by the caller's role
 * and by the rc and c query values. Their serials then drive two lookups: recent heartbeat logs
 * and camera records. The rows are inner-joined to the cameras on Serial, rows marked as ignored
 * are removed, and the result is sorted with the longest-silent cameras first. Any exception is
 * logged, and whatever lists exist by then are still returned.
 */
using Newtonsoft.Json;
using RabbitMQ.Client;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpGet]
        public ContentResult GetCounterStatusList(string rc = "", string c = "", int tmz = 0)
        {
            // These start empty so that a failure before they are reassigned still yields an empty
            // status list and an empty company list.
            List<FFCameraViewModel> CounterStatusList = new List<FFCameraViewModel>();
            List<FFCameraViewModel> CompanyList = new List<FFCameraViewModel>();
            // This first tuple holds the empty lists only; both lists are later replaced by new
            // instances, so the tuple is rebuilt just before the return.
            var componentSysDown = new Tuple<List<FFCameraViewModel>, List<FFCameraViewModel>>(CounterStatusList, CompanyList);
            try
            {
                // Passed together with last24hrs to GetHealthCheckLogs.
                DateTime heartBeatFromDate = new DateTime(1900, 01, 01, 0, 0, 0);
                List<FFCameraViewModel> CounterHealthCheckList = new List<FFCameraViewModel>();
                List<FFCamera> Branch = new List<FFCamera>();
                // Threshold in minutes. A camera whose last heartbeat is at least this old is
                // treated as offline.
                var onlineTimeFrame = Int32.Parse("4320");
                //------> Get Basic CounterHealthCheck List <--------//
                CounterHealthCheckList = counterHealthCheckService.GetCounterHealthChecks(w => w.CompanyCode != "New" && w.CompanyCode != "RMA1234" && w.BranchID != 0)
                    .Select(s => new FFCameraViewModel
                    {
                        ResellerCompanyCode = (s.ResellerCompanyCode == null ? "" : s.ResellerCompanyCode),
                        CompanyCode = (s.CompanyCode == null ? "" : s.CompanyCode),
                        CompanyName = (s.CompanyName == null ? "" : s.CompanyName),
                        BranchId = s.BranchID,
                        BranchCode = (s.BranchCode == null ? "" : s.BranchCode),
                        BranchName = (s.BranchName == null ? "" : s.BranchName),
                        Serial = (s.Serial == null ? "" : s.Serial),
                        CompanySerial = (s.CompanySerial == null || s.CompanySerial.ToLower() == "null") ? "" : s.CompanySerial,
                        CameraName = (s.CameraName == null ? "" : s.CameraName),
                        Server = (s.Server == null ? "" : s.Server),
                        CameraFirmwareVersion = (s.CameraFirmwareVersion == null ? "" : s.CameraFirmwareVersion),
                        CustomerLEDLights = s.CounterLED,
                        CustomerRemark = (s.HCuserRemark == null ? "" : s.HCuserRemark),
                        HCAction = s.HCAction
                    }).ToList();

                //------> Get Counter List Based on User Role <--------//
                if (MyHelper.Role == "superadmin")
                {
                    // Built from the full list before the rc/c filter so the selector still offers
                    // every company. There is one entry per reseller-and-company pair, named from
                    // the group's first row and sorted by company name.
                    CompanyList = CounterHealthCheckList
                        .GroupBy(g => new { g.ResellerCompanyCode, g.CompanyCode }).Select(s => new FFCameraViewModel
                        {
                            ResellerCompanyCode = (s.FirstOrDefault().ResellerCompanyCode == null ? "" : s.FirstOrDefault().ResellerCompanyCode),
                            CompanyCode = (s.FirstOrDefault().CompanyCode == null ? "" : s.FirstOrDefault().CompanyCode),
                            CompanyName = (s.FirstOrDefault().CompanyName == null ? "" : s.FirstOrDefault().CompanyName)
                        })
                        .OrderBy(o => o.CompanyName).ToList();
                    // Both values pick one exact reseller/company pair. If only c is given, that
                    // company is matched under any reseller. If rc is given without c, or neither
                    // is given, no filter is applied.
                    if (rc != "" && c != "")
                    {
                        CounterHealthCheckList = CounterHealthCheckList.Where(w => w.ResellerCompanyCode == rc && w.CompanyCode == c).ToList();
                    }
                    else if (rc == "" && c != "")
                    {
                        CounterHealthCheckList = CounterHealthCheckList.Where(w => w.CompanyCode == c).ToList();
                    }
                }
                else if (MyHelper.Role == "admin")
                {
                    // Admins see only their own company, and CompanyList stays empty for them.
                    CounterHealthCheckList = CounterHealthCheckList.Where(w => w.CompanyCode == MyHelper.CompanyCode).ToList();
                }
                else if (MyHelper.Role == "user")
                {
                    // Users see only the counters in branches they were granted. Branch IDs map to
                    // cameras, cameras map to serials, and the serials filter the health-check
                    // rows.
                    List<FFUserAccess> ffUserAccesses = new List<FFUserAccess>();
                    User _User = userService.GetUser(w => w.UserName == MyHelper.UserName);
                    ffUserAccesses = ffUserAccessService.GetAllUserGrantedList(_User.ID).ToList();
                    if (ffUserAccesses.Count != 0)
                    {
                        List<Int64> branchIDList = ffUserAccesses.Select(s => s.BranchId).ToList();
                        Branch = ffCameraService.GetCameras(w => branchIDList.Contains(w.BranchId)).ToList();
                        // The health-check rows are matched by serial rather than by branch, so a
                        // row counts only if its serial belongs to a camera in a granted branch.
                        List<String> counterSerialList = Branch.Select(s => s.Serial).ToList();
                        CounterHealthCheckList = CounterHealthCheckList.Where(w => counterSerialList.Contains(w.Serial)).ToList();
                    }
                    else
                    {
                        // No grants means no rows. The later lookups then run with an empty serial
                        // list, and the join returns nothing.
                        CounterHealthCheckList = new List<FFCameraViewModel>();
                    }
                }
                else if (MyHelper.Role == "reseller")
                {
                    // Resellers get the companies under their own reseller code, grouped by
                    // CompanyCode alone. The name and codes come from each group's first row,
                    // sorted by company name.
                    CompanyList = CounterHealthCheckList.Where(w => w.ResellerCompanyCode == MyHelper.CompanyCode)
                        .GroupBy(g => new { g.CompanyCode })
                        .Select(s => new FFCameraViewModel
                        {
                            ResellerCompanyCode = (s.FirstOrDefault().ResellerCompanyCode == null ? "" : s.FirstOrDefault().ResellerCompanyCode),
                            CompanyCode = (s.FirstOrDefault().CompanyCode == null ? "" : s.FirstOrDefault().CompanyCode),
                            CompanyName = (s.FirstOrDefault().CompanyName == null ? "" : s.FirstOrDefault().CompanyName)
                        })
                        .OrderBy(o => o.CompanyName).ToList();
                    // Here rc is only checked for being non-empty. The reseller's own code from
                    // MyHelper is used in its place, and the rows are narrowed to company c.
                    if (rc != "" && c != "")
                    {
                        CounterHealthCheckList = CounterHealthCheckList.Where(w => w.ResellerCompanyCode == MyHelper.CompanyCode && w.CompanyCode == c).ToList();
                    }
                    else if (rc == "" && c != "")
                    {
                        // With only c given, the rows are limited to the reseller's scope and c is
                        // not applied, which gives the same result as the default branch below.
                        CounterHealthCheckList = CounterHealthCheckList.Where(w => w.ResellerCompanyCode == MyHelper.CompanyCode).ToList();
                    }
                    else
                    {
                        CounterHealthCheckList = CounterHealthCheckList.Where(w => w.ResellerCompanyCode == MyHelper.CompanyCode).ToList();
                    }
                }


                // This serial list drives both the heartbeat-log query and the camera query, so
                // both see the same role-filtered set of counters.
                List<String> tmpCounterSerialList = CounterHealthCheckList.Select(s => s.Serial).ToList();
                List<FFCounterCameraHC> CounterHealthCheckLogList = new List<FFCounterCameraHC>();
                // The result depends on whether the configured portal URL contains this host
                // fragment. When it does, no heartbeat logs are queried, and safe-mode and
                // database status are worked out from each camera's stored RecentHealthCheckLog in
                // the first join branch.
                var isCheckFromThirdParty = tormeToURL.Contains("partner-portal.example");
                if (isCheckFromThirdParty)
                {
                }
                else//----->> Get From counter side >>------>
                {
                    // Logs are limited to roughly the last day in UTC.
                    DateTime last24hrs = DateTime.UtcNow.AddDays(-1);
                    CounterHealthCheckLogList = heartBeatCheckingService.GetHealthCheckLogs(tmpCounterSerialList, last24hrs, heartBeatFromDate).ToList();
                }

                // Each camera is projected into a view model that carries heartbeat timing and
                // remark fields. These are later merged with the health-check row that has the
                // same serial.
                var Cameras = ffCameraService.GetCameras(w => tmpCounterSerialList.Contains(w.Serial)).Select(s =>
                {
                    FFCameraViewModel camera = new FFCameraViewModel { ID = s.ID, BranchId = s.BranchId };
                    camera.Serial = (s.Serial == null ? "" : s.Serial);
                    camera.LastHeartBeat = s.LastHeartBeat;
                    DateTime lastHeartBeatLocal = Utility.ConvertToDateTime(s.LastHeartBeat);
                    // tmz is an hour offset added to the UTC heartbeat for display only. For
                    // example, tmz = -5 shows the time five hours earlier. The elapsed-time values
                    // below still use UTC.
                    lastHeartBeatLocal = Utility.DeOutOfRangeDateTime(lastHeartBeatLocal.AddHours(tmz));
                    camera.LastHeartBeatDateTimeString = lastHeartBeatLocal.ToString("MMM dd, yyyy HH:mm");
                    TimeSpan sinceLastHeartBeat = DateTime.UtcNow - Utility.ConvertToDateTime(s.LastHeartBeat);
                    // For example, with a heartbeat 90 minutes ago, LastOnlineDay is 0.0625 and
                    // LastOnlineMinutes is 90. IsOnline is then true, because 90 is below the 4320
                    // threshold.
                    camera.LastOnlineDay = sinceLastHeartBeat.TotalDays;
                    sinceLastHeartBeat = DateTime.UtcNow - Utility.ConvertToDateTime(s.LastHeartBeat);
                    camera.LastOnlineMinutes = sinceLastHeartBeat.TotalMinutes;
                    sinceLastHeartBeat = DateTime.UtcNow - Utility.ConvertToDateTime(s.LastHeartBeat);
                    camera.IsOnline = (sinceLastHeartBeat.TotalMinutes >= onlineTimeFrame) == false;
                    // Null and the literal text "null" (in any case) both become empty strings, so
                    // the Action and IssueCategory checks in the final filter never see null.
                    camera.Action = (s.Action == null || s.Action.ToLower() == "null" ? "" : s.Action);
                    camera.IssueCategory = (s.IssueCategory == null ? "" : s.IssueCategory);
                    camera.RecentHealthCheckLog = s.RecentHealthCheckLog;
                    camera.UserRemarks = s.UserRemarks;
                    camera.Comment = (s.Comment == null ? "" : s.Comment);
                    camera.CustomerLEDLights = s.CustomerLEDLights;
                    return camera;
                }).ToList();
                if (MyHelper.Role != "superadmin")
                {
                    // Cameras with no branch are kept only for superadmins. For everyone else,
                    // those cameras are dropped, and the inner join below then drops their
                    // health-check rows as well.
                    Cameras = Cameras.Where(w => w.BranchId != 0).ToList();
                }
                if (isCheckFromThirdParty)
                {
                    // This is an inner join on Serial. Health-check rows without a camera
                    // disappear, and a serial that appears more than once on either side produces
                    // one row per pairing.
                    CounterStatusList = (from healthCheck in CounterHealthCheckList
                                         join CounterRemarkList in Cameras on healthCheck.Serial equals CounterRemarkList.Serial
                                         select new FFCameraViewModel
                                         {
                                             ID = CounterRemarkList.ID,
                                             ResellerCompanyCode = healthCheck.ResellerCompanyCode,
                                             CompanyCode = healthCheck.CompanyCode,
                                             CompanyName = healthCheck.CompanyName,
                                             BranchCode = healthCheck.BranchCode,
                                             BranchName = healthCheck.BranchName,
                                             Serial = healthCheck.Serial,
                                             CompanySerial = healthCheck.CompanySerial,
                                             CameraName = healthCheck.CameraName,
                                             LastOnlineDay = CounterRemarkList.LastOnlineDay,
                                             LastOnlineMinutes = CounterRemarkList.LastOnlineMinutes,
                                             LastHeartBeat = CounterRemarkList.LastHeartBeat,
                                             LastHeartBeatDateTime = Utility.ConvertToDateTime(CounterRemarkList.LastHeartBeat),
                                             LastHeartBeatDateTimeString = CounterRemarkList.LastHeartBeatDateTimeString,
                                             IsOnline = (CounterRemarkList.LastOnlineMinutes > onlineTimeFrame) == false,
                                             Action = CounterRemarkList.Action,
                                             IssueCategory = CounterRemarkList.IssueCategory,
                                             Server = healthCheck.Server,
                                             isSafeMode = ffCompositeService.ProcessLatestCounterHealthCheckLog(CounterRemarkList.RecentHealthCheckLog, "isSafeMode", false),
                                             DatabaseStatus = ffCompositeService.ProcessLatestCounterHealthCheckLog(CounterRemarkList.RecentHealthCheckLog, "databaseStatus", false),
                                             CustomerRemark = (CounterRemarkList.CustomerRemark == null? "-" : CounterRemarkList.CustomerRemark),
                                             CameraFirmwareVersion = healthCheck.CameraFirmwareVersion,
                                             CustomerLEDLights = healthCheck.CustomerLEDLights,
                                             Comment = healthCheck.CustomerRemark,
                                             HCAction = healthCheck.HCAction
                                         })
                                .ToList();
                }
                else
                {
                    // Same join and field mapping as above. The difference is that safe-mode and
                    // database status come from the heartbeat logs fetched for the last day.
                    CounterStatusList = (from healthCheck in CounterHealthCheckList
                                             join CounterRemarkList in Cameras on healthCheck.Serial equals CounterRemarkList.Serial
                                             select new FFCameraViewModel
                                             {
                                                 // For the log-based fields below, Find takes the
                                                 // first log with a matching serial, so the order of
                                                 // the logs returned decides which one counts when a
                                                 // counter has several.
                                                 ID = CounterRemarkList.ID,
                                                 ResellerCompanyCode = healthCheck.ResellerCompanyCode,
                                                 CompanyCode = healthCheck.CompanyCode,
                                                 CompanyName = healthCheck.CompanyName,
                                                 BranchCode = healthCheck.BranchCode,
                                                 BranchName = healthCheck.BranchName,
                                                 Serial = healthCheck.Serial,
                                                 CompanySerial = healthCheck.CompanySerial,
                                                 CameraName = healthCheck.CameraName,
                                                 LastOnlineDay = CounterRemarkList.LastOnlineDay,
                                                 LastOnlineMinutes = CounterRemarkList.LastOnlineMinutes,
                                                 LastHeartBeat = CounterRemarkList.LastHeartBeat,
                                                 LastHeartBeatDateTime = Utility.ConvertToDateTime(CounterRemarkList.LastHeartBeat),
                                                 LastHeartBeatDateTimeString = CounterRemarkList.LastHeartBeatDateTimeString,
                                                 IsOnline = (CounterRemarkList.LastOnlineMinutes > onlineTimeFrame) == false,
                                                 Action = CounterRemarkList.Action,
                                                 IssueCategory = CounterRemarkList.IssueCategory,
                                                 Server = healthCheck.Server,
                                                 isSafeMode = (
                                                 (CounterHealthCheckLogList != null && CounterHealthCheckLogList.Count != 0) ? 
                                                 (CounterHealthCheckLogList.Find(f => f.Serial == healthCheck.Serial) == null ? "0" :
                                                 (CounterHealthCheckLogList.Find(f => f.Serial == healthCheck.Serial).DatabaseStatus == null ? "0" : CounterHealthCheckLogList.Find(f => f.Serial == healthCheck.Serial).DatabaseStatus.ToLower()) == "safemode" ? "1" : "0") : "0"),
                                                 DatabaseStatus = (
                                                        (CounterHealthCheckLogList != null && CounterHealthCheckLogList.Count != 0) ?
                                                        (
                                                        CounterHealthCheckLogList.Find(f => f.Serial == healthCheck.Serial) == null ? "No recent heartbeat 2" :
                                                        (CounterHealthCheckLogList.Find(f => f.Serial == healthCheck.Serial).DatabaseStatus ?? "").ToLower() != "ok" ?
                                                        CounterHealthCheckLogList.Find(f => f.Serial == healthCheck.Serial).DatabaseStatus : "OK") : "No recent heartbeat 1"),
                                                 UserRemarks = (CounterRemarkList.UserRemarks == null ? "-" : CounterRemarkList.UserRemarks),
                                                 CustomerRemark = (CounterRemarkList.CustomerRemark == null ? "-" : CounterRemarkList.CustomerRemark),
                                                 CameraFirmwareVersion = healthCheck.CameraFirmwareVersion,
                                                 CustomerLEDLights = healthCheck.CustomerLEDLights,
                                                 Comment = healthCheck.CustomerRemark,
                                                 HCAction = healthCheck.HCAction
                                             }).ToList();
                }

                // The substring checks on IssueCategory are case-sensitive, while Action must
                // equal "ignore" exactly. The sort is ascending by LastHeartBeatDateTime, which
                // puts the oldest heartbeats, the longest-offline cameras, first. Ties are broken
                // by company name, reseller code, branch name and camera name.
                CounterStatusList = CounterStatusList.Where(w => !w.IssueCategory.Contains("ignore") && !w.IssueCategory.Contains("swappedcounter") && !w.IssueCategory.Contains("underrefit") && w.Action != "ignore")
                    .OrderBy(o => o.LastHeartBeatDateTime).ThenBy(f => f.CompanyName).ThenBy(f => f.ResellerCompanyCode).ThenBy(f => f.BranchName).ThenBy(f => f.CameraName).ToList();
            }
            catch (Exception ex)
            {
                // The request values are logged with the error, and the method falls through to
                // return whatever the lists held at that point. For example, a superadmin's
                // CompanyList may already be filled while the status list is still empty.
                ex.WriteExceptionLog(rc, c, tmz);
            }
            // The tuple is rebuilt from the current list references. The first item is the status
            // rows and the second is the company list.
            componentSysDown = new Tuple<List<FFCameraViewModel>, List<FFCameraViewModel>>(CounterStatusList, CompanyList);
            return new ContentResult
            {
                Content = componentSysDown.Serialize(),
                ContentType = "application/json"
            };
        }
    }
}
