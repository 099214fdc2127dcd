/*
 * Serves JSON endpoints for remote-access accounts, update-package metadata, server maintenance
 * flags, camera verification checks and footfall report data. Report actions fetch counts through
 * the composite and hourly-value services, group them by date or by date and hour, and shape them
 * into day view models for the client. Remote-access deletion writes a command file to the app's
 * SE folder, runs the command-line executable kept there against it, then deletes the stored
 * record and clears the company's remote-access setting. Several actions catch any exception and
 * answer with success 0 or false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using TormeTo.Models;
using TormeTo.Helper;
using System.Globalization;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Creates a fresh remote-access account through CreateSEAccount, then reads back the
        /// record stored for the camera's company and returns its user name, password and expiry.
        /// If the camera lookup yields null, dereferencing it inside the try throws and the catch
        /// answers success 0.
        /// </summary>
        [HttpPost]
        public JsonResult RecreateRemoteAccessAccount(string serial)
        {
            var healthcheck = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == serial);
            var camera = ffCameraService.GetCamera(w => w.Serial == serial);
            try
            {
                int iResult = CreateSEAccount();
                var remoteAccessObj = ffRemoteAccessService.GetRemoteAccessbyCompanyCode(camera.CompanyCode);
                var tmpObj = new FFCameraViewModel();
                tmpObj.remoteAccessPassword = remoteAccessObj.Password;
                tmpObj.remoteAccessUserName = remoteAccessObj.UserName;
                // The parameterless ToString uses the server's current culture, so the expiry
                // string the client gets depends on that culture.
                tmpObj.remoteAccessValidUntil = Convert.ToDateTime(remoteAccessObj.dateExpired).ToString();
                return new JsonResult
                {
                    Data = new { success = 1, tmpObj = tmpObj },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            catch (Exception)
            {
                return new JsonResult
                {
                    Data = new { success = 0 },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }

        /// <summary>
        /// Removes the current company's remote-access account on the remote server, then deletes
        /// its stored record. The company's isRemoteAccess setting is turned off even when no
        /// remote-access record exists.
        /// </summary>
        public void DeleteRemoteAccessAccount()
        {
            var remoteAccessObj = ffRemoteAccessService.GetRemoteAccessbyCompanyCode(MyHelper.CompanyCode);
            if (remoteAccessObj != null)
            {
                #region Vpncmd delete
                var folderName = "SE";
                var pathString = HttpContext.Server.MapPath("~/" + folderName + "");
                var HubName = System.Configuration.ConfigurationManager.AppSettings["SEHub"];
                // Falls back to a fixed hub name when the SEHub app setting is missing or empty.
                if (string.IsNullOrEmpty(HubName)) HubName = "Meta";
                // Creating the folder keeps WriteAllText from failing, but Process.Start still
                // needs the executable to be present in it.
                if (!System.IO.Directory.Exists(pathString))
                    System.IO.Directory.CreateDirectory(pathString);

                var viewModel = new SEViewModel();
                var sUserName = remoteAccessObj.UserName;
                // The command file holds one line, "UserDelete" followed by the user name, and the
                // tool reads it through the /IN: argument, which resolves against the working
                // directory set below.
                string sData = "UserDelete" + " " + sUserName;
                System.IO.File.WriteAllText(pathString + @"/del.txt", sData);
                System.Diagnostics.ProcessStartInfo ProcessInfo;
                System.Diagnostics.Process Process;

                ProcessInfo = new System.Diagnostics.ProcessStartInfo();
                ProcessInfo.FileName = pathString + @"\vpncmd_x64.exe";
                ProcessInfo.CreateNoWindow = true;
                ProcessInfo.WorkingDirectory = pathString;
                ProcessInfo.Arguments = "vpn-server.example /SERVER /PASSWORD:SE_ADMIN_PASSWORD /ADMINHUB:" + HubName + " /IN:del.txt";
                // UseShellExecute must be false for RedirectStandardOutput to be allowed.
                ProcessInfo.UseShellExecute = false;
                // *** Redirect the output ***
                ProcessInfo.RedirectStandardOutput = true;

                Process = System.Diagnostics.Process.Start(ProcessInfo);
                // After 30000 ms a still-running process is killed and del.txt is left on disk;
                // the file is deleted only after a normal exit.
                Process.WaitForExit(30000); // Give it 30 seconds to run
                if (!Process.HasExited)
                {
                    Process.Kill();
                }
                else
                {
                    //delete txt
                    if (System.IO.File.Exists(pathString + @"/del.txt"))
                        System.IO.File.Delete(pathString + @"/del.txt");
                }


                #endregion
                // The stored record is deleted however the external command ended, whether by
                // exiting or by being killed.
                ffRemoteAccessService.DeleteRemotAccessByModel(remoteAccessObj);
            }
            var tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
            if (tmpCompany != null)
            {
                var companyObj = companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);
                companyObj.isRemoteAccess = false;
                companySettingService.UpdateCompanySetting(companyObj);
            }
        }
        
        /// <summary>
        /// Only packages with a non-empty change log and IsReady equal to "release" are listed,
        /// newest upload first. Each entry gets a version parsed from its file name, a yyyy-MM-dd
        /// upload date and a change log with "\n" turned into "&lt;br /&gt;", so "a\nb" becomes
        /// "a&lt;br /&gt;b" for HTML display.
        /// </summary>
        [AllowAnonymous]
        public JsonResult GetControlPanelChangeLog()
        {
            try
            {
                var changeLogs = ffccpUpdateZIPDetailService.GetFFCCPUpdateZIPDetails(w => !string.IsNullOrEmpty(w.ChangeLog) && w.IsReady == "release")
                    .OrderByDescending(o => o.UploadedDateTime)
                    .Select(s => new FFCCPUpdateZIPDetailViewModel
                    {
                        Version = Utility.ExtractControlPanelVersionNumber(s.FileName),
                        ChangeLog = s.ChangeLog.Replace("\n", "<br />"),
                        UpdatedDateTimeString = s.UploadedDateTime.ToString("yyyy-MM-dd")
                    }).ToList();

                var data = new { success = true, data = changeLogs };

                return new JsonResult()
                {
                    Data = data,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            catch (Exception)
            {
                var data = new { success = false, msg = "Unable to load the change log." };
                return new JsonResult()
                {
                    Data = data,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }

        /// <summary>
        /// Finds the package record by the MD5 of the posted object and copies one field, chosen by
        /// t, onto it. For example, t "isReady" with IsReady "release" makes the package appear in
        /// GetControlPanelChangeLog. An unknown t saves the record unchanged, an unmatched MD5
        /// still answers success 1 without saving, and a null object answers success 0.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateFFCCPZIP(FFCCPUpdateZIPDetail updateZIPObj = null, string t = "")
        {
            if (updateZIPObj != null)
            {
                try
                {
                    var ffccpUpdateZIPDetail = ffccpUpdateZIPDetailService.GetFFCCPUpdateZIPDetail(w => w.MD5 == updateZIPObj.MD5);

                    if (ffccpUpdateZIPDetail != null)
                    {
                        switch (t)
                        {
                            case "updateType":
                                ffccpUpdateZIPDetail.UpdateType = updateZIPObj.UpdateType;
                                break;
                            case "isReady":
                                ffccpUpdateZIPDetail.IsReady = updateZIPObj.IsReady;
                                break;
                            case "updateSQL":
                                ffccpUpdateZIPDetail.SQL = updateZIPObj.SQL;
                                break;
                            case "updateChangeLog":
                                ffccpUpdateZIPDetail.ChangeLog = updateZIPObj.ChangeLog;
                                break;
                        }

                        ffccpUpdateZIPDetailService.UpdateFFCCPUpdateZIPDetail(ffccpUpdateZIPDetail);
                        return new JsonResult()
                        {
                            Data = new { success = 1 },
                            JsonRequestBehavior = JsonRequestBehavior.AllowGet
                        };
                    }
                    else
                    {
                        return new JsonResult()
                        {
                            Data = new { success = 1 },
                            JsonRequestBehavior = JsonRequestBehavior.AllowGet
                        };
                    }
                }
                catch (Exception)
                {
                    return new JsonResult()
                    {
                        Data = new { success = 0 },
                        JsonRequestBehavior = JsonRequestBehavior.AllowGet
                    };
                }
            }
            else
            {
                return new JsonResult()
                {
                    Data = new { success = 0 },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }

        /// <summary>
        /// Changes the server only when sGUID is non-empty and MyHelper reports role "superadmin"
        /// with user name "meta"; any other caller gets success 0.
        /// </summary>
        [AllowAnonymous]
        [HttpPost]
        public JsonResult UpdateServer(string sGUID = "", bool u = false, int t = 0)
        {
            try
            {
                FFServer ffServerObj = new FFServer();
                if (sGUID != "" && MyHelper.Role == "superadmin" && MyHelper.UserName == "meta")
                {
                    ffServerObj = ffServerService.GetFFServer(w => w.ServerGUID == sGUID);
                    // t chooses the flag set to u: 0 is ShouldUpdate, 1 is ShouldUpdateSB and 2 is
                    // ShouldReboot. Any other value saves the server unchanged and still answers
                    // success 1.
                    switch (t)
                    {
                        case 0:
                            ffServerObj.ShouldUpdate = u;
                            break;
                        case 1:
                            ffServerObj.ShouldUpdateSB = u;
                            break;
                        case 2:
                            ffServerObj.ShouldReboot = u;
                            break;
                        default:
                            break;
                    }

                    // If the GUID matches no server and the lookup yields null, this call or the
                    // assignment above throws and the catch answers success 0.
                    ffServerService.UpdateFFServer(ffServerObj);
                    
                    return new JsonResult
                    {
                        Data = new { success = 1, },
                        JsonRequestBehavior = JsonRequestBehavior.AllowGet
                    };
                }
                else
                    return new JsonResult
                    {
                        Data = new { success = 0 },
                        JsonRequestBehavior = JsonRequestBehavior.AllowGet
                    };

            }
            catch (Exception)
            {
                return new JsonResult
                {
                    Data = new { success = 0 },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }


        }

        /// <summary>
        /// Answers true when a verification study report exists for the camera. Because the action
        /// returns a bool and not an ActionResult, MVC writes it to the response as the text "True"
        /// or "False".
        /// </summary>
        [HttpGet]
        public bool CheckVerified(long CameraId)
        {
            bool isVerified = false;
            var verificationStudyReport = ffVerificationStudyReportService.GetVerificationStudyReportByCameraId(CameraId);
            if(verificationStudyReport !=null)
            {
                isVerified = true;
            }
            else
            {
                isVerified = false;
            }
            return isVerified;
        }

        /// <summary>
        /// Builds one entry per camera in the branch, each with a hasVerification flag, by making
        /// one report lookup per camera. A branchId of zero or less returns an empty list.
        /// </summary>
        [HttpGet]
        public JsonResult CheckVerifiedByBranch(long branchId)
        {
            List<long> FFCameraIds = new List<long>();
            List<HasVerificationViewModel> datas = new List<HasVerificationViewModel>();

            if (branchId > 0)
            {
                var FFcameras = ffCompositeService.GetAllCamerasByBranchId(branchId);

                foreach (var camera in FFcameras)
                {
                    FFCameraIds.Add(camera.ID);

                    var verificationStudyReport = ffVerificationStudyReportService.GetVerificationStudyReportByCameraId(camera.ID);
                    if(verificationStudyReport != null)
                    {
                        var data = new HasVerificationViewModel() { FFCameraId = camera.ID, hasVerification = true };
                        datas.Add(data);
                    }
                    else
                    {
                        var data = new HasVerificationViewModel() { FFCameraId = camera.ID, hasVerification = false };
                        datas.Add(data);
                    }
                }
                // Sorting by camera id gives the client a stable order no matter what order the
                // composite service returns cameras in.
                datas = datas.OrderBy(o => o.FFCameraId).ToList();
            }
            var returnData = new JsonResult()
            {
                Data = datas,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return returnData;
        }
        

        /// <summary>
        /// Fetches the quarter-hour counts of the single requested camera and range, then folds
        /// them into one row per calendar date.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public JsonResult DailyTrendStandardReport(DayViewModel camera)
        {
            var cameraCounting = new List<FFCountingQuarterHourViewModel>();

            cameraCounting.Add(ffCompositeService.GetCountingDay(camera));
            var data = new List<FFCameraCountingValueDayViewModel>();

            foreach (var camCount in cameraCounting)
            {
                string path = "Fensatix\\csv\\" + camCount.Camera.BranchName + "_" + camCount.Camera.CameraName + "_" + camera.dateFrom.Replace("/", "-") + "_" + camera.dateTo.Replace("/", "-") + "day.csv";

                // Readings are grouped by calendar date with the time of day dropped. For example,
                // 3 in at 09:00 and 5 in at 09:15 on the same date give one row with ValueIn 8.
                var countings = camCount.Countings.GroupBy(x => new { Date = x.ValueDateTime.Date });
                foreach (var counting in countings)
                {
                    var valueIn = counting.Sum(x => x.ValueIn);
                    var valueOut = counting.Sum(x => x.ValueOut);
                    // Day is taken from the first reading of the group, and the requested from and
                    // to strings are copied onto every row.
                    data.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = counting.Key.Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                        ValueIn = valueIn,
                        ValueOut = valueOut,
                        Day = counting.FirstOrDefault().Day,
                        StartDate = camera.dateFrom,
                        EndDate = camera.dateTo
                    });
                }
            }
            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Returns hourly rows for a week starting at startDate, summed over every camera of the
        /// branch plus cameraId; both can be given together.
        /// </summary>
        [HttpGet]
        public JsonResult WeeklyStandardReportData(DateTime startDate, DateTime endDate, long branchId = 0, long cameraId = 0)
        {
            List<long> ids = new List<long>();

            // The query compares with <, so adding a day makes endDate inclusive: an end date at
            // midnight covers the whole of that day.
            endDate = endDate.AddDays(1);
            if (branchId > 0)
            {
                // A recent view is recorded only when the report is opened for a branch.
                CacheRecentView("Weekly Standard Report", branchId, null, null, null);

                var cams = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (var cam in cams)
                {
                    ids.Add(cam.ID);
                }
            }
            if (cameraId > 0)
                ids.Add(cameraId);
            var camCountHourly = ffCameraHourlyValueService.GetCounting(c => ids.Contains(c.CameraId) && c.ValueDateTime >= startDate && c.ValueDateTime < endDate);
            // Readings from all selected cameras that fall in the same date and hour are summed
            // into one row. Its ValueDateTime is the first reading's timestamp, so it matches a
            // slot below only when readings are stamped exactly on the hour.
            var camCountings = camCountHourly.GroupBy(g => new { date = g.ValueDateTime.Date, hour = g.ValueDateTime.Hour }).Select(s => new FFWifiFootfallCounting
            {
                ValueDateTime = s.First().ValueDateTime,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                Day = s.First().Day,
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
            }).OrderBy(o => o.Day).ToList();
            var datas = new List<FFCameraCountingValueDayViewModel>();


            // Walks the 168 hours (7 x 24) after startDate: day is i / 24 and hour is i % 24, so i
            // = 30 gives day 1, hour 6. A zero row is added for each slot with no grouped row at
            // exactly that time. Slots are offsets from startDate itself, so they land on whole
            // hours only when startDate does.
            for (int i = 0; i < 168; i++)
            {
                var hour = i % 24;
                var day = i / 24;
                var tempDate = startDate.AddDays(day).AddHours(hour);

                if (camCountings.Find(l => l.ValueDateTime == tempDate) == null)
                {
                    datas.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = tempDate.ToString("yyyy-MM-dd HH:mm:ss"),
                        ValueIn = 0,
                        ValueOut = 0,
                        Day = 0,
                        OutsideTraffic = 0
                    });
                }

            }

            // Turn-in rate is the percentage of outside traffic that came in, computed in double
            // to avoid integer division. For example, ValueIn 30 with OutsideTraffic 120 gives
            // 25.0. It is 0 when there is no outside traffic, which avoids dividing by zero.
            foreach (var counting in camCountings)
            {
                FFCameraCountingValueDayViewModel data = new FFCameraCountingValueDayViewModel()
                {
                    ValueIn = counting.ValueIn,
                    ValueOut = counting.ValueOut,
                    Date = counting.ValueDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    Day = counting.Day,
                    OutsideTraffic = counting.OutsideTraffic,
                    TurnInRate = counting.OutsideTraffic > 0 ? (100.0 * counting.ValueIn / counting.OutsideTraffic) : 0,
                };
                datas.Add(data);
            }

            // The "yyyy-MM-dd HH:mm:ss" strings are fixed-width and ordered from year down to
            // second, so sorting them as text sorts them in time. This merges the zero rows and
            // the real rows into one timeline.
            datas = datas.OrderBy(o => o.Date).ToList();
            return new JsonResult()
            {
                Data = datas,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

        }

        /// <summary>
        /// Passes the branch and range to the composite service unchanged and returns its rows as
        /// JSON.
        /// </summary>
        [HttpGet]
        public JsonResult WeeklyReturningCustomerData(long branchId, DateTime startDate, DateTime endDate)
        {
            List<FFCameraCountingValueDayViewModel3> returningcustomer = ffCompositeService.GetWeeklyReturningCustomerData(branchId, startDate, endDate);
            return new JsonResult()
            {
                Data = returningcustomer,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

        }

        /// <summary>
        /// Delegates to the composite service with the given branch and range, with no end-date
        /// adjustment here.
        /// </summary>
        [HttpGet]
        public JsonResult last7DaysReportData(long branchId, DateTime startDate, DateTime endDate)
        {
            var data = ffCompositeService.GetLast7DaysReportData(branchId, startDate, endDate);

            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
    }
}
