using System;
using System.Collections.Generic;
using System.Linq;
using Quartz;
using TormeTo.Services.SingularService;
using System.Configuration;
using log4net;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using TormeTo.Models;
using TormeTo.Services.CompositeService;

namespace TormeTo.Quartz
{
    /// <summary>
    /// Quartz does not start a second instance of this job while one is still running.
    /// </summary>
    [DisallowConcurrentExecution]
    public class AutoFWUpgradeJob : IJob
    {
        private readonly ICompanyService companyService;
        private readonly ICompanySettingService companySettingService;
        private readonly IFFCameraVersionService fFCameraVersionService;
        private readonly IFFCameraService fFCameraService;
        private readonly IFFCameraSettingService fFCameraSettingService;
        private static readonly ILog log = LogManager.GetLogger(typeof(AutoFWUpgradeJob));
        private string FensaTix = ConfigurationManager.AppSettings["FensaTix"];
        /// <summary>
        /// Read once per job instance and changed in Execute, so a missing setting stays replaced
        /// by "1" for that instance.
        /// </summary>
        private string isLocalDebug = ConfigurationManager.AppSettings["IsLocalDebug"];


        public AutoFWUpgradeJob(ICompanyService companyService,
                                IFFCameraVersionService fFCameraVersionService,
                                IFFCameraService fFCameraService,
                                ICompanySettingService companySettingService,
                                IFFCameraSettingService fFCameraSettingService)
        {
            this.companyService = companyService;
            this.fFCameraVersionService = fFCameraVersionService;
            this.fFCameraService = fFCameraService;
            this.companySettingService = companySettingService;
            this.fFCameraSettingService = fFCameraSettingService;
        }


