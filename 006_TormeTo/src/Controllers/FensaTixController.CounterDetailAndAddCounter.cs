/*
 * Serves the counter pages of this controller: several actions only return a view or partial,
 * while the rest answer AJAX calls with JSON or a bool. GetCounterDetail is the main path. It
 * loads the user and the camera, checks role or branch access, and then merges health check,
 * verification reports, heartbeat logs, camera settings and branch network settings into one
 * FFCameraViewModel. It serializes that model together with the health log list. UpdateCounterName
 * renames a camera after a company and ownership check. The add-counter actions pass company and
 * branch lists and serial checks to CounterManagementService and ffCompositeService.
 */
#region --- REFERENCES ---

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.Script.Serialization;

using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Helper;
using TormeTo.Enums;

#endregion

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region Counter Detail
        public ActionResult CounterDetail()
        {
            return View();
        }
        #endregion

        public ActionResult Template()
        {
            // Loads operating hours for one fixed branch id, so the template view shows that
            // branch's hours no matter who calls it.
            List<FFBranchOperatingHourViewModel> branchOperatingHours = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(2195);

            ViewBag.BranchOperatingHour = branchOperatingHours;

            return View();
        }


        public ActionResult FloorplanEditor()
        {
            // The partial is addressed by its full path, so it resolves outside the controller's
            // default view folder.
            return PartialView("~/Views/FensaTix/FloorplanEditor/editor.cshtml");
        }


        public ActionResult RightPanelSample()
        {
            return PartialView("~/Views/RightPanel/RightPanelSample.cshtml");
        }

        /// <summary>
        /// Returns true only after the rename is saved. A superadmin may rename any camera. Other
        /// users need their company to be found and the camera's CompanyCode to equal theirs. Any
        /// exception thrown along the way is caught and reported as false, so the caller cannot
        /// tell a denial from a failure.
        /// </summary>
        [HttpPost]
        public bool UpdateCounterName(string serial, string cameraName)
        {
            try
            {
                if (MyHelper.Role == "superadmin" || companyService.GetCompany(MyHelper.CompanyCode) != null)
                {
                    var camera = ffCameraService.GetCamera(w => w.Serial == serial);
                    if (MyHelper.Role != "superadmin" && camera.CompanyCode != MyHelper.CompanyCode)
                    {
                        return false;
                    }
                    camera.CameraName = cameraName;
                    ffCameraService.UpdateCamera(camera);
                    return true;
                }

                return false;

            }
            catch (Exception)
            {
                return false;
            }

        }
        /// <summary>
        /// Always answers with a JSON ContentResult rather than an HTTP error status: the detail
        /// payload on success, or an object holding only ErrorMessage when access is denied or
        /// anything throws. tmz is an hour offset added to the last heartbeat time before it is
        /// formatted. MaxJsonLength is raised to int.MaxValue so the serializer's default size
        /// limit does not reject a large payload.
        /// </summary>
        public ContentResult GetCounterDetail(long cameraId, long branchId, double tmz)
        {
            var serializer = new JavaScriptSerializer()
            {
                MaxJsonLength = int.MaxValue
            };

            ContentResult result;

            try
            {
                // 1. check user role
                var user = userService.GetUser(MyHelper.UserName);


                var counter = ffCameraService.GetCamera(w => w.ID == cameraId);

                var userAccessList = ffUserAccessService.GetAllUserGrantedList(user.ID).ToList();
                // Keeps only the grants for the camera's own branch. When no camera was found, the
                // filter drops every grant, so only the role checks below can still pass.
                userAccessList = userAccessList.Where(w => counter != null && w.BranchId == counter.BranchId).ToList();//get branch access from admin branch

                // Superadmin comes from MyHelper, while admin and demo come from the stored user
                // record; these roles skip the branch check. Everyone else needs at least one
                // grant for the camera's branch.
                if (MyHelper.Role == "superadmin" || user.UserRole == "admin" || user.UserRole == "demo" || userAccessList.Count > 0)
                {
                    var healthCheck = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == counter.Serial);
                    var branch = ffBranchService.GetBranch(counter.BranchId);
                    // Sorted newest first, so First() below takes the latest report.
                    var verificationReports = ffVerificationStudyReportService.GetVerificationStudyReports(w => w.FFCameraId == counter.ID).OrderByDescending(o => o.Timestamp).ToList();

                    // Starts as an empty report, so accuracy, ID and timestamp read their defaults
                    // when the counter has no report.
                    var latestReport = new FFVerificationStudyReport();
                    var cameraSetting = ffCamerasettingservice.GetCameraSetting(w => w.CameraId == cameraId);

                    if (verificationReports.Count != 0)
                    {
                        latestReport = verificationReports.First();
                    }

                    var baseDate = new DateTime(1900, 1, 1);
                    var serials = new List<string>();
                    serials.Add(counter.Serial);
                    // Only this counter's serial is queried. The first returned log is treated as
                    // the latest further down, so the order GetHealthCheckLogs returns matters.
                    var healthLogs = heartBeatCheckingService.GetHealthCheckLogs(serials, baseDate, baseDate, false, false, false, 50).Select(s => new FFCounterCameraHCViewModel
                    {
                        Timestamp = s.Timestamp,
                        //Datetime string to meet design
                        ServerDateTimeString = Utility.ConvertToDateTime(s.Timestamp).ToString("yyyy-MM-dd HH:mm:ss"),
                        DateTime = s.DateTime,
                        Message = s.Message,
                        Memory = s.Memory,
                        LastBoot = s.LastBoot,
                        SoftetherIP = s.SoftetherIP,
                        Softether = s.Softether,
                        DHCP = s.DHCP,
                    }).ToList();

                    // Stays an empty model when there are no logs, which makes lastBootDateTime
                    // fall back to "0".
                    var latestLog = new FFCounterCameraHCViewModel();
                    if (healthLogs.Count != 0)
                    {
                        latestLog = healthLogs.First();
                    }

                    // Null name, company serial and ports become empty strings. The verified date
                    // comes from the latest report, else the health check's
                    // ParamLastUpdatedTimestamp, else empty. IsSoftetherOn needs a log whose
                    // Softether text is "connected" or "off" (any case) and SoftEther enabled in
                    // the camera setting. IsLastHeartBeatSoftetherOn ignores the setting and needs
                    // "connected". Example: the log says "OFF" and the setting is true, so
                    // IsSoftetherOn is true and IsLastHeartBeatSoftetherOn is false.
                    var thisCounter = new FFCameraViewModel()

                    {
                        ID = counter.ID,
                        CompanyCode = counter.CompanyCode,
                        CameraName = counter.CameraName == null ? "" : counter.CameraName,
                        BranchName = counter.BranchName,
                        Serial = counter.Serial,
                        CompanySerial = counter.CompanySerial == null ? "" : counter.CompanySerial,
                        IP = counter.IP,
                        Port = counter.Port == null ? "" : counter.Port,
                        ExternalIP = counter.ExternalIP,
                        ExternalPort = counter.ExternalPort == null ? "" : counter.ExternalPort,
                        LastHeartBeat = counter.LastHeartBeat,
                        LastHeartBeatDateTimeString = Utility.ConvertToDateTime(counter.LastHeartBeat).AddHours(tmz).ToString("yyyy-MM-dd HH:mm"),
                        IsOnline = Utility.IsCounterOnline(counter.LastHeartBeat),
                        LastOnlineMinutes = Utility.CounterLastOnlineMinute(counter.LastHeartBeat),
                        OverallAccuracyIn = latestReport.OverallAccuracyIn,
                        OverallAccuracyOut = latestReport.OverallAccuracyOut,
                        CounterVerifiedDateTimeString = verificationReports.Count <= 0 ? (healthCheck == null ? "" : Utility.ConvertToDateTime(healthCheck.ParamLastUpdatedTimestamp).ToString("yyyy-MM-dd")) : Utility.ConvertToDateTime(latestReport.Timestamp).ToString("yyyy-MM-dd"),

                        CameraFirmwareVersion = counter.CameraFirmwareVersion,

                        lastBootDateTime = latestLog.LastBoot != null ? latestLog.LastBoot : "0",
                        IsTuned = ffCompositeService.GetCounterTunedStatus(counter.Serial, healthCheck),
                        IsVerified = verificationReports.Count > 0 ? true : false,
                        VerificationReportID = latestReport.ID,
                        SSID = counter.SSID,
                        IsSoftetherOn = healthLogs.Count != 0 ?
                            healthLogs.First().Softether != null ?
                            healthLogs.First().Softether.ToLower() == "connected" && cameraSetting.SoftEther ?
                            true
                            : healthLogs.First().Softether.ToLower() == "off" && cameraSetting.SoftEther ?
                            true
                            : false
                            : false
                            : false,
                        IsLastHeartBeatSoftetherOn = healthLogs.Count == 0 ? false : healthLogs.First().Softether == null ? false : healthLogs.First().Softether.ToLower() == "connected" ? true : false,
                        SoftetherIP = healthLogs.Count == 0 ? "No device" : healthLogs.First().SoftetherIP == null ? "No device" : healthLogs.First().SoftetherIP,



                    };

                    // Remote access fields are filled only when SoftEther counts as on. If the
                    // company allows remote access but has no record, CreateSEAccount runs and the
                    // lookup is repeated. If there is still no record, the fields stay unset.
                    // isExpired compares the expiry with the server's local time.
                    if (thisCounter.IsSoftetherOn)
                    {
                        var company = companyService.GetCompany(thisCounter.CompanyCode);
                        var companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);
                        if (companySetting.isRemoteAccess == true)
                        {
                            var remoteAccess = ffRemoteAccessService.GetRemoteAccessbyCompanyCode(counter.CompanyCode);

                            if (remoteAccess == null)
                            {
                                CreateSEAccount();
                                remoteAccess = ffRemoteAccessService.GetRemoteAccessbyCompanyCode(counter.CompanyCode);
                            }
                            if (remoteAccess != null)
                            {
                                thisCounter.isExpired = DateTime.Now >= remoteAccess.dateExpired;
                                thisCounter.remoteAccessValidUntil = Convert.ToDateTime(remoteAccess.dateExpired).ToString();
                                thisCounter.remoteAccessUserName = remoteAccess.UserName;
                                thisCounter.remoteAccessPassword = remoteAccess.Password;
                            }
                        }
                        else
                        {
                            // Remote access is disabled for the company, so placeholder text is
                            // sent in place of credentials.
                            thisCounter.remoteAccessUserName = "No User Available";
                            thisCounter.remoteAccessPassword = "Not Valid";
                            thisCounter.remoteAccessValidUntil = "Not Valid";
                        }

                    }

                    //Update details 11.03.2021

                    thisCounter.Server = counter.Server;
                    thisCounter.DNS1 = (!string.IsNullOrEmpty(branch.DNS1) && branch.DNS1 != "..." && branch.DNS1 != "0.0.0.0") ? branch.DNS1 : "8.8.8.8";
                    thisCounter.DNS2 = (!string.IsNullOrEmpty(branch.DNS2) && branch.DNS2 != "..." && branch.DNS2 != "0.0.0.0") ? branch.DNS2 : "8.8.4.4";

                    thisCounter.isProxy = branch.isProxy;
                    // Proxy fields are blanked to empty strings and port 0 unless the branch has
                    // isProxy set to true.
                    thisCounter.ProxyAddress = branch.isProxy == true ? branch.ProxyAddress : "";
                    thisCounter.ProxyPort = branch.isProxy == true ? branch.ProxyPort : 0;
                    thisCounter.ProxyUsername = (branch.isProxy == true && !string.IsNullOrEmpty(branch.ProxyUsername)) ? branch.ProxyUsername : "";
                    thisCounter.ProxyPassword = (branch.isProxy == true && !string.IsNullOrEmpty(branch.ProxyPassword)) ? branch.ProxyPassword : "";

                    var isStaticIP = counter.IsStaticIP;
                    thisCounter.IsStaticIP = isStaticIP;
                    // Subnet and gateway apply only to static-IP counters. Otherwise, or when the
                    // branch value is unset in the same sense as DNS, the value is "-".
                    thisCounter.Subnet = (isStaticIP == true && !string.IsNullOrEmpty(branch.Subnet) && branch.Subnet != "..." && branch.Subnet != "0.0.0.0") ? branch.Subnet : "-";
                    thisCounter.Gateway = (isStaticIP == true && !string.IsNullOrEmpty(branch.Gateway) && branch.Gateway != "..." && branch.Gateway != "0.0.0.0") ? branch.Gateway : "-";
                    // MTU values of 0 and 1500 are both reported as 1400, and any other value
                    // passes through; for example, 1300 stays 1300.
                    thisCounter.MTU = branch.MTU == 0 ? 1400 : branch.MTU == 1500 ? 1400 : branch.MTU;
                    thisCounter.isCameraVersionUpdated = isCameraVersionUpdated(counter);
                    // The scaling factor is shown as a percentage, so 0.85 becomes 85 and 0.0
                    // becomes 100.
                    thisCounter.ScalingFactor = counter.CameraScalingFactor == 0.0 ? 100 : counter.CameraScalingFactor * 100;

                    //new added Corridor
                    thisCounter.Corridor = (counter.FFCorridors).Select(s => s.Name).ToList();

                    var branches = ffBranchService.GetAllBranches(branch.CompanyId, null);
                    var branchIds = branches.Select(s => s.ID).ToList();
                    // Corridor holds the names assigned to this counter, and AllCorridor holds
                    // every corridor name in the counter's branch.
                    thisCounter.AllCorridor = fFCorridorService.GetMany(w => w.BranchId == branch.ID).Select(s => s.Name).ToList();

                    //new added wifihreshold
                    thisCounter.WifiThreshold = cameraSetting.wifithreshold;
                    // Both Wi-Fi values are read from the camera setting loaded earlier by camera
                    // id.
                    thisCounter.WifiRadius = cameraSetting.wifiRadius;

                    //new added edit disable camera
                    thisCounter.IsDisable = counter.IsDisabled;
                    // IsVerified is recomputed from a fresh count of reports for this camera ID,
                    // replacing the value set in the initializer.
                    thisCounter.IsVerified = (ffVerificationStudyReportService.GetVerificationStudyReports(w => w.FFCameraId == thisCounter.ID).Count()) > 0 ? true : false;

                    //new added fixed usage type issue
                    thisCounter.UsageType = healthCheck != null ? healthCheck.UsageType : "";

                    //Date format is datetime not string
                    if (!VariableExtension.IsNull(healthCheck) && healthCheck.CounterWarrantyExpiryDateTime > new DateTime(2000, 1, 1) && healthCheck.CounterWarrantyExpiryDateTime > counter.CounterWarrantyExpiryDateTime)
                    {
                        // The health-check warranty date wins only when it is after the 2000
                        // cutoff and later than the camera's own date. Otherwise the camera's date
                        // is used if it is after the cutoff, else the string is empty. Dates at or
                        // before the cutoff are treated as unset.
                        thisCounter.CounterWarrantyExpiryDateTimeString = healthCheck.CounterWarrantyExpiryDateTime.ToString("yyyy-MM-dd");
                    }
                    else if (counter.CounterWarrantyExpiryDateTime > new DateTime(2000, 1, 1))
                    {
                        thisCounter.CounterWarrantyExpiryDateTimeString = counter.CounterWarrantyExpiryDateTime.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        thisCounter.CounterWarrantyExpiryDateTimeString = "";
                    }

                    // The first allocation and allocation dates use the same cutoff. A missing
                    // value becomes "" for the first and "-" for the second.
                    thisCounter.CounterFirstAllocationDateTimeString = healthCheck != null && healthCheck.CounterFirstAllocationDateTime > new DateTime(2000, 1, 1) ? healthCheck.CounterFirstAllocationDateTime.ToString("yyyy-MM-dd") : "";

                    thisCounter.AllocationDateTimeString = healthCheck == null ? "-" :
                                   healthCheck.AllocationDateTime > new DateTime(2000, 1, 1) ? healthCheck.AllocationDateTime.ToString("yyyy-MM-dd") : "-";

                    //Counter occupency Threhold
                    thisCounter.OccupancyThreshold = counter.OccupancyThreshold;


                    // The client receives the view model and the full mapped health log list in
                    // one object.
                    var response = new
                    {
                        thisCounter = thisCounter,

                        health = healthLogs,
                    };
                    result = new ContentResult
                    {
                        Content = serializer.Serialize(response),
                        ContentType = "application/json",
                    };
                    return result;
                }
                // Reached when the access check fails; the response is still an ordinary JSON
                // body.
                var unauthorizedResponse = new
                {
                    ErrorMessage = "User not authorize to view this counter details",
                };
                result = new ContentResult
                {
                    Content = serializer.Serialize(unauthorizedResponse),
                    ContentType = "application/json",
                };
                return result;
            }
            catch (Exception ex)
            {
                // The exception details are not sent; the client sees only a generic message.
                var errorResponse = new
                {
                    ErrorMessage = "Unable to retrieve counter details"
                };
                result = new ContentResult
                {
                    Content = serializer.Serialize(errorResponse),
                    ContentType = "application/json",
                };
                return result;
            }
        }


        public ActionResult NewAddCounter()
        {
            return View();
        }

        
        [HttpPost]
        public JsonResult AddCounterClientLists(string role, long companyid = 0,bool isGetCompany = false, bool isGetBranch = false)
        {
            // Role and flags go straight to CounterManagementService. When the client omits them,
            // companyid defaults to 0 and both flags to false.
            var response = CounterManagementService.CounterManagementBranchLists(role,companyid, isGetCompany, isGetBranch);
            return response.ToJsonResult();
        }
        /// <summary>
        /// With ischeckSerial true, ffCompositeService checks the serial against existing cameras.
        /// With false, CounterManagementService checks whether it is already allocated. In both
        /// cases a null or empty serial returns INVALID_SERIAL_NUMBER before any lookup. The
        /// initial COUNTER_NOT_FOUND never reaches the response, because both branches assign
        /// status.
        /// </summary>
        public JsonResult AddCounterValidateNewFFCamera(string serial, bool ischeckSerial = true)
        {
            var status = Status.COUNTER_NOT_FOUND;

            if (ischeckSerial)
            {
                if (string.IsNullOrEmpty(serial))
                    return StatusResponse.Respond(Status.INVALID_SERIAL_NUMBER);

                status = ffCompositeService.CheckCameraExistence(serial);
            }
            else
            {
                if (string.IsNullOrEmpty(serial))
                    return StatusResponse.Respond(Status.INVALID_SERIAL_NUMBER);

                status = CounterManagementService.checkCounterAllocatedOrNot(serial);
            }
   
            return StatusResponse.Respond(status);
        }
    }
}
