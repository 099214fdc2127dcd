using TormeTo.Enums;
using Pages = TormeTo.Models.Pages;
using Report = Telerik.Reporting.Report;
using TormeTo.Helper;
using TormeTo.Interface;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

namespace TormeTo.Services.SpecificService
{
    /// <summary>
    /// All fields are readonly and set once. Per-email data lives only in locals, so one instance
    /// processes the selected emails one after another.
    /// </summary>
    public class EmailReportGenerationService : IEmailReportGenerationService
    {
        #region "Private Members"

        /// <summary>
        /// Scheduled email rows are read by GetScheduledEmails and written back by
        /// DeactivateScheduledEmail.
        /// </summary>
        private readonly IScheduledEmailService scheduledEmailService;
        private readonly ICompanyService companyService;
        private readonly IUserService userService;
        private readonly IFFBranchService ffBranchService;
        private readonly ICompanySettingService companySettingService;
        private readonly IServerIdentificationService serverIdentificationService;
        private readonly IFFCameraService ffCameraService;
        private readonly IFFCompositeService ffCompositeService;
        private readonly ICounterHealthCheckService counterHealthCheckService;
        /// <summary>
        /// Supplies the recent health-check logs that GetCounterOfflineHTMLPage uses when
        /// TormeToURL does not match the counter-information hosts.
        /// </summary>
        private readonly IFFCcHealthChecksService heartBeatCheckingService;
        /// <summary>
        /// Takes recipients, mail body and attachment path, and returns the queue ID that ends up
        /// in the generation log.
        /// </summary>
        private readonly IMessageQueueGenerationService emailQueueGenerationService;
        private readonly IFFUserAccessService ffUserAccessService;
        private readonly IUserGroupsService usergroupService;
        /// <summary>
        /// Persists the generateEmailLogs rows built by PerformGenerateLog.
        /// </summary>
        private readonly IGenerateEmailLogService generateEmailLogService;
        /// <summary>
        /// A concrete template service created in the constructor rather than injected;
        /// GenerateEmailQueue uses it to render the ReportScheduler body.
        /// </summary>
        private readonly EmailTemplateService emailTemplateService;
        #endregion

        #region "Const Members"
        /// <summary>
        /// Field initializers read these config values once per instance. The PDF URL is the base
        /// of the page URL handed to PhantomJS, and its host segment becomes PhantomJS's last
        /// argument.
        /// </summary>
        private readonly string TormeToURLPDF = Utility.GetConfig("TormeToURLPDF");
        /// <summary>
        /// Fills the ServerURL placeholder of the email body. In GetCounterOfflineHTMLPage it also
        /// decides which join and which status source are used.
        /// </summary>
        private readonly string TormeToURL = Utility.GetConfig("TormeToURL");
        #endregion

        #region "Constructor"
        /// <summary>
        /// The parameter order differs from the field order. Each argument is stored unchanged
        /// under its own name, so positional callers must follow this list.
        /// </summary>
        public EmailReportGenerationService(IScheduledEmailService scheduledEmailService, 
            ICompanyService companyService, 
            IUserService userService,
            IFFBranchService ffBranchService,
            ICompanySettingService companySettingService,
            IFFCameraService ffCameraService,
            ICounterHealthCheckService counterHealthCheckService,
            IFFCompositeService ffCompositeService,
            IFFCcHealthChecksService heartBeatCheckingService,
            IFFUserAccessService ffUserAccessService,
            IServerIdentificationService serverIdentificationService,
            IUserGroupsService usergroupService,
            IMessageQueueGenerationService emailQueueGenerationService,
            IGenerateEmailLogService generateEmailLogService)

        {
            this.ffBranchService = ffBranchService;
            this.companyService = companyService;
            this.companySettingService = companySettingService;
            this.userService = userService;
            this.scheduledEmailService = scheduledEmailService;
            this.serverIdentificationService = serverIdentificationService;
            this.ffCameraService = ffCameraService;
            this.counterHealthCheckService = counterHealthCheckService;
            this.ffCompositeService = ffCompositeService;
            this.heartBeatCheckingService = heartBeatCheckingService;
            this.ffUserAccessService = ffUserAccessService;
            this.usergroupService = usergroupService;
            this.generateEmailLogService = generateEmailLogService;
            this.emailQueueGenerationService = emailQueueGenerationService;
            emailTemplateService = new EmailTemplateService();
        }
        #endregion

