/*
 * Builds the JSON payload for the counter management page. It returns the companies, branches and
 * counters (cameras) the signed-in role may see, and for superadmins it also returns the counters
 * not yet assigned to any branch. The role decides which companies and branches are loaded. The
 * branch IDs collected there drive one camera query, and its results get online, tuned and
 * verified flags from health checks and verification reports. Each company's offline threshold is
 * carried on its view model so that each camera's online status is judged per company. Any
 * exception is traced and becomes a generic JSON error with status 500.
 */
using CsvHelper;
using CsvHelper.Configuration;
using iTextSharp.text;
using iTextSharp.text.pdf;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Entity.Validation;
using System.Diagnostics;
using System.DirectoryServices;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using System.Web.Security;
using System.Data.Entity;

namespace TormeTo.Controllers

{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        /// <summary>
        /// Answers a GET with a raw JSON string rather than a view. The payload holds companyList,
        /// branchList, counterList, unallocatedCounterList and counterLatestFirmwareVersionList.
        /// </summary>
        [HttpGet]
        public ContentResult GetCounterManagementList()
        {
            // Both locals are declared outside the try so the catch can assign its own result and
            // one return serves both paths.
            JavaScriptSerializer serializer = null;
            ContentResult result;
            try
            {
                serializer = new JavaScriptSerializer();
                // Raised to the maximum because JavaScriptSerializer throws when output exceeds
                // its default length limit, and a long counter list would then end in the catch
                // block instead of being returned.
                serializer.MaxJsonLength = int.MaxValue;
                result = new ContentResult();
                var companyList = new List<CompanyViewModel>();
                var branchList = new List<FFBranchViewModel>();
                // This list is the only filter for the camera query further down. If the role
                // matches none of the branches below, it stays empty and no cameras are returned.
                var branchIDList = new List<long>();
                var counterList = new List<FFCameraViewModel>();
                var companyCameraList = new List<FFCamera>();
                var counterList_Online = new List<NewCounterViewModel>();
                var counterList_Offline = new List<NewCounterViewModel>();

                // Filled only in the superadmin branch. Every other role receives null in its
                // place in the payload.
                var unallocatedCounterList = new NewUnallocatedCounterListViewModel();
                unallocatedCounterList.OnlineCounters = new List<NewCounterViewModel>();
                unallocatedCounterList.OfflineCounters = new List<NewCounterViewModel>();

                var verificationReportList = new List<FFVerificationStudyReport>();
                var companySetting = companySettingService.GetAllCompanySettings();
                // Company settings are projected once, so offlineThresholdMin searches this
                // in-memory list instead of querying for each company.
                var companyHCThreshold = companySetting.Select(s => new { s.CompanyId, s.hcHourThreshold }).ToList();
                // A company's offline threshold in minutes: its hcHourThreshold hours, or 1440 when it has
                // no setting or a threshold of 0 or less.
                Func<long, long> offlineThresholdMin = id =>
                {
                    var threshold = companyHCThreshold.Find(f => f.CompanyId == id);
                    return threshold != null && threshold.hcHourThreshold > 0 ? threshold.hcHourThreshold * 60 : 1440;
                };

                var thisComp = companyService.ThisCompany(null);
                // The parent check decides whether the second branch applies and whether it lists
                // child companies or the current company.
                var parentResponse = companyService.CheckParentCompanyResponse(thisComp);

                // Roles are tested in order, so a superadmin never reaches the parent-company
                // branch. A user of a parent company is kept out of the second branch by the Role
                // != "user" test and lands in the third. Any other role matches nothing and gets
                // empty lists.
                if (MyHelper.Role == "superadmin")
                {
                    // Superadmins see every FensaTix company that is not deleted, excluding ID 0.
                    // Their offline threshold is fixed at 1440 minutes rather than read from
                    // company settings.
                    companyList = companyService.GetMany(w => w.FensaTix == true && w.IsDeleted != true && w.ID != 0)
                        .Select(s => new CompanyViewModel()
                        {
                            CompanyCode = s.CompanyCode,
                            CompanyName = s.CompanyName,
                            ID = s.ID,
                            IDString = s.ID.ToString(),
                            counterOfflineThresholdMin = 1440,
                        })
                        .OrderBy(o => o.CompanyName).ToList();

                    var companyIDList = companyList.Select(s => s.ID).ToList();

                    // CompanyCode is empty when the company is not in companyList.
                    branchList = ffBranchService.GetBranches(w => companyIDList.Contains(w.CompanyId) && w.ID != 0 && w.IsDeleted != true)
                        .Select(s => new FFBranchViewModel()
                        {
                            BranchName = s.BranchName,
                            CompanyId = s.CompanyId,
                            ID = s.ID,
                            IDString = s.ID.ToString(),
                            BranchCode = s.BranchCode,
                            CompanyCode = companyList.Find(f => f.ID == s.CompanyId) == null ? "" : companyList.Find(f => f.ID == s.CompanyId).CompanyCode,
                        }).OrderBy(o => o.BranchName).ThenBy(o => o.BranchCode).ToList();
                    branchIDList = branchList.Select(s => s.ID).ToList();
                    // The list of external IPs to hide is built only for one specific user name.
                    // For everyone else it is empty, so no unallocated counter is filtered out by
                    // IP.
                    var metaAndUKOfficeAddressList = MyHelper.UserName == "office_operator" ? updateControlService.GetUpdateControls(w => w.Control == "metaoffice.sytes.net" || w.Control == "ukoffice.sytes.net").Select(s => s.Value).ToList() : new List<string>();
                    // Unallocated counters are those still holding company code "New" and branch
                    // 0, except the "pi" type, which is compared case-insensitively. They are
                    // judged online against a fixed 1440 minutes and sorted newest heartbeat first
                    // before being split.
                    var allCounterList = ffCameraService.GetCameras(w => w.CompanyCode == "New" && w.BranchId == 0 && w.CounterCameraType.ToLower() != "pi" && !metaAndUKOfficeAddressList.Contains(w.ExternalIP)).Select(s => new FFCameraViewModel()
                    {
                        CompanySerial = s.CompanySerial == null ? "" : s.CompanySerial,
                        DateUpdated = s.DateUpdated,
                        ExternalIP = s.ExternalIP,
                        ID = s.ID,
                        IsOnline = Utility.IsCounterOnline(s.LastHeartBeat, 1440),
                        LastHeartBeat = s.LastHeartBeat,
                        LastHeartBeatDateTime = Utility.ConvertToDateTime(s.LastHeartBeat),
                        LastHeartBeatDateTimeString = Utility.ConvertToDateTime(s.LastHeartBeat).ToString("dd/MM/yy HH:mm"),
                        ResellerCompanyCode = s.ResellerCompanyCode == null ? "" : s.ResellerCompanyCode,
                        Serial = s.Serial,
                        Server = s.Server,
                        CameraFirmwareVersion = s.CameraFirmwareVersion == null ? "" : s.CameraFirmwareVersion

                    }).OrderByDescending(o => o.LastHeartBeat).ToList();

                    // Online unallocated counters are grouped by server, then company serial, then
                    // earliest heartbeat.
                    counterList_Online = allCounterList.Where(w => w.IsOnline == true).Select(s => new NewCounterViewModel
                    {
                        CeilingHeight = s.CeilingHeight,
                        CompanySerial = s.CompanySerial,
                        ExternalIP = s.ExternalIP,
                        HeartBeatCount = s.HeartBeatCount,
                        ID = s.ID,
                        IsOnline = s.IsOnline,
                        LastHeartBeat = s.LastHeartBeat,
                        LastHeartBeatDateTime = s.LastHeartBeatDateTime,
                        LastHeartBeatDateTimeString = s.LastHeartBeatDateTimeString,
                        ResellerCompanyCode = s.ResellerCompanyCode,
                        Serial = s.Serial,
                        Server = s.Server,
                        CameraFirmwareVersion = s.CameraFirmwareVersion
                    }).OrderBy(o => o.Server).ThenBy(o => o.CompanySerial).ThenBy(o => o.LastHeartBeatDateTime).ToList();

                    // Offline unallocated counters put the highest heartbeat count first, then use
                    // the same server, serial and time keys as the online list.
                    counterList_Offline = allCounterList.Where(w => w.IsOnline == false).Select(s => new NewCounterViewModel
                    {
                        CeilingHeight = s.CeilingHeight,
                        CompanySerial = s.CompanySerial,
                        ExternalIP = s.ExternalIP,
                        HeartBeatCount = s.HeartBeatCount,
                        ID = s.ID,
                        IsOnline = s.IsOnline,
                        LastHeartBeat = s.LastHeartBeat,
                        LastHeartBeatDateTime = s.LastHeartBeatDateTime,
                        LastHeartBeatDateTimeString = s.LastHeartBeatDateTimeString,
                        ResellerCompanyCode = s.ResellerCompanyCode,
                        Serial = s.Serial,
                        Server = s.Server,
                        CameraFirmwareVersion = s.CameraFirmwareVersion
                    }).OrderByDescending(o => o.HeartBeatCount).ThenBy(o => o.Server).ThenBy(o => o.CompanySerial).ThenBy(o => o.LastHeartBeatDateTime).ToList();

                    unallocatedCounterList.OnlineCounters = counterList_Online;
                    unallocatedCounterList.OfflineCounters = counterList_Offline;
                }
                else if (MyHelper.Role == "admin" || MyHelper.Role == "demo" || (parentResponse.IsParentCompany && MyHelper.Role != "user"))
                {
                    // A parent company lists only its child companies. Any other company lists
                    // only itself. Each company gets its threshold from settings; for example, an
                    // hcHourThreshold of 6 gives 360 minutes.
                    List<Company> myCompanyList = !parentResponse.IsParentCompany ? new List<Company>() : parentResponse.ChildCompanyList;
                    if (!parentResponse.IsParentCompany) myCompanyList.Add(thisComp);
                    companyList = myCompanyList.Select(s => new CompanyViewModel()
                    {
                        CompanyCode = s.CompanyCode,
                        CompanyName = s.CompanyName,
                        ID = s.ID,
                        IDString = s.ID.ToString(),
                        counterOfflineThresholdMin = offlineThresholdMin(s.ID),
                    })
                        .OrderBy(o => o.CompanyName).ToList();

                    var companyIDList = companyList.Select(s => s.ID).ToList();

                    branchList = ffBranchService.GetBranches(w => companyIDList.Contains(w.CompanyId) && w.ID != 0 && w.IsDeleted != true)
                        .Select(s => new FFBranchViewModel()
                        {
                            BranchName = s.BranchName,
                            CompanyId = s.CompanyId,
                            ID = s.ID,
                            IDString = s.ID.ToString(),
                            BranchCode = s.BranchCode,
                            CompanyCode = companyList.Find(f => f.ID == s.CompanyId) == null ? "" : companyList.Find(f => f.ID == s.CompanyId).CompanyCode,
                        }).OrderBy(o => o.BranchName).ThenBy(o => o.BranchCode).ToList();
                    branchIDList = branchList.Select(s => s.ID).ToList();
                }
                else if (MyHelper.Role == "user")
                {
                    // A user sees only the company whose code matches their own. Their branches
                    // come from their access grants rather than from that company.
                    companyList = companyService.GetMany(w => w.FensaTix == true && w.IsDeleted != true && w.ID != 0 && w.CompanyCode == MyHelper.CompanyCode)
                        .Select(s => new CompanyViewModel()
                        {
                            CompanyCode = s.CompanyCode,
                            CompanyName = s.CompanyName,
                            ID = s.ID,
                            IDString = s.ID.ToString(),
                            counterOfflineThresholdMin = offlineThresholdMin(s.ID),
                        })
                        .OrderBy(o => o.CompanyName).ToList();
                    var companyIDList = companyList.Select(s => s.ID).ToList();

                    // thisUser is dereferenced directly. If no user matches MyHelper.UserName, the
                    // exception is caught below and a generic error is returned.
                    var thisUser = userService.GetUser(MyHelper.UserName);

                    // The grants are read for the user's ID and reduced to branch IDs on the next
                    // line.
                    var userAccessList = ffUserAccessService.GetAllUserGrantedList(thisUser.ID).ToList();
                    var userAccessedBranchIDList = userAccessList.Select(s => s.BranchId).ToList();

                    // Branches are selected by the granted IDs and not by company. A granted
                    // branch therefore appears even if its company is not in companyList.
                    branchList = ffBranchService.GetBranches(w => userAccessedBranchIDList.Contains(w.ID) && w.ID != 0 && w.IsDeleted != true)
                        .Select(s => new FFBranchViewModel()
                        {
                            BranchName = s.BranchName,
                            CompanyId = s.CompanyId,
                            ID = s.ID,
                            IDString = s.ID.ToString(),
                            BranchCode = s.BranchCode,
                            CompanyCode = companyList.Find(f => f.ID == s.CompanyId) == null ? "" : companyList.Find(f => f.ID == s.CompanyId).CompanyCode,
                        }).OrderBy(o => o.BranchName).ThenBy(o => o.BranchCode).ToList();
                    branchIDList = branchList.Select(s => s.ID).ToList();
                }

                // A single query fetches every camera in the visible branches. The ID and serial
                // lists derived from it bound the health check and verification report lookups, so
                // each runs once rather than once per camera.
                companyCameraList = ffCameraService.GetCameras(w => branchIDList.Contains(w.BranchId)).ToList();
                var companyCameraIDList = companyCameraList.Select(s => s.ID).ToList();
                // Only cameras that have a serial contribute to the health check lookup.
                var counterSerialList = companyCameraList.Where(w => !w.Serial.IsNullOrEmpty()).Select(s => s.Serial).ToList();
                var counterHealthCheckList = counterHealthCheckService.GetCounterHealthChecks(w => counterSerialList.Contains(w.Serial)).ToList();
                verificationReportList = ffVerificationStudyReportService.GetVerificationReportListByCameraIDList(companyCameraIDList);

                // A verification report for a camera marks it both verified and tuned. Without
                // one, the tuned flag comes from the composite service using the preloaded health
                // checks. The timestamp string here uses yyyy-MM-dd, unlike the dd/MM/yy used for
                // unallocated counters. The list is sorted by camera name.
                counterList = companyCameraList.Select(s =>
                {
                    // Online status uses the threshold of the company whose code matches the
                    // camera's code, and falls back to 1440 minutes when none matches. For a
                    // company with hcHourThreshold 2, a camera is judged against 120 minutes
                    // instead of 1440. A CompanySerial of null, empty or any casing of "null"
                    // becomes "".
                    return new FFCameraViewModel()
                    {
                        CompanySerial = (s.CompanySerial == null || s.CompanySerial.ToLower() == "null" || s.CompanySerial == "") ? "" : s.CompanySerial,
                        DateUpdated = s.DateUpdated,
                        ExternalIP = s.ExternalIP,
                        ID = s.ID,
                        BranchId = s.BranchId,
                        CameraName = s.CameraName,
                        IDString = s.ID.ToString(),
                        IsOnline = companyList.Find(f => f.CompanyCode == s.CompanyCode) != null ? Utility.IsCounterOnline(s.LastHeartBeat, companyList.Find(f => f.CompanyCode == s.CompanyCode).counterOfflineThresholdMin) : Utility.IsCounterOnline(s.LastHeartBeat, 1440),
                        LastHeartBeat = s.LastHeartBeat,
                        LastHeartBeatDateTime = Utility.ConvertToDateTime(s.LastHeartBeat),
                        LastHeartBeatDateTimeString = Utility.ConvertToDateTime(s.LastHeartBeat).ToString("yyyy-MM-dd HH:mm"),
                        ResellerCompanyCode = s.ResellerCompanyCode,
                        Serial = s.Serial,
                        Server = s.Server,
                        CameraFirmwareVersion = s.CameraFirmwareVersion,
                        IsTuned = verificationReportList.Find(f=>f.FFCameraId == s.ID) != null || ffCompositeService.GetCounterTunedStatus(s.Serial,null, counterHealthCheckList),
                        IsVerified = verificationReportList.Find(f => f.FFCameraId == s.ID) != null
                    };
                }).OrderBy(o => o.CameraName).ToList();

                // Counts come from counterList, so a branch with no cameras gets 0. That places it
                // after branches with counters in the final ordering.
                branchList.ForEach(f => f.SiteCounterount = counterList.Where(w => w.BranchId == f.ID).Count());

                // OrderByDescending on the boolean puts branches that have counters first, because
                // true sorts after false. Within each group, branches are ordered by name.
                var counterListView = new
                {
                    companyList = companyList,
                    branchList = branchList.OrderByDescending(o => o.SiteCounterount > 0).ThenBy(o => o.BranchName).ToList(),
                    counterList = counterList,
                    unallocatedCounterList = MyHelper.Role == "superadmin" ? unallocatedCounterList : null,
                    counterLatestFirmwareVersionList = GetCounterLatestFirmwareVersion()
                };
                // This replaces the placeholder result created at the start of the try.
                result = new ContentResult
                {
                    Content = serializer.Serialize(counterListView),
                    ContentType = "application/json"
                };
            }
            catch (Exception ex)
            {
                // On any failure, the details are traced on the server and a generic JSON error
                // is returned with a server error status.
                Trace.TraceError(ex.ToString());
                // Set on the current response so the client sees a failure status even though the
                // body is still JSON.
                Response.StatusCode = 500;
                result = new ContentResult
                {
                    Content = "{\"error\":\"An error occurred while loading the counter list.\"}",
                    ContentType = "application/json"
                };
            }
            // The single exit point returns either the payload or the error body built in the
            // catch.
            return result;
        }

    }

}
