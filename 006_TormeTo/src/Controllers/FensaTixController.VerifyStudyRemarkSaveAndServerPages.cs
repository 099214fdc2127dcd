/*
 * Builds the model and view data for a verification-study remark page, a statistics page and
 * several server pages. ViewVerifyStudyRemark loads one summary remark report for a camera and
 * schedule id and attaches that schedule's log remarks. It then reads sidecar text files from a
 * Fensatix folder under the application root. For cameras on two particular server hosts, it
 * parses that text as JSON to convert counting timestamps to the branch's local time and to build
 * a readable recording duration. OldStatistics chooses the statistics scope by role and the week
 * numbering by company code, and most actions first copy the MenuId and indexlist query values
 * into session.
 */
using TormeTo.Helper;
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.ViewModel;
using TormeTo.Services.SingularService;
using TormeTo.Services.CompositeService;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FluentFTP;
using System.Security.Cryptography;
using System.Net.Http;
using System.Net.Http.Headers;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpPost]
        public ActionResult ViewVerifyStudyRemark(FFVideoScheduleViewModel model)
        {
            // These values are read from the query string even though this action handles a POST.
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];

            var camID = model.VerificationReport.ffcameraid;

            // The 3D flag comes from the first character of the firmware version, so "3.1" gives 3
            // > 2 and true, and "2.9" gives false; a version with no leading digit makes int.Parse
            // throw.
            ViewBag.is3D = int.Parse(ffCameraService.GetCameraById(camID).CameraFirmwareVersion.Substring(0, 1)) > 2;

            var _data = new FFVideoVerificationStudyLogRemarkReport();

            _data = ffCameraService.GetSummaryLogRemark(model.VerificationReport.ffcameraid, model.VerificationReport.id1).FirstOrDefault();
            // The report's LogRemark list is replaced with a fresh list holding every remark
            // stored for schedule id1.
            _data.LogRemark = new List<FFVideoScheduleLogRemark>();
            foreach (var item in ffVideoScheduleLogRemarkService.GetMany(model.VerificationReport.id1).ToList())
            {
                _data.LogRemark.Add(item);
            }
            

            // "0" stays in place for the view when no text file is found or reading fails.
            var data = "0";
            var shortData = "0";
            bool shortExist = false;
            bool txtExist = false;
            var cam = ffCameraService.GetCamera(w => w.ID == camID);

            try
            {
                // Sidecar files are named after FileName when it is set, and after SessionKey
                // otherwise.
                if (!string.IsNullOrEmpty(_data.VideoSchedule.FileName))
                {
                    if (_data.VideoSchedule.FileName != "")
                    {
                        txtExist = System.IO.File.Exists(Helper.Utility.Root() + @"Fensatix\" + _data.VideoSchedule.FileName + ".txt");

                        if (txtExist)
                        {
                            data = System.IO.File.ReadAllText(Helper.Utility.Root() + @"Fensatix\" + _data.VideoSchedule.FileName + ".txt");
                        }

                        // The short transcript (_short.txt) is read only when the short clip
                        // exists; that clip is looked for as .mp4 here and as .avi in the
                        // SessionKey branch.
                        shortExist = System.IO.File.Exists(Helper.Utility.Root() + @"Fensatix\" + _data.VideoSchedule.FileName + "_short.mp4");
                        if (shortExist)
                        {
                            shortData = System.IO.File.ReadAllText(Helper.Utility.Root() + @"Fensatix\" + _data.VideoSchedule.FileName + "_short.txt");
                        }
                    }
                }
                else
                {
                    txtExist = System.IO.File.Exists(Helper.Utility.Root() + @"Fensatix\" + _data.VideoSchedule.SessionKey.ToString() + ".txt");
                    if (txtExist)
                    {
                        data = System.IO.File.ReadAllText(Helper.Utility.Root() + @"Fensatix\" + _data.VideoSchedule.SessionKey.ToString() + ".txt");
                    }

                    shortExist = System.IO.File.Exists(Helper.Utility.Root() + @"Fensatix\" + _data.VideoSchedule.SessionKey.ToString() + "_short.avi");
                    if (shortExist)
                        shortData = System.IO.File.ReadAllText(Helper.Utility.Root() + @"Fensatix\" + _data.VideoSchedule.SessionKey.ToString() + "_short.txt");
                }
            }
            catch (Exception)
            {
            }

            ViewBag.data = data;

            ViewBag.shortExist = shortExist;
            ViewBag.shortTxt = shortData;
            string jsonData;
            // Server is compared case-insensitively, and a null server counts as empty, so such a
            // camera takes the else branch.
            if (txtExist && ((cam.Server ?? "").ToLower().Contains("peoplecount-hub.example") || (cam.Server ?? "").ToLower().Contains("cloud.sensorvendor.example")))
            {
                jsonData = data;

                var _dataJson = JsonConvert.DeserializeObject<VideoScheduleTXTViewModel>(jsonData);
                _data.TextLogRemark = _dataJson;
                // The timezone is the Olson name of the branch found through the camera's company
                // code.
                long companyId = companyService.GetCompany(_data.Camera.CompanyCode).ID;
                var timezone = ffBranchService.GetBranchByCompanyId(companyId).Timezone;
                TimeZoneInfo timezone_2 = Utility.OlsonTimeZoneToTimeZoneInfo(timezone);
                TimeZoneInfo timezone_3 = Utility.OlsonTimeZoneToTimeZoneInfo("UTC");
                foreach (var item in _data.TextLogRemark.countingData)
                {
                    // Each counting timestamp is taken as UTC, shifted to the branch zone and
                    // stored as HH:mm:ss in item.time.
                    var time = Utility.ConvertToDateTime(item.timestamp);
                    var time_3 = TimeZoneInfo.ConvertTime(time, timezone_3, timezone_2).ToString("HH:mm:ss");
                    item.time = time_3;
                }
                // This lookup uses model.CameraId, not camID; blinkingLine is true when no setting
                // is found or DataAdjustment is exactly zero.
                var camSetting = ffCamerasettingservice.GetCameraSetting(c => c.CameraId == model.CameraId);
                if (camSetting != null && camSetting.DataAdjustment != 0.0)
                {
                    ViewBag.blinkingLine = false;
                }
                else
                {
                    ViewBag.blinkingLine = true;
                }
                // The raw text is parsed a second time to read recordingData startTime and endTime
                // as longs.
                var json = JObject.Parse(data);
                var startTime = Utility.ConvertToDateTime(Convert.ToInt64(json["recordingData"]["startTime"]));
                var endTime = Utility.ConvertToDateTime(Convert.ToInt64(json["recordingData"]["endTime"]));
                var duration = endTime - startTime;

                // TimeSpan "hh" gives only the hours component (0–23), so whole days are dropped.
                // Zero parts become empty, and exactly 1 takes the singular; 1h 5m 1s gives "01
                // hour 05 minutes 01 second ".
                string hour = Convert.ToInt32(duration.ToString("hh")) < 1 ? "" : Convert.ToInt32(duration.ToString("hh")) > 1 ? duration.ToString("hh") + " hours " : duration.ToString("hh") + " hour ";
                string min = Convert.ToInt32(duration.ToString("mm")) < 1 ? "" : Convert.ToInt32(duration.ToString("mm")) > 1 ? duration.ToString("mm") + " minutes " : duration.ToString("mm") + " minute ";
                string sec = Convert.ToInt32(duration.ToString("ss")) < 1 ? "" : Convert.ToInt32(duration.ToString("ss")) > 1 ? duration.ToString("ss") + " seconds " : duration.ToString("ss") + " second ";

                ViewBag.recordingDuration = hour + min + sec;
            }
            else
            {
                // Without parsed JSON the duration is shown as empty.
                ViewBag.recordingDuration = "";
            }
            return View(_data);
        }

        public ActionResult OldStatistics(string MenuId)
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];

            FFStatisticViewModel _data = new FFStatisticViewModel();
            // A superadmin sees "ALL", a demo user sees "demo", and everyone else sees their own
            // company code.
            if (MyHelper.Role == "superadmin")
                _data = ffCompositeService.GetStatisticCameraNew("ALL", "", "");
            else if (MyHelper.Role == "demo")
                _data = ffCompositeService.GetStatisticCameraNew("demo", "", "");
            else
                _data = ffCompositeService.GetStatisticCameraNew(MyHelper.CompanyCode, "", "");

            // For company codes ALL and Valraro, weeks come from Utility.CustomWeek with 6. Every
            // other code uses the controller's calendar, weekRule and firstWeekDay.
            if (MyHelper.CompanyCode == "ALL" || MyHelper.CompanyCode == "Valraro")
            {
                // Each label is offset back by a further 7 days, from 7 to 28 days before now.
                ViewBag.ThisWeek = Utility.CustomWeek(DateTime.Now.AddDays(-7), 6);
                ViewBag.LastWeek = Utility.CustomWeek(DateTime.Now.AddDays(-14), 6);
                ViewBag.TwoWeeksAgo = Utility.CustomWeek(DateTime.Now.AddDays(-21), 6);
                ViewBag.ThreeWeeksAgo = Utility.CustomWeek(DateTime.Now.AddDays(-28), 6);


            }
            else
            {
                ViewBag.ThisWeek = calendar.GetWeekOfYear(DateTime.Now.AddDays(-7), weekRule, firstWeekDay);
                ViewBag.LastWeek = calendar.GetWeekOfYear(DateTime.Now.AddDays(-14), weekRule, firstWeekDay);
                ViewBag.TwoWeeksAgo = calendar.GetWeekOfYear(DateTime.Now.AddDays(-21), weekRule, firstWeekDay);
                ViewBag.ThreeWeeksAgo = calendar.GetWeekOfYear(DateTime.Now.AddDays(-28), weekRule, firstWeekDay);
            }

            return View(_data);
        }

        /// <summary>
        /// These actions render their views with no model.
        /// </summary>
        public ActionResult ServerHealthCheck()
        {
            return View();
        }
        public ActionResult ServerUpdate()
        {
            return View();
        }

        public ActionResult RemoteServerCounterUpdateControl()
        {
            return View();
        }

        public ActionResult ResellerResources()
        {
            return View();
        }

        public ActionResult ServerCounterHealthCheck(string companyCode)
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];

            List<CameraHealthCheckVM> _data;
            // Health-check rows come from the composite service, filtered by the given company
            // code.
            _data = ffCompositeService.GetServerCounterHealthCheck(companyCode);
            return View(_data);
        }

        public ActionResult CounterVerificationStatus(string companyCode)
        {
            // The view is rendered without a model, and companyCode is not passed on.
            return View();
        }
        
    }
}