        #region "Public Method"
        /// <summary>
        /// Generate Email Report and Pack all successfully generated email into queue
        /// </summary>
        /// <param name="sEmailId">if 0 = every active scheduled email</param>
        /// <param name="hour">-1 = every hour</param>
        /// <param name="companyCode">null = every company</param>
        /// <returns>response of the last processed scheduled email</returns>
        public ResponseVM GenerateEmailReportAndQueue(int sEmailId = 0, int hour = -1, string companyCode = null, DateTime? specificDate = null, string testSendTo = null, bool ignoreSkip = false)
        {
            //生成Report那边需要检查branch, report, recipient等是否存在，因为若是GenerateQueue, Queue是必定会生成的
            ResponseVM response = ResponseVM.CreateSuccess("");

            // Retrieve scheduled email satisfying all the defined criteria
            IEnumerable<ScheduledEmail> mailList = GetScheduledEmails(sEmailId, hour, companyCode);

            // A null or empty selection returns a failure at once, before any page, user or
            // company lookup.
            if (mailList != null && mailList.Count() > 0)
            {
                // Reports come from this server's PageAccess JSON, not from the database. A report
                // ID that is absent there counts as no report, and the email is deactivated below.
                List<Pages> pages = Utility.ReadJson<List<Pages>>(serverIdentificationService.ThisServer().PageAccess);

                // Company codes may repeat across emails; they serve only as a Contains filter for
                // the bulk queries that follow.
                var AllCompanies = mailList.Select(x => x.CompanyCode);

                // To optimise the lookup performance, for all the mail list, we fetch all the possible (not necesarily 1:1) users, comapnies and branches associated with the emails
                // Later, we will further filter the data by matching them with the particular email object
                IEnumerable<User> allUsers = userService.GetMany(x => AllCompanies.Contains(x.CompanyCode) && (x.UserRole == "admin" || x.UserRole == "reseller"));
                // Companies are fetched once for all codes, and their IDs then key the settings
                // and branch queries.
                IEnumerable<Company> allCompanies = companyService.GetMany(x => AllCompanies.Contains(x.CompanyCode));
                var AllCompanyIds = allCompanies.Select(x => x.ID);

                IEnumerable<long> branchIds = mailList.Select(x => x.BranchID);

                // Settings and branches are loaded for all companies at once and filtered in
                // memory for each email inside the loop.
                IEnumerable<CompanySetting> allCompanySettings = companySettingService.GetMultipleCompanySetting(x => AllCompanyIds.Contains(x.CompanyId));
                IEnumerable<FFBranch> allBranches = ffBranchService.GetBranches(x => AllCompanyIds.Contains(x.CompanyId));

                // Each iteration overwrites response, so the value returned is the outcome of the
                // last email processed, not a summary of all of them.
                foreach (ScheduledEmail mail in mailList)
                {
                    try
                    {
                        // The stopwatch starts before the lookups, so the logged TimeTaken covers
                        // matching, validation, rendering and queueing for this email.
                        Stopwatch watch = Stopwatch.StartNew();

                        // Match the particular user and company from the previously stored object, this avoid excessive DB calls
                        User user = allUsers.FirstOrDefault(x => x.CompanyCode == mail.CompanyCode);
                        // A page matches only when its emailSchedulerStatus is Active. An inactive
                        // page leaves report null, which fails validation unless the email is
                        // skipped first.
                        Pages report = pages.FirstOrDefault(x => x.pageID == mail.ReportID && x.emailSchedulerStatus == (int)EmailScheduledStatus.Active);
                        // If no company matches, company.ID on the next lines throws. The catch
                        // then records a failed response for this email without writing a
                        // generation log.
                        Company company = allCompanies.FirstOrDefault(x => x.CompanyCode == mail.CompanyCode);
                        // companysetting may be null here. The weekly check tolerates that, but
                        // GenerateEmailReport dereferences it.
                        CompanySetting companysetting = allCompanySettings.FirstOrDefault(x => x.CompanyId == company.ID);

                        // The branch can have possibility of being null, null = all branch owned by company (FFBranch IEnumerable instead of single object)
                        FFBranch thisBranch = allBranches.FirstOrDefault(x => x.ID == mail.BranchID && x.CompanyId == company.ID);

                        // IEnumerable of Branches List whose desired local DateTime, to be checked against array SelectedLocalTimeList (offset from server UtcNow)
                        List<ModelWithTimeZone> companyBranches = allBranches.Where(x => x.CompanyId == company.ID).ToList<ModelWithTimeZone>();
                        // When the email names a branch, local time comes from that branch alone;
                        // otherwise it comes from every branch of the company.
                        List<ModelWithTimeZone> companyBranches2 = thisBranch == null ? companyBranches : new List<ModelWithTimeZone> { thisBranch };
 
                        // With specificDate the run is replayed as that moment; without it, the
                        // moment is now.
                        var userUtcTime = specificDate != null ? specificDate.GetValueOrDefault() : DateTime.UtcNow;
                        // Tomorrow = -1, Today = 0, Yesterday = 1
                        var userUTCTimeOffset = (DateTime.UtcNow - userUtcTime).TotalHours;
                        // When specificDate is set, it is used directly as the local time.
                        // Otherwise userUtcTime is UtcNow and the offset is a tiny fraction of an
                        // hour, so the result is in effect the company local time from the
                        // branches.
                        DateTime CompanyLocalDateTime = specificDate != null ? specificDate.GetValueOrDefault() : Utility.GetCompanyLocalTime(companyBranches2).AddHours(-userUTCTimeOffset);

                        // A skip is recorded as a successful response whose ErrorMessage gives the
                        // reason, so the log shows it without counting it as a failure.
                        bool skipGenerateAndSend = false;
                        string skipGenerateAndSendres = null;
                        // Test sends and ignoreSkip bypass the day checks. A missing report is
                        // left for the validity check to reject.
                        if (testSendTo.IsNullOrEmpty() && !ignoreSkip && report != null)
                        {
                            // Example: with FirstDayOfWeek "Sunday", a run on a local Sunday
                            // proceeds and a run on Monday is skipped with the Weekly message. An
                            // empty setting counts as Monday, while a null settings row gives
                            // null, which no day name equals, so every day is skipped.
                            if (report.frequency.ToLower() == "weekly")
                            {
                                var firstDayFromSetting = (companysetting != null) ? companysetting.FirstDayOfWeek.DefaultValueIfEmptyOrNull(DayOfWeek.Monday.GetEnumName()) : null;
                                if (CompanyLocalDateTime.DayOfWeek.GetEnumName() != firstDayFromSetting)
                                {
                                    skipGenerateAndSend = true;
                                    skipGenerateAndSendres = GenerateReportErrorMessage.Weekly.GetEnumDescription();
                                }                               
                            }
                            else if (report.frequency.ToLower() == "monthly")
                            {
                                // Monthly reports run only on day 1 of the company's local month;
                                // every other day is skipped with the Monthly message.
                                if (CompanyLocalDateTime.Day != 1)
                                {
                                    skipGenerateAndSend = true;
                                    skipGenerateAndSendres = GenerateReportErrorMessage.Monthly.GetEnumDescription();
                                }
                            }
                        }

                        // Stays null unless a queue row is created, so skipped, invalid and failed
                        // emails are logged without a queue ID.
                        long? emailQueueId = null;
                        if (!skipGenerateAndSend)
                        {
                            // Recipients are resolved before validation because an empty list is
                            // one of the reasons an email is deactivated.
                            List <string> recipients = GetRecipientsOfEmail(mail);
                            response = CheckScheduledEmailsValidity(mail, user, report, recipients, thisBranch);

                            // A failed check has already deactivated the email, so later runs no
                            // longer select it.
                            if (response.IsSuccessful)
                            {
                                // AUTO D/L & PDF report will be automatically generated
                                response = GenerateEmailReport(mail, report, user, company, thisBranch, companysetting, CompanyLocalDateTime);

                                // emailQueueId is inserted into the generateEmailLogs
                                if (response.IsSuccessful)
                                {
                                    // Only a response that carries the generated file's path is
                                    // queued. user is non-null here because the validity check
                                    // rejects a missing user.
                                    if (response.ExtraInformation != null)
                                        emailQueueId = GenerateEmailQueue(recipients, report, company, companysetting, response.ExtraInformation.ToString(), user.Language, specificDate, testSendTo);

                                }
                            }
                        }
                        else
                        {
                            // skipGenerateAndSend is true in this branch, so IsSuccessful becomes
                            // true and ErrorMessage carries the skip reason.
                            response = new ResponseVM();
                            response.IsSuccessful = skipGenerateAndSend;
                            response.ErrorMessage = skipGenerateAndSendres;
                        }

                        // Test sends write no generation log; skipped, invalid and generated
                        // emails all do.
                        if (testSendTo == null)
                        {
                            // Create Log for Generation
                            PerformGenerateLog(mail, response, watch, emailQueueId, specificDate);
                        }
     
                    }
                    catch (Exception ex)
                    {
                        // Mark the response as failed, but do not stop the mails after it from generation
                        response = ResponseVM.CreateFail(ex.Message);
                    }
                }
                // This is the last email's response. Per-email results, including failures, are
                // visible in the generation logs instead.
                return response;
            }
            else
            {
                return ResponseVM.CreateFail("No Mail Could Be Found");
            }
        }

        /// <summary>
        /// checks all the required properties not null so that can be used in generate report
        /// deactivates the scheduled email if it is not valid
        /// </summary>
        /// <param name="scheduledEmail">scheduledEmail is given, emailScheduler is the whole table that contains similiar entries</param>
        /// <param name="user"></param>
        /// <param name="report"></param>
        /// <param name="recipients"></param>
        /// <param name="thisBranch"></param>
        /// <returns></returns>
        private ResponseVM CheckScheduledEmailsValidity(ScheduledEmail scheduledEmail, User user, Pages report, List<string> recipients, FFBranch thisBranch)
        {
            // Checks run in a fixed order and only the first failure sets the message: user, then
            // report, then recipients, then a branch for branch-level reports.
            ResponseVM response = ResponseVM.CreateSuccess("Email Is Valid");
            if (user == null)
                response = ResponseVM.CreateFail(GenerateReportErrorMessage.NoUserFound.GetEnumDescription());
            else if (report == null)
                response = ResponseVM.CreateFail(GenerateReportErrorMessage.NoReportFound.GetEnumDescription());
            else if (recipients == null || recipients.Count == 0)
                response = ResponseVM.CreateFail(GenerateReportErrorMessage.EmptyRecipient.GetEnumDescription());
            else if (thisBranch == null && report.reportLevel == ReportLevel.Branch)
                response = ResponseVM.CreateFail(GenerateReportErrorMessage.BranchNotFound.GetEnumDescription());

            // Any failure sets the row to NotActive through DeactivateScheduledEmail.
            // GetScheduledEmails then stops selecting it until something makes it active again.
            if (!response.IsSuccessful)
                DeactivateScheduledEmail(scheduledEmail);
            
            return response;
        }