        /// <summary>
        /// Quartz calls this Task-returning interface method. It runs the synchronous Execute to
        /// the end and then returns an already completed task, so the scheduler sees the job as
        /// done only after all work is finished.
        /// </summary>
        System.Threading.Tasks.Task IJob.Execute(IJobExecutionContext context) { Execute(context); return System.Threading.Tasks.Task.CompletedTask; }
        public void Execute(IJobExecutionContext context)
        {
            try
            {

                // A missing or empty IsLocalDebug setting is treated as "1", which makes the run
                // below do nothing.
                if (string.IsNullOrEmpty(isLocalDebug))
                {
                    isLocalDebug = "1";
                }

                if (isLocalDebug == "1")
                {

                }
                else
                {
                    // If either lookup returns null, reading Version below throws and the outer
                    // catch ends the whole run for all companies.
                    FFCameraVersion latestFirmware3D = fFCameraVersionService.GetLatest("3DPi");
                    FFCameraVersion latestFirmware2D = fFCameraVersionService.GetLatest("Pi");
                    var companies = companyService.GetCompanies();
                    // Only companies whose cameraUpdate is nonzero are considered. The value is
                    // used later as the number of cameras to flag.
                    List<CompanySetting> companySettings = companySettingService.GetMultipleCompanySetting(c => c.cameraUpdate != 0).ToList();
                    if (companySettings != null)
                        foreach (CompanySetting companysetting in companySettings)
                        {
                            List<FFCamera> OutDatedfirmware3D = new List<FFCamera>();
                            List<FFCamera> OutDatedfirmware2D = new List<FFCamera>();
                            List<FFCamera> OutDatedfirmware = new List<FFCamera>();
                            Company company = companies.Where(c => c.ID== companysetting.CompanyId).FirstOrDefault();
                            // A setting whose CompanyId matches no company is skipped, so later
                            // companies are still processed.
                            if (company == null)
                                continue;
                            // Cameras are matched to the company by CompanyCode, not by company
                            // ID.
                            List<FFCamera> companyCamera = fFCameraService.GetCameras(c => c.CompanyCode == company.CompanyCode).ToList();
                            if (companyCamera != null)
                            {
                                // 3DMax cameras are judged against the latest 3DPi firmware,
                                // because only two latest versions are fetched.
                                List<FFCamera> camera3D = companyCamera.Where(c => c.CounterCameraType == "3DPi" || c.CounterCameraType == "3DMax").ToList();
                                if (camera3D != null)
                                    if (camera3D.Count() > 0)
                                        OutDatedfirmware3D = checkCameraVersion(camera3D, latestFirmware3D.Version);
                                List<FFCamera> camera2D = companyCamera.Where(c => c.CounterCameraType == "Pi").ToList();
                                if (camera2D != null)
                                    if (camera2D.Count() > 0)
                                        OutDatedfirmware2D = checkCameraVersion(camera2D, latestFirmware2D.Version);

                                // Both outdated lists are merged, so the company's limit applies
                                // to 2D and 3D cameras together.
                                if (OutDatedfirmware3D != null)
                                    if (OutDatedfirmware3D.Count >= 1)
                                        OutDatedfirmware.AddRange(OutDatedfirmware3D);
                                if (OutDatedfirmware2D != null)
                                    if (OutDatedfirmware2D.Count >= 1)
                                        OutDatedfirmware.AddRange(OutDatedfirmware2D);
                            }
                            if (OutDatedfirmware != null)
                            {
                                // The outdated cameras with the newest heartbeat come first. For
                                // example, with cameraUpdate 3 and five outdated cameras, only the
                                // three most recently heard from are flagged. A negative limit
                                // makes Take return nothing.
                                OutDatedfirmware = OutDatedfirmware.OrderByDescending(c => c.LastHeartBeat).Take(companysetting.cameraUpdate).ToList();
                                foreach (FFCamera cameraToSeUpdateFlage in OutDatedfirmware)
                                {
                                    if (cameraToSeUpdateFlage.ID == 1626)
                                        continue;
                                    // Both flags are set and saved in a single UpdateCameraSetting
                                    // call for each camera. A camera with no CameraSetting throws
                                    // here, and the outer catch stops the rest of the run.
                                    cameraToSeUpdateFlage.CameraSetting.AutoUpdate = true;
                                    cameraToSeUpdateFlage.CameraSetting.RebootFlag = true;
                                    fFCameraSettingService.UpdateCameraSetting(cameraToSeUpdateFlage.CameraSetting);
                                }
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, so Quartz sees every run as completed.
                log.Error("Automatic firmware upgrade run failed.", ex);
            }
        }

        /// <summary>
        /// Returns the cameras whose firmware is older than cameraversion. Any camera whose version
        /// cannot be parsed is left out, and a failure to split cameraversion itself returns an
        /// empty list.
        /// </summary>
        public List<FFCamera> checkCameraVersion(List<FFCamera> cameras, string cameraversion)
        {
            List<FFCamera> OutDatedfirmware = new List<FFCamera>();
            try
            {
                // The reference version is split once and reused for every camera.
                string[] formateCameraVersion = cameraversion.Split('.');

                foreach (FFCamera cameraVersionOutDated in cameras)
                {
                    try
                    {
                    string[] outdatedVersion = cameraVersionOutDated.CameraFirmwareVersion.Split('.');
                    // Only the second and third dot segments are compared and the first is never
                    // read. A version with fewer than three segments throws here, and that camera is
                    // skipped.
                    if (Convert.ToInt32(outdatedVersion[1]) > Convert.ToInt32(formateCameraVersion[1]))
                    {
                        continue;
                    }
                    else if (Convert.ToInt32(outdatedVersion[1]) == Convert.ToInt32(formateCameraVersion[1]))
                    {
                        // The third segment is split into runs of digits and non-digits, so "12b"
                        // becomes "12" and "b". Only the leading run is parsed as a number. A
                        // segment that starts with a letter makes Convert throw, and that camera
                        // is skipped.
                        string[] outdatedVbuild = Regex.Matches(outdatedVersion[2], @"\D+|\d+")
                                      .Cast<Match>()
                                      .Select(m => m.Value).ToArray();
                        string[] cameraVbuild = Regex.Matches(formateCameraVersion[2], @"\D+|\d+")
                                      .Cast<Match>()
                                      .Select(m => m.Value).ToArray();

                        // A higher numeric build means newer firmware, so the camera is not
                        // outdated.
                        if (Convert.ToInt32(outdatedVbuild[0]) > Convert.ToInt32(cameraVbuild[0]))
                        {
                            continue;
                        }
                        else if (Convert.ToInt32(outdatedVbuild[0]) == Convert.ToInt32(cameraVbuild[0]))
                        {
                            // With equal numeric builds, the whole third segments are compared as
                            // strings. For example, with latest "1.5.12b", a camera on "1.5.12a"
                            // compares lower and is added, while "1.5.12b" itself is not.
                            if (outdatedVersion[2].CompareTo(formateCameraVersion[2]) < 0)
                            {
                                OutDatedfirmware.Add(cameraVersionOutDated);
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // The numeric build is lower, for example "1.5.9" against "1.5.12", so
                            // the camera is outdated.
                            OutDatedfirmware.Add(cameraVersionOutDated);
                        }
                    }
                    else
                    {
                        // The second segment is lower, for example "1.4.99" against "1.5.12", so
                        // the camera is outdated whatever its build.
                        OutDatedfirmware.Add(cameraVersionOutDated);
                    }
                    }
                    catch (Exception)
                    {
                        // A camera whose version string is null or cannot be parsed is dropped
                        // without affecting the rest of the list.
                        continue;
                    }

                }
                return OutDatedfirmware;
            }
            catch (Exception ex)
            {
                // Returns whatever was collected before the failure.
                return OutDatedfirmware;
            }
        }
    }


    /// <summary>
    /// Creates one verification summary report per eligible camera that has none yet, verified by
    /// "FensaTix".
    /// </summary>
    [DisallowConcurrentExecution]
    public class AutoGenerateVerificationReport : IJob
    {
        private readonly IFFCameraService ffCameraService;
        private readonly IFFVideoScheduleService ffVideoScheduleService;
        private readonly IFFVerificationStudyReportService ffVerificationStudyReportService;
        private readonly IFFCompositeService ffCompositeService;

        private string FensaTix = ConfigurationManager.AppSettings["FensaTix"];
        private string isLocalDebug = ConfigurationManager.AppSettings["IsLocalDebug"];

        public AutoGenerateVerificationReport(IFFCameraService ffCameraService,
                                              IFFVideoScheduleService ffVideoScheduleService,
                                              IFFVerificationStudyReportService ffVerificationStudyReportService,
                                              IFFCompositeService ffCompositeService)
        {
            this.ffCameraService = ffCameraService;
            this.ffVideoScheduleService = ffVideoScheduleService;
            this.ffVerificationStudyReportService = ffVerificationStudyReportService;
            this.ffCompositeService = ffCompositeService;
        }

        System.Threading.Tasks.Task IJob.Execute(IJobExecutionContext context) { Execute(context); return System.Threading.Tasks.Task.CompletedTask; }
        public void Execute(IJobExecutionContext context)
        {
            // Same rule as the firmware job: a missing setting means "1", and the run does
            // nothing. This job has no try/catch, so any exception leaves Execute.
            if (string.IsNullOrEmpty(isLocalDebug))
            {
                isLocalDebug = "1";
            }

            if (isLocalDebug == "1")
            {

            }
            else
            {
                #region[Get complete list of camera where company is not new]
                // Cameras are kept only if they have a nonzero BranchId and a CompanyCode that is
                // neither null nor "New", and their BranchCode does not contain "TestLab". Only
                // the IDs are used afterwards.
                var AllCamera = ffCameraService.GetCameras(w =>  w.BranchId != 0 && w.CompanyCode != "New" && w.CompanyCode != null && !w.BranchCode.Contains("TestLab")).Select(s => new TormeTo.ViewModel.FFCameraViewModel()
                {
                    ID = s.ID,
                    IsVerified = false
                }).ToList();
                var AllCameraID = AllCamera.Select(s => s.ID).ToList();
                #endregion

                #region[Get schedule list where valid === 4 and start status found stop for verification]
                // Status 4 is the schedule state these reports are built from.
                var AllValidSchedule = ffVideoScheduleService.GetVideoScheduleList(w => AllCameraID.Contains(w.FFCameraId) && w.Status == 4).ToList();
                #endregion

                #region[Get all videoschedule camera id list where report is submitted]
                var AllCameraIdWithIncludedInReportVideo = AllValidSchedule.Select(s => s.FFCameraId).Distinct().ToList();
                #endregion

                #region[Get camera list whos excluded report as wel]
                // Reports are grouped by camera, and only the camera ID from each group is kept.
                // FFVideoSchedule serves just as a holder for that ID, and the descending sort
                // does not change which IDs come out.
                var AllFFVerificationStudyReport = ffVerificationStudyReportService.GetVerificationStudyReports(w => AllCameraIdWithIncludedInReportVideo.Contains(w.FFCameraId)).OrderByDescending(o => o.FFCameraId).GroupBy(g => g.FFCameraId).Select(s => new TormeTo.Models.FFVideoSchedule()
                {
                    FFCameraId = s.FirstOrDefault().FFCameraId
                }).ToList();

                var AllCameraIdWithIncludedInReportVideoVerificationStudyReport = AllFFVerificationStudyReport.Select(s => s.FFCameraId).Distinct().ToList();
                #endregion

                #region[Get the difference camera list]
                // Except keeps cameras that have status-4 schedules but no report, and removes
                // duplicates. For example, if cameras 10, 11 and 12 have schedules and only 11 has
                // a report, the result is 10 and 12.
                var DifferenceCameraId = AllCameraIdWithIncludedInReportVideo.Except(AllCameraIdWithIncludedInReportVideoVerificationStudyReport).ToList();
                #endregion

                #region[Generate report]
                foreach (var cameraId in DifferenceCameraId)
                {
                    #region[Get no report included video]
                    // All status-4 schedules of the camera go into its single new report.
                    var NoReportIncludedVideoAgainstCamera = ffVideoScheduleService.GetVideoScheduleList(w => w.FFCameraId == cameraId && w.Status == 4).ToList();
                    var NoReportIncludedVideoId = NoReportIncludedVideoAgainstCamera.Select(s => s.ID).ToList();
                    #endregion

                    #region[Generate report with video id]
                    // The report covers all data and is marked as new, with "FensaTix" as the
                    // verifier.
                    TormeTo.ViewModel.VerificationReportViewModel reportViewModel = new TormeTo.ViewModel.VerificationReportViewModel();
                    reportViewModel.VideoIds = NoReportIncludedVideoId.ToArray();
                    reportViewModel.DataCriteria = "all";
                    reportViewModel.ReportType = "new";
                    reportViewModel.VerifyBy = "FensaTix";

                    long ReportId;
                    // The returned status and ReportId are not read, and the loop goes on to the
                    // next camera either way.
                    var Status = ffCompositeService.CreateVerificationSummaryReport(reportViewModel, out ReportId);
                    #endregion
                }
                #endregion
            }
        }
    }


    /// <summary>
    /// Like the other jobs, this reads the settings, but neither branch of Execute takes any
    /// action.
    /// </summary>
    [DisallowConcurrentExecution]
    public class AutoPatch2D : IJob
    {
        private string FensaTix = ConfigurationManager.AppSettings["FensaTix"];
        private string isLocalDebug = ConfigurationManager.AppSettings["IsLocalDebug"];

        public AutoPatch2D()
        {
        }

        System.Threading.Tasks.Task IJob.Execute(IJobExecutionContext context) { Execute(context); return System.Threading.Tasks.Task.CompletedTask; }
        public void Execute(IJobExecutionContext context)
        {
            if (string.IsNullOrEmpty(isLocalDebug))
            {
                isLocalDebug = "1";
            }

            if (isLocalDebug == "1")
            {

            }
            else
            {
            }
        }
    }

    /// <summary>
    /// This class has no DisallowConcurrentExecution attribute, so Quartz may start a run while an
    /// earlier one is still going.
    /// </summary>
    public class lineSettingTunedNotifications : IJob
    {
        private string FensaTix = ConfigurationManager.AppSettings["FensaTix"];
        private string isLocalDebug = ConfigurationManager.AppSettings["IsLocalDebug"];

        public lineSettingTunedNotifications()
        {
        }

        System.Threading.Tasks.Task IJob.Execute(IJobExecutionContext context) { Execute(context); return System.Threading.Tasks.Task.CompletedTask; }
        public void Execute(IJobExecutionContext context)
        {
            if (string.IsNullOrEmpty(isLocalDebug))
            {
                isLocalDebug = "1";
            }
            if (isLocalDebug == "1")
            {

            }
            else
            {
                // Creates or truncates a file under the FensaTix folder and closes it at once. The
                // writer is only passed as the output of the fake response below.
                TextWriter textWriter = new StreamWriter(FensaTix + "\\abcde.txt");
                textWriter.Close();
                // The job thread has no web request, so HttpContext.Current is given a new context
                // before controller code runs. Its response wraps the writer that was closed
                // above.
                HttpContext.Current = new HttpContext(new HttpRequest("", "http://counter-portal.example", ""), new HttpResponse(textWriter));
                // The controller is resolved through MVC's dependency resolver, not with new, so
                // it gets the same dependencies a web request would.
                Controllers.ActionController controller2 = System.Web.Mvc.DependencyResolver.Current.GetService<TormeTo.Controllers.ActionController>();
                controller2.LineSettingTunedMod();
            }
        }
    }

    /// <summary>
    /// Follows the same pattern as lineSettingTunedNotifications but calls
    /// checkUnownedOnlineCounter. It also has no concurrency attribute and no exception handling.
    /// </summary>
    public class CheckUnregCounter : IJob
    {
        private string FensaTix = ConfigurationManager.AppSettings["FensaTix"];
        private string isLocalDebug = ConfigurationManager.AppSettings["IsLocalDebug"];

        public CheckUnregCounter()
        {
        }

        System.Threading.Tasks.Task IJob.Execute(IJobExecutionContext context) { Execute(context); return System.Threading.Tasks.Task.CompletedTask; }
        public void Execute(IJobExecutionContext context)
        {
            if (string.IsNullOrEmpty(isLocalDebug))
            {
                isLocalDebug = "1";
            }
            if (isLocalDebug == "1")
            {

            }
            else
            {
                // Creates or truncates the same file under FensaTix as the job above, and closes
                // it before using it as the response output.
                TextWriter textWriter = new StreamWriter(FensaTix + "\\abcde.txt");
                textWriter.Close();
                HttpContext.Current = new HttpContext(new HttpRequest("", "http://counter-portal.example", ""), new HttpResponse(textWriter));
                Controllers.ActionController controller2 = System.Web.Mvc.DependencyResolver.Current.GetService<TormeTo.Controllers.ActionController>();
                controller2.checkUnownedOnlineCounter();
            }
        }
    }
}
