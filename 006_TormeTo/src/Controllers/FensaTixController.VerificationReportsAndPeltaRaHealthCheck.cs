/*
 * Serves the MVC pages and JSON endpoints for footfall camera verification and health checks: it
 * builds report pages from video schedules, saves each verified schedule's counts and remarks,
 * rolls the completed schedules of a camera into a verification report, and deletes study reports
 * and schedules. Most GET pages copy the MenuId and indexlist query values into
 * Session["droplistnum"] and Session["indexlist"], and the delete actions later read them back so
 * their redirects return to the same menu position. The order of use matters: SaveReport marks a
 * schedule Complete, and SaveReport2 only aggregates schedules already in that state. All data
 * access goes through the injected camera, schedule, study report and composite services.
 */
using AutoMapper;
using MongoDB.Driver.Linq;
using Newtonsoft.Json;
using Quartz;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using SimpleInjector;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Web.UI;
using Telerik.Reporting.Processing;
using System.IO.Compression;
using PagedList;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        public ActionResult CreateReport(string id,string cameraName)
        {
            // Keeps the menu position from the query string so later actions that have no query
            // string, such as the delete actions, can redirect back to it.
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            // The camera is matched on both branch name (passed as id) and camera name; its ID
            // then selects the schedules that the composite service prepares for the report.
            FFCamera cm = ffCompositeService.GetCamera(w => w.BranchName == id && w.CameraName == cameraName);
            CreateReportViewModel model = new CreateReportViewModel();
            model.Camera = Mapper.Map<FFCameraViewModel>(cm);
            model.VideoSchedules = Mapper.Map<List<FFVideoScheduleCreateReportViewModel>>(ffCompositeService.CreateReport(cm.ID));
            return View(model);
        }
        // POST: CreateReport
        [HttpPost]
        public ActionResult CreateReport(int? page)
        {   
            // Loads every video schedule and builds one group per camera for the paged overview.
            List<FFVideoSchedule> ffVSList = new List<FFVideoSchedule>();
            ffVSList = ffCompositeService.GetVideoSchedule();
            // Sorting by branch name before grouping makes the groups come out in branch order,
            // because LINQ GroupBy keeps the order in which each key first appears.
            var ffvs = ffVSList.OrderBy(e => e.FFCamera.BranchName)
                                        .GroupBy(e => e.FFCameraId)
                                        .Select(g => new Group<long, FFVideoSchedule>
                                        {
                                            Key = g.Key,
                                            Values = g
                                        });
            
            // Six camera groups per page, with page 1 when none is given; for example 14 cameras
            // give pages of 6, 6 and 2 groups.
            int defaultpage = 6;
            return View(ffvs.ToPagedList(page ?? 1, defaultpage));
        }

        /// <summary>
        /// Marks a single schedule, the one whose ID is the first entry of arrid, as Complete and
        /// Verified, and stores its manual counts, adjusted system counts, accuracies and overall
        /// comment. It then inserts the log remarks carried in the passmodel JSON.
        /// </summary>
        [HttpPost]
        public JsonResult SaveReport(string passmodel, string ffcameraid, String numoflog, String aIn, string aOut, int mIn, int mOut, int sIn, int sOut, List<String> arrid, string createdby, string summarymsg, string companycode, string commentOverall)
        {
            FFCamera ffcamera = ffCameraService.GetCameraById(long.Parse(ffcameraid));
            // DataAdjustment is a multiplier for the system counts, and a value of 0 means the raw
            // counts are kept.
            double dataAdjustment = ffcamera.CameraSetting.DataAdjustment;
            long fcamid = Convert.ToInt64(ffcameraid);
            long verify = Convert.ToInt64(arrid.First());
            FFVideoSchedule verifyVs = ffVideoScheduleService.GetVideoSchedule(v => v.ID == verify);
            verifyVs.Status = (int)Enums.BranchCamStatus.Complete;
            verifyVs.ManualCountIn = mIn;
            verifyVs.ManualCountOut = mOut;
            // With an adjustment of 0.95 and sIn of 103, the stored count is Floor(97.85), which
            // is 97; flooring always rounds the scaled count down.
            if (dataAdjustment != 0)
            {
                verifyVs.SystemCountIn = (int)Math.Floor(sIn * dataAdjustment);
                verifyVs.SystemCountOut = (int)Math.Floor(sOut * dataAdjustment);
            }
            else
            {
                verifyVs.SystemCountIn = sIn;
                verifyVs.SystemCountOut = sOut;

            }
            verifyVs.OverallComment = commentOverall;
            // The accuracy arrives as display text such as "97.5%", so the percent sign is removed
            // before parsing, which stores 97.5.
            verifyVs.AccuracyIn = decimal.Parse(aIn.Replace("%", ""));
            verifyVs.AccuracyOut = decimal.Parse(aOut.Replace("%", ""));
            verifyVs.SBStatus = (int)Enums.VerificationStatus.Verified;
            ffVideoScheduleService.UpdateVideoSchedule(verifyVs);

            // passmodel holds parallel arrays (insert_id, insert_time, insert_in, insert_out,
            // insert_remark) that are read with the same index, so each array must have at least
            // as many entries as insert_id.
            FFVideoSchduleLogRemarksViewModel data = JsonConvert.DeserializeObject<FFVideoSchduleLogRemarksViewModel>(passmodel);

            // Adds one remark row per entry in insert_id; an empty array adds none.
            for (int i = 0; i < data.insert_id.Count(); i++)
            {
                FFVideoScheduleLogRemark actremark = new FFVideoScheduleLogRemark();
                actremark.FFVideoScheduleId = Convert.ToInt64(data.insert_id[i]);
                actremark.LogRemarkDateTime = Convert.ToDateTime(data.insert_time[i]);
                actremark.CountIn = Convert.ToInt32(data.insert_in[i]);
                actremark.CountOut = Convert.ToInt32(data.insert_out[i]);
                actremark.Remark = data.insert_remark[i];
                ffVideoScheduleLogRemarkService.Add(actremark);
            }

            return new JsonResult { Data = "OK", JsonRequestBehavior = JsonRequestBehavior.AllowGet };

        }

        /// <summary>
        /// Aggregates every Complete schedule for the named camera into one verification report
        /// with an overall accuracy message, saves it, and redirects to the verifying-video page
        /// for that report.
        /// </summary>
        public ActionResult SaveReport2(string ffcameraName,string MenuId,string indexlist)
        {
            // Only schedules that SaveReport has already set to Complete count toward the report.
            IEnumerable<FFVideoSchedule> temp = ffVideoScheduleService.GetVideoScheduleByName(ffcameraName).Where(f => f.Status == (int)BranchCamStatus.Complete);
            // The camera ID is taken from the first completed schedule, and First throws when no
            // schedule is complete.
            long ffcameraid = temp.First().FFCameraId;
            string companycode = MyHelper.CompanyCode;
            string createdby = MyHelper.UserName;
            List<String> arrid = new List<string>();
            decimal aIn = new decimal(); decimal aOut = new decimal(); 
            int length = 0;
            int mIn = 0; int mOut = 0; int sIn = 0; int sOut = 0; int totalMIn = 0; int totalMOut = 0; int totalDiffIn = 0; int totalDiffOut = 0;
            String summarymsg = "";
            foreach (var ff in temp)
            {
                // Inserting at the running count appends, so arrid keeps the schedules in
                // enumeration order.
                arrid.Insert(length, ff.ID.ToString());
                length++;
                aIn += ff.AccuracyIn;
                aOut += ff.AccuracyOut;
                sIn += ff.SystemCountIn;
                sOut += ff.SystemCountOut;
                totalMIn += ff.ManualCountIn;
                totalMOut += ff.ManualCountOut;
                // Absolute differences are summed so that over-counts and under-counts cannot
                // cancel each other out.
                totalDiffIn += Math.Abs(ff.SystemCountIn - ff.ManualCountIn);
                totalDiffOut += Math.Abs(ff.SystemCountOut - ff.ManualCountOut);
            }
            try
            {
                // Accuracy is 100 times (1 minus total difference over total manual count); a
                // difference of 6 over 200 manual entries gives 97. If either manual total is 0,
                // decimal division throws and both accuracies become 0, even when the other side
                // could have been computed.
                aIn = (1 - ((decimal)totalDiffIn / (decimal)totalMIn)) * 100;
                aOut = (1 - ((decimal)totalDiffOut / (decimal)totalMOut)) * 100;
            }
            catch(DivideByZeroException)
            {
                aIn = 0;
                aOut = 0;
            }
            FFCamera cam = new FFCamera();
            cam = ffCompositeService.GetCamera(m => m.ID == ffcameraid);

            SaveReportViewModel result = new SaveReportViewModel();
            // "0.##" prints at most two decimals, so 97.456 becomes "97.46" and 97 becomes "97".
            String vreportMessge = "Regarding the new installation of the footfall counter at the (" + cam.CompanySerial + ")" + cam.CameraName + " store, we’ve performed a verification study. " +
            "The system has achieved an overall accuracy of " + aIn.ToString("0.##") + "% with a sample size of " + totalMIn + " persons coming in; accuracy of "
            + aOut.ToString("0.##") + "% with a sample size of " + totalMOut + " persons going out. Therefore, we are happy to assure that the count figures are accurate." +
            "\n";
            cam = null;
            result.Valid = true;
            // The server timestamp is sent to SaveReport together with the report data.
            long requestIdAndSubmissionAt = Utility.GetServerTimestamp(0);
            // SaveReport receives every numeric value as text, the ID list and the built message,
            // and returns the new report's ID for the redirect.
            result.ReportId = ffCompositeService.SaveReport(ffcameraid.ToString(), length.ToString(), aIn.ToString("0.##"), aOut.ToString("0.##"), totalMIn.ToString(), totalMOut.ToString(), arrid, createdby, vreportMessge, companycode, 0, 0, summarymsg,requestIdAndSubmissionAt,null);

            // Sends the new report ID, camera ID and the caller's menu values to the
            // verifying-video page.
            return RedirectToAction("VerifiyingVideo", "Fensatix", new
            {
                Fname = ffcameraName,
                RId = result.ReportId.ToString(),
                FCid = ffcameraid,
                MenuId = MenuId,
                indexlist = indexlist
            });
        }

        /// <summary>
        /// Delegates creation of the summary report to the composite service and returns its status
        /// and the new report ID, which comes back through the out parameter.
        /// </summary>
        [HttpPost]
        public JsonResult SaveReport3(VerificationReportViewModel data)
        {
            long reportid;
            Enums.Status result = ffCompositeService.CreateVerificationSummaryReport(data, out reportid);
            string verificationreportpath = RCCPPATH + "Fensatix" +  "\\" + MyHelper.UserName + "\\";
            var value = new
            {
                Status = result,
                reportid = reportid,
            };
            return new JsonResult { Data = value, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Deletes a verification study report together with its video rows and resets the camera's
        /// video statuses, all inside one ReadCommitted transaction.
        /// </summary>
        public ActionResult DeleteVerifyStudyReport0(FFVerificationStudyReportViewModel model)
        {
            string MenuId = Session["droplistnum"] as string;
            string indexlist = Session["indexlist"] as string;
            // The TransactionScope makes the deletes and the status reset commit only when
            // Complete is reached; otherwise they roll back together.
            using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                try
                {
                    string name1 = model.ffverificationstudyreport.FFCamera.CameraName;
                    FFVerificationStudyReportViewModel ffVerificationStudyReportViewModel = new FFVerificationStudyReportViewModel();
                    // The service returns the report's video rows, and the loop then deletes the
                    // rows that belong to this report.
                    ffVerificationStudyReportViewModel.VerificationStudyReportVideo = ffVideoStudyReportVideoService.DeleteVerifyStudyReport(model);
                    foreach (FFVerificationStudyReportVideo rowitem in ffVerificationStudyReportViewModel.VerificationStudyReportVideo)
                    {
                        ffVideoStudyReportVideoService.DeleteAction(h => h.FFVerificationStudyReportId == model.ffverificationstudyreport.ID);
                    }
                    // The report record is removed after its video rows, so the children go before
                    // the parent.
                    ffVideoStudyReportService.DeleteAction(h => h.ID == model.ffverificationstudyreport.ID);
                    ffCompositeService.UpdateAllVideoStatusToDefault(model.ffverificationstudyreport.FFCameraId);
                    // The scope has to be completed before the redirect, or disposing it at the
                    // end of the using block rolls everything back.
                    scope.Complete();
                    return RedirectToAction("VerifiyingVideo", "FensaTix", new { Fname = name1, MenuId = MenuId, indexlist= indexlist,reportid = model.ffcamera.ID });
                }
                catch (Exception e)
                {
                    // On any exception the scope is disposed without completion, which rolls back
                    // the transaction, and the action returns null rather than a redirect.
                    scope.Dispose();
                    return null;
                }
            }
        }
        // GET: DeleteVerifyStudyReport
        public ActionResult DeleteVerifyStudyReport(int verificationStudyReportID, int verificationFFCameraID)
        {
            string MenuId = Session["droplistnum"] as string;
            string indexlist = Session["indexlist"] as string;
            using (var scope = new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                try
                {
                    FFCamera ffCamera = ffCameraService.GetCamera(w => w.ID == verificationFFCameraID);
                    string name1 = ffCamera.CameraName;

                    List<FFVerificationStudyReportVideo> VerificationStudyReportVideos = ffVideoStudyReportVideoService.GetVerificationStudyReportVideos(w => w.FFVerificationStudyReportId == verificationStudyReportID).ToList();
                    ffVideoStudyReportVideoService.DeleteVerificationStudyReportVideos(VerificationStudyReportVideos);
                    ffCompositeService.UpdateAllVideoStatusToDefault(verificationFFCameraID);
                    scope.Complete();
                   
                    // The camera ID is passed under the reportid route key.
                    return RedirectToAction("VerifiyingVideo", "FensaTix", new { Fname = name1, MenuId = MenuId, indexlist = indexlist, reportid = verificationFFCameraID });
                }
                catch (Exception e)
                {
                    scope.Dispose();
                    return null;

                }
            }
        }

        /// <summary>
        /// When the schedule is in Verifying state, its study-report video links, every study
        /// report of the camera and the schedule itself are deleted, and then the camera's statuses
        /// are reset. Any other state deletes only the schedule.
        /// </summary>
        [HttpGet]
        public ActionResult DeleteVerifyingVideo(int id, string name, long cameraId, int status, string companycode)
        {
            string MenuId = Session["droplistnum"] as string;
            string indexlist = Session["indexlist"] as string;
            if (status == (int)VerificationStatus.Verifying)
            {
                ffVideoStudyReportVideoService.DeleteAction(s => s.FFVideoScheduleId == id);
                ffVideoStudyReportService.DeleteAction(h => h.FFCameraId == cameraId);
                ffVideoScheduleService.DeleteAction(v => v.ID == id);
                ffCompositeService.UpdateAllVideoStatusToDefault(cameraId);
            }
            else
            {
                ffVideoScheduleService.DeleteAction(v => v.ID == id);
            }
            // status -1 is sent to the verifying-video page together with the camera identity and
            // the saved menu values.
            return RedirectToAction("VerifiyingVideo", "FensaTix", new { cameraId = cameraId, name = name, companycode = companycode, status = -1, MenuId = MenuId, indexlist = indexlist });
        }

        /// <summary>
        /// Deletes all schedules whose IDs appear in the posted list. IDs with no match are
        /// ignored, and the bulk delete runs only when at least one schedule is found.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteMultipleVerifyingVideo(FFVideoScheduleIDList i = null)
        {
            bool result = false;
            string message = "";
            var json = new object();
            List<FFVideoSchedule> ffVideoschedule = new List<FFVideoSchedule>();
            try
            {
                // A null argument makes i.ids throw, which the catch turns into a false result
                // carrying the exception message.
                ffVideoschedule = ffVideoScheduleService.GetVideoScheduleList(w => i.ids.Contains(w.ID)).ToList();
                if (ffVideoschedule.Count > 0)
                {
                    ffVideoScheduleService.DeleteVideoScheduleBulk(ffVideoschedule);
                }

                result = true;
                // A successful response carries only result, while a failure also carries message,
                // so clients must handle both shapes.
                json = new { result = result };
            }
            catch (Exception e)
            {
                message = e.Message;
                json = new { result = result, message = message };
            }
            var j = new JsonResult { Data = json, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            return j;
        }

        public ActionResult PeltaRaHealthCheckReport(string MenuId)
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            // Renders the lighter camera health-check list supplied by the composite service.
            List<CameraHealthCheckVM> cameraHealthCheckVMs = ffCompositeService.GetCameraHealthChecksLite();
            return View(cameraHealthCheckVMs);
        }

        [HttpPost]
        [ActionName(nameof(UpdateHealthCheckUserRemarks))]
        public JsonResult UpdateHealthCheckUserRemarks([System.Web.Http.FromBody] UpdateCameraHCRemarksVM remarks)
        {
            // Returns the service status wrapped in an object with a result property.
            Status result = ffCompositeService.UpdateHealthCheckUserRemarks(remarks);
            var temp = new { result = result };
            return new JsonResult { Data = temp, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpPost]
        [ActionName(nameof(UpdateStatisticComment))]
        public JsonResult UpdateStatisticComment(StatisticComment remarks)
        {
            // Unlike UpdateHealthCheckUserRemarks, this returns the status value directly, without
            // a wrapper object.
            Status result = ffCompositeService.UpdateStatisticComment(remarks);
            return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }


        [HttpGet]
        public ActionResult PeltaRaHealthCheckReportDetail(long cameraId)
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            HealthCheckVM healthCheckVM = new HealthCheckVM();
            // When no camera has this ID, the view receives an empty HealthCheckVM instead of an
            // error.
            FFCamera camera = ffCameraService.GetCamera(c => c.ID == cameraId);
            if (camera != null)
            {
                healthCheckVM = ffCompositeService.GetCameraHealthCheckDetails(camera);
            }
            return View(healthCheckVM);
        }

        [HttpGet]
        public ActionResult BranchHealthCheck(long? branchId, string branchCode, string MenuId)
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            List<BranchCameraHealthCheckViewModel> branchHealthChecks = new List<BranchCameraHealthCheckViewModel>();

            // A missing branchId becomes 0 and a null or empty branchCode becomes "", so the
            // service always receives non-null filter values.
            if (!branchId.HasValue)
            {
                branchId = 0;
            }
            if (String.IsNullOrEmpty(branchCode))
            {
                branchCode = "";
            }

            branchHealthChecks = ffCompositeService.GetBranchCamerasHC(branchId, branchCode);

            return View(branchHealthChecks);
        }

        public ActionResult PeltaRaSettings(string MenuId)
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            List<FFCamera> ffCameras = new List<FFCamera>();
            // The camera list depends on the role: superadmin sees every camera, demo sees only a
            // fixed set of six camera IDs, and any other role sees the cameras of its own company
            // code.
            if (MyHelper.Role == "superadmin")
                ffCameras = ffCompositeService.GetAllCameras();
            else if (MyHelper.Role == "demo")
            {
                List<long> ids = new List<long>();
                ids.Add(303);
                ids.Add(410);
                ids.Add(397);
                ids.Add(398);
                ids.Add(395);
                ids.Add(407);
                ffCameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
            }
            else
                ffCameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode);
            return View(ffCameras);
        }

        public ActionResult FFBranches(string MenuId)
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            List<BranchInfoViewModel> brsm = null;
            // Loads the branch list with the number of counters in each branch.
            brsm = ffCompositeService.GetBranchListWithCounterCount();
            return View(brsm);
        }

        [HttpGet]
        public ActionResult DownloadVideo(long id)
        {
            // Looks up the schedule by ID and serves its recording as an .mp4 from the
            // app-relative Fensatix folder.
            FFVideoSchedule videoSchedule = ffVideoScheduleService.GetVideoSchedule(v => v.ID == id);
            string fullname = @"~/Fensatix/" + videoSchedule.FileName + ".mp4";
            // The content type application/force-download makes browsers save the file under the
            // schedule's file name instead of playing it.
            return File(fullname, "application/force-download", videoSchedule.FileName + ".mp4");
        }

        [HttpGet]
        public ActionResult PeltaRaSetCamParameter(string id, string cameraName, string MenuId,long cameraid)
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];


            // The camera is loaded by cameraid, and only its recordings of the Counting video type
            // are shown for parameter tuning.
            FFCamera cm = ffCameraService.GetCameraById(cameraid);
            List<FFVideoSchedule> vl = ffCompositeService.GetVideoScheduleRecordingById(cm.ID,(int) HCVideoType.Counting);
            FFCameraSettingSimulatorViewModel model = new FFCameraSettingSimulatorViewModel();
            // A camera with no simulator settings is given a copy of its live settings, so the
            // simulator starts from the current values; this assignment is not saved within this
            // action.
            if (cm.CameraSimulatorSetting == null)
                cm.CameraSimulatorSetting = Mapper.Map<FFCameraSimulatorSetting>(cm.CameraSetting);
            model.Camera = Mapper.Map<FFCameraViewModel>(cm);
            model.Setting = Mapper.Map<FFCameraSettingViewModel>(cm.CameraSimulatorSetting);
            model.VideoSchedules = Mapper.Map<List<FFVideoScheduleViewModel>>(vl);
            return View(model);
        }
    }
}