        /// <summary>Generate Log for each Scheduled Email processed as it is the guideline for Send Email Service</summary>
        /// <param name="se">Scheduled Email Object</param>
        /// <param name="response">Report Generate Response Object</param>
        /// <param name="watch">Measure Time Taken for single Email Generation</param>
        /// <param name="emailQueueId">QueueId for path to pdf or other formats</param>
        public void PerformGenerateLog(ScheduledEmail se, ResponseVM response, Stopwatch watch, long? emailQueueId, DateTime? currentDate)
        {
            // Stop Stopwatch that has been running since the beginning of this mail's generation.
            watch.Stop();

            // The log timestamp follows specificDate when replaying. GeneratedFile is the relative
            // path that GenerateEmailReport put into ExtraInformation, or null when
            // ExtraInformation is null.
            var generateEmailLog = new generateEmailLogs
            {
                generateStatusDateTime = currentDate != null ? currentDate.GetValueOrDefault() : DateTime.UtcNow,
                generateStatus = (Int16)(response.IsSuccessful ? EmailComponentStatus.Success : EmailComponentStatus.Fail),
                generateErrorLogs = response.ErrorMessage,
                ScheduledEmailID = se.ID,
                GeneratedFile = (response.ExtraInformation.IsNull()) ? null : response.ExtraInformation.ToString(),
                TimeTaken = watch.ElapsedMilliseconds,
                EmailQueueId = emailQueueId
            };

            // Writes one row per processed scheduled email, whether generation succeeded, failed
            // or was skipped.
            generateEmailLogService.CreateGenerateEmailLog(generateEmailLog);
        }
        #endregion

        #region "Non-Public Methods"
        /// <summary>Get Scheduled Email according to some predefined parameters</summary>
        /// <param name="sEmailId">if 0 = every active scheduled email</param>
        /// <param name="hour">-1 = every hour</param>
        /// <param name="companyCode">null = every company</param>
        /// <returns>List of Scheduled Mail</returns>
        public IEnumerable<ScheduledEmail> GetScheduledEmails(int sEmailId = 0, int hour = -1, string companyCode = null)
        {
            // Every branch below excludes NotActive rows and report IDs whose decimal text is
            // shorter than three characters: 1004 passes, 42 does not.
            IEnumerable<ScheduledEmail> list;
            // Criteria are applied in order of precedence. A nonzero ID ignores company and hour,
            // and a company code ignores hour. Only then does hour filter on SendTime.Hour, which
            // ranges from 0 to 23, so an hour of -1 with no ID or company matches no row.
            if (sEmailId != 0)
                list = scheduledEmailService.GetMany(w => w.Active != (int)EmailScheduledStatus.NotActive && w.ID == sEmailId && w.ReportID.ToString().Length > 2);
            else if (companyCode.IsNotNullOrEmpty())
                list = scheduledEmailService.GetMany(w => w.Active != (int)EmailScheduledStatus.NotActive && w.CompanyCode == companyCode && w.ReportID.ToString().Length > 2);
            else
                list = scheduledEmailService.GetMany(w => w.Active != (int)EmailScheduledStatus.NotActive && w.SendTime.Hour == hour && w.ReportID.ToString().Length > 2);
            return list;
        }

