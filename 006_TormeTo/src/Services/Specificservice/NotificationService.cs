/*
 * Sends notification emails for several counter events: an occupancy threshold crossing, an FTP
 * alert, a counter installation or re-allocation, an accuracy verification result, and a recurring
 * report of counters that have stopped sending heartbeats. The FTP, installation, accuracy and
 * health check alerts share one path. Each checks that its notification module row exists and
 * reads the company's scheduled notification for that category. It calls CheckUserGroupAvailable
 * to create any missing default group and schedules, then fills an HTML body by replacing
 * bracketed tokens with HTML-encoded values. Finally it posts a cross-server mail object as JSON
 * to a sendMail endpoint. The threshold alert instead sends through EmailHelper and records a
 * queue entry. Counter notification stages and schedule send times are written back after posting,
 * and HealthCheckNotification calls GetOfflineCameraPages for each due company to build the
 * offline counter table that makes up its email.
 */
using System;
using System.Collections.Generic;
using log4net;
using System.Linq.Expressions;
using System.Net.Http;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System.Linq;
using System.Configuration;
using System.Web.Script.Serialization;
using TormeTo.Enums;
using TormeTo.Interface;
using System.IO;
using System.Data;
using System.Security.Cryptography;

namespace TormeTo.Services.SpecificService
{
    /// <summary>
    /// Each Perform method and HealthCheckNotification catches its own exceptions and reports them
    /// through ResponseVM, and CheckUserGroupAvailable returns false instead of throwing. Callers
    /// therefore read IsSuccessful and ErrorMessage rather than catching anything.
    /// GetOfflineCameraPages does not catch and relies on HealthCheckNotification to do so.
    /// </summary>
    public class NotificationService : INotificationService
    {
        /// <summary>
        /// Static logger named "HCNotifications", shared by every instance of the service; only
        /// HealthCheckNotification writes to it.
        /// </summary>
        private static ILog HCNotificationsLog = LogManager.GetLogger("HCNotifications");


        /// <summary>
        /// The presence of a module row with a given ID acts as the global switch for one alert
        /// type, so each alert queries this service before doing any other work.
        /// </summary>
        private readonly InotificationModuleService notificationModuleService;
        private readonly ICompanyService companyService;
        /// <summary>
        /// Per-company schedule rows keyed by companyID and notificationCat. They carry Status (0
        /// means off), user groups, single emails, notificationMode, hoursToSend and
        /// lastSendDateTime.
        /// </summary>
        private readonly IScheduledNotificationsService scheduledNotificationsService;
        private readonly IFFVerificationStudyReportService ffVerificationStudyReportService;
        private readonly IFFCameraService ffCameraService;
        private readonly IUserGroupsService userGroupsService;
        private readonly ICounterHealthCheckService counterHealthCheckService;
        private readonly IUserService userService;
        private readonly IFFUserAccessService ffUserAccessService;

        /// <summary>
        /// Used only by GetOfflineCameraPages, to fetch recent health check logs when the server
        /// URL does not match either of its two listed hosts.
        /// </summary>
        private readonly IFFCcHealthChecksService heartBeatCheckingService;
        private readonly IFFCompositeService ffCompositeService;
        private readonly IFFBranchService ffBranchService;



        private readonly IDataManagerService dataManagerService;
        private readonly IMessageQueueGenerationService messageQueueGenerationService;
        /// <summary>
        /// Built in the constructor rather than injected; only PerformThresholdAlert uses it, to
        /// send mail directly instead of through the cross-server endpoint.
        /// </summary>
        private EmailHelper emailHelper;
        /// <summary>
        /// Also built with new; it supplies named templates and placeholder substitution, and only
        /// the threshold alert uses it.
        /// </summary>
        private readonly EmailTemplateService emailTemplateService;

        private readonly IServerIdentificationService serverIdentificationService;
        private readonly INotificationTriggersService notificationTriggerService;
        private readonly INotificationTypeService notificationTypeService;

        /// <summary>
        /// Base folder under the application root. HealthCheckNotification creates a report
        /// subfolder beneath it and reads a user guide image from it.
        /// </summary>
        private string FensaTix = Utility.Root() + "Fensatix\\";
        /// <summary>
        /// Read from app settings once per instance; used as the base address of the health check's
        /// batch post.
        /// </summary>
        private string TormeToURL = ConfigurationManager.AppSettings["TormeToURL"];
        /// <summary>
        /// Instance client used only by HealthCheckNotification, which sets its BaseAddress before
        /// posting. The other alerts create local clients with the same name that hide this field.
        /// </summary>
        private HttpClient client = new HttpClient();
        /// <summary>
        /// Stores the injected services. The email helper and template service are created here
        /// with new, so they cannot be swapped through the container.
        /// </summary>
        public NotificationService(InotificationModuleService notificationModuleService, ICompanyService companyService, IScheduledNotificationsService scheduledNotificationsService, IFFVerificationStudyReportService ffVerificationStudyReportService, IFFCameraService ffCameraService, IUserGroupsService userGroupsService, ICounterHealthCheckService counterHealthCheckService, IUserService userService, IFFUserAccessService ffUserAccessService, IFFCcHealthChecksService heartBeatCheckingService, IFFCompositeService ffCompositeService, IFFBranchService ffBranchService, INotificationTriggersService notificationTriggerService,
            IServerIdentificationService serverIdentificationService,
            INotificationTypeService notificationTypeService, IMessageQueueGenerationService messageQueueGenerationService, IDataManagerService dataManagerService)
        {
            this.notificationModuleService = notificationModuleService;
            this.companyService = companyService;
            this.scheduledNotificationsService = scheduledNotificationsService;
            this.ffVerificationStudyReportService = ffVerificationStudyReportService;
            this.ffCameraService = ffCameraService;
            this.userGroupsService = userGroupsService;
            this.counterHealthCheckService = counterHealthCheckService;
            this.userService = userService;
            this.notificationTriggerService = notificationTriggerService;
            this.ffUserAccessService = ffUserAccessService;
            this.heartBeatCheckingService = heartBeatCheckingService;
            this.ffCompositeService = ffCompositeService;
            this.ffBranchService = ffBranchService;
            this.dataManagerService = dataManagerService;
            this.notificationTypeService = notificationTypeService;
            this.serverIdentificationService = serverIdentificationService;
            this.messageQueueGenerationService = messageQueueGenerationService;
            emailHelper = new EmailHelper();
            emailTemplateService = new EmailTemplateService();
        }

