/*
 * Builds the page for one verification study by loading the study, its camera and its videos, then
 * re-reading each video's counting text file to rebuild system in and out counts at the camera's
 * scaling factor. The loop over videos fills the scaledVideos list, which later decides whose
 * manual counts are scaled too, so both counts on those videos are compared at one scale. Overall
 * in and out accuracy are then recomputed from all videos, the stored summary text is rewritten
 * with the new figures, and the model goes to GeneratePdf and then to the view. Raw counting data,
 * file names, the 3D flag and the blinking-line flag reach the view through ViewBag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using NReco.VideoInfo;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Linq.Expressions;
using Newtonsoft.Json;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using System.Timers;
using Timer = System.Timers.Timer;
using Path = System.IO.Path;
using log4net.Util.TypeConverters;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        #region API

        #region API_COUNTER Verification Analytic

        /// <summary>
        /// GET action; sendReport defaults to 1 and is passed both to the view and to GeneratePdf.
        /// </summary>
        [HttpGet]
        public ActionResult VerifyStudyReport(long? VerifyStudyReportId, string MenuId, string dataCriteriaValue, int sendReport = 1)
        {
            try
            {
                ViewBag.sendReport = sendReport;

                // MenuId and the indexlist query value are kept in session; indexlist is read back
                // for the redirect below when the study has no camera.
                Session["droplistnum"] = MenuId;
                Session["indexlist"] = Request.QueryString["indexlist"];
                // Used only for counting files stored by relative name, which are looked up under
                // the Fensatix folder of this domain.
                var currentDomainWithPort = xServerCheckSvc.getCurrentDomainWithPort();

                ViewModel.FFVerificationStudyReportViewModel model = new ViewModel.FFVerificationStudyReportViewModel();
                model = ffCompositeService.VerifyStudyReport(VerifyStudyReportId);

                // A study without a camera cannot be scaled or summarised, so the user is sent
                // back to the health check list instead.
                if (model.ffcamera == null)
                {
                    return RedirectToAction("CounterHealthCheckAnalytic", "FensaTix", new { id = 0, indexlist = Session["indexlist"], uploadStat = true, showMenu = 1, isDeleted = 0 });
                }
                else
                {
                    // Collects each schedule whose system counts went through the scaling branch;
                    // after the loop it picks which manual counts are scaled.
                    var scaledVideos = new List<FFVideoSchedule>();
                    try
                    {
                        int tmpCount = 0;

                        // Fixed 99 slots indexed by tmpCount, one per video in schedule order; the
                        // view gets the raw counting JSON in data and the matching file name in
                        // name.
                        ViewBag.data = new string[99];
                        ViewBag.name = new string[99];

                        // Stays false unless the camera type check below succeeds.
                        ViewBag.is3D = false;

                        // Looked up once by camera serial; a usage type containing "queue" makes
                        // the loop ignore the counting file and scale the stored counts instead. A
                        // null record counts as an empty usage type.
                        var CounterHealthCheckDetail = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == model.ffcamera.Serial);

                        // Ordered by schedule time so slot tmpCount in the ViewBag arrays lines up
                        // with the videos in that order.
                        foreach (var item in model.VerificationStudyReportVideo.OrderBy(m=>m.FFVideoSchedule.ScheduleDateTime))
                        {
                            int tmpInSystemCount = 0;
                            int tmpOutSystemCount = 0;
                            try
                            {
                                string tmpCountingData = item.FFVideoSchedule.FileName;
                                // Stays "0" when the file name is empty or a zip, and that "0" is
                                // what the view gets for such a video.
                                string strSyncCloud = "0";

                                var root = Utility.Root();
                                if (!string.IsNullOrEmpty(tmpCountingData))
                                {
                                    if (!tmpCountingData.Contains(".zip"))
                                    {
                                        VideoAssetViewModels mediaListingTXT = new VideoAssetViewModels();
                                        // Names containing "http" are fetched from their own
                                        // domain; any other name is treated as a path relative to
                                        // this server.
                                        if (tmpCountingData.Contains("http"))
                                        {
                                            mediaListingTXT = xServerCheckSvc.getMediaAssetOnSpecificDomain(tmpCountingData, true, true, "", false, false);
                                        }
                                        else
                                        {
                                            var txtLocalPath = @"Fensatix\" + tmpCountingData;
                                            mediaListingTXT = xServerCheckSvc.getMediaAsset(currentDomainWithPort, txtLocalPath, true, true, "", false, false);
                                        }
                                        // Text content of the counting file: JSON whose
                                        // countingData entries carry inCount and outCount.
                                        strSyncCloud = mediaListingTXT.txtContentJson;

                                        // The literal text "null" is treated like a missing file,
                                        // so the stored counts are scaled instead.
                                        if (strSyncCloud.IsNotNullOrEmpty() && strSyncCloud != "null" && !(@CounterHealthCheckDetail?.UsageType ?? "").ToLower().Contains("queue"))
                                        {
                                            var tmpVSTVM = (VideoScheduleTXTViewModel)
                                                        JsonConvert.DeserializeObject(strSyncCloud, typeof(VideoScheduleTXTViewModel));


                                            // Totals every entry; e.g. entries of (in 3, out 1)
                                            // and (in 4, out 2) give 7 in and 3 out.
                                            for (int i = 0; i < tmpVSTVM.countingData.Count(); i++)
                                            {
                                                tmpInSystemCount += tmpVSTVM.countingData[i].inCount;
                                                tmpOutSystemCount += tmpVSTVM.countingData[i].outCount;
                                            }

                                            // With factor 0 the stored count is kept as is;
                                            // otherwise the file total is scaled and floored, e.g.
                                            // 7 in at 1.5 gives 10.5, stored as 10.
                                            // Convert.ToInt16 throws above 32767, which lands in
                                            // the catch below.
                                            item.FFVideoSchedule.SystemCountIn = model.ffcamera.CameraScalingFactor == 0 ? Convert.ToInt16(item.FFVideoSchedule.SystemCountIn) : Convert.ToInt16(Math.Floor(tmpInSystemCount * model.ffcamera.CameraScalingFactor));
                                            item.FFVideoSchedule.SystemCountOut = model.ffcamera.CameraScalingFactor == 0 ? Convert.ToInt16(item.FFVideoSchedule.SystemCountOut) : Convert.ToInt16(Math.Floor(tmpOutSystemCount * model.ffcamera.CameraScalingFactor));
                                        }
                                        else
                                        { 
                                        // Same scaling applied to the stored counts when there is
                                        // no usable counting data or the counter is a queue
                                        // counter; e.g. 9 at 0.5 becomes 4.
                                        item.FFVideoSchedule.SystemCountIn = model.ffcamera.CameraScalingFactor == 0 ? Convert.ToInt16(item.FFVideoSchedule.SystemCountIn) : Convert.ToInt16(Math.Floor(item.FFVideoSchedule.SystemCountIn * model.ffcamera.CameraScalingFactor));
                                        item.FFVideoSchedule.SystemCountOut = model.ffcamera.CameraScalingFactor == 0 ? Convert.ToInt16(item.FFVideoSchedule.SystemCountOut) : Convert.ToInt16(Math.Floor(item.FFVideoSchedule.SystemCountOut * model.ffcamera.CameraScalingFactor));
                                        }
                                        // Added only after scaling, so zip files and empty names
                                        // never reach this list and keep their manual counts
                                        // unscaled later.
                                        scaledVideos.Add(item.FFVideoSchedule);

                                        // When the media file was found, FileName is rewritten for
                                        // the view to its domain plus file name, or to the media
                                        // path when no file name came back.
                                        if (mediaListingTXT.mediaExist)
                                        {
                                            item.FFVideoSchedule.FileName = mediaListingTXT.mediaLocatedDomain + "/" + mediaListingTXT.fileName;

                                            if (mediaListingTXT.fileName.IsNullOrEmpty())
                                            {
                                                item.FFVideoSchedule.FileName = mediaListingTXT.mediaPath;
                                            }
                                        }
                                    }
                                }
                                // Literal backslash-n sequences are stripped from the JSON before
                                // it goes to the view. A null strSyncCloud throws here and the
                                // catch fills the slot.
                                ViewBag.data[tmpCount] = strSyncCloud.Replace("\\n", "");
                                // An empty or null file name gives just ".txt".
                                ViewBag.name[tmpCount] = tmpCountingData+".txt";
                            }

                            catch
                            {
                                // A failure on one video leaves an empty JSON object and no name
                                // in its slot, and the loop moves on.
                                ViewBag.data[tmpCount] = "{}";
                                ViewBag.name[tmpCount] = "";
                            }
                            // Advanced after both the normal and the catch path, so each video
                            // keeps its own slot.
                            tmpCount++;
                        }

                        #region Check Camera Type to display 3D Camera
                        try
                        {
                            // Reports with this ID, newest first, so the camera of the latest one
                            // decides the 3D flag.
                            var tmpVR = ffVerificationStudyReportService.GetVerificationStudyReports(e => e.ID == VerifyStudyReportId).OrderByDescending(o=>o.Timestamp).ToList();

                            //Ordered by latest timestamp, in case a video belongs to multiple studies
                            if (tmpVR.Count != 0)
                            {
                                var TmpFFCameraID = tmpVR.First().FFCameraId;
                                // True only when the camera type contains "3DPi"; a missing camera
                                // or type throws and is3D stays false.
                                ViewBag.is3D = ffCameraService.GetCamera(w => w.ID == TmpFFCameraID).CounterCameraType.Contains("3DPi") ? true : false;
                            }
                        }
                        catch (Exception exp)
                        {
                        }
                        #endregion

                        try
                        {
                            // The blinking line is shown only when the camera's data adjustment is
                            // zero; a missing camera setting throws and hides it.
                            if (model.ffcamera.CameraSetting.DataAdjustment != 0 )
                                ViewBag.blinkingLine = false;
                            else
                                ViewBag.blinkingLine = true;
                        }
                        catch (Exception e)
                        {
                            ViewBag.blinkingLine = false;
                        }
                    }
                    catch (Exception e)
                    {

                        // Errors outside the per-video catch are logged and the page is still
                        // built from whatever counts were set so far.
                        Utility.WriteExceptionLog(e);
                    }

                    // New Code for Summary StudyReport begin
                    if (model.ffcamera != null)
                    {
                        var tempCompany = model.ffcamera.CompanyCode;
                        // Admin users of the camera's company; the first five of their addresses
                        // are joined with ";" into model.Email.
                        IEnumerable<Models.User> tmpUser = userService.GetMany(w => w.UserRole == "admin" && w.CompanyCode == tempCompany);
                        string EmailString = string.Join(";", tmpUser.Select(s => s.Email).Take<string>(5).ToArray());
                        // Fetched again by serial; "-" stands in for the company name when no
                        // record matches, and UsageType falls back to an empty string.
                        var CounterHealthCheckDetail = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == model.ffcamera.Serial);
                        model.CompanyName = CounterHealthCheckDetail != null ? CounterHealthCheckDetail.CompanyName : "-";
                        model.Email = EmailString;
                        ViewBag.UsageType = CounterHealthCheckDetail != null ? CounterHealthCheckDetail.UsageType ?? "" : "";

                        var DetailVideoList = model.VerificationStudyReportVideo;
                        // The stored accuracies are captured as text before they are recomputed,
                        // so they can be found and replaced in the summary. A stored value of 100
                        // is matched as "100" rather than decimal text such as "100.00".
                        string OverAllIN = model.ffverificationstudyreport.OverallAccuracyIn == 100 ? "100" : model.ffverificationstudyreport.OverallAccuracyIn.ToString();
                        string OverAllOut = model.ffverificationstudyreport.OverallAccuracyOut == 100 ? "100" : model.ffverificationstudyreport.OverallAccuracyOut.ToString();

                        // A zero factor becomes 1 here, so manual counts of scaled videos stay
                        // unchanged in that case, matching system counts that were left as stored.
                        model.ffcamera.CameraScalingFactor = model.ffcamera.CameraScalingFactor == 0 ? 1 : model.ffcamera.CameraScalingFactor;
                        // Manual counts are scaled and floored like the system counts, so both
                        // sides are compared at the same scale; videos whose system counts were
                        // not scaled (zip, no file, read error) keep their manual counts. For
                        // example, 37 * 0.5 = 18.5 becomes 18. Convert.ToInt16 throws above 32767.
                        var scaledReportVideos = model.VerificationStudyReportVideo.Where(e => scaledVideos.Contains(e.FFVideoSchedule)).ToList();
                        scaledReportVideos.ForEach(e => e.FFVideoSchedule.ManualCountIn = Convert.ToInt16(Math.Floor(e.FFVideoSchedule.ManualCountIn * model.ffcamera.CameraScalingFactor)));
                        scaledReportVideos.ForEach(e => e.FFVideoSchedule.ManualCountOut = Convert.ToInt16(Math.Floor(e.FFVideoSchedule.ManualCountOut * model.ffcamera.CameraScalingFactor)));

                        // Sums over all videos, scaled or not: manual totals and absolute
                        // manual-versus-system differences, kept separately for in and out.
                        double tmpIn = 0;
                        double tmpError = 0;
                        double tmpOut = 0;
                        double tmpOutError = 0;
                        foreach (var i in model.VerificationStudyReportVideo)
                        {

                            tmpIn += i.FFVideoSchedule.ManualCountIn;
                            tmpOut += i.FFVideoSchedule.ManualCountOut;
                            tmpError += Math.Abs(i.FFVideoSchedule.ManualCountIn - i.FFVideoSchedule.SystemCountIn);
                            tmpOutError += Math.Abs(i.FFVideoSchedule.ManualCountOut - i.FFVideoSchedule.SystemCountOut);
                        }

                        // Accuracy is 100 times one minus total error over total manual count,
                        // rounded to two places; e.g. 200 manual in with 6 total error gives (1 -
                        // 0.03) * 100 = 97. A zero manual total gives 0, and errors above the
                        // manual total give a negative value.
                        model.ffverificationstudyreport.OverallAccuracyIn = tmpIn != 0 ? (decimal)Math.Round(((1 - (tmpError / tmpIn)) * 100), 2) : 0;
                        model.ffverificationstudyreport.OverallAccuracyOut = tmpOut != 0 ? (decimal)Math.Round(((1 - (tmpOutError / tmpOut)) * 100), 2) : 0;

                        // Summary is split as in-part;out-part. With two or more parts the old in
                        // figure is replaced in the first and the old out figure in the second,
                        // and parts after the second are dropped; otherwise the text is kept
                        // whole.
                        string[] Summary = model.ffverificationstudyreport.Summary.Split(';');
                        if (Summary.Length > 1)
                        {
                            model.ffverificationstudyreport.Summary = Summary[0].Replace(OverAllIN, model.ffverificationstudyreport.OverallAccuracyIn.ToString()) + ";" + Summary[1].Replace(OverAllOut, model.ffverificationstudyreport.OverallAccuracyOut.ToString());
                        }
                        else
                        {
                            model.ffverificationstudyreport.Summary = Summary[0];
                        }

                        // Generate Summary PDF
                        GeneratePdf(model, sendReport);

                        // Reached after GeneratePdf has received the recomputed counts, accuracies
                        // and summary; the view gets the same model.
                        return View(model);
                    }
                    else
                    {
                        return View();
                    }
                    // New Code for Summary StudyReport end
                }

            }
            catch (Exception e)
            {
                // Any exception that escapes the inner handlers is logged and the view is returned
                // with no model.
                Utility.WriteExceptionLog(e);
                return View();
            }
        }

        #endregion 
        #endregion
    }
}
