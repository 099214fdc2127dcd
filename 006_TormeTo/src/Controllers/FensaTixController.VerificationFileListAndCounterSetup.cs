/*
 * Serves a counter's verification file list as JSON, books a camera recording slot when it does
 * not clash with that camera's scheduled slots, and builds the setup pages for a new counter and a
 * branch's operating hours. All actions work through the controller's service fields. The two
 * setup pages first copy the MenuId and indexlist query values into Session. Branch access is
 * checked before a schedule is written, and the counter page only looks up cameras in branches
 * returned by AccessibleBranches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using AutoMapper;
using System.Linq.Expressions;
using TormeTo.Services.CompositeService;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpGet]
        [ActionName("GetCounterVerificationFileList")]
        public async System.Threading.Tasks.Task<JsonResult> GetCounterVerificationFileList(string s)
        {

            // The response is created before the call, so if it throws, the client still gets an
            // object whose ErrorMessage holds the processed exception details.
            GetCounterVerificationFilesResponse result = new GetCounterVerificationFilesResponse();
            try { result = await ffVideoScheduleService.GetCounterVerificationFileList(s); }
            catch (Exception e) { result.ErrorMessage += TormeTo.Helper.Utility.ProcessExceptionDetails(e); }
            // AllowGet is needed because MVC refuses JSON responses to GET requests by default.
            var jsonResult = new JsonResult
            {
                Data = result,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return jsonResult;
        }

        [HttpPost]
        public ActionResult VerifiyingVideo2(long cameraId,string company, string name, int status, DateTime scheduleDateTime, int strDuration)
        {
            // The requested window ends Duration minutes after its start, e.g. 10:00 plus 30 gives
            // 10:30.
            DateTime dtScheduleEnd = scheduleDateTime.AddMinutes(strDuration);

            bool scheduleOverlapped = false;
            // Only this camera's slots with status 1 are checked for clashes.
            List<FFVideoSchedule> scheduledItem = ffVideoScheduleService.GetVideoScheduleList(w => w.FFCameraId == cameraId && w.Status == 1).ToList(); // status=1 for scheduled

            foreach (FFVideoSchedule user in scheduledItem)
            {
                DateTime dt1start = user.ScheduleDateTime;
                DateTime dt1End = user.ScheduleDateTime.AddMinutes(user.Duration);
                // Overlap test. Existing 10:00–10:30 against requested 10:15–10:45 matches the
                // first clause, and requested 09:50–10:30 matches the third. Requested 10:30–11:00
                // only touches the existing slot, so every clause is false and it is allowed.
                if ((scheduleDateTime >= dt1start && scheduleDateTime < dt1End)
                    || ((dtScheduleEnd > dt1start) && (dtScheduleEnd < dt1End))
                    || ((dt1start >= scheduleDateTime) && (dt1start < dtScheduleEnd))
                    || ((dt1End > scheduleDateTime) && (dt1End < dtScheduleEnd))
                   )
                {
                    scheduleOverlapped = true;
                    // One clash is enough to reject the request.
                    break;
                }
            }

            if (!scheduleOverlapped)
            {

                FFVideoSchedule videoSchedule = new FFVideoSchedule();
                var ffCamera = ffCameraService.GetCameraById(cameraId);
                // This throws before anything is saved, so a camera in a branch the user cannot
                // access never gets a schedule.
                if (!CanAccessBranch(ffCamera.BranchId))
                {
                    throw new HttpException(403, "Branch not accessible.");
                }
                videoSchedule.FFCamera = ffCamera;

                videoSchedule.ScheduleDateTime = scheduleDateTime;
                videoSchedule.Status = status;
                videoSchedule.Duration = strDuration;
                ffVideoScheduleService.CreateVideoSchedule(videoSchedule);
                // Recording is switched on only after the schedule has been created.
                ffCamera.CameraSetting.Recording = true;
                ffCamerasettingservice.UpdateCameraSetting(ffCamera.CameraSetting);
                return new JsonResult
                {
                    Data = "OK",
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            else
            {
                // A clash is reported as a plain message with a normal response, so the client
                // must compare the data against "OK".
                return new JsonResult
                {
                    Data = "Schedule for selected time range is existed",
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }

        [HttpGet]
        public ActionResult ConfigureNewCounter(string id, string cameraName, string MenuId)
        {
            // Both Session keys are overwritten on each visit, and become null when the query
            // value is absent.
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];

            FFCounterInfoVM viewModel = new FFCounterInfoVM();
            var accessibleBranchIds = AccessibleBranches().Select(b => b.ID).ToList();
            // The id argument is matched against the branch name, not a numeric id.
            var camera = ffCompositeService.GetCamera(w => w.BranchName == id && w.CameraName == cameraName && accessibleBranchIds.Contains(w.BranchId));
            List<FFBranch> branchList = new List<FFBranch>();

            // A demo role sees the "demo" branches, a superadmin sees all branches, and every
            // other role sees its company's branches.
            if (MyHelper.Role == "demo")
                branchList = ffCompositeService.GetAllBranches("demo");
            else if (MyHelper.Role != "superadmin")
                branchList = ffCompositeService.GetAllBranches(MyHelper.CompanyCode).ToList();
            else
                branchList = ffCompositeService.GetAllBranches().ToList();

            viewModel.Camera = Mapper.Map<FFCameraViewModel>(camera);
            viewModel.BranchList = Mapper.Map<List<FFBranchViewModel>>(branchList);

            return View(viewModel);
        }

        [HttpGet]
        public ActionResult ConfigureOperatingTime(long id, string branchCode, string MenuId)
        {
            Session["droplistnum"] = Request.QueryString["MenuId"];
            Session["indexlist"] = Request.QueryString["indexlist"];
            bool isBranchExisted = true;
            FFOperatingHourVM viewWorkingDateModel = new FFOperatingHourVM();
            viewWorkingDateModel.BranchId = id;
            viewWorkingDateModel.BranchCode = branchCode;
            // An id of 0 means there is no branch yet. The code is cleared and the lookups below
            // are skipped, so ViewBag.branchCameras stays unset.
            if (id == 0)
            {
                isBranchExisted = false;
                viewWorkingDateModel.BranchCode = "";
            }
            if (isBranchExisted == true)
            {
                // The view model is passed in, and any return value is ignored.
                ffCompositeService.GetWorkingDays(id, branchCode, viewWorkingDateModel);
                var branchCameras = ffCompositeService.GetAllCamerasByBranchId(id).OrderBy(c => c.CameraName).ToList();
                ViewBag.branchCameras = branchCameras;
            }

            return View(viewWorkingDateModel);
        }

        [AllowAnonymous]
        public ActionResult InstallationGuide()
        {
            // Anonymous users are sent on to AjaxCall, which gets the page name in controllerCall.
            return RedirectToAction("AjaxCall", new { controllerCall = "InstallationGuide" });
        }

    }
}