        /// <summary>
        /// Compares a trigger's live metric with its threshold and notifies once when the value
        /// rises across it; previousVal is the caller's earlier reading. The current reading comes
        /// back in ExtraInformation, which gives the caller the value to pass as previousVal on the
        /// next call.
        /// </summary>
        public ResponseVM PerformThresholdAlert(long id, int previousVal = 0)
        {
            var response = new ResponseVM();
            try
            {
                // An unknown id leaves notificationTrigger null, and the next line then throws;
                // the catch turns that into an ErrorMessage.
                var notificationTrigger = notificationTriggerService.Get(x => x.Id == id);
                var notificationSettings = notificationTrigger.notificationSettings.Value;
                // Delivery channels attached to this trigger. With none, no metric is read and the
                // method still reports success with a reading of 0.
                var notificationTypes = notificationTypeService.GetNotificationTypesbyNotificationID(id);
                var dataRetriever = new ReturnDataVM();

                var template = new EmailTemplateViewModel();
                var data = 0;
                var sendNotification = false;
                if (notificationTypes != null && notificationTypes.Count > 0)
                {
                    // Stays -1 unless a handled trigger type sets it. Types other than
                    // OccupancyThreshold fall to default and never set sendNotification.
                    var threshold = -1;
                    Models.CompanySetting companySetting = null;
                    // Without a CompanyId, or for an unknown company, companySetting stays null
                    // and is passed as is to MailServerViewModel.
                    if (notificationTrigger.CompanyId.HasValue)
                        companySetting = companyService.GetCompany(notificationTrigger.CompanyId.Value)?.Setting;
                    var type = notificationTrigger.Type.ParseToEnum<NotificationTriggerType>();
                    switch (type)
                    {
                        case NotificationTriggerType.OccupancyThreshold:
                            // Reads the live value of metric SO01L for the trigger's single
                            // LevelId at its Level. A null LevelId or Level makes .Value throw,
                            // which the outer catch handles.
                            dataRetriever = dataManagerService.GetData(new DataRetrieverTypeVM()
                            {
                                MetricCode = MetricCode.SO01L.GetEnumName(),
                                IDs = new List<string>() { notificationTrigger.LevelId.Value.ToString() },
                                DataLevel = notificationTrigger.Level.Value,
                                DataInterval = DataRetrievalInterval.Live
                            });
                            data = dataRetriever.GetDataInInteger();
                            // The threshold comes from the retrieved data's Threshold2, not from
                            // the trigger record.
                            threshold = dataRetriever.Threshold2;
                            template = emailTemplateService.GetEmailTemplate("OccupancyThreshold", "en");
                            // Fires only on an upward crossing. With threshold 50: previousVal 40
                            // and data 55 fires, and 40 to exactly 50 also fires; 55 to 60 does
                            // not fire because previousVal is already at or above 50. A drop below
                            // 50 followed by a rise fires again.
                            sendNotification = data > previousVal && data >= threshold && previousVal < threshold;

                            break;
                        default:
                            break;
                    }


                    if (sendNotification)
                    {
                        FFBranch branch = null;
                        // The branch is looked up only for Branch-level triggers; other levels
                        // leave BranchName empty in the placeholders.
                        if (notificationTrigger.Level.HasValue && notificationTrigger.LevelId.HasValue)
                        {
                            if (notificationTrigger.Level.Value == DataRetrievalLevel.Branch)
                            {
                                branch = ffBranchService.GetBranchByBranchId(notificationTrigger.LevelId.Value);
                            }
                        }
                        // Two tokens are available to the template, BranchName and Threshold; a
                        // missing branch becomes an empty string.
                        var placeholder = new Dictionary<string, string>() { { "BranchName", branch?.BranchName ?? "" }, { "Threshold", threshold.ToString() } };
                        // Non-empty custom subject and body on the trigger replace the stored
                        // template's. Placeholder substitution then runs on whichever text was
                        // chosen.
                        template.Subject = notificationTrigger.SubjectOutput.IsNotNullOrEmpty() ? notificationTrigger.SubjectOutput : template.Subject;
                        template.Content = notificationTrigger.Output.IsNotNullOrEmpty() ? notificationTrigger.Output : template.Content;
                        template = emailTemplateService.ProcessEmailTemplate(template, placeholder);
                        // Only the Email send type does anything; any other parsed type matches no
                        // case and is skipped.
                        notificationTypes.ForEach(notificationType =>
                        {
                            var notificationSendType = notificationType.Type.ParseToEnum<NotificationSendType>();
                            switch (notificationSendType)
                            {
                                case NotificationSendType.Email:
                                    // Details holds recipients separated by '|', so "a|b" becomes
                                    // two addresses. response is replaced by each send's result.
                                    response = emailHelper.SendEmail(new MailServerViewModel(companySetting), new MailViewModel() { Subject = template.Subject, Body = template.Content, To = notificationType.Details.Split('|').ToList() });
                                    // A queue record is written after every send attempt, carrying
                                    // whether that send reported success.
                                    messageQueueGenerationService.GenerateEmailQueue(notificationType.Details.Split('|').ToList(), template, isSent: response.IsSuccessful);
                                    break;
                            }
                        });
                    }
                }
                // Reached on every path that did not throw, including when nothing was sent.
                // ExtraInformation carries the current reading, which stays 0 when no channel
                // exists.
                response.IsSuccessful = true;
                response.ExtraInformation = data;
            }
            catch (Exception e)
            {
                // Only the exception message is kept; nothing is logged here.
                response.ErrorMessage = e.Message;
            }
            return response;
        }

        /// <summary>
        /// Forwards a ready-made mail (subject, body, To, Bcc) for company comID to the sendMail
        /// endpoint under Utility.RCCPURL. It first checks module 3 and the company's category 3
        /// schedule.
        /// </summary>
        public ResponseVM PerformFTPAlert(MailViewModel mailViewModel, long comID)
        {
            var retVM = new ResponseVM();
            try
            {
                var modules = notificationModuleService.GetAll().ToList();
                // A missing module row returns a success response with an explanatory message, so
                // IsSuccessful alone does not show whether mail went out.
                if (modules.Find(f => f.ID == 3) == null)
                    return ResponseVM.CreateSuccess("ID 3 FTP Notification Module Was Turned Off.");

                var company = companyService.GetCompany(comID);

                // Only a schedule with Status 0 stops the alert; a company with no category 3
                // schedule still gets the mail.
                var schedule = scheduledNotificationsService.GetMany(w => w.companyID == comID && w.notificationCat == 3).FirstOrDefault();

                if (schedule != null)
                {
                    if (schedule.Status == 0)
                        return ResponseVM.CreateSuccess("Company has turned off this notification module.");
                }

                // An unknown comID leaves company null, so this line throws and the catch logs the
                // inputs. Otherwise the call creates any missing default group and schedules for
                // the company.
                var userGroupAvailable = CheckUserGroupAvailable(company.CompanyCode);
                if (!userGroupAvailable)
                    return ResponseVM.CreateFail("Company has no user group");

                // The incoming mail is copied field by field into a single-item cross-server list;
                // no placeholders are filled here.
                var crossServerObj = new crossServerMailObject();

                var crossServerModel = new CrossServerMailModel();
                crossServerModel.Subject = mailViewModel.Subject;
                crossServerModel.Body = mailViewModel.Body;
                crossServerModel.To = mailViewModel.To;
                crossServerModel.Bcc = mailViewModel.Bcc;

                crossServerObj.crossServerMailModel = new List<CrossServerMailModel>() { crossServerModel };

                // This local client hides the instance field, and its base address comes from
                // Utility.RCCPURL.
                var client = new HttpClient { BaseAddress = new Uri(Utility.RCCPURL()) };
                // The post is started without awaiting its task, and IsSuccessful is set without
                // reading the endpoint's reply.
                var responsePost = client.PostAsJsonAsync("/api/action/sendMail", crossServerObj);
                retVM.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                retVM.ErrorMessage = ex.Message;
                // The extension logs the exception together with the mail and company id that were
                // passed in.
                ex.WriteExceptionLog(mailViewModel, comID);
            }
            return retVM;
        }

