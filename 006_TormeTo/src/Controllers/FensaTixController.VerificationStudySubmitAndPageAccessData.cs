/*
 * Builds verification-study and page-access data for a MVC controller. VerificationStudy adds up
 * system and manual counts over a chosen video and the camera's other status-3 schedules, turns
 * them into in/out accuracy percentages, and reads the related text files under the Fensatix
 * folder into ViewBag for the view. GetPageAccess and GetCompanyPageAccessForUsers turn a
 * company's FFPageAccessCompany rows into JSON lists for the client. OnlineSimulator returns video
 * links for a schedule, choosing the joined video when it exists on disk.
 */
using Newtonsoft.Json;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using FFPageAccessCompany = TormeTo.Models.FFPageAccessCompany;
using Pages = TormeTo.Enums.Pages;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpPost]
        public ActionResult VerificationStudy(FFVideoScheduleViewModel model)
        {
            // The menu and index query values are kept in Session so later requests can restore
            // the same menu position.
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            var cameraid = model.VerificationReport.ffcameraid;

            var data = new FFVideoVerificationReport();
            data = ffCameraService.GetSummary(model.VerificationReport.ffcameraid, model.VerificationReport.id1).FirstOrDefault();

            // Only schedules with Status 3 that share the posted camera name join the totals; the
            // requested video itself is added separately below.
            var listOfVideo = ffVideoScheduleService.GetVideoScheduleByName(model.ffcamera.CameraName).Where(v => v.Status == 3);
            var listOfVideoID = new List<long>();
            // The requested video ID goes first, so ViewBag.verifyVideoID starts with it and then
            // lists the matched schedules in the order they were returned.
            listOfVideoID.Insert(0, model.VerificationReport.id1);
            var index = 1;
            var model2 = ffVideoScheduleService.GetVideoSchedule(v => v.ID == model.VerificationReport.id1);

            var SystemCountInSum = model2.SystemCountIn;
            var SystemCountOutSum = model2.SystemCountOut;
            var ManualCountInSum = model2.ManualCountIn;
            var ManualCountOutSum = model2.ManualCountOut;
            // Gives a singular or plural label, e.g. Duration 1 gives "1 minute" and 5 gives "5
            // minutes".
            var videoDuration = model2.Duration > 1 ? model2.Duration + " minutes" : model2.Duration + " minute";
            ViewBag.recordingDuration = videoDuration;
            // Only the four counts and the duration label are still needed after this point.
            model2 = null;

            foreach (var video in listOfVideo)
            {
                listOfVideoID.Insert(index, video.ID);
                index = index + 1;

                SystemCountInSum = SystemCountInSum + video.SystemCountIn;
                SystemCountOutSum = SystemCountOutSum + video.SystemCountOut;
                ManualCountInSum = ManualCountInSum + video.ManualCountIn;
                ManualCountOutSum = ManualCountOutSum + video.ManualCountOut;
            }
            // Accuracy divides the smaller total by the larger, so it is 100 when the totals match
            // and below 100 otherwise; e.g. manual 50 and system 40 give 40 * 100 / 50 = 80.
            decimal accuracyIn = 0;
            decimal accuracyOut = 0;
            try
            {
                if (ManualCountInSum == SystemCountInSum)
                {
                    accuracyIn = 100;
                }
                else if (ManualCountInSum > SystemCountInSum)
                {
                    accuracyIn = (SystemCountInSum * 100) / ManualCountInSum;
                }
                else
                {
                    accuracyIn = (ManualCountInSum * 100) / SystemCountInSum;
                }

                if (ManualCountOutSum == SystemCountOutSum)
                {
                    accuracyOut = 100;
                }
                else if (ManualCountOutSum > SystemCountOutSum)
                {
                    accuracyOut = (SystemCountOutSum * 100) / ManualCountOutSum;
                }
                else
                {
                    accuracyOut = (ManualCountOutSum * 100) / SystemCountOutSum;
                }
            }
            catch (DivideByZeroException)
            {
                accuracyIn = 0;
                accuracyOut = 0;
            }

            // "0" is the fallback sent to the view when no file name applies or a read fails.
            var data_txt = "0";
            var short_txt = "0";
            var json_short_exist = false;
            try
            {
                // With a file name, the .txt file under that name is read and the short clip is
                // checked as an .mp4. Without one, SessionKey names the files and the short clip
                // is checked as an .avi.
                if (!string.IsNullOrEmpty(data.VideoSchedule.FileName))
                {
                    if (data.VideoSchedule.FileName != "")
                    {
                        data_txt = System.IO.File.ReadAllText(Utility.Root() + "Fensatix\\" + data.VideoSchedule.FileName + ".txt");
                        json_short_exist = System.IO.File.Exists(Utility.Root() + "Fensatix\\" + data.VideoSchedule.FileName + "_short.mp4");
                        // The short text is read only when the short video file exists, so
                        // shortExist and shortTxt stay consistent.
                        if (json_short_exist) short_txt = System.IO.File.ReadAllText(Utility.Root() + "Fensatix\\" + data.VideoSchedule.FileName + "_short.txt");
                    }
                }
                else
                {
                    data_txt = System.IO.File.ReadAllText(Utility.Root() + "Fensatix\\" + data.VideoSchedule.SessionKey.ToString() + ".txt");
                    json_short_exist = System.IO.File.Exists(Utility.Root() + "Fensatix\\" + data.VideoSchedule.SessionKey.ToString() + "_short.avi");
                    if (json_short_exist) short_txt = System.IO.File.ReadAllText(Utility.Root() + "Fensatix\\" + data.VideoSchedule.SessionKey.ToString() + "_short.txt");
                }
            }
            catch (Exception)
            {

            }

            // This is a plain substring test on the raw text, so it matches only this exact key
            // and value spelling with no spaces.
            if (data_txt.Contains("\"InvertIn\":1")) ViewBag.InvertIn = 1;
            else ViewBag.InvertIn = 0;
            ViewBag.data = data_txt;
            ViewBag.shortExist = json_short_exist;
            ViewBag.shortTxt = short_txt;
            ViewBag.verifyVideoID = listOfVideoID;
            ViewBag.camera = model.VerificationReport.ffcameraid;
            // sIn and sOut carry the manual totals, not the system totals.
            ViewBag.sIn = ManualCountInSum;
            ViewBag.sOut = ManualCountOutSum;
            ViewBag.aIn = accuracyIn;
            // Treats the first character of the camera's firmware version as an integer; a value
            // above 2 sets is3D.
            ViewBag.is3D = int.Parse(ffCameraService.GetCameraById(cameraid).CameraFirmwareVersion.Substring(0, 1)) > 2;

            // The setting is looked up by model.CameraId. A missing setting, or a DataAdjustment
            // of 0, turns the blinking line on.
            var ffcamerasettingdata = ffCamerasettingservice.GetCameraSetting(c => c.CameraId == model.CameraId);
            if (ffcamerasettingdata != null)
            {
                if (ffcamerasettingdata.DataAdjustment == 0)
                {
                    ViewBag.blinkingLine = true;
                }
                else
                {
                    ViewBag.blinkingLine = false;
                }
            }
            else
            {
                ViewBag.blinkingLine = true;
            }

            ViewBag.aOut = accuracyOut;
            // The view gets the summary row as its model, with everything else passed through
            // ViewBag.
            return View(data);
        }

        [HttpGet]
        public JsonResult GetPageAccess(int companyId, int status)
        {
            // Access flags come from the company's page-access rows, one row per page.
            var companyPageAccess = ffPageAccessCompanyService
                .GetMany(w => w.CompanyId == companyId).ToList();
            var listOfPageAccess = new List<string>();

            for (var i = 0; i < companyPageAccess.Count; i++)
            {
                // Only status 0 fills the list; any other status returns an empty JSON array.
                if (status == 0)
                {
                    // One page can yield up to three entries: the bare page number for admin, the
                    // number with "user", and the number with "reseller", e.g. page 7 gives "7",
                    // "7user", "7reseller".
                    if (companyPageAccess[i].DefaultAdminAccess)
                    {
                        var number = companyPageAccess[i].Page;
                        listOfPageAccess.Add(number.ToString());
                    }

                    if (companyPageAccess[i].DefaultUserAccess)
                    {
                        var number = companyPageAccess[i].Page;
                        listOfPageAccess.Add(number.ToString() + "user");
                    }

                    if (companyPageAccess[i].DefaultResellerAccess)
                    {
                        var number = companyPageAccess[i].Page;
                        listOfPageAccess.Add(number.ToString() + "reseller");
                    }
                }
            }

            var jsonResult = new JsonResult
            {
                Data = listOfPageAccess,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return jsonResult;
        }

        public JsonResult GetCompanyPageAccessForUsers(string companyCode)
        {
            // The company is resolved by its code first, and its ID then selects the page-access
            // rows.
            var typecompany = ffCompositeService.GetCompanyByCompanyCode(companyCode);
            var companyPageAccess = ffPageAccessCompanyService
                 .GetMany(w => w.CompanyId == typecompany.ID).ToList();

            var listOfPages = new List<int>();
            var listOfDescriptions = new List<string>();

            var pageList = Pages.PageList;

            for (var i = 0; i < companyPageAccess.Count; i++)
            {
                // Only pages with default admin access are listed, whatever the user or reseller
                // flags say.
                if (companyPageAccess[i].DefaultAdminAccess)
                {
                    var number = companyPageAccess[i].Page;
                    listOfPages.Add(number);

                    // Each matching entry in Pages.PageList adds a description, so Id and
                    // Description line up only when every page ID matches exactly one list entry.
                    for (var j = 0; j < pageList.Count; j++)
                    {
                        if (pageList[j].ID == companyPageAccess[i].Page)
                        {
                            var description = pageList[j].Description;
                            listOfDescriptions.Add(description);
                        }
                    }
                }
            }

            // The anonymous object is serialized as two parallel arrays, Id and Description, and
            // not as an array of pairs.
            var objects = new
            {
                Id = listOfPages,
                Description = listOfDescriptions
            };

            var jsonResult = new JsonResult
            {
                Data = objects,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return jsonResult;
        }
        [HttpGet]
        public JsonResult OnlineSimulator(long id)
        {
            // folderPath checks files on disk, while currentPath builds the matching public URL.
            var folderPath = Utility.Root() + "Fensatix\\";
            var currentPath = "/FensaTix/";
            var data = ffCompositeService.GetVideoScheduleById(id);
            // The current timestamp is added as a "v" query value so each response yields a new
            // URL and the browser does not reuse a cached video.
            var timestamp = Utility.ConvertToTimestamp(DateTime.Now);
            var VideoExist = false;
            var hm = new FFOnlineSimulatorViewModel();

            if (!string.IsNullOrEmpty(data.FileName))
            {
                if (data.FileName != "")
                {
                    // When the joined video exists, both the joined video and blob links are
                    // returned. Otherwise only the plain short video link is set, and BlobLink
                    // stays unset.
                    if (System.IO.File.Exists(folderPath + data.FileName + "_short_video_join.mp4"))
                    {
                        VideoExist = true;
                        hm.VideoLink = Request.Url.Scheme + "://" + Request.Url.Authority + currentPath + data.FileName + "_short_video_join.mp4?v=" + timestamp;
                        hm.BlobLink = Request.Url.Scheme + "://" + Request.Url.Authority + currentPath + data.FileName + "_short_blob.mp4?v=" + timestamp;
                    }
                    else
                    {
                        hm.VideoLink = Request.Url.Scheme + "://" + Request.Url.Authority + currentPath + data.FileName + "_short.mp4?v=" + timestamp;
                    }
                }
            }
            ViewBag.videoExist = VideoExist;
            // With no file name, the view model goes back with no links set.
            var jsonResult = Json(hm, JsonRequestBehavior.AllowGet);
            return jsonResult;
        }
    }
}
