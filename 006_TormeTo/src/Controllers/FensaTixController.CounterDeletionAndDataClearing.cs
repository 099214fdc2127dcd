/*
 * Controller actions for de-allocating and wiping counters (cameras), plus an email-schedule page
 * and a Wi-Fi integration report. ResetCamera runs a chain of independent clean-up steps: it calls
 * ClearCameraData for the stored counts, resets the camera row, removes verification reports and
 * area settings, resets health-check fields and deletes live-view images. It writes a timestamped
 * audit trail to an UpdateControl record and, when possible, a de-allocation history entry.
 * EmailScheduler seeds missing notification modules before building its view model.
 * GetWifiIntegrationData flags days that have footfall but no outside traffic.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Mvc;
using System.Data.Entity;
using TormeTo.Models;
using System.Transactions;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using TormeTo.ViewModel;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using System.Linq.Expressions;
using TormeTo.Helper;
using MongoDB.Driver;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Each clean-up step has its own try/catch, so a failed step is written to the audit text
        /// and the later steps still run. The returned deleted flag stays 1 in that case; only an
        /// unauthorized user, a null camera or an exception outside the inner blocks returns 0.
        /// Every path saves the UpdateControl record before returning.
        /// </summary>
        [HttpDelete]
        public JsonResult ResetCamera(long id)
        {
            // The permission check runs before anything is loaded, and the result decides which of
            // the two branches below runs.
            bool Authorized = ffCompositeService.IsUserAuthorized("counter", id, 0, 0);
            // The Control label is set here and Value is filled later, so the outer catch can
            // still save a record when the failure happens before the description exists.
            UpdateControl updCtrl = new UpdateControl
            {
                Control = "Counter deletion"
            };

            try
            {
                int deleteSuccess = 0;
                if (Authorized)
                {
                    deleteSuccess = 1;
                    FFCamera cam = ffCameraService.GetCameraById(id);
                    var branch = ffBranchService.GetBranch(cam.BranchId);
                    var company = companyService.GetCompanyWhere(w => w.CompanyCode == cam.CompanyCode);
                    // The user is looked up once and used only as UserId in the allocation history
                    // entry written at the end.
                    var user = userService.CounterAllocationUser(MyHelper.IsMeta);
                    // Every audit line starts with a UTC stamp in the form yyyy-MMM-dd HH:mm and
                    // ends with a newline, so the stored Value reads as one event per line.
                    string deleteDescription = DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | " + cam.Serial + " " + cam.CameraName + " " + cam.BranchId.ToString() + "\n";
                    if (cam == null)
                    {
                        deleteSuccess = 0;
                        deleteDescription += DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | Camera not found in DB\n";
                    }
                    else
                    {
                        try
                        {
                            // This calls the action method directly, so authorization is checked a
                            // second time and the returned JsonResult is ignored. Only an
                            // exception from the bulk deletes reaches the catch below.
                            ClearCameraData(id);
                            deleteDescription += DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | Camera data deleted\n";
                        }
                        catch (Exception ex)
                        {
                            deleteDescription += DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | Camera data deletion failed (" + Utility.ProcessExceptionDetails(ex) + ")\n";
                        }

                        try
                        {
                            // The in-memory camera is reset first and then persisted. The fields
                            // read later, Serial and CompanySerial, are still read from this same
                            // object.
                            cam.Reset();
                            ffCameraService.UpdateCamera(cam);
                            deleteDescription += DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | Camera reset\n";
                        }
                        catch (Exception ex)
                        {
                            deleteDescription += DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | Camera reset failed (" + Utility.ProcessExceptionDetails(ex) + ")\n";
                        }

                        try
                        {
                            // Verification reports are matched by camera ID across all branches,
                            // and the delete call is skipped when there are no rows.
                            List<FFVerificationStudyReport> getFFVerification = ffVerificationStudyReportService.GetVerificationOfAllBranches(w => w.FFCameraId == cam.ID).ToList();
                            if (getFFVerification.Count != 0)
                            {
                                ffVerificationStudyReportService.DeleteVerificationStudyReports(getFFVerification);
                                deleteDescription += DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | Camera verification report deleted\n";
                            }
                        }
                        catch (Exception ex)
                        {
                            deleteDescription += DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | Camera verification report deletion failed (" + Utility.ProcessExceptionDetails(ex) + ")\n";
                        }

                        try
                        {
                            ffCompositeService.DeleteCounterAreaConfigurationSetting(id);
                            deleteDescription += DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | Camera Area Configuration deleted\n";
                        }
                        catch (Exception ex)
                        {
                            deleteDescription += DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | Camera Area Configuration deletion failed (" + Utility.ProcessExceptionDetails(ex) + ")\n";
                        }

                        try
                        {
                            // The health-check row is keyed by serial, not by camera ID, so it is
                            // found even after the camera row has been reset.
                            CounterHealthCheck counterHealthCheckEntry = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == cam.Serial);
                            if (counterHealthCheckEntry != null)
                            {
                                // Company and branch codes are overwritten with a fixed code, text
                                // fields become empty, dates become 1 January 1900, accuracy and
                                // sample sizes become 0, and Reverify becomes "0".
                                counterHealthCheckEntry.CompanyCode = "RMA1234";
                                counterHealthCheckEntry.BranchCode = "RMA1234";
                                counterHealthCheckEntry.Verification_Try = "";
                                counterHealthCheckEntry.Verification_Status = "";
                                counterHealthCheckEntry.Verification_UserRemark = "";
                                counterHealthCheckEntry.Verification_Tuner = "";
                                counterHealthCheckEntry.Verification_Reviewer = "";
                                counterHealthCheckEntry.Verification_StartDateTime = new DateTime(1900, 1, 1, 0, 0, 0, 0);
                                counterHealthCheckEntry.Verification_EndDateTime = new DateTime(1900, 1, 1, 0, 0, 0, 0);
                                counterHealthCheckEntry.OverallAccuracyIn = 0;
                                counterHealthCheckEntry.OverallAccuracyOut = 0;
                                counterHealthCheckEntry.OverallSampleSizeIn = 0;
                                counterHealthCheckEntry.OverallSampleSizeOut = 0;
                                counterHealthCheckEntry.Reverify = "0";
                                counterHealthCheckService.UpdateCounterHealthCheck(counterHealthCheckEntry);
                                deleteDescription += DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | CounterHealthCheck data reset\n";
                            }
                            else
                            {
                                // A missing health-check row is recorded in the audit text but
                                // does not change the returned flag.
                                deleteDescription += DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | CounterHealthCheck data failed to reset due to entry not found in table\n";
                            }
                        }
                        catch (Exception ex)
                        {
                            deleteDescription += DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | Camera healthcheck data reset failed (" + Utility.ProcessExceptionDetails(ex) + ")\n";
                        }

                        // Live-view images are keyed by serial. For a serial S, this removes
                        // S.jpg, S.png and every S_*.jpg in the CounterLiveview folder under the
                        // application root. These deletions are outside any inner try, so an
                        // exception here goes to the outer catch and returns deleted = 0.
                        string folderPath = (Utility.Root() + "CounterLiveview" + "\\");
                        string filePath1st = folderPath + cam.Serial + ".jpg";
                        Utility.DeleteFileIfExists(filePath1st);
                        string filePathAoi = folderPath + cam.Serial + ".png";
                        Utility.DeleteFileIfExists(filePathAoi);
                        string pattern = cam.Serial + "_*.jpg";
                        Utility.DeleteMultipleFilesWildCard(folderPath, pattern);
                    }

                    object result = new
                    {
                        deleted = deleteSuccess
                    };
                    updCtrl.Value = deleteDescription;
                    updateControlService.CreateNewUpdateControl(updCtrl);
                    var serv = serverIdentificationService.ThisServer();
                    // The history entry needs both the server identity and the company. If either
                    // is null, no entry is written, but the success response is still returned.
                    if (!VariableExtension.IsNull(serv) && !VariableExtension.IsNull(company))
                    {
                        CounterAllocationHistory newCounterAllocationHistory = new CounterAllocationHistory
                        {
                            ServerGuid = serv.GUID.ToString(),
                            CompanyId = company.ID,
                            CompanyCode = company.CompanyCode ?? "",
                            CompanyName = company.CompanyName ?? "",
                            BranchId = branch.ID,
                            BranchCode = branch.BranchCode ?? "",
                            BranchName = branch.BranchName ?? "",
                            CounterCompanySerial = cam.CompanySerial ?? "",
                            CounterSerial = cam.Serial ?? "",
                            AllocationType = (int)Enums.CounterAllocationType.DeAllocate,
                            OccuredDateTime = DateTime.UtcNow,
                            UserId = user.ID,
                            IsMeta = MyHelper.IsMeta,
                            AllocationSource = (int)AllocSource.Manual
                        };
                        counterAllocationHistoryService.CreateCounterAllocationHistory(newCounterAllocationHistory);
                    }
                    return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
                else
                {
                    int resetSuccess = 0;
                    updCtrl.Value = "User unauthorized to perform deletion";
                    updateControlService.CreateNewUpdateControl(updCtrl);
                    var result = new
                    {
                        deleted = resetSuccess
                    };
                    return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
            }
            catch (Exception e)
            {
                int resetSuccess = 0;
                // Value holds the description here only if the failure came after it was assigned.
                // Otherwise it is appended to the unset value, and the exception details are added
                // on a new line.
                updCtrl.Value = updCtrl.Value + "\n" + Utility.ProcessExceptionDetails(e);
                updateControlService.CreateNewUpdateControl(updCtrl);
                e.WriteExceptionLog();
                var result = new
                {
                    deleted = resetSuccess
                };
                return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Deletes all daily summaries, hourly values and customer values stored for the camera ID.
        /// The three lists are loaded before any delete runs. The response data is a bare integer:
        /// 1 if authorized, 0 if not. An exception in a delete is not caught here and goes to the
        /// caller.
        /// </summary>
        [HttpDelete]
        public JsonResult ClearCameraData(long id)
        {
            int clearSuccess = 0;
            bool Authorized = ffCompositeService.IsUserAuthorized("counter", id, 0, 0);

            if (Authorized)
            {
                clearSuccess = 1;

                var query1ffrsd = ffReportSummaryDailyService.GetMany(w => w.CameraId == id).ToList();
                var query2ffchv = ffCameraHourlyValueService.GetMany(w => w.CameraId == id).ToList();
                var query1ffccv = ffCameraCustomerValueService.GetMany(w => w.CameraId == id).ToList();

                ffReportSummaryDailyService.DeleteBulk(query1ffrsd);
                ffCameraHourlyValueService.DeleteBulk(query2ffchv);
                ffCameraCustomerValueService.deletebulk(query1ffccv);
                return new JsonResult { Data = clearSuccess, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            else
            {
                return new JsonResult { Data = clearSuccess, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Returns the view with no model.
        /// </summary>
        public ActionResult LayoutSample()
        {
            return View();
        }

        /// <summary>
        /// Returns the view with no model.
        /// </summary>
        public ActionResult SupportTicket()
        {
            return View();
        }

        /// <summary>
        /// Superadmins see all branches, the demo role sees branches for the code "demo", and any
        /// other role sees branches of its own company code.
        /// </summary>
        public ActionResult EmailScheduler()
        {
            List<FFBranch> branches = null;

            if(MyHelper.Role == "superadmin")
                branches = ffCompositeService.GetAllBranches();
            else if (MyHelper.Role == "demo")
                branches = ffCompositeService.GetAllBranches("demo", false);
            else
                branches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false);

            // The three lists are filled in the same loop, so index n in each list refers to the
            // same branch. For example, ID 7 named North gives "7 - North", "7" and "North".
            var branchList = new List<string>();
            var branchIDsList = new List<string>();
            var branchNamesList = new List<string>();
            branches.ForEach(delegate (FFBranch branch)
            {

                branchList.Add(branch.ID.ToString() + " - " + branch.BranchName);
                branchIDsList.Add(branch.ID.ToString());
                branchNamesList.Add(branch.BranchName);
            });
            ViewBag.Branches = branchList;
            ViewBag.BranchIDsList = branchIDsList;
            ViewBag.BranchesName = branchNamesList;
            ViewBag.DatePicker = true;

            List<Pages> pg = PageAccessHelper.GetPages;

            // Inserts, for the user's company, every notification module that has no scheduled
            // notification yet, attached to the company's first user group. Any failure here is
            // swallowed and the page still renders. For example, a company with no user groups
            // makes GetRange(0, 1) throw.
            try
            {
                long comID = companyService.GetCompany(MyHelper.CompanyCode).ID;

                IEnumerable<long> myNotifications = scheduledNotificationsService.GetMany(w => w.companyID == comID).Select(s => s.notificationCat);
                var allNotifications = notificationModuleService.GetAll().ToList();
                var defaultGroup = userGroupsService.GetMany(w => w.CompanyID == comID).ToList().GetRange(0, 1);
                // Only module IDs missing from the company's notificationCat values are inserted,
                // so running this again after it succeeds adds nothing new.
                var toInsert = allNotifications.Where(w => !myNotifications.Contains(w.ID)).Select(s => s.ID).ToList();
                scheduledNotificationsService.InsertAllModules(new RegisterDefaultNotification
                {
                    companyID = comID,
                    UserGroups = defaultGroup,
                    notificationCat = toInsert
                });

            }
            catch (Exception)
            {
            }

            List<EmailSchedules> myPages = new List<EmailSchedules>();

            // One schedule row is built per accessible page. The format is "Excel" when the
            // description contains "excel" in any letter case, and "PDF" otherwise, including when
            // the description is null.
            foreach (Pages page in pg)
            {
                EmailSchedules emailSchedule = new EmailSchedules
                {
                    ReportName = page.Description,
                    EmailSchedule = page.frequency,
                    ReportFormat = (page.Description ?? "").ToLower().Contains("excel") ? "Excel" : "PDF",
                };
                myPages.Add(emailSchedule);
            }

            return View(myPages);
        }

        [HttpGet]
        public ContentResult GetWifiIntegrationData()
        {
            // The window runs from ten days ago up to yesterday, both taken from the server's
            // local date.
            var startRange = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-10));
            var endRange = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-1));

            // Only cameras assigned to a real branch are included: the company code is not "New",
            // the branch code is set and the branch ID is non-zero.
            var queryFFC = ffCameraService.GetCameras(w => w.CompanyCode != "New" && w.BranchCode != null && w.BranchId != 0).OrderBy(o => o.ID).ToList();

            List<WiFiDataIntegrationVM> integrationVMs = new List<WiFiDataIntegrationVM>();

            foreach (FFCamera counter in queryFFC)
            {
                var integrationVM = new WiFiDataIntegrationVM();

                var branch = ffBranchService.GetBranchByBranchId(counter.BranchId);
                integrationVM.branchID = counter.BranchId;
                // A branch ID with no matching branch gets an empty name instead of failing.
                integrationVM.BranchName = branch == null ? "" : branch.BranchName;
                integrationVM.CameraName = counter.CameraName;
                integrationVM.CameraID = counter.ID;
                integrationVM.Date = new List<string>();
                integrationVM.HasFootfallNoWifi = new List<string>();

                // The loop steps 86400 at a time and stops before endRange. Date and
                // HasFootfallNoWifi each get exactly one entry per step, so index n in both lists
                // refers to the same day. Yesterday is never included, though it appears as the
                // upper bound in minMax.
                for (long i = startRange; i < endRange; i = i + 86400)
                {
                    integrationVM.Date.Add(Utility.ConvertToDateTime(i).ToString("dd/MM/yyyy"));
                    
                    var query4ffrsd = ffReportSummaryDailyService.GetSpecificDayAndCounter(w => w.CameraId == counter.ID && w.Date == i);
                    if (query4ffrsd != null)
                    {
                        // "true" means people were counted in but outside traffic was zero,
                        // "false" covers every other stored day, and "na" means no daily summary
                        // exists for that camera and day.
                        if (query4ffrsd.ValueIn > 0 && query4ffrsd.OutsideTraffic == 0)
                        {
                            integrationVM.HasFootfallNoWifi.Add("true");
                        }
                        else
                        {
                            integrationVM.HasFootfallNoWifi.Add("false");
                        }
                    }
                    else
                    {
                        integrationVM.HasFootfallNoWifi.Add("na");
                    }
                }
                integrationVMs.Add(integrationVM);
            }

            // Cameras are sorted by ID, with Date as a secondary key.
            integrationVMs = integrationVMs.OrderBy(o => o.CameraID).ThenBy(o => o.Date).ToList();

            // The bounds are sent as dd/MM/yyyy strings so the client can label the range. The
            // response is serialized with Newtonsoft as raw JSON content instead of a JsonResult.
            string[] minMax = new string[] { Utility.ConvertToDateTime(startRange).ToString("dd/MM/yyyy"), Utility.ConvertToDateTime(endRange).ToString("dd/MM/yyyy") };

            var integrationContainerVM = new
            {
                integrationVMs,
                minMax
            };

            return new ContentResult
            {
                Content = Newtonsoft.Json.JsonConvert.SerializeObject(integrationContainerVM),
                ContentType = "application/json"
            };
        }
    }
}
