/*
 * Builds the remark-verification page for one camera and one schedule log. It loads the summary
 * record, attaches its remarks, and finds the recording's metric text: through a media lookup when
 * the schedule has a file name, or in the local Fensatix folder by session key otherwise. The JSON
 * text, the short-clip state and the serving domain go to ViewBag. For cameras on two named
 * servers, the counting data is also parsed into branch-local times and a recording duration.
 * Lookup errors are swallowed and the defaults are kept; any other exception is logged and the
 * view is returned with no model.
 */
using TormeTo.Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using Telerik.Reporting;

using Quartz;
using TormeTo.ViewModel;

using TormeTo.Services.SingularService;
using System.Data.Entity.Infrastructure;

using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;

using System.Collections.Concurrent;
using System.Web.Http.Results;
using System.IO;


using System.Windows.Markup;
using AutoMapper;
using MongoDB.Bson;

using TormeTo.Services;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.Configuration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Security.Cryptography.X509Certificates;
using MongoDB.Driver.Linq;
using TormeTo.Services.MongoService;

using RabbitMQ.Client;
using Microsoft.Web.Administration;
using System.Windows.Forms;
using System.Security.Cryptography;


using System.Security.Claims;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region view

        public ActionResult ViewVerifyStudyRemark(long ffcameraid, long id1)
        {
            try
            {
                // The MenuId and indexlist query values are kept in session; a missing key stores
                // null.
                Session["droplistnum"] = Request.QueryString["MenuId"];
                Session["indexlist"] = Request.QueryString["indexlist"];
                long camID = ffcameraid;
                // Only the first character of the firmware version is read. For example, "3.1.0"
                // gives 3 > 2 and the page is 3D, while "2.9" is not. A non-digit first character,
                // or a camera not found, throws to the outer catch.
                ViewBag.is3D = int.Parse(ffCameraService.GetCameraById(camID).CameraFirmwareVersion.Substring(0, 1)) > 2;

                FFVideoVerificationStudyLogRemarkReport nl = new FFVideoVerificationStudyLogRemarkReport();
                // FirstOrDefault yields null when no summary row matches, so the next line then
                // throws and control reaches the outer catch.
                nl = ffCameraService.GetSummaryLogRemark(ffcameraid, id1).FirstOrDefault();
                // Whatever LogRemark held is replaced by a fresh list filled from the remarks
                // stored under id1.
                nl.LogRemark = new List<FFVideoScheduleLogRemark>();
                foreach (var y in ffVideoScheduleLogRemarkService.GetMany(id1).ToList())
                {
                    nl.LogRemark.Add(y);
                }

                // The string "0" is what the view receives whenever no metric text is found.
                var defjson = "0";
                var shortMetricjson = "0";
                bool shortExist = false;
                bool filetextexist = false;
                string domain = xServerCheckSvc.getCurrentDomainWithPort();
                string selectedDomain = Utility.Root();
                // The camera is read again here so that its Server value can gate the
                // counting-data step further down.
                var cam = ffCameraService.GetCamera(w => w.ID == camID);
                try
                {
                    if (!string.IsNullOrEmpty(nl.VideoSchedule.FileName))
                    {
                        VideoAssetViewModels xChecking = new VideoAssetViewModels();
                        if (nl.VideoSchedule.FileName.Contains("http"))
                        {
                            xChecking = xServerCheckSvc.getMediaAssetOnSpecificDomain(nl.VideoSchedule.FileName, true, true, ".mp4", true, true);
                        }
                        else
                        {
                            // Relative file names are looked up under the Fensatix folder on the
                            // current domain. Names containing "http" are passed whole as a remote
                            // location.
                            string path = "Fensatix" + "/" + nl.VideoSchedule.FileName;
                            xChecking = xServerCheckSvc.getMediaAsset(domain, path, true, true, ".mp4", true, true);
                        }
                        // defjson changes from "0" only when the lookup reports that a text file
                        // exists.
                        defjson = xChecking.txtExist ? xChecking.txtContent : defjson;

                        // The media's domain is used only when the media was found at a domain
                        // other than "../.."; otherwise Utility.Root() stays.
                        selectedDomain = (xChecking.mediaExist && xChecking.mediaLocatedDomain != "../..") ? xChecking.mediaLocatedDomain : selectedDomain;

                        shortExist = xChecking.shortExist;

                        if (shortExist)
                        {
                            // A short clip takes precedence: its domain replaces the one chosen on
                            // the line above.
                            selectedDomain = xChecking.shortLocatedDomain;
                            shortMetricjson = xChecking.shortTxtExist ? xChecking.shortTxtContent : shortMetricjson;
                        }
                    }
                    else
                    {
                        // With no file name, the recording is found by SessionKey in the local
                        // Fensatix folder. filetextexist is only ever set on this branch.
                        filetextexist = System.IO.File.Exists(Utility.Root() + "Fensatix\\"
                                                    + nl.VideoSchedule.SessionKey.ToString() + ".txt");
                        if (filetextexist)
                        {
                            defjson = System.IO.File.ReadAllText(Utility.Root() + "Fensatix\\"
                                                        + nl.VideoSchedule.SessionKey.ToString() + ".txt");
                        }

                        // This checks for the .avi clip but then reads _short.txt. If that text is
                        // absent, the read throws after shortExist is already true, and
                        // shortMetricjson stays "0".
                        shortExist = System.IO.File.Exists(Utility.Root() + "Fensatix\\"
                                                    + nl.VideoSchedule.SessionKey.ToString() + "_short.avi");
                        if (shortExist) shortMetricjson = System.IO.File.ReadAllText(Utility.Root() + "Fensatix\\"
                                                    + nl.VideoSchedule.SessionKey.ToString() + "_short.txt");
                    }
                }
                catch (Exception)
                {
                }
                ViewBag.data = defjson;
                ViewBag.shortExist = shortExist;
                ViewBag.shortTxt = shortMetricjson;
                ViewBag.selectedDomain = xServerCheckSvc.formatSelectedDomain(selectedDomain);

                string jsontxtdata = defjson;

                // filetextexist is true only on the local branch, so remote recordings never reach
                // this block. A null Server is compared as an empty string.
                if (filetextexist && ((cam.Server == null ? "" : cam.Server).ToLower().Contains("legacy-site.example") || (cam.Server == null ? "" : cam.Server).ToLower().Contains("main-site.example")))
                {
                    VideoScheduleTXTViewModel x = JsonConvert.DeserializeObject<VideoScheduleTXTViewModel>(jsontxtdata);
                    nl.TextLogRemark = x;

                    // The time zone comes from the camera's company code, then the company's
                    // branch, as an Olson name converted to TimeZoneInfo.
                    long campanyId = companyService.GetCompany(nl.Camera.CompanyCode).ID;
                    string ccode = ffBranchService.GetBranchByCompanyId(campanyId).Timezone;
                    TimeZoneInfo destinationTI = Utility.OlsonTimeZoneToTimeZoneInfo(ccode);
                    TimeZoneInfo scd = Utility.OlsonTimeZoneToTimeZoneInfo("UTC");

                    foreach (var item in nl.TextLogRemark.countingData)
                    {
                        // Each counting timestamp is treated as UTC and rewritten as a
                        // branch-local HH:mm:ss string in item.time.
                        DateTime time = Utility.ConvertToDateTime(item.timestamp);
                        String etime = TimeZoneInfo.ConvertTime(time, scd, destinationTI).ToString("HH:mm:ss");
                        item.time = etime; //insert data
                    }

                    var ccs = ffCamerasettingservice.GetCameraSetting(c => c.CameraId == ffcameraid);

                    //customise blinking line
                    if (ccs != null && ccs.DataAdjustment != 0)
                    {
                        ViewBag.blinkingLine = false;
                    }
                    else
                    {
                        ViewBag.blinkingLine = true;
                    }
                    // The same JSON is parsed again, this time untyped, to read recordingData
                    // start and end as Int64 values.
                    JObject o = JObject.Parse(defjson);
                    DateTime start = Utility.ConvertToDateTime(Convert.ToInt64(o["recordingData"]["startTime"]));
                    DateTime end = Utility.ConvertToDateTime(Convert.ToInt64(o["recordingData"]["endTime"]));
                    TimeSpan diff = end - start;

                    // The hh, mm and ss components are two-digit, and days are not part of the
                    // text. For example, 1:05:30 gives "01 hour 05 minutes 30 seconds "; a zero
                    // component is dropped and any value above 1 takes the plural.
                    var hhour = Convert.ToInt32(diff.ToString("hh")) < 1 ? "" : Convert.ToInt32(diff.ToString("hh")) > 1 ? diff.ToString("hh") + " hours " : diff.ToString("hh") + " hour ";
                    var mmin = Convert.ToInt32(diff.ToString("mm")) < 1 ? "" : Convert.ToInt32(diff.ToString("mm")) > 1 ? diff.ToString("mm") + " minutes " : diff.ToString("mm") + " minute ";
                    var sseconds = Convert.ToInt32(diff.ToString("ss")) < 1 ? "" : Convert.ToInt32(diff.ToString("ss")) > 1 ? diff.ToString("ss") + " seconds " : diff.ToString("ss") + " second ";
                    ViewBag.recordingDuration = hhour + mmin + sseconds;

                }
                else
                {
                    // On this path TextLogRemark and blinkingLine are left unset; only the
                    // duration is cleared.
                    ViewBag.recordingDuration = "";
                }

                return View(nl);
            }
            catch (Exception x)
            {

                // The exception details are written as a text log under RCCPPATH, and the view is
                // rendered without a model.
                Utility.WriteToFile("ViewVerifyStudyRemark", Utility.ProcessExceptionDetails(x), "txt", RCCPPATH + "RccpBackup\\Tools\\CPLog\\");
                return View();
            }
        }
        #endregion
    }
}