        /// <summary>Generate Email Report</summary>
        /// <param name="scheduledEmail">Scheduled Email for individual report</param>
        /// <param name="report">Specific Report (e.g. 1004 - Billing Report)</param>
        /// <param name="userForGeneration">Specific User Generating the file</param>
        /// <param name="thisCompany">Designated company usually 1 per email</param>
        /// <param name="thisBranch">Designated</param>
        /// <param name="companysetting">To determine the start of week</param>
        /// <param name="CompanyLocalDateTime">Reference time to calculate accordingly to other DateTime</param>
        /// <returns>Successful or Fail</returns>
        public ResponseVM GenerateEmailReport(ScheduledEmail scheduledEmail, Pages report, User userForGeneration, Company thisCompany, FFBranch thisBranch, CompanySetting companysetting, DateTime CompanyLocalDateTime)
        {
            // An exception below only sets ErrorMessage on this response; its success flag stays
            // as the constructor left it.
            ResponseVM response = new ResponseVM();

            try
            {

                #region Dates & Stuff

                // From the next line on, companysetting is read without a null check. A company
                // with no settings row therefore throws and ends in the catch, with the exception
                // message as the error.
                int day = (int)CompanyLocalDateTime.DayOfWeek;   // so you can specify that if 0 (sunday) then it will return [sunday dates dd/MM/yyyy - dates dd/MM/yyyy]

                // Start Week From variable
                string startweekString = companysetting.FirstDayOfWeek.DefaultValueIfEmptyOrNull("Monday");
                // startweek anchors the calendar week of CompanyLocalDateTime, found through the
                // GetDayOfGivenWeek helper. Non-Telerik reports use this week.
                DayOfWeek startweek = startweekString.ParseTo<DayOfWeek>();

                DateTime StartWeekDate = CompanyLocalDateTime.GetDayOfGivenWeek(startweek); //get start of week

                // The end of the week is six days after its start, so a Monday start gives a
                // Sunday end.
                DateTime endweek = StartWeekDate.AddDays(6); //get end of week
                string datesFormat = "dd/MM/yyyy";
                string startWeek = StartWeekDate.ToString(datesFormat);                                                               //for Daily, Weekly Reports
                string endWeek = endweek.ToString(datesFormat);

                //Month of Yesterday & Today
                var dateNow = CompanyLocalDateTime;
                // Yesterday in the company's local calendar, used for the yesterday parameter.
                DateTime dateNow2 = dateNow.AddDays(-1);
                // Empty when the email has no branch, which also leaves the file name without a
                // branch suffix.
                string bName = (thisBranch?.BranchName).EmptyStringIfNull();                                    //name of branch
                var yesterday = dateNow2.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // Date format setting. Only "monthFirst" is treated as month-first below; anything
                // else is day-first.
                string dateFReplace = companysetting.DateFormat.DefaultValueIfEmptyOrNull("dateFirst");

                // FIN Weeks
                string fDateString = companysetting.FinancialWeekDate.DefaultValueIfEmptyOrNull("01/01/2015");

                // CalTable Month of Yesterday & Today
                // Used data time extension for the dayofweek to integer to another integer where is 7 
                // needed for the clines comparison for the calculation of the first and last week of the specified date.
                if (!Enum.TryParse(startweekString, out DayOfWeek startweekweek))
                    startweekweek = DayOfWeek.Monday;
                // Steps back to the latest Sunday (today if it is Sunday), then daysToSubtract
                // more days. Monday start: (1+5)%7 = 6 and 6+0*2 = 6, so a Wednesday goes back 3
                // and then 6 days to last week's Monday, giving Monday to Sunday of last week.
                // Sunday start: 5+1*2 = 7, so any day lands on the Sunday one week before this
                // week's Sunday.
                int daysFromStartOfWeek = ((int)startweekweek + 5) % 7;
                int daysToSubtract = daysFromStartOfWeek + ((6 - daysFromStartOfWeek) * 2);
                DateTime StartWeekDate2 = dateNow.AddDays(-(int)dateNow.DayOfWeek - daysToSubtract);
                DateTime endweek2 = StartWeekDate2.AddDays(6); //get end of week
                // These invariant day-first strings are replaced later, once the company's date
                // format is applied.
                string datesFormat2 = "dd/MM/yyyy";
                string sDate = StartWeekDate2.ToString(datesFormat2, System.Globalization.CultureInfo.InvariantCulture);                                                               //for Daily, Weekly Reports
                string eDate = endweek2.ToString(datesFormat2, System.Globalization.CultureInfo.InvariantCulture);

                // Date format of the queries.
                string dateCase = dateFReplace;
                // Only "monthFirst" switches to MM/dd/yyyy; "dateFirst" and any unknown value use
                // dd/MM/yyyy.
                switch (dateCase)
                {
                    case "dateFirst":
                        datesFormat2 = "dd/MM/yyyy";
                        break;
                    case "monthFirst":
                        datesFormat2 = "MM/dd/yyyy";
                        break;
                    default:
                        datesFormat2 = "dd/MM/yyyy";
                        break;
                }

                int yearS;
                int monthS;
                // The financial week date is split on '/' and read by position. Month-first takes
                // the year from the first segment and the month from the second; day-first does
                // the reverse. With the default "01/01/2015", both give 1 for year and month. A
                // non-numeric segment makes int.Parse throw into the catch.
                if (dateFReplace == "monthFirst")
                {
                    yearS = int.Parse(fDateString.Split('/')[0]);
                    monthS = int.Parse(fDateString.Split('/')[1]);
                }
                else
                {
                    yearS = int.Parse(fDateString.Split('/')[1]);
                    monthS = int.Parse(fDateString.Split('/')[0]);
                }

                // Week Count calculation.
                int weekVal = Utility.GetWeekCount(StartWeekDate2, yearS, monthS, startweekweek);

                // paramJSON is optional; when it is absent or has no Tags, the selectedTags
                // parameter stays empty.
                ParamJSON checkedTags = scheduledEmail.paramJSON.IsNotNullOrEmpty() ? scheduledEmail.paramJSON.Deserialize<ParamJSON>() : null;
                string tags = "";

                if (!checkedTags.IsNull())
                {
                    if (!checkedTags.Tags.IsNull())
                    {
                        // Telerik reports receive the tags as the helper's model string; other
                        // reports receive them as a comma-joined list.
                        if (report.reportType == "Telerik")
                            tags = Utility.ConvertModelToString(checkedTags.Tags);
                        else
                            tags = checkedTags.Tags.GetJoinString(",");
                    }
                }

                // Check if counter installed (must not be empty) then continue the file generation, else, skip and show "No Counter"
                if (report.ID == 1615)
                {
                    // The timestamp difference is compared with the threshold in hours times 3600,
                    // and a threshold of 0 or less counts as 1. Example: a threshold of 2 keeps
                    // cameras whose LastHeartBeat is less than 7200 older than now.
                    long timeStampNow = Utility.ConvertToTimestamp(DateTime.UtcNow);
                    List<FFCamera> ffCameraList = ffCameraService.GetCameraListByCompanyCode(scheduledEmail.CompanyCode);
                    int hcThreshold = companysetting.hcHourThreshold > 0 ? companysetting.hcHourThreshold : 1;

                    // Get all the counter online in the last 1 hour(or the settings that user set) by checking the LastHeartBeat with its timestamp stored in the table FFcamera
                    List<FFCamera> ffCameraOnlineList = ffCameraList.Where(w => (timeStampNow - w.LastHeartBeat < hcThreshold * 3600)).ToList();

                    // Both early returns are successes carrying only a message, and they leave
                    // before ExtraInformation receives the file path.
                    if (ffCameraList.Count() < 1)
                    {
                        response = ResponseVM.CreateSuccess(GenerateReportErrorMessage.NoCounter.GetEnumDescription());
                        return response;
                    }
                    else if (ffCameraOnlineList.Count < 1)
                    {                         
                        response = ResponseVM.CreateSuccess(GenerateReportErrorMessage.NoOffline.GetEnumDescription());
                        return response;
                    }
                }

                // Complete the path of the report
                string filePath = GenerateReportFilePath(thisCompany.ID.ToString(), bName, report.pageID.ToString(), report.Description, CompanyLocalDateTime);

                // Return file path from root
                string reportPath = Utility.Root() + filePath;
                // A missing branch is passed to reports as branch ID "0".
                string bId = (thisBranch != null ? thisBranch.ID.ToString() : null).DefaultValueIfNull("0"); //notating branch ID

                // Formatted with the company's date format so query parameters follow its
                // convention; month-first gives MM/dd/yyyy.
                string yesterdayByDate = dateNow2.ToString(datesFormat2, System.Globalization.CultureInfo.InvariantCulture);             // Used for Query to get Previous Date Data
                string todayByDate = dateNow.ToString(datesFormat2, System.Globalization.CultureInfo.InvariantCulture);                // Used for Query to get Previous Date Data

                // CalTable Re-Initialise variable
                sDate = StartWeekDate2.ToString(datesFormat2, System.Globalization.CultureInfo.InvariantCulture);                                                               //for Daily, Weekly Reports
                eDate = endweek2.ToString(datesFormat2, System.Globalization.CultureInfo.InvariantCulture);

                #region Parameters
                bool isTelerikReport = report.reportType == "Telerik";

                // Every page parameter string starts with allowall=1 and pdf=true. The report's
                // own paramString template follows, and its placeholders are filled from the
                // dictionary below.
                string paramString = "?allowall=1&pdf=true&" + report.paramString.EmptyStringIfNull();
                // Telerik reports get the week computed from daysToSubtract, in the company
                // format, with "&" in company code, name and tags turned into "[amp]";
                // TelerikRendering splits parameters on "&" and turns "[amp]" back. Other reports
                // get the GetDayOfGivenWeek week in fixed dd/MM/yyyy and raw values. monthreplace
                // is the month before the local date in invariant English, so a March date gives
                // February with its year.
                Dictionary<string, string> dictReplaceString = new Dictionary<string, string>
                {
                    { "startWeek", (isTelerikReport ? sDate: startWeek) },
                    { "endWeek", (isTelerikReport ? eDate : endWeek) },
                    { "dateFReplace", dateFReplace },                                           // Date Format Variable
                    { "bId", bId },
                    { "yesterday", yesterdayByDate },
                    { "comcode", (isTelerikReport) ? thisCompany.CompanyCode.Replace("&","[amp]") : thisCompany.CompanyCode},
                    { "comname", (isTelerikReport) ? thisCompany.CompanyName.Replace("&","[amp]"): thisCompany.CompanyName},                                    // parameter 10
                    { "langreplace", userForGeneration.Language},                                  // parameter 11
                    { "bName", bName },
                    { "monthreplace", CompanyLocalDateTime.AddMonths(-1).ToString("MMMM yyyy", System.Globalization.CultureInfo.InvariantCulture)},
                    { "eDate", eDate},
                    { "sDate", sDate},
                    { "weekVal", weekVal.ToString()},
                    { "userRoleReplace", userForGeneration.UserRole },
                    { "selectedTags", (isTelerikReport) ? tags.Replace("&","[amp]") : tags},
                };

                paramString = Utility.ReplaceStringWithValue(paramString, dictReplaceString);

                #endregion


                #endregion Dates & Stuff

                #region Generate Report & Get Path

                // Telerik outcomes are decided here. No result, or errors with no file on disk, is
                // a failure. Errors with a file present count as success with the TSuccessvError
                // message, and a clean render is a plain success.
                if (isTelerikReport)
                {
                    RenderingResult reportResult = TelerikRendering(report.TelerikModelName, paramString, reportPath);
                    if (reportResult == null || (reportResult.HasErrors && !File.Exists(reportPath))) // generates empty files, results in generation fail
                    {
                        response = ResponseVM.CreateFail(GenerateReportErrorMessage.Fail.GetEnumDescription());
                    }
                    else if (reportResult.HasErrors) // half generate alr, results in generation success /w comment[files not empty = half generate]
                    {
                        response = ResponseVM.CreateSuccess(GenerateReportErrorMessage.TSuccessvError.GetEnumDescription());
                    }
                    else
                    {
                        response = ResponseVM.CreateSuccess(GenerateReportErrorMessage.Success.GetEnumDescription());
                    }
                }
                else
                {
                // The access token carries the company code, user name, company name and role of
                // the generating user. It is passed to the PhantomJS script as a separate
                // argument.
                string token = Utility.EncryptAccessToken(scheduledEmail.CompanyCode, "", "",
                    userForGeneration.UserName, thisCompany.CompanyName, userForGeneration.UserRole, 0);

                // The branch name is wrapped in parentheses here even when empty, which gives
                // "()".
                phantomJSReportVM generationData = new phantomJSReportVM()
                {
                    se = scheduledEmail,
                    p = report,
                    companyName = thisCompany.CompanyName,
                    reportPath = reportPath,
                    username = userForGeneration.UserName,
                    userRole = userForGeneration.UserRole,
                    paramString = paramString,
                    token = token,
                    branchName = "(" + bName + ")"
                };

                response = PhantomJSGenerate(generationData);
                }
                // Only a successful response carries the relative file path, and that is what
                // GenerateEmailReportAndQueue checks before queueing the email.
                if (response.IsSuccessful)
                    response.ExtraInformation = filePath;


                #endregion
            }
            catch (Exception ex)
            {
                // RE-ADDED THIS BECAUSE ITS BETTER FOR DEBUGGING PURPOSES, QUICKER TO TRACK SCHEDULED EMAIL TIED WITH EXCEPTION
                ex.WriteExceptionLog(scheduledEmail, CompanyLocalDateTime);
                // This message is what PerformGenerateLog stores as generateErrorLogs for this
                // email.
                response.ErrorMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Generate Report File Path
        /// </summary>
        /// <param name="comId"></param>
        /// <param name="bName"></param>
        /// <param name="reportID"></param>
        /// <param name="reportName"></param>
        /// <param name="Date"></param>
        /// <returns></returns>
        public string GenerateReportFilePath(string comId, string bName, string reportID, string reportName, DateTime Date)
        {
            // Example: comId "12", branch "North", reportID "1004" and name "Billing" give
            // GeneratedFile\Report\12\1004\Billing(North)-yyyy-MM-dd.pdf, with the date's digits
            // in place of the pattern. An empty branch adds no parentheses.
            if (bName.IsNotNullOrEmpty())
                bName = "(" + bName + ")";
            string filePath = @"GeneratedFile\Report\" + comId + @"\" + reportID + @"\";
            string reportFileName = reportName + bName + "-" + Date.ToString("yyyy-MM-dd") + ".pdf";
            // Creating the folders is a side effect of building the path, so calling this method
            // touches the disk even if no report is written afterwards.
            Utility.CreateMultipleDirectoryIfNotExists(Utility.Root() + filePath);
            string path = Utility.UpdateStringToValidFilePath(filePath + reportFileName);
            return path;
        }

        /// <summary>
        /// Packing the email into list of EmailQueue to be processed later by SendEmailService
        /// </summary>
        /// <param name="recipients">Recipients of that email</param>
        /// <param name="report">Report Object</param>
        /// <param name="reportPath">path to the report file</param>
        /// <returns>EmailQueueId via EmailQueueService object</returns>
        public long GenerateEmailQueue(List<string> recipients, Pages report, Company company, CompanySetting companySetting, string reportPath, string language, DateTime? specificDate, string testSendTo)
        {
            // The date in the body follows specificDate when replaying, and ToShortDateString
            // formats it with the current thread culture.
            DateTime CurrentDateTime = specificDate != null ? specificDate.GetValueOrDefault() : DateTime.UtcNow;
            var place_holder = new Dictionary<string, string> {
                { "CompanyName", company.CompanyName },
                { "ReportDescription", report.Description },
                { "UtcNowShortString", CurrentDateTime.ToShortDateString() },
                { "ServerURL", TormeToURL }
            };


            // The ReportScheduler template is taken in the generating user's language, and its
            // placeholders are filled from the dictionary above.
            var mailBody = emailTemplateService.GetEmailTemplate("ReportScheduler", language, place_holder);

            // A test address replaces the whole recipient list, so a test run sends only to that
            // address.
            recipients = (testSendTo != null) ? new List<string> { testSendTo } : recipients;

            // return EmailQueueID
            return emailQueueGenerationService.GenerateEmailQueue(recipients, companySetting, mailBody, new List<string> { reportPath });
        }

        /// <summary>
        /// Return recipients list from the user group or from the scheduled email's single mails
        /// </summary>
        /// <param name="mail">Email Entity containing where the receiving parties are</param>
        /// <returns>List of Recipients</returns>
        public List<string> GetRecipientsOfEmail(ScheduledEmail mail)
        {
            // UserGroupID 0 selects the email's own single addresses. A nonzero ID that finds no
            // group also falls back to them.
            UserGroups mUserGroup = mail.UserGroupID == 0 ? null //0 means is scheduled email instead of user group
                 : usergroupService.GetUserGroup(mail.UserGroupID); //existing if there is user group
            List<string> recipients = (mUserGroup != null) ? mUserGroup.UserGroupsEmails.Select(s => s.Email).ToList() :
                new List<string>(mail.scheduledSingleMails.Select(s => s.email));
            // Blank and invalid addresses are dropped, and duplicates are kept. If nothing
            // remains, CheckScheduledEmailsValidity fails the email with EmptyRecipient and
            // deactivates it.
            recipients = recipients.Where(y => y.IsNotNullOrEmpty() && Utility.ValidEmailAddress(y)).ToList();
            return recipients;
        }

        /// <summary>
        /// Generate report PDF with PhantomJS
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public ResponseVM PhantomJSGenerate(phantomJSReportVM data)
        {
            // The page URL is the configured PDF base, then the report's Controller/Action, then
            // the filled parameter string.
            string actionURLsegment = data.p.ControllerName + "/" + data.p.ActionName + "";
            string cmd = "generate_pdf.js " + QuoteArgument(TormeToURLPDF + actionURLsegment + data.paramString) + " " + QuoteArgument(data.reportPath) + " " + data.token + " " + QuoteArgument(TormeToURLPDF.Split('/')[2]);
            return RunPhantomJS(cmd);
        }

        /// <summary>
        /// Quote a single command line argument so that its content cannot break out of it
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string QuoteArgument(string value)
        {
            // Follows the usual Windows command-line parsing rule, under which backslashes have
            // meaning only when they come before a quote.
            StringBuilder quoted = new StringBuilder("\"");
            int backslashes = 0;
            // Backslashes are counted, not copied, until the next character shows whether they
            // come before a quote. A null value is treated as empty and yields just a pair of
            // quotes.
            foreach (char ch in value ?? "")
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }
                // Before a quote, each pending backslash is doubled and one more escapes the
                // quote, so a\"b becomes "a\\\"b". Elsewhere the pending backslashes are written
                // back unchanged.
                if (ch == '"')
                    quoted.Append('\\', backslashes * 2 + 1);
                else
                    quoted.Append('\\', backslashes);
                quoted.Append(ch);
                backslashes = 0;
            }
            // Trailing backslashes are doubled so that the closing quote is not escaped; C:\dir\
            // becomes "C:\dir\\".
            quoted.Append('\\', backslashes * 2);
            quoted.Append('"');
            return quoted.ToString();
        }

