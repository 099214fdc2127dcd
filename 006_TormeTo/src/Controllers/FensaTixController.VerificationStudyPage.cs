/*
 * Builds the verification study page for one camera and report. It loads the report summary and
 * sums system and manual in/out counts over the report's own schedule plus every status-3 schedule
 * with the same camera name, then turns those totals into per-direction accuracy percentages. Next
 * it finds the tracking text and optional short clip, either as a remote media asset or as local
 * files, and passes all results to the view through ViewBag. The menu and index query values are
 * saved to session first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using TormeTo.Helper;
using TormeTo.Services.SingularService;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Web.Configuration;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        public ActionResult VerificationStudy(long ffcameraid, long verificationreportid1) {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];


            FFCamera cameara = ffCameraService.GetCamera(w => w.ID == ffcameraid);
            long cameraid = ffcameraid;
            FFVideoVerificationReport list = new FFVideoVerificationReport();

            list = ffCameraService.GetSummary(ffcameraid, verificationreportid1).FirstOrDefault();
            var listvideo = ffVideoScheduleService.GetVideoScheduleByName(cameara.CameraName).Where(v => v.Status == 3);
            var notes = new List<long>();
            // The report id sits at index 0, and each matched schedule id is appended after it in
            // enumeration order, with x tracking the next slot.
            notes.Insert(0, verificationreportid1);
            var x = 1;
            FFVideoSchedule ff = ffVideoScheduleService.GetVideoSchedule(v=>v.ID==verificationreportid1);
            //=============Start Record Summation================================
            int totalSystemCountIn = ff.SystemCountIn;
            int totalSystemCountOut = ff.SystemCountOut;
            int totalManualCountIn = ff.ManualCountIn;
            int totalManualCountOut = ff.ManualCountOut;
            // A duration of 5 gives "5 minutes" and a duration of 1 gives "1 minute"; any value
            // not above 1 uses the singular form.
            ViewBag.recordingDuration = ff.Duration > 1 ? ff.Duration + " minutes" : ff.Duration + " minute";
            ff = null;
            //=============Summation================================
            foreach (var r in listvideo)
            {
                notes.Insert(x,r.ID);
                x++;
               
                // The totals start from the report's own schedule counts, so those counts are part
                // of every sum.
                totalSystemCountIn = totalSystemCountIn + r.SystemCountIn;
                totalSystemCountOut = totalSystemCountOut + r.SystemCountOut;
                totalManualCountIn = totalManualCountIn + r.ManualCountIn;
                totalManualCountOut = totalManualCountOut + r.ManualCountOut;
              

                 
            }
            //=============Accuracy================================
            decimal aIn = 0, aOut = 0;

            try
            {
                // Accuracy is the smaller total divided by the larger, times 100. Equal totals,
                // including both zero, give 100.
                if (totalManualCountIn == totalSystemCountIn)
                    aIn = 100;
                else if (totalManualCountIn > totalSystemCountIn)
                {
                    // The int arithmetic truncates before the result becomes a decimal. For
                    // example, manual 40 and system 37 give 3700 / 40 = 92.
                    aIn = totalSystemCountIn * 100 / totalManualCountIn;
                }
                else
                {
                    aIn = (totalManualCountIn * 100) / totalSystemCountIn;
                }

                //Out
                if (totalManualCountOut == totalSystemCountOut)
                    aOut = 100;
                else if (totalManualCountOut > totalSystemCountOut)
                {
                    aOut = (totalSystemCountOut) * 100 / totalManualCountOut;
                }
                else
                {
                    aOut = (totalManualCountOut * 100) / totalSystemCountOut;
                }

            }
            catch (DivideByZeroException e)
            {
                // A division by zero in either direction resets both percentages, not only the one
                // that failed.
                aIn = 0;
                aOut = 0;
            }
            string data = "";
            string shortTxt = "";
            bool shortExist = false;
            string selectedDomain = xServerCheckSvc.getCurrentDomainWithPort();
            // This is the default media base, replaced only when the asset lookup reports that the
            // media exists.
            string mediaPath = Utility.Root();
            // A non-empty file name is looked up first as a "Fensatix/" asset and then as local
            // files. Without a file name, the session key names the local files instead.
            if (!string.IsNullOrEmpty(list.VideoSchedule.FileName))
            {
                string objName = "Fensatix/"+list.VideoSchedule.FileName;
                VideoAssetViewModels obj = xServerCheckSvc.getMediaAsset(selectedDomain, objName, true, true, ".mp4", false, true);

                if (obj.txtExist || obj.mediaExist)
                {
                    try
                    {
                        // The text JSON is taken whenever text or media exists, so it may be empty
                        // when only the media was found.
                        data = obj.txtContentJson;
                        
                        if (obj.mediaExist)
                        {
                            mediaPath = obj.mediaLocatedDomain;
                        }
                        if (obj.shortTxtExist)
                        {
                            shortTxt = obj.shortTxtContent;
                        }
                    }
                    catch (Exception e)
                    {
                     
                    }
                }
                else {
                    try
                    {
                        // Local fallback for a named file: the short clip is checked as
                        // "_short.mp4", and its text is read only if that clip exists.
                        data = xServerCheckSvc.getTxtFileContainLocal("Fensatix\\"+list.VideoSchedule.FileName + ".txt",true);
                        shortExist = xServerCheckSvc.checkMediaExistLocal("Fensatix\\" + list.VideoSchedule.FileName + "_short.mp4");
                        if (shortExist) {
                            shortTxt = xServerCheckSvc.getTxtFileContainLocal("Fensatix\\" + list.VideoSchedule.FileName + "_short.txt", false);
                        }
                    }
                    catch (Exception e)
                    {

                    }
                }
                

             
              
            }
            else
            {
                try {
                    // Files keyed by session key look for the short clip with an ".avi" extension
                    // rather than ".mp4".
                    data = xServerCheckSvc.getTxtFileContainLocal("Fensatix\\" + list.VideoSchedule.SessionKey.ToString() + ".txt", false);
                    shortExist = xServerCheckSvc.checkMediaExistLocal("Fensatix\\" + list.VideoSchedule.SessionKey.ToString() + "_short.avi");
                    if (shortExist)
                    {
                        shortTxt = xServerCheckSvc.getTxtFileContainLocal("Fensatix\\" + list.VideoSchedule.SessionKey.ToString() + "_short.txt", false);
                    }
                } catch (Exception e) {
                
                }
                
            }

            // The view receives "0" instead of an empty string when no tracking text was found.
            ViewBag.data = "0";
            if (VariableExtension.IsNotNullOrEmpty(data))
                ViewBag.data = data;
            ViewBag.InvertIn = 0;
            // This is a plain substring test on the raw JSON, so it matches only the exact text
            // "InvertIn":1 with no spaces.
            if (data.Contains("\"InvertIn\":1"))
                ViewBag.InvertIn = 1;
            ViewBag.shortExist = shortExist;
            ViewBag.selectedDomain = xServerCheckSvc.formatSelectedDomain(mediaPath);
            ViewBag.shortTxt = shortTxt;
            ViewBag.verifyVideoID = notes;
            ViewBag.camera = ffcameraid;
            // The view's summary totals are the manual counts, not the system counts.
            ViewBag.sIn = totalManualCountIn;
            ViewBag.sOut = totalManualCountOut;
            ViewBag.aIn = aIn;
            // Only the first character of the firmware version is parsed. "3.1" gives 3 and counts
            // as 3D, while "2.9" does not; a non-digit first character makes int.Parse throw.
            ViewBag.is3D = int.Parse(ffCameraService.GetCameraById(cameraid).CameraFirmwareVersion.Substring(0, 1)) > 2;
            //Hide line Start =Processing Footfall feed =Tenant
            FFCameraSetting cSetting = ffCamerasettingservice.GetCameraSetting(c=>c.CameraId== ffcameraid);
            // The blinking line is hidden only when a setting exists and its DataAdjustment is
            // non-zero; a missing setting shows it.
            if (cSetting != null && cSetting.DataAdjustment != 0)
            {
                ViewBag.blinkingLine = false;
            }
            else
            {
                ViewBag.blinkingLine = true;
            }
            //Hide line End =Processing Footfall feed =Tenant
            ViewBag.aOut = aOut;


            // The summary record is the page model, and everything else travels in ViewBag.
            return View(list);

        }
	}
}