        /// <summary>
        /// Emails a company once per counter about an allocation: allocationStatus 1 is a new
        /// registration and 0 is a re-allocation, with oCounter as the counter's previous record.
        /// Setting notificationStage to 2 afterwards stops repeat mails.
        /// </summary>
        public ResponseVM PerformInstallationCompleteAlert(FFCamera counter, int allocationStatus, FFCamera oCounter = null)
        {
            var retVM = new ResponseVM();
            try
            {
                // The timestamp serves as a session id that ties this call's start and end lines
                // together in the daily log file.
                var timestamp = Utility.ConvertToTimestamp(DateTime.UtcNow).ToString();
                // Log files are split by UTC date in dd-MM-yyyy form, one file per day per alert
                // type.
                Utility.writeLogs("Session " + timestamp + "\r\nInstallation Complete Started on :- " + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss"), "InstallationComplete-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");


                // Stages 0 and 1 proceed. This method itself sets stage 2, and the accuracy alert
                // sets stage 4, so either one ends installation mails for the counter.
                if (counter.notificationStage > 1)
                {
                    return ResponseVM.CreateSuccess("Counter has completed this stage");
                }

                var modules = notificationModuleService.GetAll().ToList();
                if (modules.Find(f => f.ID == 4) == null)
                    return ResponseVM.CreateSuccess("ID 4 Installation Complete Notification Module Was Turned Off.");

                var serial = counter.CompanySerial;

                // Matched by company code and category 4. Unlike the FTP alert, a missing schedule
                // is a failure here, and Status must equal 1 exactly.
                var schedule = scheduledNotificationsService.GetMany(w => w.Company.CompanyCode == counter.CompanyCode && w.notificationCat == 4)?.FirstOrDefault();

                if (schedule != null)
                {
                    if (schedule.Status != 1)
                        return ResponseVM.CreateSuccess("Company has turned off this notification module.");
                }
                else
                    return ResponseVM.CreateFail("No Scheduled Notification for Company");

                List<String> to = new List<string>();
                // Recipients come from the first user group's emails only; without groups, only
                // the first single email is used, and with neither the method fails. For example,
                // two groups send only to the first.
                if (schedule.UserGroups != null && schedule.UserGroups.Count() > 0)
                    to.AddRange(schedule.UserGroups.FirstOrDefault().UserGroupsEmails.Select(s => s.Email).ToList());
                else if (schedule.singleEmails != null && schedule.singleEmails.Count() > 0)
                    to.Add(schedule.singleEmails.First().email);
                else
                    return ResponseVM.CreateFail("No User Group for Company");

                var crossServerObj = new crossServerMailObject();
                var crossServerModel = new CrossServerMailModel();
                crossServerModel.Subject = "FensaTix Installation Complete";

                string Body = "";
                // Body stays empty for any allocationStatus other than 0 or 1. Bracketed tokens in
                // the text are filled in below.
                if (allocationStatus == 0)
                    Body = "<p>Hi,</p>" +
                         "<p>Congratulations,</p>" +
                         "<p>Your previous people counter with the serial [serial] from the branch [obranch] that belongs to the company [company] has been re-allocated to the branch [branch] that belongs to the company [company].</p>" +
                         "<p>Please be informed that the counter will not be verified as it has already gone through verification process in the previous branch, if you require fensaTix to tune the counter, you may email us at <a href='mailto: support @vendor.example'>support@vendor.example</a></p>" +
                         "<p>However, please be informed that there might be charges unless it is a special circumstances and you have already contacted fensaTix and have reached an agreement with fensaTix, then you can ignore the notice.&nbsp;</p>" +
                         "<p><strong>************* This is a computer generated email, please do not reply to this email ***********</strong></p>";
                else if (allocationStatus == 1)
                    Body = "<p><span style='font-weight: 400;'>Hi</span><span style='font-weight: 400;'> [CompanyName]</span><span style='font-weight: 400;'>, </span></p>" +
                             "<p>&nbsp;</p>" +
                             "<p><span style='font-weight: 400;'>Step 1 has been completed. Please follow the below instruction for step 2. </span></p>" +
                             "<p>&nbsp;</p>" +
                             "<p><strong>Step 1: &ldquo;Add the counter&rdquo; to FensaTix Analytics Manager V8</strong> <span style='color: #99cc00;'><strong><em>[Completed] &nbsp;</em></strong></span></p>" +
                             "<p><span style='font-weight: 400;'>Counter Serial: </span><strong>[serial]</strong><span style='font-weight: 400;'> has been successfully registered in </span><strong>[branchName]</strong><span style='font-weight: 400;'> on </span><span style='font-weight: 400;'>[addDate] </span></p>" +
                             "<p>&nbsp;</p>" +
                             "<p><strong>Step 2: Refine Counter Settings</strong> <span style='color: #ff0000;'><strong><em>[To Action]</em></strong></span></p>" +
                             "<p><span style='font-weight: 400;'>By default, FensaTix team will help you to remotely draw the counting lines based on your unique store environment. Tuning work will be completed within</span><strong> 3 days</strong><span style='font-weight: 400;'> (make sure the store network is stable). Alternatively, you may choose to fine tune the counter setting yourself (See user guide section 3.7). </span></p>" +
                             "<p><span style='font-weight: 400;'>User Guide: </span><a href='http://www.vendor.example/Content/data/documents/Download%20Page/FensaTix%20Analytic%20Manager%20User%20Guide.pdf'><span style='font-weight: 400;'>http://www.vendor.example/Content/data/documents/Download%20Page/FensaTix%20Analytic%20Manager%20User%20Guide.pdf</span></a></p>" +
                             "<p>&nbsp;</p>" +
                             "<p><strong>Step 3: Accuracy Certificate Generated </strong><span style='color: #ff9900;'><strong><em>[Pending]</em></strong></span></p>" +
                             "<p><span style='font-weight: 400;'>FensaTix team will collect more sample size, and we expect to provide you with the FensaTix Accuracy CertificateTM within </span><strong>14 days.</strong></p>" +
                             "<p><span style='font-weight: 400;'> If you have any issue with the counter, you may login to your </span><a href='" + Utility.GetProjectURL() + "/FensaTix/IssueTracker?MenuId=0&amp;indexlist=32'><span style='font-weight: 400;'>account</span></a><span style='font-weight: 400;'>, and provide the feedback under </span><strong><em>Issue Tracker</em></strong><span style='font-weight: 400;'>. Our support team will come back to you within 24 hours.</span></p>" +
                             "<p>&nbsp;</p>" +
                             "<p><span style='font-weight: 400;'>Best Regards,</span></p>" +
                             "<p><em><span style='font-weight: 400;'>FensaTix Verification Team</span></em></p>" +
                             "<p style='text-align: center;'><span style='font-weight: 400;'> ***This is an automatically generated email, please do not reply ***</span></p>";

                // The raw body is stored first; the token replacement below reads it back from the
                // model.
                crossServerModel.Body = Body;

                // Recipients are already chosen, so any default group that the next call creates
                // does not change who receives this mail.
                var company = companyService.GetCompany(counter.CompanyCode);

                var userGroupAvailable = CheckUserGroupAvailable(company.CompanyCode);
                if (!userGroupAvailable)
                {
                    return ResponseVM.CreateFail("No User Group for Company");
                }

                // The health check record gives a fallback company serial when the counter has
                // none.
                var camera = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == counter.Serial);

                // Precedence: a non-empty CompanySerial on the counter, then the health check
                // record's CompanySerial if a record exists, then the raw Serial. For example,
                // CompanySerial "" with no record yields Serial.
                var serial2 = !string.IsNullOrEmpty(counter.CompanySerial) ? counter.CompanySerial : (string.IsNullOrEmpty(counter.CompanySerial) && camera != null) ? camera.CompanySerial : counter.Serial;

                // Text values are HTML-encoded before insertion, while the date is written as
                // dd/MM/yyyy from AllocationDateTime. A token absent from the chosen body is
                // simply not found.
                crossServerModel.Body = crossServerModel.Body
                    .Replace("[serial]", System.Net.WebUtility.HtmlEncode(serial2))
                    .Replace("[branchName]", System.Net.WebUtility.HtmlEncode(counter.BranchName))
                    .Replace("[company]", System.Net.WebUtility.HtmlEncode(company.CompanyName))
                    .Replace("[server]", System.Net.WebUtility.HtmlEncode(counter.Server))
                    .Replace("[supportmail]", "support@vendor.example")
                    .Replace("[CompanyName]", System.Net.WebUtility.HtmlEncode(company.CompanyName))
                    .Replace("[addDate]", counter.AllocationDateTime.ToString("dd/MM/yyyy"));

                // [obranch] is replaced only when a previous counter record is given; otherwise
                // the token stays as literal text.
                if (oCounter != null)
                    crossServerModel.Body = crossServerModel.Body.Replace("[obranch]", System.Net.WebUtility.HtmlEncode(oCounter.BranchName));

                crossServerModel.To = to;

                // A fixed monitoring address is blind-copied on every installation mail.
                crossServerModel.Bcc = new List<string>() { "notification.monitor@mail.example" };
                crossServerObj.crossServerMailModel = new List<CrossServerMailModel>() { crossServerModel };

                // This alert posts to Utility.GetProjectURL, whereas the FTP alert posts to
                // RCCPURL.
                var client = new HttpClient();
                client.BaseAddress = new Uri(Utility.GetProjectURL());
                // The post starts without being awaited, and the stage update below does not
                // depend on its outcome.
                var responsePost = client.PostAsJsonAsync("/api/action/sendMail", crossServerObj);

                // Persisting stage 2 makes the stage guard at the top return early on any later
                // call for this counter.
                counter.notificationStage = 2;
                ffCameraService.UpdateCamera(counter);

                // The end log line reuses the session timestamp and adds the company code.
                Utility.writeLogs("Session " + timestamp + "\r\nInstallation Complete for " + company.CompanyCode + " Ended on :- " + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss"), "InstallationComplete-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");
                retVM.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                // Logs the exception together with the counter, allocationStatus and previous
                // counter that were passed in.
                ex.WriteExceptionLog(counter, allocationStatus, oCounter);
                retVM.ErrorMessage = ex.Message;
            }
            return retVM;
        }

        /// <summary>
        /// Each item in data1 names a verification report, by Key (a GUID string) or by camID when
        /// isFFC is true. Of the matching reports, only the one with the newest Timestamp is
        /// mailed. The certificate PDF from the matching data1 item is attached, and that camera's
        /// stage is then set to 4.
        /// </summary>
        public ResponseVM PerformAccuracyTunedAlert(List<accuracyTuningViewModel> data1, bool isFFC = false)
        {
            var retVM = new ResponseVM();
            try
            {
                var timestamp = Utility.ConvertToTimestamp(DateTime.UtcNow).ToString();
                Utility.writeLogs("Session " + timestamp + "\r\nAccuracy Tuning Complete Started on :- " + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss"), "AccTuningComplete-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");

                var modules = notificationModuleService.GetAll().ToList();
                var cameraList = new List<FFCamera>();
                // Module row ID 1 gates this alert; a missing row returns success with a message.
                if (modules.Find(f => f.ID == 1) == null)
                {
                    return ResponseVM.CreateSuccess("ID 2 Accurancy Completed Notification Module Was Turned Off.");
                }
                List<Guid> keyGUID = new List<Guid>();
                List<long> camID = new List<long>();
                // Guid.Parse throws FormatException on a malformed Key, which ends in the catch. A
                // null data1 yields an empty key list only on this branch, because Select on null
                // throws in the isFFC branch.
                if (!isFFC)
                    keyGUID = data1 == null ? new List<Guid>() : data1.Select(s => s.Key).Select(x => Guid.Parse(x)).ToList();
                else
                    camID = data1.Select(s => s.camID).ToList();

                // Reports are filtered on FFCameraId in the isFFC case and on SBKey otherwise.
                var reports = isFFC ? ffVerificationStudyReportService.GetVerificationStudyReports(w => camID.Contains(w.FFCameraId)) :
                    ffVerificationStudyReportService.GetVerificationStudyReports(w => keyGUID.Contains(w.SBKey));

                // With no matching reports latestReport is null, so the later FFCameraId access
                // throws and the call fails through the catch.
                var latestReport = reports.OrderByDescending(o => o.Timestamp).FirstOrDefault();


                var allCamID = reports.Select(s => s.FFCameraId);
                // Cameras are loaded for every matched report, but only the camera of the latest
                // report is used below.
                var cameras = ffCameraService.GetCameras(w => allCamID.Contains(w.ID)).ToList();

                var thisCam = cameras.Find(f => f.ID == latestReport.FFCameraId);

                // All companies are loaded and searched in memory by the camera's company code.
                var company = companyService.GetCompanies().ToList();

                var thisCompany = company.Find(f => f.CompanyCode == thisCam.CompanyCode);

                // A missing or disabled category 1 schedule is logged and returns success with an
                // empty message, so no mail is sent and the stage is left unchanged.
                var schedule = scheduledNotificationsService.Get(f => f.companyID == thisCompany.ID && f.notificationCat == 1);
                if (schedule == null || schedule.Status == 0)
                {

                    Utility.writeLogs("Session " + timestamp + "\r\nAccuracy Tuning notification disabled " + thisCam.CompanySerial + "|" + thisCam.Server + " Process on :- " + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss"), "AccTuningComplete-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");
                    return ResponseVM.CreateSuccess("");
                }

                var crossServerObj = new crossServerMailObject();

                var cameraIDs = cameras.Select(s => s.ID);

                // Parameter upload status rows, searched by serial below to find the tuning date.
                var uploadedParam = counterHealthCheckService.getSelectedCol();

                var groups = userGroupsService.GetUserGroups().ToList();


                crossServerObj.crossServerMailModel = new List<CrossServerMailModel>();


                // Picks the data1 entry whose key or camera id matches the latest report; its
                // Report bytes become the attachment.
                var selectedData = isFFC ? data1.Find(f => f.camID == latestReport.FFCameraId) : data1.Find(f => Guid.Parse(f.Key) == latestReport.SBKey);


                var attachment = selectedData != null ? selectedData.Report : new byte[1] { 1 };

                Utility.writeLogs("Session " + timestamp + "\r\nAccuracy Tuning Complete for " + thisCam.CompanySerial + "|" + thisCam.Server + " Process on :- " + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss"), "AccTuningComplete-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");

                // Counters allocated before this fixed cutoff get a failure response and no mail.
                var onlineDT = new DateTime(2018, 9, 15, 0, 0, 0);
                if (thisCam.AllocationDateTime < onlineDT)
                {
                    return ResponseVM.CreateFail("Accuracy Tuning notification date time is older than threshold " + thisCam.CompanySerial + "|" + thisCam.Server + "|" + thisCam.AllocationDateTime.ToString() + " Process on :- " + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss"));
                }
                else if (thisCam.notificationStage >= 3)
                {
                    return ResponseVM.CreateFail("Accuracy Tuning notification stage passed " + thisCam.CompanySerial + "|" + thisCam.Server + " Process on :- " + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss"));
                }

                var thisUploaded = uploadedParam.Find(f => f.serial == thisCam.Serial);
                // counterParamStatus holds '|'-separated fields, and the third one is parsed as
                // "yyyy-MM-dd HH:mm:ss" and rewritten as dd/MM/yyyy. Fewer than three fields, for
                // example "a|b", or a missing row gives "[Date not found]". A third field in
                // another format makes ParseExact throw, which the outer catch handles.
                string tunedDate = (thisUploaded == null || string.IsNullOrEmpty(thisUploaded.counterParamStatus) || thisUploaded.counterParamStatus.Split('|').Count() <= 2) ? "[Date not found]" : DateTime.ParseExact(thisUploaded.counterParamStatus.Split('|')[2], "yyyy-MM-dd HH:mm:ss", null).ToString("dd/MM/yyyy");

                //create new user groups
                bool userGroupAvailable = CheckUserGroupAvailable(thisCompany.CompanyCode);
                // Returns false only when the group and schedule setup threw.
                if (!userGroupAvailable)
                    return ResponseVM.CreateFail("Company has no user group");
                //create valid email
                var validEmail = new List<string>();
                // Mail goes to the first user group's emails, or else only to the first single
                // email on the schedule.
                if (schedule.UserGroups.Count() > 0)
                    validEmail.AddRange(schedule.UserGroups.FirstOrDefault().UserGroupsEmails.Select(s => s.Email).ToList());
                else
                    validEmail.Add(schedule.singleEmails.FirstOrDefault().email);

                var body = "<p><span style='font-weight: 400;'>Hi </span><span style='font-weight: 400;'>[CompanyName]</span><span style='font-weight: 400;'>, </span></p>" +
                                    "<p>&nbsp;</p>" +
                                    "<p><span style='font-weight: 400;'>Congratulation! Your counter</span><strong> [Serial: [CompanySerial]]</strong><span style='font-weight: 400;'> has been successfully verified. Kindly find the attached FensaTix Accuracy Certificate&trade;. </span></p>" +
                                    "<p>&nbsp;</p>" +
                                    "<p><span style='font-weight: 400;'>Store Name</span> <span style='font-weight: 400;'>:&nbsp;</span><strong>[branchName]</strong></p>" +
                                    "<p><span style='font-weight: 400;'>Store Code</span> <span style='font-weight: 400;'>: [branchCode]</span></p>" +
                                    "<p><span style='font-weight: 400;'>Counter Name</span> <span style='font-weight: 400;'>:&nbsp;</span><span style='font-weight: 400;'>[cameraName]</span></p>" +
                                    "<p><span style='font-weight: 400;'>Accuracy</span> <span style='font-weight: 400;'>: </span> <span style='font-weight: 400;'>IN:&nbsp; &nbsp; &nbsp; [InPercent]&nbsp;(Sample size: [InAmount]) </span></p>" +
                                    "<p><span style='font-weight: 400;'>OUT:&nbsp; [OutPercent]&nbsp; &nbsp; &nbsp;(Sample size: [OutAmount]) </span></p>" +
                                    "<p>&nbsp;</p>" +
                                    "<p><strong>Step 1: &ldquo;Add the counter&rdquo; to FensaTix Analytics Manager V8</strong><span style='font-weight: 400;'> &nbsp;</span><span style='color: #99cc00;'><strong><em>[Stage Completed] </em></strong><strong><em>&nbsp;</em></strong></span></p>" +
                                    "<p><span style='font-weight: 400;'>Counter has been successfully added on&nbsp;</span><span style='font-weight: 400;'>[allocationDate]</span></p>" +
                                    "<p>&nbsp;</p>" +
                                    "<p><strong>Step 2: Refined Counter Settings </strong><span style='font-weight: 400;'>&nbsp;</span><span style='color: #99cc00;'><strong><em>[Stage Completed] </em></strong></span></p>" +
                                    "<p><span style='font-weight: 400;'>Counting line has been successfully applied on [tunedDate]</span></p>" +
                                    "<p>&nbsp;</p>" +
                                    "<p><strong>Step 3: Accuracy Certificate Generated</strong> <span style='color: #99cc00;'><strong><em>[Stage Completed] </em></strong></span></p>" +
                                    "<p><span style='font-weight: 400;'>Your counter has been successfully verified on [verifiedDate]</span></p>" +
                                    "<p><span style='font-weight: 400;'>You may review the Accuracy Certification, if you have any issue with the counter, you may login to your </span><a href='http://www.analytics.example'><span style='font-weight: 400;'>account</span></a><span style='font-weight: 400;'>, and provide the feedback under </span><strong><em>Issue Tracker</em></strong><span style='font-weight: 400;'>. Our support team will come back to you within 24 hours. </span></p>" +
                                    "<p>&nbsp;</p>" +
                                    "<p><span style='font-weight: 400;'>Best Regards,</span></p>" +
                                    "<p><em><span style='font-weight: 400;'>FensaTix Verification Team</span></em></p>" +
                                    "<p>&nbsp;</p>" +
                                    "<p style='text-align: center;'><span style='font-weight: 400;'>***This is an automatically generated email, please do not reply ***</span></p>";

                // Text fields are HTML-encoded. Accuracy and sample sizes are inserted with
                // Convert.ToString, and the verified date comes from the report Timestamp
                // converted to a date.
                body = body.Replace("[branchName]", System.Net.WebUtility.HtmlEncode(thisCam.BranchName))
                    .Replace("[StoreCode]", System.Net.WebUtility.HtmlEncode(thisCam.BranchCode))
                    .Replace("[cameraName]", System.Net.WebUtility.HtmlEncode(thisCam.CameraName))
                    .Replace("[InPercent]", Convert.ToString(latestReport.OverallAccuracyIn))
                    .Replace("[InAmount]", Convert.ToString(latestReport.OverallSampleSizeIn))
                    .Replace("[OutPercent]", Convert.ToString(latestReport.OverallAccuracyOut))
                    .Replace("[OutAmount]", Convert.ToString(latestReport.OverallSampleSizeOut))
                    .Replace("[CompanySerial]", System.Net.WebUtility.HtmlEncode(thisCam.CompanySerial))
                    .Replace("[CompanyName]", System.Net.WebUtility.HtmlEncode(thisCompany.CompanyName))
                    .Replace("[branchCode]", System.Net.WebUtility.HtmlEncode(thisCam.BranchCode))
                    .Replace("[allocationDate]", thisCam.AllocationDateTime.ToString("dd/MM/yyyy"))
                    .Replace("[verifiedDate]", Utility.ConvertToDateTime(latestReport.Timestamp).ToString("dd/MM/yyyy"))
                    .Replace("[tunedDate]", tunedDate);

                // One mail per call, blind-copied to the monitoring address and tagged with the
                // company code for the endpoint.
                crossServerObj.crossServerMailModel.Add(new CrossServerMailModel()
                {
                    To = validEmail,
                    Subject = "New Counter has been Verified",
                    Body = body,
                    attachmentObject = new List<attachmentObject>()
                                {
                                    new attachmentObject()
                                    {
                                        // The attachment name joins company name, branch code,
                                        // branch name and camera name with underscores, followed
                                        // by the server's local date (DateTime.Now, not UTC) as
                                        // dd-MM-yyyy.
                                        Attachments = selectedData.Report,
                                        AttachmentsName = "Verification Report_" + thisCompany.CompanyName + "_" + thisCam.BranchCode + "_" + thisCam.BranchName + "_" + thisCam.CameraName + "_" + DateTime.Now.ToString("dd-MM-yyyy") + ".pdf"
                                    }
                                },
                    companyCode = thisCompany.CompanyCode,
                    Bcc = new List<string>() { "notification.monitor@mail.example" }
                });

                // The list only ever holds this one camera; it feeds the batch stage update below.
                cameraList.Add(thisCam);

                Utility.writeLogs("Session " + timestamp + "\r\nAccuracy Tuning Complete for " + thisCam.CompanySerial + "|" + thisCam.Server + " Process ended on :- " + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss"), "AccTuningComplete-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");

                // Posts to Utility.GetProjectURL with a local client, and the task is not awaited.
                var client = new HttpClient();
                client.BaseAddress = new Uri(Utility.GetProjectURL());
                var responsePost = client.PostAsJsonAsync("/api/action/sendMail", crossServerObj);

                if (cameraList.Count > 0)
                {
                    // Stage 4 is persisted through UpdateCameraList, which makes the stage check
                    // above reject any later call for this camera.
                    cameraList.ForEach(e => e.notificationStage = 4);
                    ffCameraService.UpdateCameraList(cameraList);
                }

                Utility.writeLogs("Session " + timestamp + "\r\nAccuracy Tuning Complete Ended on :- " + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss"), "AccTuningComplete-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");
                retVM.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                retVM.ErrorMessage = ex.Message;
                // The log takes copies of data1 holding only Key and camID, which leaves out the
                // report bytes.
                ex.WriteExceptionLog(isFFC, data1?.Select(x => new accuracyTuningViewModel { Key = x.Key, camID = x.camID }));
            }
            return retVM;
        }

        /// <summary>
        /// Makes sure company comCode has a "Default Notifications" user group and a schedule row
        /// for every notification module. Each new row is enabled with Status 1 and linked to that
        /// group. An existing group or schedule is left untouched, so repeated calls add nothing.
        /// It returns true when done and false on any exception, such as an unknown company.
        /// </summary>
        public bool CheckUserGroupAvailable(string comCode)
        {
            try
            {
                var companies = companyService.GetCompany(comCode);
                // Whichever company user the service returns supplies the email that seeds a new
                // group. A null user only throws when the group actually has to be created.
                var user = userService.GetUser(w => w.CompanyCode == comCode);
                var schedulesNotification = scheduledNotificationsService.GetMany(w => w.companyID == companies.ID).ToList();
                var notificationModules = notificationModuleService.GetAll();
                // The default group is found by its exact name, so a renamed group leads to a
                // second one being created.
                var existingUserGroups = userGroupsService.GetMany(w => w.CompanyID == companies.ID && w.Name == "Default Notifications").FirstOrDefault();

                if (existingUserGroups == null)
                {
                    userGroupsService.CreateUserGroups(new UserGroups
                    {
                        CompanyID = companies.ID,
                        Date_Changed = DateTime.UtcNow,
                        Name = "Default Notifications",
                        UserGroupsEmails = new List<userGroupsEmail>
                                        {
                                            new userGroupsEmail
                                            {
                                                Email = user.Email
                                            }
                                        }
                    });

                    // Read back after creation so the stored group, rather than the unsaved
                    // object, is linked into the new schedules.
                    existingUserGroups = userGroupsService.GetMany(w => w.CompanyID == companies.ID && w.Name == "Default Notifications").FirstOrDefault();
                }
                foreach (var module in notificationModules)
                {
                    // Schedules are matched to modules by notificationCat equal to the module ID;
                    // only modules without a match get a new row.
                    var schedule = schedulesNotification.Find(f => f.notificationCat == module.ID);
                    if (schedule == null)
                        scheduledNotificationsService.Add(new ScheduledNotifications
                        {
                            companyID = companies.ID,
                            notificationCat = module.ID,
                            Status = 1,
                            UserGroups = new List<UserGroups>() { existingUserGroups }
                        });
                }
                return true;
            }
            catch (Exception e)
            {
                // The exception is swallowed without logging; callers only see false.
                return false;
            }

        }

        /// <summary>
        /// Periodic heartbeat report. For each enabled category 2 schedule it decides whether the
        /// company is due and confirms there are offline counters. It builds their table with
        /// GetOfflineCameraPages and queues one email. All emails go out in a single post, and the
        /// updated send times are then saved together. ignore is only passed to the exception log.
        /// </summary>
        public ResponseVM HealthCheckNotification(int ignore = 0)
        {
            var timestamp = Utility.ConvertToTimestamp(DateTime.UtcNow).ToString();

            try
            {
                Utility.writeLogs("Session " + timestamp + "\r\nHealth Check Module Started on :- " + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss"), "HealthCheckModule-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");

                //Hooked up with notification modules table - 1 for accuracy tuning , 2 for heartbeat, 3 for FTP Warning, 4 For Installation Complete, 5 FTP Alert
                if (notificationModuleService.GetMany(w => w.ID == 2).ToList().Count() == 0)
                {
                    // Without module row ID 2 the whole run is skipped and reported as successful.
                    HCNotificationsLog.Info("ID 2 notifications id disabled system entirely");
                    return new ResponseVM() { IsSuccessful = true, ErrorMessage = "ID 2 notifications id disabled system entirely" };
                }

                var past1Day = Utility.ConvertToTimestamp(DateTime.UtcNow.AddDays(-1));

                // Timestamps here are compared in seconds: hoursToSend times 3600 and an elapsed
                // TotalSeconds value are checked against the same scale.
                var today = Utility.ConvertToTimestamp(DateTime.UtcNow);
                // Status other than 0 counts as enabled, so every category 2 schedule that is not
                // switched off is considered.
                var schedules = scheduledNotificationsService.GetMany(w => w.notificationCat == 2 && w.Status != 0);

                var companyIDs = schedules.Select(s => s.companyID).Distinct();

                // Branches of every scheduled company, loaded once; the time zone check below
                // reuses them.
                var branches = ffBranchService.GetBranches(w => companyIDs.Contains(w.CompanyId));
                var branchIDs = branches.Select(s => s.ID);

                // Pre-filter for all companies: counters in those branches whose last heartbeat is
                // more than 3600 seconds old, whose type is "3dpi" in any case, and which are not
                // disabled. Each company's own threshold is applied later.
                var cameras = ffCameraService.GetCameras(w => branchIDs.Contains(w.BranchId) && w.LastHeartBeat < today - 3600 && w.CounterCameraType.ToLower() == "3dpi" && !w.IsDisabled).ToList();

                // The first server identification row supplies the server name on every mail.
                var server = serverIdentificationService.GetAllServerIdentifications().FirstOrDefault();

                var companyID = schedules.FirstOrDefault().companyID;

                // Report folder under the base path; it is created below before the loop starts.
                string ReportPath = FensaTix + "\\Report\\ffcHCModule";

                var AllCompanyCodes = schedules.Select(s => s.Company.CompanyCode);

                // Users of all scheduled companies are loaded once and looked up per company
                // inside the loop.
                var users = userService.GetMany(u => AllCompanyCodes.Contains(u.CompanyCode)).ToList();

                var crossServerObj = new crossServerMailObject();

                var crossServerModel = new List<CrossServerMailModel>();
                Utility.CreateMultipleDirectoryIfNotExists(ReportPath);

                var schedulesToSend = new List<ScheduledNotifications>();
                // Each schedule has its own try block, so one company's failure is logged and the
                // loop carries on with the next.
                foreach (var schedule in schedules)
                {
                    try
                    {
                        int initialThreshold = 1 * 24 * 60 * 60; // offline time for trigger notification

                        // Mode 1 uses the schedule's own interval, for example hoursToSend 6 gives
                        // 21600 seconds. Other modes keep one day.
                        if (schedule.notificationMode == 1)
                        {
                            initialThreshold = schedule.hoursToSend * 3600; // convert to seconds
                        }


                        // ignore if notification tries within the threshold"                                                            
                        if (DateTime.UtcNow.Subtract(schedule.lastSendDateTime).TotalSeconds < initialThreshold - 30 * 60)
                        {
                            // Skips when less than the interval minus 30 minutes has passed since
                            // the last send. With the default 86400 seconds, a send 23 hours ago
                            // is skipped and one 23.5 hours ago goes ahead, so a run slightly
                            // earlier than the previous one still sends.
                            Utility.writeLogs("Session " + timestamp + "\r\nHealth Check Module for " + schedule.Company.CompanyCode + " has not been " + schedule.hoursToSend + " hour(s) since " + schedule.lastSendDateTime.ToString("dd/MM/yyyy HH:mm:ss") + " :- " + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss"), "HealthCheckModule-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");
                            continue;
                        }

                        // Mode 0 also has an hour gate, and the clock used is the first branch
                        // found for the company.
                        if (schedule.notificationMode == 0)
                        {
                            // only send at 9am branch local time
                            try
                            {
                                var branch = branches.FirstOrDefault(f => f.CompanyId == schedule.companyID);

                                if (branch != null)
                                {
                                    // A blank time zone, or the literal text "null", falls back to
                                    // "UTC" before the Olson name is converted.
                                    var banchTimeZone = (branch.Timezone.IsNullOrEmpty() == false && branch.Timezone != "null") ? branch.Timezone : "UTC";
                                    var branchTimeZoneInfo = Utility.OlsonTimeZoneToTimeZoneInfo(banchTimeZone);
                                    var branchTime = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, branchTimeZoneInfo);
                                    var hour = branchTime.Hour;

                                    // Only the 09:00 to 09:59 local hour passes. Combined with the
                                    // 23.5-hour gap, mode 0 companies get at most one mail a day,
                                    // provided the job runs during that hour.
                                    if (hour != 9)
                                    {
                                        continue;
                                    }
                                }else
                                {
                                    // A company with no branch in the loaded list is skipped in
                                    // mode 0.
                                    continue;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A conversion error is logged and the schedule is not skipped;
                                // processing goes on as if the hour check had passed.
                                Utility.writeLogs("HC Notifications timezone exception for: " + schedule.Company.CompanyCode + " Exception Message" + ex.Message,
                                    "HCNotifications-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");
                            }
                        }

                        var threshold = Utility.ConvertToDateTime(today - initialThreshold);

                        var comCamera = cameras.FindAll(f => f.CompanyCode == schedule.Company.CompanyCode);

                        // Applies this company's threshold. With the default one day, only
                        // counters silent for more than 86400 seconds count as offline.
                        var condition = cameras.FindAll(f => f.CompanyCode == schedule.Company.CompanyCode && f.LastHeartBeat < today - initialThreshold);

                        // With no offline counter the company is skipped and lastSendDateTime
                        // stays the same, so the next run checks it again.
                        if (condition.Count < 1)
                        {
                            HCNotificationsLog.Error("HC Notifications no offline counter, comcode = " + schedule.Company.CompanyCode);
                            Utility.writeLogs("HC Notifications no offline counter, comcode = " + schedule.Company.CompanyCode, "HCNotifications-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");
                            continue;
                        }

                        var groupIDs = schedule.UserGroups.Select(s => s.ID);

                        // Only the first user group's emails become recipients; a schedule with no
                        // group is skipped.
                        var groups = schedule.UserGroups.FirstOrDefault();

                        if (groups == null)
                        {
                            HCNotificationsLog.Error("HC Notifications no user group to send email, comcode = " + schedule.Company.CompanyCode);
                            Utility.writeLogs("HC Notifications no user group to send email, comcode = " + schedule.Company.CompanyCode, "HCNotifications-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");
                            continue;
                        }

                        var groupEmails = groups.UserGroupsEmails.Select(s => s.Email).ToList();

                        // A company with no user in the loaded list is skipped before any report
                        // is built.
                        var theUser = users.Find(f => f.CompanyCode == schedule.Company.CompanyCode)?.UserName;

                        if (theUser == null)
                        {
                            HCNotificationsLog.Error("HC Notifications no user found, comcode = " + schedule.Company.CompanyCode);
                            continue;
                        }

                        HCNotificationsLog.Info("Report generated");

                        var emailBodyMail = new CrossServerMailModel();
                        // A null server row makes this throw, which the per-schedule catch
                        // handles.
                        emailBodyMail.Server = server.ServerName;
                        emailBodyMail.Subject = "Urgent: Missing FensaTix Data";

                        var mailResource = new System.Net.Mail.LinkedResource(FensaTix + "\\User Guide\\counterLEDStatus.jpg") { ContentId = Guid.NewGuid().ToString() };

                        string offlineCounterHtmlPage = string.Empty;

                        try
                        {
                            // The page builder takes minutes. The default 1440 equals one day. In
                            // mode 1 the value passed is initialThreshold converted from seconds.
                            var offlineThreshold = 1440;
                            if (schedule.notificationMode == 1)
                            {
                                offlineThreshold = initialThreshold / 60;
                            }

                            // A builder failure is logged and leaves the page empty, so the check
                            // that follows skips the company.
                            offlineCounterHtmlPage = GetOfflineCameraPages(schedule.Company.CompanyCode, offlineThreshold);
                        }
                        catch (Exception ex)
                        {
                            Utility.writeLogs("Session " + timestamp + "\r\nHealth Check Module Exception for " + schedule.Company.CompanyCode + " on generate table function :- "
                                + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss") + "\r\nException Message : " + ex.Message, "HealthCheckModule-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");
                        }

                        // Every table row carries the word "Offline" and the header row does not.
                        // An empty table, or an empty page after a failure, therefore skips the
                        // company without a mail.
                        if (!offlineCounterHtmlPage.ToLower().Contains("offline"))
                        {
                            HCNotificationsLog.Error("HC Notifications counter offline ignored, comcode = " + schedule.Company.CompanyCode);
                            continue;
                        }

                        // The company name is HTML-encoded, while the table HTML is inserted as
                        // built, since its cell text was already encoded.
                        emailBodyMail.Body = "Hi " + System.Net.WebUtility.HtmlEncode(schedule.Company.CompanyName) +
                        ",<br/><br/>Hope this email finds you well.<br/><br/>This is the People Counter Health Check Report.<br/><br/>" +
                            offlineCounterHtmlPage + "<br/><br/>Kindly update the LED light status on <b>Issue Tracker</b> page. " +
                            "Resolution guideline will be provided in the Issue tracker.<br/><br/>[hcImage]<br/><br/>In a case where you are aware that the counter has went offline due to the reasons such as counter is no longer in use, the store under refit, etc., kindly update the status in remarks. FensaTix will respond based on your remark.<br/><br/>Kindly note that if the counter is offline for more than 14 days and no action is taken, we will cease monitoring and support any further.<br/><br/><u>To change recipient</u><br/>In the event that you would like to change the recipient for this report, kindly follow the below steps:<br/><ol> <li><span>Logging into analytics.example</span></li><li><span>Go to Setting &gt;&gt; Email Scheduler</span></li><li><span>Under System notification, you can select another email recipient and save the new email recipient. </span></li></ol><br/>Please do not hesitate of letting us know if you need further assistance<br/><br/>***This is an automatically generated email, please do not reply ***";

                        // The image bytes are read from the Content images folder on every mail; a
                        // missing file throws into the per-schedule catch.
                        emailBodyMail.alternateViewFile = System.IO.File.ReadAllBytes(Utility.Root() + "Content\\images\\counterLEDStatus2.jpg");

                        emailBodyMail.To = new List<string>();
                        // The freshly created list is replaced at once by the group's email list.
                        emailBodyMail.To = groupEmails;
                        emailBodyMail.Bcc.Add("notification.monitor@mail.example");
                        crossServerModel.Add(emailBodyMail);

                        // Only the in-memory schedule changes here; it is saved together with the
                        // others after the batch post.
                        schedule.lastSendDateTime = DateTime.UtcNow;
                        schedulesToSend.Add(schedule);

                        Utility.writeLogs("Session " + timestamp + "\r\nHealth Check Module for " + schedule.Company.CompanyCode + " Process ended :- "
                    + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss"), "HealthCheckModule-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");
                    }
                    catch (Exception ex)
                    {
                        // Logs the exception with the schedule, and the loop continues with the
                        // next one.
                        Utility.WriteExceptionLog(ex, "Inside Loop", schedule);
                    }
                }

                crossServerObj.crossServerMailModel = crossServerModel;

                // Sets BaseAddress on the shared instance client from the TormeToURL setting.
                client.BaseAddress = new Uri(TormeToURL);
                // One post carries every company's mail, and it is sent even when the list is
                // empty. The task is not awaited.
                var responsePost = client.PostAsJsonAsync("/api/action/sendMail", crossServerObj);
                // Saves lastSendDateTime for exactly the schedules that got a mail, and it runs
                // right after the post is started.
                scheduledNotificationsService.Update(schedulesToSend);
                Utility.writeLogs("Session " + timestamp + "\r\nHealth Check Module ended on :- "
                    + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss"), "HealthCheckModule-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");


            }
            catch (Exception ex)
            {
                // Failures outside the loop, such as a missing first schedule or server row, end
                // the whole run here.
                HCNotificationsLog.Error("HC Notifications Fail", ex);
                ex.WriteExceptionLog(ignore);
                return new ResponseVM()
                {
                    IsSuccessful = false,
                    ErrorMessage = ex.Message
                };
            }

            return new ResponseVM()
            {
                IsSuccessful = true
            };
        }

        /// <summary>
        /// Builds the HTML table of offline counters for a company's first admin user.
        /// offlineThresholdMin is the silence limit, used as minutes for IsOnline and the final row
        /// filter.
        /// </summary>
        public string GetOfflineCameraPages(string companyCode, int offlineThresholdMin = 1440)
        {
            // The query only matches UserRole "admin", so the switch below takes its admin case,
            // which keeps this company's records only.
            var username = userService.GetMany(w => w.CompanyCode == companyCode && w.UserRole == "admin").FirstOrDefault();
            // A fixed early date, passed to GetHealthCheckLogs together with a date one day back.
            var past1Day = new DateTime(1900, 1, 1, 0, 0, 0);
            var ser = new JavaScriptSerializer();
            ser.MaxJsonLength = int.MaxValue;
            var CounterHealthCheckList = new List<FFCameraViewModel>();
            var CounterHealthCheckList2 = new List<FFCameraViewModel>();
            var CounterHealthCheckLogList = new List<FFCounterCameraHC>();
            var counterList = new List<FFCamera>();


            // Minutes since the last heartbeat are compared with this value: at or above it marks
            // a camera offline in cameraList, and only rows above it pass the final filter.
            int onlineTimeFrame = offlineThresholdMin;

            // Loads every health check record except company codes "New" and "RMA1234". Null
            // strings become empty, and a CompanySerial equal to "null" in any case also becomes
            // empty.
            CounterHealthCheckList2 = counterHealthCheckService.GetCounterHealthChecks(w => w.CompanyCode != "New" && w.CompanyCode != "RMA1234").Select(s => new FFCameraViewModel
            {
                ResellerCompanyCode = s.ResellerCompanyCode.EmptyStringIfNull(),
                CompanyCode = s.CompanyCode.EmptyStringIfNull(),
                CompanyName = s.CompanyName.EmptyStringIfNull(),
                BranchCode = s.BranchCode.EmptyStringIfNull(),
                BranchName = s.BranchName.EmptyStringIfNull(),
                Serial = s.Serial.EmptyStringIfNull(),
                CompanySerial = (s.CompanySerial != null && s.CompanySerial.ToLower() != "null") ? s.CompanySerial : "",
                CameraName = s.CameraName.EmptyStringIfNull(),
                Server = s.Server.EmptyStringIfNull(),
                CameraFirmwareVersion = s.CameraFirmwareVersion.EmptyStringIfNull(),
                CounterTimeZoneOffset = s.CounterTimeZoneOffset.EmptyStringIfNull(),
                IsDisabled = s.IsCounterDisabled
            }).ToList();
            // Starts as the full list, which the superadmin case keeps unchanged.
            CounterHealthCheckList = CounterHealthCheckList2;


            switch (username.UserRole)
            {
                case "superadmin":
                    break;

                case "admin":
                    CounterHealthCheckList = CounterHealthCheckList2.Where(w => w.CompanyCode == companyCode).ToList();
                    break;

                // Narrows to counters in the branches granted to the user; with no grants, the
                // full list is kept.
                case "user":
                    var ffUserAccess = new List<FFUserAccess>();
                    var thusUser = userService.GetUser(w => w.UserName == username.UserName);
                    ffUserAccess = ffUserAccessService.GetAllUserGrantedList(thusUser.ID).ToList();
                    if (ffUserAccess.Count != 0)
                    {
                        var branchIDList = ffUserAccess.Select(s => s.BranchId).ToList();

                        counterList = ffCameraService.GetCameras(w => branchIDList.Contains(w.BranchId)).ToList();
                        var counterSerialList = counterList.Select(s => s.Serial).ToList();
                        CounterHealthCheckList = CounterHealthCheckList2.Where(w => counterSerialList.Contains(w.Serial)).ToList();
                    }
                    break;

                default:
                    break;
            }

            var tmpCounterSerialList = CounterHealthCheckList.Select(s => s.Serial).ToList();

            // True when RCCPURL contains either of the two listed hosts. Logs are fetched only
            // when it is false, and the join below picks its status source from the same test.
            var heartBeatToCheck = TormeTo.Helper.Utility.RCCPURL().Contains("analytics.example") || TormeTo.Helper.Utility.RCCPURL().Contains("portal.vendor.example");
            if (!heartBeatToCheck)
            {
                var date = DateTime.UtcNow.AddDays(-1);
                // Fetches logs for the kept serials since one day ago; the log-based
                // DatabaseStatus text is built from them.
                CounterHealthCheckLogList = heartBeatCheckingService.GetHealthCheckLogs(tmpCounterSerialList, date, past1Day, false, true, false, 0).ToList();
            }

            // Camera rows for the kept serials. The display time shifts the heartbeat by whole
            // hours parsed from the two characters at index 3 of CounterTimeZoneOffset, or by 0
            // when that is empty, and minutes are ignored. With onlineTimeFrame 1440, a camera
            // silent for 1500 minutes is offline.
            var cameraList = ffCameraService.GetCameras(w => tmpCounterSerialList.Contains(w.Serial)).Select(s => new FFCameraViewModel
            {
                ID = s.ID,
                Serial = s.Serial != null ? s.Serial : "",
                LastHeartBeat = s.LastHeartBeat,
                LastHeartBeatDateTimeString = TormeTo.Helper.Utility.DeOutOfRangeDateTime(TormeTo.Helper.Utility.ConvertToDateTime(s.LastHeartBeat).AddHours(Convert.ToInt16(!string.IsNullOrEmpty(CounterHealthCheckList.Find(f => f.Serial == s.Serial).CounterTimeZoneOffset) ? CounterHealthCheckList.Find(f => f.Serial == s.Serial).CounterTimeZoneOffset.Substring(3, 2) : "0"))).ToString("MMM dd, yyyy HH:mm"),
                LastOnlineDay = (DateTime.UtcNow - TormeTo.Helper.Utility.ConvertToDateTime(s.LastHeartBeat)).TotalDays,
                LastOnlineMinutes = (DateTime.UtcNow - TormeTo.Helper.Utility.ConvertToDateTime(s.LastHeartBeat)).TotalMinutes,
                IsOnline = (DateTime.UtcNow - TormeTo.Helper.Utility.ConvertToDateTime(s.LastHeartBeat)).TotalMinutes >= onlineTimeFrame ? false : true,
                Action = (s.Action != null && s.Action.ToLower() != "null") ? s.Action : "",
                IssueCategory = s.IssueCategory != null ? s.IssueCategory : "",
                RecentHealthCheckLog = s.RecentHealthCheckLog,
                BranchId = s.BranchId,
                UserRemarks = s.UserRemarks,
                Comment = s.Comment != null ? s.Comment : "",
                CustomerLEDLights = s.CustomerLEDLights
            }).ToList();

            // Anyone but a superadmin loses cameras with BranchId 0.
            if (username.UserRole != "superadmin")
            {
                cameraList = cameraList.Where(w => w.BranchId != 0).ToList();
            }

            var CounterHealthCheckList3 = new List<FFCameraViewModel>();
            // An inner join on Serial, so records without a camera row drop out. On the listed
            // hosts, isSafeMode and DatabaseStatus come from parsing RecentHealthCheckLog.
            // Elsewhere isSafeMode is "0", and DatabaseStatus reads "No recent heartbeat 1" with
            // no logs at all, "No recent heartbeat 2" with none for this serial, and "OK"
            // otherwise.
            var Result2 = TormeTo.Helper.Utility.RCCPURL().Contains("analytics.example") || TormeTo.Helper.Utility.RCCPURL().Contains("portal.vendor.example")
                ? CounterHealthCheckList.Join(
                       cameraList,
                       CounterHealthCheckList => CounterHealthCheckList.Serial,
                       CounterRemarkList => CounterRemarkList.Serial,
                       (CounterHealthCheckList, CounterRemarkList) => new FFCameraViewModel
                       {
                           ID = CounterRemarkList.ID,
                           ResellerCompanyCode = CounterHealthCheckList.ResellerCompanyCode,
                           CompanyCode = CounterHealthCheckList.CompanyCode,
                           CompanyName = CounterHealthCheckList.CompanyName,
                           BranchCode = CounterHealthCheckList.BranchCode,
                           BranchName = CounterHealthCheckList.BranchName,
                           Serial = CounterHealthCheckList.Serial,
                           CompanySerial = CounterHealthCheckList.CompanySerial,
                           CameraName = CounterHealthCheckList.CameraName,
                           LastOnlineDay = CounterRemarkList.LastOnlineDay,
                           LastOnlineMinutes = CounterRemarkList.LastOnlineMinutes,
                           LastHeartBeat = CounterRemarkList.LastHeartBeat,
                           LastHeartBeatDateTime = TormeTo.Helper.Utility.ConvertToDateTime(CounterRemarkList.LastHeartBeat),
                           LastHeartBeatDateTimeString = CounterRemarkList.LastHeartBeatDateTimeString,
                           IsOnline = CounterRemarkList.LastOnlineMinutes > onlineTimeFrame ? false : true,
                           Action = CounterRemarkList.Action,
                           IssueCategory = CounterRemarkList.IssueCategory,
                           Server = CounterHealthCheckList.Server,
                           isSafeMode = ffCompositeService.ProcessLatestCounterHealthCheckLog(CounterRemarkList.RecentHealthCheckLog, "isSafeMode", false),
                           DatabaseStatus = ffCompositeService.ProcessLatestCounterHealthCheckLog(CounterRemarkList.RecentHealthCheckLog, "databaseStatus", false),
                           CustomerRemark = CounterRemarkList.CustomerRemark == null ? "-" : CounterRemarkList.CustomerRemark,
                           CameraFirmwareVersion = CounterHealthCheckList.CameraFirmwareVersion,
                           CustomerLEDLights = CounterRemarkList.CustomerLEDLights,
                           Comment = CounterRemarkList.Comment,
                           IsCounterDisabled = CounterHealthCheckList.IsDisabled
                       }
                    ).ToList()
                : CounterHealthCheckList.Join(
                       cameraList,
                       CounterHealthCheckList => CounterHealthCheckList.Serial,
                       CounterRemarkList => CounterRemarkList.Serial,
                       (CounterHealthCheckList, CounterRemarkList) => new FFCameraViewModel
                       {
                           ID = CounterRemarkList.ID,
                           ResellerCompanyCode = CounterHealthCheckList.ResellerCompanyCode,
                           CompanyCode = CounterHealthCheckList.CompanyCode,
                           CompanyName = CounterHealthCheckList.CompanyName,
                           BranchCode = CounterHealthCheckList.BranchCode,
                           BranchName = CounterHealthCheckList.BranchName,
                           Serial = CounterHealthCheckList.Serial,
                           CompanySerial = CounterHealthCheckList.CompanySerial,
                           CameraName = CounterHealthCheckList.CameraName,
                           LastOnlineDay = CounterRemarkList.LastOnlineDay,
                           LastOnlineMinutes = CounterRemarkList.LastOnlineMinutes,
                           LastHeartBeat = CounterRemarkList.LastHeartBeat,
                           LastHeartBeatDateTime = TormeTo.Helper.Utility.ConvertToDateTime(CounterRemarkList.LastHeartBeat),
                           LastHeartBeatDateTimeString = CounterRemarkList.LastHeartBeatDateTimeString,
                           IsOnline = CounterRemarkList.LastOnlineMinutes > onlineTimeFrame ? false : true,
                           Action = CounterRemarkList.Action,
                           IssueCategory = CounterRemarkList.IssueCategory,
                           Server = CounterHealthCheckList.Server,
                           isSafeMode = "0",
                           DatabaseStatus = CounterHealthCheckLogList.Count == 0 ? "No recent heartbeat 1" : CounterHealthCheckLogList.Find(f => f.Serial == CounterHealthCheckList.Serial) == null ? "No recent heartbeat 2" : "OK",
                           UserRemarks = CounterRemarkList.UserRemarks == null ? "-" : CounterRemarkList.UserRemarks,
                           CustomerRemark = CounterRemarkList.CustomerRemark == null ? "-" : CounterRemarkList.CustomerRemark,
                           CameraFirmwareVersion = CounterHealthCheckList.CameraFirmwareVersion,
                           CustomerLEDLights = CounterRemarkList.CustomerLEDLights,
                           Comment = CounterRemarkList.Comment,
                           IsCounterDisabled = CounterHealthCheckList.IsDisabled
                       }
                    ).ToList();

            DateTime today = DateTime.UtcNow;
            // Keeps enabled counters whose IssueCategory contains none of "ignore",
            // "swappedcounter" or "underrefit" (case-sensitive), whose Action is not "ignore", and
            // that have been silent longer than onlineTimeFrame. With 1440, 1441 minutes passes
            // and exactly 1440 does not. Rows end up sorted by CompanyName, then
            // ResellerCompanyCode, BranchName and CameraName.
            CounterHealthCheckList3 = Result2.Where(w => w.IsCounterDisabled == false && !w.IssueCategory.Contains("ignore") && !w.IssueCategory.Contains("swappedcounter") && !w.IssueCategory.Contains("underrefit") && w.Action != "ignore" && today.Subtract(TormeTo.Helper.Utility.ConvertToDateTime(w.LastHeartBeat)).TotalMinutes > onlineTimeFrame).OrderBy(o => o.LastHeartBeatDateTime).OrderBy(o => o.CompanyName).ThenBy(o => o.ResellerCompanyCode).ThenBy(o => o.BranchName).ThenBy(o => o.CameraName).ToList();

            // The header row deliberately has no "offline" text, so only data rows can satisfy the
            // caller's check.
            var ReportTable = "<thead><tr style='background-color:#C4C4C4;'>" +
                       "<th>LastHeartBeat<br />Status</th>" +
                       "<th>BranchCode<br />BranchName</th>" +
                       "<th>CounterName<br />CounterSerial</th>" +
                       "<th>Firmware</th>" +
                       "<th>Counter LED</th>" +
                       "<th>Remark</th>" +
                       "</tr></thead>";

            foreach (var arrList in CounterHealthCheckList3)
            {
                // Values 1 to 4 show the matching LEDLights enum name; any other value, including
                // 0, shows "-".
                var CounterLedLabel = arrList.CustomerLEDLights == 1 ? Enum.GetName(typeof(LEDLights), 1) : arrList.CustomerLEDLights == 2 ? Enum.GetName(typeof(LEDLights), 2) : arrList.CustomerLEDLights == 3 ? Enum.GetName(typeof(LEDLights), 3) : arrList.CustomerLEDLights == 4 ? Enum.GetName(typeof(LEDLights), 4) : "-";

                // Each row is labelled Offline with a red dot. Text fields are HTML-encoded, while
                // the LED label is an enum name and is inserted as is.
                ReportTable += "<tr onclick='location.href='" + TormeTo.Helper.Utility.GetProjectURL() + "/Fensatix/CounterStatus';'>" +
                       "<td style='font-size:11px;'>" + System.Net.WebUtility.HtmlEncode(arrList.LastHeartBeatDateTimeString) + "<br/>" +
                       "<div style='font-size:20px;'><span style='color:red;'>&#9679;</span><span style='font-size:11px;'>Offline</span></div></td>" +
                       "<td style='font-size:11px;text-align:center;'>" + System.Net.WebUtility.HtmlEncode(arrList.BranchCode) + "<br/>" + System.Net.WebUtility.HtmlEncode(arrList.BranchName) + "</td>" +
                       "<td style='font-size:11px;text-align:center;'>" + System.Net.WebUtility.HtmlEncode(arrList.CameraName) + "<br/>" + System.Net.WebUtility.HtmlEncode(arrList.Serial) + "</td>" +
                       "<td style='font-size:11px;text-align:center;'>" + System.Net.WebUtility.HtmlEncode(arrList.CameraFirmwareVersion) + "</td>" +
                       "<td style='font-size:11px;text-align:center;'>" + CounterLedLabel + "</td>" +
                       "<td style='font-size:11px;text-align:center;'>" + System.Net.WebUtility.HtmlEncode(arrList.Comment) + "</td>" +
                       "</tr>";
            }
            // With no rows the table holds only the header, so HealthCheckNotification skips that
            // company.
            ReportTable = "<table border='1' style='border: solid 1px black;'>" + ReportTable + "</table>";

            return ReportTable;
        }
    }

}