        /// <summary>
        /// Run PhantomJS
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public ResponseVM RunPhantomJS(string cmd)
        {
            try
            {
                // The executable and its script live in Content\phantomjs under the root. Using
                // that folder as the working directory lets the bare script name in cmd be found
                // there.
                string phantomJS = Utility.Root() + @"Content\phantomjs\";
                // With UseShellExecute false the executable is started directly rather than
                // through the shell, and CreateNoWindow keeps it windowless.
                ProcessStartInfo psi = new ProcessStartInfo(phantomJS + @"phantomjsgenerate")
                {
                    Arguments = cmd,
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    WorkingDirectory = phantomJS
                };
                Process proc = Process.Start(psi);
                // Blocks the calling thread for at most 600000 ms, ten minutes, per report.
                bool exited = proc.WaitForExit(600000);
                return ResponseVM.CreateSuccess(GenerateReportErrorMessage.Success.GetEnumDescription());
            }
            catch
            {
                // Any exception from starting or waiting on the process is reported with the
                // GenerateTimedOut message.
                return ResponseVM.CreateFail(GenerateReportErrorMessage.GenerateTimedOut.GetEnumDescription());
            }
        }

        /// <summary>
        /// Telerik Rendering Process
        /// </summary>
        /// <param name="telerikModelName"></param>
        /// <param name="paramString"></param>
        /// <param name="reportPath"></param>
        /// <returns></returns>
        public RenderingResult TelerikRendering(string telerikModelName, string paramString, string reportPath)
        {
            // Stays null if anything throws before the render completes, and GenerateEmailReport
            // treats a null result as a failed generation.
            RenderingResult result = null;
            try
            {
                DateTime startRendering = DateTime.Now;
                InstanceReportSource irs = new InstanceReportSource();
                ReportProcessor reportProcessor = new ReportProcessor();

                irs.ReportDocument = InstantiateTelerikReport(telerikModelName);

                // Add all the necessary parameters to get the final report to be generated
                string[] paramArray = paramString.Split('&');
                foreach (string param in paramArray)
                {
                    // The value is the text between the first and second '='; anything after a
                    // second '=' is dropped.
                    string[] keyValue = param.Split('=');      //Split into key and param values
                    // A piece without '=' still becomes a parameter, with an empty value.
                    if (keyValue.Length > 1)
                                              // Not empty = Include value, If values empty then dont include.
                        irs.Parameters.Add(keyValue[0], keyValue[1].Replace("[amp]","&"));
                    else
                        irs.Parameters.Add(keyValue[0], "");
                }

                // Renders the PDF in memory, then writes the bytes, replacing any file already at
                // reportPath.
                result = reportProcessor.RenderReport("PDF", irs, null);
                // result is assigned before the write, so if the write throws, the exception is
                // logged but a non-null result is still returned.
                using (FileStream fs = new FileStream(reportPath, FileMode.Create))
                {
                    fs.Write(result.DocumentBytes, 0, result.DocumentBytes.Length);
                }
            }
            catch (Exception e)
            {
                // Errors are logged with the model name, parameters and target path, and not
                // rethrown.
                Utility.WriteExceptionLog(e, telerikModelName, paramString, reportPath);
            }
            return result;
        }
        /// <summary>
        /// Creates the report class whose name is "TormeTo." plus the model name, so
        /// "Reports.Sales" becomes "TormeTo.Reports.Sales".
        /// </summary>
        public Report InstantiateTelerikReport(string telerikModelName)
        {
            Report report = new Report();
            try
            {
                // Type.GetType with a namespace-qualified name only searches the calling assembly
                // and mscorlib, so the report class must live in this assembly under
                // TormeTo. If it cannot be found, the exception is logged and the
                // empty Report created above is returned, so rendering still goes ahead.
                string dllWithNameSpace = "TormeTo." + telerikModelName;

                Type crtype = Type.GetType(dllWithNameSpace);

                // A type that exists but is not a Report makes the cast throw, which leads to the
                // same logged fallback as a type that cannot be found.
                report = (Report)Activator.CreateInstance(crtype);
            }
            catch (Exception e)
            {
                e.WriteExceptionLog(telerikModelName);
            }
            return report;
        }
        /// <summary>
        /// Returns only a table element listing counters offline longer than offlineThresholdMin
        /// minutes, 1440 (one day) by default. The rows are scoped by the role of the company's
        /// admin user.
        /// </summary>
        public string GetCounterOfflineHTMLPage(string companyCode, int offlineThresholdMin = 1440)
        {
            // The first user of the company with role "admin" decides the scope. With no such
            // user, reading its UserRole below throws NullReferenceException.
            User username = userService.GetMany(w => w.CompanyCode == companyCode && w.UserRole == "admin").FirstOrDefault();
            // A fixed early date, passed to the health-log query as it stands.
            DateTime DEFAULT_DATE_TIME = new DateTime(1900, 1, 1, 0, 0, 0);
            System.Web.Script.Serialization.JavaScriptSerializer jsSerializer = new System.Web.Script.Serialization.JavaScriptSerializer() { MaxJsonLength = int.MaxValue };
            List<FFCameraViewModel> groupbylist = new List<FFCameraViewModel>();
            List<FFCameraViewModel> RawCounterHealthCheckList = new List<FFCameraViewModel>();
            List<FFCamera> branchIDList = new List<FFCamera>();
            // Threshold in minutes, used both for the online flag and for the final offline
            // filter.
            int onlineTimeFrame = offlineThresholdMin;

            // Health-check rows are loaded for every company except the codes "New" and "RMA1234".
            // Null text fields, and the text "null" in CompanySerial, become empty strings.
            RawCounterHealthCheckList = counterHealthCheckService.GetCounterHealthChecks(w => w.CompanyCode != "New" && w.CompanyCode != "RMA1234").Select(s => new FFCameraViewModel()
            {
                ResellerCompanyCode = s.ResellerCompanyCode.EmptyStringIfNull(),
                CompanyCode = s.CompanyCode.EmptyStringIfNull(),
                CompanyName = s.CompanyName.EmptyStringIfNull(),
                BranchCode = s.BranchCode.EmptyStringIfNull(),
                BranchName = s.BranchName.EmptyStringIfNull(),
                Serial = s.Serial.EmptyStringIfNull(),
                CompanySerial = s.CompanySerial == null || s.CompanySerial.ToLower() == "null" ? "" : s.CompanySerial,
                CameraName = s.CameraName.EmptyStringIfNull(),
                Server = s.Server.EmptyStringIfNull(),
                CameraFirmwareVersion = s.CameraFirmwareVersion.EmptyStringIfNull(),
                CounterTimeZoneOffset = s.CounterTimeZoneOffset.EmptyStringIfNull(),
                IsDisabled = s.IsCounterDisabled,
            }).ToList();

            #region Company & Branch Selection
            // Used for company dropdown value and Branch too
            switch (username.UserRole)
            {
                // super admin
                case "superadmin":
                    // One entry per reseller and company pair, named after the first row of its
                    // group and sorted by company name.
                    groupbylist = RawCounterHealthCheckList.GroupBy(g => new { ResellerCompanyCode = g.ResellerCompanyCode, CompanyCode = g.CompanyCode }).
                                                Select(s => new FFCameraViewModel()
                                                {
                                                    ResellerCompanyCode = s.Key.ResellerCompanyCode.EmptyStringIfNull(),
                                                    CompanyCode = s.Key.CompanyCode.EmptyStringIfNull(),
                                                    CompanyName = s.FirstOrDefault().CompanyName.EmptyStringIfNull()
                                                }).OrderBy(o => o.CompanyName).ToList();
                    break;
                // admin (branch & reseller joins to this routes)
                case "admin":
                    // Keeps only the counters of the requested company.
                    RawCounterHealthCheckList = RawCounterHealthCheckList.Where(w => w.CompanyCode == companyCode).ToList();
                    break;
                // branch user (small join on this route)
                case "user":
                    // Get user
                    List<FFUserAccess> userAccessBranchList = new List<FFUserAccess>();
                    User user = userService.GetUser(w => w.UserName == username.UserName);
                    // A user sees counters whose serials belong to cameras in the branches granted
                    // to them. With no granted branch, the list is left unfiltered.
                    userAccessBranchList = ffUserAccessService.GetAllUserGrantedList(user.ID).ToList(); //get list of branch he had access to 

                    if (userAccessBranchList.Count != 0)
                    {
                        List<long> branchIDLongList = userAccessBranchList.Select(s => s.BranchId).ToList();
                        branchIDList = ffCameraService.GetCameras(w => branchIDLongList.Contains(w.BranchId)).ToList();
                        List<string> counterSerialList = branchIDList.Select(s => s.Serial).ToList();
                        RawCounterHealthCheckList = RawCounterHealthCheckList.Where(w => counterSerialList.Contains(w.Serial)).ToList();
                    }
                    break;
                //reseller
                case "reseller":
                    // get companies that managed under the reseller
                    groupbylist = RawCounterHealthCheckList.Where(w => w.ResellerCompanyCode == companyCode).GroupBy(g => new { CompanyCode = g.CompanyCode }).
                                                Select(s => new FFCameraViewModel()
                                                {
                                                    ResellerCompanyCode = s.FirstOrDefault().ResellerCompanyCode.EmptyStringIfNull(),
                                                    CompanyCode = s.Key.CompanyCode.EmptyStringIfNull(),
                                                    CompanyName = s.FirstOrDefault().CompanyName.EmptyStringIfNull()
                                                }).OrderBy(o => o.CompanyName).ToList();

                    RawCounterHealthCheckList = RawCounterHealthCheckList.Where(w => w.ResellerCompanyCode == companyCode).ToList();
                    break;
            }
            #endregion

            List<string> tmpCounterSerialList = RawCounterHealthCheckList.Select(s => s.Serial).ToList();
            List<FFCounterCameraHC> CounterHealthCheckLogList = new List<FFCounterCameraHC>();
            // The host check on TormeToURL picks the status source. On matching hosts, isSafeMode
            // and DatabaseStatus come from each camera's recent health-check log; elsewhere they
            // come from the log query below.
            bool isCounterInformation = (TormeToURL ?? "").ToLower().Contains("counterportal.example")
                    || (TormeToURL ?? "").ToLower().Contains("portal.countervendor.example");

            if (!isCounterInformation)
            {
                // Requests health-check logs from the last 24 hours for the selected serials; the
                // remaining arguments are passed as they stand.
                DateTime cutoff = DateTime.UtcNow.AddDays(-1);
                CounterHealthCheckLogList = heartBeatCheckingService.GetHealthCheckLogs(tmpCounterSerialList, cutoff, DEFAULT_DATE_TIME, false, true, false, 0).ToList();
            }

            #region Ransack Relevant LastHeartBeat for FFCameras
            // Builds one status row per camera whose serial appears in the health-check list,
            // including the heartbeat's age in days and in minutes.
            List<FFCameraViewModel> CounterStatusMainList = ffCameraService.GetCameras(w => tmpCounterSerialList.Contains(w.Serial)).Select(s =>
            {
                FFCameraViewModel list = new FFCameraViewModel()
                {
                    ID = s.ID,
                    BranchId = s.BranchId,
                };
                list.Serial = s.Serial == null ? "" : s.Serial;
                list.LastHeartBeat = s.LastHeartBeat;
                DateTime lastHeartBeatConverted = Utility.ConvertToDateTime(s.LastHeartBeat);

                // for get UI strings [use counter timeZone]
                list.LastHeartBeatDateTimeString = Utility.DeOutOfRangeDateTime(lastHeartBeatConverted.AddHours(
                        Convert.ToInt16(!string.IsNullOrEmpty(RawCounterHealthCheckList.Find(f => f.Serial == s.Serial).CounterTimeZoneOffset) ? RawCounterHealthCheckList.Find(f => f.Serial == s.Serial).CounterTimeZoneOffset.Substring(3, 2) : "0")))
                        .ToString("MMM dd, yyyy HH:mm");

                // Example: with the default 1440, a heartbeat 1500 minutes old gives
                // LastOnlineMinutes 1500 and IsOnline false, while one 60 minutes old is online.
                list.LastOnlineDay = (DateTime.UtcNow - Utility.ConvertToDateTime(s.LastHeartBeat)).TotalDays;
                list.LastOnlineMinutes = (DateTime.UtcNow - Utility.ConvertToDateTime(s.LastHeartBeat)).TotalMinutes;
                list.IsOnline = (list.LastOnlineMinutes >= onlineTimeFrame ? 0 : 1) == 1;
                list.Action = s.Action == null || s.Action.ToLower() == "null" ? "" : s.Action;
                list.IssueCategory = s.IssueCategory == null ? "" : s.IssueCategory;
                list.RecentHealthCheckLog = s.RecentHealthCheckLog;
                list.UserRemarks = s.UserRemarks;
                list.Comment = s.Comment.EmptyStringIfNull();
                list.CustomerLEDLights = s.CustomerLEDLights;
                return list;
            }).ToList();
            #endregion

            // Cameras without a branch (BranchId 0) are kept only for a superadmin.
            if (username.UserRole != "superadmin")
            {
                CounterStatusMainList = CounterStatusMainList.Where(w => w.BranchId != 0).ToList();
            }

            List<FFCameraViewModel> test = new List<FFCameraViewModel>();
            // Both joins match health rows to camera rows on serial. Serials present in only one
            // list are dropped, and a duplicate match repeats the row.
            if (isCounterInformation)
            {
                IEnumerable<FFCameraViewModel> test2 =
                        from a in RawCounterHealthCheckList
                        join b in CounterStatusMainList on a.Serial equals b.Serial
                        select new FFCameraViewModel
                        {
                            ID = b.ID,
                            ResellerCompanyCode = a.ResellerCompanyCode,
                            CompanyCode = a.CompanyCode,
                            CompanyName = a.CompanyName,
                            BranchCode = a.BranchCode,
                            BranchName = a.BranchName,
                            Serial = a.Serial,
                            CompanySerial = a.CompanySerial,
                            CameraName = a.CameraName,
                            LastOnlineDay = b.LastOnlineDay,
                            LastOnlineMinutes = b.LastOnlineMinutes,
                            LastHeartBeat = b.LastHeartBeat,
                            LastHeartBeatDateTime = Utility.ConvertToDateTime(b.LastHeartBeat),
                            LastHeartBeatDateTimeString = b.LastHeartBeatDateTimeString,
                            IsOnline = (b.LastOnlineMinutes > onlineTimeFrame ? 0 : 1) == 1,
                            Action = b.Action,
                            IssueCategory = b.IssueCategory,
                            Server = a.Server,
                            isSafeMode = ffCompositeService.ProcessLatestCounterHealthCheckLog(b.RecentHealthCheckLog, "isSafeMode"),
                            DatabaseStatus = ffCompositeService.ProcessLatestCounterHealthCheckLog(b.RecentHealthCheckLog, "databaseStatus"),
                            CustomerRemark = b.CustomerRemark == null ? "-" : b.CustomerRemark,
                            CameraFirmwareVersion = a.CameraFirmwareVersion,
                            CustomerLEDLights = b.CustomerLEDLights,
                            Comment = b.Comment,
                            IsCounterDisabled = a.IsDisabled
                        };
                test = test2.ToList();
            }
            else
            {
                // In this join isSafeMode is fixed to "0". DatabaseStatus is "No recent heartbeat
                // 1" when no logs came back at all, "No recent heartbeat 2" when this serial has
                // none, and "OK" otherwise.
                IEnumerable<FFCameraViewModel> test2 =
                            from a in RawCounterHealthCheckList
                            join b in CounterStatusMainList on a.Serial equals b.Serial
                            select new FFCameraViewModel
                            {
                                ID = b.ID,
                                ResellerCompanyCode = a.ResellerCompanyCode,
                                CompanyCode = a.CompanyCode,
                                CompanyName = a.CompanyName,
                                BranchCode = a.BranchCode,
                                BranchName = a.BranchName,
                                Serial = a.Serial,
                                CompanySerial = a.CompanySerial,
                                CameraName = a.CameraName,
                                LastOnlineDay = b.LastOnlineDay,
                                LastOnlineMinutes = b.LastOnlineMinutes,
                                LastHeartBeat = b.LastHeartBeat,
                                LastHeartBeatDateTime = Utility.ConvertToDateTime(b.LastHeartBeat),
                                LastHeartBeatDateTimeString = b.LastHeartBeatDateTimeString,
                                IsOnline = (b.LastOnlineMinutes > onlineTimeFrame ? 0 : 1) == 1,
                                Action = b.Action,
                                IssueCategory = b.IssueCategory,
                                Server = a.Server,
                                isSafeMode = "0",
                                DatabaseStatus = CounterHealthCheckLogList.Count == 0 ? ("No recent heartbeat 1") : ((CounterHealthCheckLogList.Find(f => f.Serial == a.Serial) == null)) ? ("No recent heartbeat 2") : ("OK"),
                                UserRemarks = b.UserRemarks == null ? "-" : b.UserRemarks,
                                CustomerRemark = b.CustomerRemark == null ? "-" : b.CustomerRemark,
                                CameraFirmwareVersion = a.CameraFirmwareVersion,
                                CustomerLEDLights = b.CustomerLEDLights,
                                Comment = b.Comment,
                                IsCounterDisabled = a.IsDisabled
                            };
                test = test2.ToList();
            }


            // Drops disabled counters, rows whose IssueCategory contains ignore, swappedcounter or
            // underrefit, rows whose Action is "ignore", and counters heard from within the
            // threshold. Enumerable.OrderBy is stable, so the second OrderBy is the main key, and
            // the heartbeat order only breaks ties left after company, reseller, branch and camera
            // name.
            test = test.Where(w => !w.IsCounterDisabled && !w.IssueCategory.Contains("ignore") && !w.IssueCategory.Contains("swappedcounter") && !w.IssueCategory.Contains("underrefit") && w.Action != "ignore" && (DateTime.UtcNow.Subtract(Utility.ConvertToDateTime(w.LastHeartBeat)).TotalMinutes > onlineTimeFrame))
                    .OrderBy(o => o.LastHeartBeatDateTime).OrderBy(o => o.CompanyName).ThenBy(o => o.ResellerCompanyCode).ThenBy(o => o.BranchName).ThenBy(o => o.CameraName).ToList();

            #region Use Data to Create HTML Table

            // The header has six columns, and each row below fills them in the same order.
            var tableHTML = "<thead><tr style='background-color:#C4C4C4;'><th>LastHeartBeat<br />Status</th><th>BranchCode<br />BranchName</th><th>CounterName<br />CounterSerial</th><th>Firmware</th><th>Counter LED</th><th>Remark</th></tr></thead>";
            foreach (FFCameraViewModel m in test)
            {
                string ledType;
                // CustomerLEDLights codes 1 to 4 map to the Red, Blue, Yellow and Green names; any
                // other value shows "-".
                if (m.CustomerLEDLights == 1) ledType = Enum.GetName(typeof(LEDLights), LEDLights.Red);
                else if (m.CustomerLEDLights == 2) ledType = Enum.GetName(typeof(LEDLights), LEDLights.Blue);
                else if (m.CustomerLEDLights == 3) ledType = Enum.GetName(typeof(LEDLights), LEDLights.Yellow);
                else if (m.CustomerLEDLights == 4) ledType = Enum.GetName(typeof(LEDLights), LEDLights.Green);
                else ledType = "-";

                // Each row links to the CounterStatus page under the project URL, and every cell
                // value is HTML-encoded. Every row gets the red Offline marker, because the filter
                // above keeps only counters past the threshold.
                string row = "<tr onclick='location.href='" + Utility.GetProjectURL() + "/Fensatix/CounterStatus';'>";
                // first column
                row += "<td style='font-size:11px;'>" + WebUtility.HtmlEncode(m.LastHeartBeatDateTimeString) + "<br/><div style='font-size:20px;'><span style='color:red;'>&#9679;</span><span style='font-size:11px;'>Offline</span></div></td>";
                // second column
                row += "<td style='font-size:11px;text-align:center;'>" + WebUtility.HtmlEncode(m.BranchCode) + "<br/>" + WebUtility.HtmlEncode(m.BranchName) + "</td>";
                // third column
                row += "<td style='font-size:11px;text-align:center;'>" + WebUtility.HtmlEncode(m.CameraName) + "<br/>" + WebUtility.HtmlEncode(m.Serial) + "</td>";
                //fourth column                   
                row += "<td style='font-size:11px;text-align:center;'>" + WebUtility.HtmlEncode(m.CameraFirmwareVersion) + "</td>";
                //fifth column
                row += "<td style='font-size:11px;text-align:center;'>" + WebUtility.HtmlEncode(ledType) + "</td>";
                //sixth column                   
                row += "<td style='font-size:11px;text-align:center;'>" + WebUtility.HtmlEncode(m.Comment) + "</td>";

                row += "</tr>";
                tableHTML += row;
            }

            // The rows are wrapped in a bordered table with no surrounding page markup, so the
            // result is a fragment for the caller to embed.
            tableHTML = "<table border='1' style='border: solid 1px black;'>" + tableHTML + "</table>";
            return tableHTML;
            #endregion Use Data to Create HTML Table
        }

        /// <summary>Deactivate scheduled email so each day will not have mails that cannot be generated and stuck in the EmailScheduler table</summary>
        /// <param name="scheduledEmail">Scheduled Email Object</param>
        public void DeactivateScheduledEmail(ScheduledEmail scheduledEmail)
        {
            // deactivate scheduled email by updating its attribute: Active = 0
            scheduledEmail.Active = (int)EmailScheduledStatus.NotActive;
            // Saving Active as NotActive removes the email from every GetScheduledEmails query,
            // since each of them excludes NotActive rows.
            scheduledEmailService.UpdateScheduledEmail(scheduledEmail);
        }
        #endregion
    }
}
