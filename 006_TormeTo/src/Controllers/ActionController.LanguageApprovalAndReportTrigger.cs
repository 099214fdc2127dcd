/*
 * Adds two GET actions to the ActionController partial class. approveNewLanguage reads a
 * translated worksheet and keeps the rows whose keys exist in the base language resource file. It
 * writes those rows to a new .resx under Resources, asks another controller to sync that language
 * and emails the requester. triggerGenerateReport picks scheduled emails by hour, company or ID,
 * drops those already handled today according to their generation logs, and hands the rest to
 * phantomJSGenerate. That method resolves dates, branch and user for each schedule joined to its
 * report page, then either renders a Telerik report at once or starts a PhantomJS job, logging
 * each outcome.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Interface;
using TormeTo.Models;
using Pages = TormeTo.Models.Pages;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.IO;
using System.Globalization;
using System.Diagnostics;
using System.Transactions;
using Itenso.TimePeriod;
using System.Collections;
using System.Resources;
using System.Data.SqlClient;
using System.Data;
using System.Data.Entity;
using FluentFTP;
using AegisImplicitMail;
using System.Net.Mail;
using OfficeOpenXml;
using System.Globalization;
using OfficeOpenXml.Style;
using CsvHelper;
using Telerik.Reporting.Processing;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class ActionController : ApiController
    {
        #region Annotation
        /******************************************************************************
         * FunctionList: ActionController.cs
         * approveNewLanguage - Allow/Approve the new language
         * triggerGenerateReport - trigger the generate report
         ******************************************************************************/
        #endregion
        #region language
        [System.Web.Http.HttpGet]
        public HttpStatusCode approveNewLanguage(String fileName, String e, String n, String l)
        {
            try
            {
                // Each of the four query values is passed through Utility.DecodeFrom64 twice, so
                // the link that calls this action must carry each value encoded twice in the same
                // way.
                var decryptedName = Utility.DecodeFrom64(Utility.DecodeFrom64(fileName));
                var decryptedEmail = Utility.DecodeFrom64(Utility.DecodeFrom64(e));
                var decryptedUsername = Utility.DecodeFrom64(Utility.DecodeFrom64(n));
                var decryptedLanguage = Utility.DecodeFrom64(Utility.DecodeFrom64(l));

                // The uploaded workbook is read from newLanguageProcessFile. The output resource
                // file gets the same base name under Resources, so a name like Language.fr.xlsx
                // leads to Resources\Language.fr plus .resx.
                String processPath = RCCPPATH + "\\newLanguageProcessFile\\" + Path.GetFileName(decryptedName);
                String resourcePath = RCCPPATH + "\\Resources\\" + Path.GetFileNameWithoutExtension(decryptedName);

                // Only files directly inside bin are listed, because EnumerateFiles without a
                // search option does not recurse.
                List<String> files = Directory.EnumerateFiles(RCCPPATH + "\\bin\\").Where(w => w.EndsWith(".resx")).ToList();
                String thisPagesResource = resourcePath + ".resx";
                // Takes the text between the first and second dot of the resource path. With no
                // other dot in RCCPPATH, Resources\Language.fr yields fr, which is later passed to
                // syncLanguage.
                String thisPath = resourcePath.Split('.')[1];
                // The base resource is the first listed .resx whose full path contains
                // Language.resx. Its keys decide which worksheet rows are accepted.
                String pagePath = files.Find(w => w.Contains("Language.resx"));

                List<DictionaryEntry> thisPagesResourceDictionary;
                List<DictionaryEntry> resourceToBeAdded = new List<DictionaryEntry>();


                FileInfo fi = new FileInfo(processPath);

                using (ExcelPackage excel = new ExcelPackage(fi))
                {
                    var workSheet = excel.Workbook.Worksheets[1];
                    var resourceCol = 1;

                    List<ExcelLanguageModel> newData = new List<ExcelLanguageModel>();

                    using (ResXResourceReader resxReader = new ResXResourceReader(pagePath))
                    {
                        thisPagesResourceDictionary = resxReader.Cast<DictionaryEntry>().ToList();

                        // Rows are read from row 1 down until the first empty cell in column 1, so
                        // a blank key cell ends the import even if rows follow it. Column 1 holds
                        // the key and column 3 the translation. A blank translation becomes an
                        // empty string rather than skipping the row.
                        for (int row = 1; workSheet.Cells[row, resourceCol].Value != null; row++)
                        {
                            var key = workSheet.Cells[row, resourceCol].Value.ToString();
                            var translatedText = workSheet.Cells[row, resourceCol + 2].Value != null ? workSheet.Cells[row, resourceCol + 2].Value.ToString() : "";

                            // DictionaryEntry is a struct, so FirstOrDefault returns an entry with
                            // a null Key when the key is missing from the base resource. The null
                            // check is what drops unknown keys from the output.
                            var thisResource = thisPagesResourceDictionary.Where(r => r.Key.ToString() == key).FirstOrDefault();
                            if (thisResource.Key != null)
                            {
                                // Only the key comes from the base resource; the value is the
                                // worksheet translation.
                                var thisDicEntry = new DictionaryEntry()
                                {
                                    Key = thisResource.Key,
                                    Value = translatedText
                                };

                                resourceToBeAdded.Add(thisDicEntry);
                            }
                        }
                    }
                }
                // ResXResourceWriter creates the target file anew, so any existing resource at
                // thisPagesResource is replaced and ends up holding only the keys matched above.
                using (ResXResourceWriter writer = new ResXResourceWriter(thisPagesResource))
                {
                    resourceToBeAdded.ForEach(r => { writer.AddResource(r.Key.ToString(), r.Value.ToString()); });
                    writer.Generate();
                }
                // This runs after the writer is disposed, so the new .resx is complete on disk
                // before the controller resolved through the MVC dependency resolver is asked to
                // sync the language in thisPath.
                DependencyResolver.Current.GetService<FensaTixController>().syncLanguage(thisPath);

                // The [name] and [language] markers are filled in below with HTML-encoded values,
                // so a user name or language containing markup shows as plain text in the mail.
                var body = "<p>Hi [name],</p>" +
                    "<p>&nbsp;</p>" +
                    "<p>Your request to add in the Language [language] has been approved by FensaTix, Kindly wait another 1 to 6 hour(s) and you will be able to view the new language in the control panel <a href='" + Utility.GetProjectURL() + "'>" + Utility.GetProjectURL() + "</a></p>" +
                    "<p style='text-align: center;'>&nbsp;</p>" +
                    "<p style='text-align: center;'>***This is an automatically generated email,please do not reply***</p>" +
                    "<p style='text-align: center;'>&nbsp;</p>";

                MailViewModel vm = new MailViewModel();
                // Mail server settings are built from a freshly constructed CompanySetting, not
                // one loaded for the requester's company.
                MailServerViewModel mm = new MailServerViewModel(new CompanySetting());

                vm.Subject = "FensaTix - Request for new language";
                vm.Body = body.Replace("[name]", HttpUtility.HtmlEncode(decryptedUsername)).Replace("[language]", HttpUtility.HtmlEncode(decryptedLanguage));
                vm.To = new List<String>() { decryptedEmail };
                // Reached only after the resource file and the sync complete. Any exception above
                // skips the mail, is logged, and returns InternalServerError.
                emailHelperService.SendEmail(mm, vm);

                return HttpStatusCode.OK;
            }
            catch (Exception ex)
            {
                Utility.WriteExceptionLog(ex);
                return HttpStatusCode.InternalServerError;
            }
        }
        #endregion

        #region scheduledEmail
        /// <summary>
        /// Returns OK when nothing is due or phantomJSGenerate reports success. Otherwise it
        /// returns InternalServerError, including after any exception, which is logged together
        /// with genID and hour.
        /// </summary>
        [System.Web.Http.HttpGet]
        public HttpStatusCode triggerGenerateReport(int genID = 0, int hour = -1, String companyCode = null, bool overrideFreq = false, bool overrideTrialFreq = false, bool overrideStatus = false, DateTime? specificDate = null, bool test = false)
        {
            bool isSuccess = false;
            try
            {
                // With no hour given, the target hour is the current UTC hour shifted by two. At
                // 22:30 UTC that gives 0, so schedules whose SendTime hour is 0 are picked.
                var genHour = hour != -1 ? hour : DateTime.UtcNow.AddHours(2).Hour;
                var utcnow = DateTime.UtcNow.Date;

                List<ScheduledEmail> allMail = new List<ScheduledEmail>();

                // With no ID and no company code, active schedules for genHour are chosen. With a
                // company code, every active schedule of that company at any hour is chosen, even
                // if genID is also set. Otherwise only the schedule with genID is used. The first
                // two also require the report ID's text to be longer than two characters, so 99 is
                // excluded and 100 kept.
                if (genID == 0 && companyCode.IsNullOrEmpty())
                    allMail = scheduledEmailService.GetMany(w => w.Active != 0 && w.SendTime.Hour == genHour && w.ReportID.ToString().Length > 2).ToList();
                else if (companyCode.IsNotNullOrEmpty())
                    allMail = scheduledEmailService.GetMany(w => w.Active != 0 && w.CompanyCode == companyCode && w.ReportID.ToString().Length > 2).ToList();
                else
                    allMail = new List<ScheduledEmail> { scheduledEmailService.GetScheduledEmail(genID) };

                // Filters by today's generation logs, matched against the current UTC date. A
                // schedule with no log today stays in. With one to three logs, it stays only when
                // overrideStatus is set or the newest log has generateStatus 0. With four or more,
                // only overrideTrialFreq keeps it. For example, two logs whose latest status is 1
                // exclude it unless overrideStatus is true.
                allMail = allMail != null ? allMail.Where(w =>
                {
                    bool mailIsActive = w.Active != 0;
                    if (mailIsActive)
                    {
                        if (w.GenerateEmailLogs != null && w.GenerateEmailLogs.Count > 0)
                        {
                            List<generateEmailLogs> generateEmailLogs = w.GenerateEmailLogs.ToList();
                            if (generateEmailLogs != null && generateEmailLogs.Count > 0)
                            {
                                generateEmailLogs = generateEmailLogs.Where(ww => ww.generateStatusDateTime.Date == utcnow)?.OrderByDescending(o => o.generateStatusDateTime).ToList();
                                if (generateEmailLogs != null && generateEmailLogs.Count > 0)
                                {
                                    if (generateEmailLogs.Count < 4)
                                        mailIsActive = overrideStatus || generateEmailLogs.FirstOrDefault().generateStatus == 0;
                                    else
                                        mailIsActive = overrideTrialFreq;
                                }
                            }
                        }
                    }
                    return mailIsActive;
                }).ToList() : null;

                // An empty selection counts as success, so the action returns OK when nothing is
                // due.
                if (allMail != null && allMail.Count > 0)
                {
                    isSuccess = phantomJSGenerate(allMail, overrideFreq, specificDate, test);
                }
                else
                {
                    isSuccess = true;
                }
            }
            catch (Exception ex)
            {
                // isSuccess stays false here, so the action answers InternalServerError.
                ex.WriteExceptionLog("genID : " + genID.ToString(), "hour : " + hour.ToString());
            }

            return isSuccess ? HttpStatusCode.OK : HttpStatusCode.InternalServerError;
        }
        #region overload generateReport
        /// <summary>
        /// Generates a report for each schedule that joins to a report definition and logs each
        /// outcome. Skipped schedules and Telerik results are logged inside the loop. The return
        /// value is whatever the final processCompletedEmails call returns, and an exception before
        /// it leaves false.
        /// </summary>
        [System.Web.Http.HttpGet]
        public bool phantomJSGenerate(List<ScheduledEmail> allMail, bool overrideFrequency = false, DateTime? specificDate = null, bool test = false)
        {
            Stopwatch stopWatch = Stopwatch.StartNew();
            var isSuccess = false;
            try
            {
                // The run start is appended to a log file named by the UTC date.
                Utility.writeLogs("Generate Report started on " + DateTime.UtcNow.ToString("dd-MM-yyyy HH:mm:ss") + ": \r\n", "generateReport" + DateTime.UtcNow.ToString("dd-MM-yyyy") + ".txt");
                DateTime currentDay = specificDate != null ? specificDate.GetValueOrDefault() : DateTime.UtcNow;
                // monday steps back to the Monday of the week before currentDay's week, and sunday
                // is six days later. For example, Wednesday the 10th gives Monday the 1st and
                // Sunday the 7th.
                DateTime monday = currentDay.AddDays(-(int)currentDay.DayOfWeek - 6);
                DateTime sunday = monday.AddDays(6);

                var nowThirty = DateTime.Now.AddHours(2);
                var timeStampNow = Utility.ConvertToTimestamp(DateTime.UtcNow);

                // Day and month are padded to two digits by hand, so day 5 becomes 05, giving
                // startWeek and endWeek in dd/MM/yyyy form. Only the non-Telerik path uses them.
                var sundayLastPrefix = monday.Day.ToString().Length > 1 ? monday.Day.ToString() : "0" + monday.Day.ToString();
                var sunday_DayPrefix = sunday.Day.ToString().Length > 1 ? sunday.Day.ToString() : "0" + sunday.Day.ToString();

                var sundayLast_MonthPrefix = monday.Month.ToString().Length > 1 ? monday.Month.ToString() : "0" + monday.Month.ToString();
                var sunday_MonthPrefix = sunday.Month.ToString().Length > 1 ? sunday.Month.ToString() : "0" + sunday.Month.ToString();

                var startWeek = sundayLastPrefix + "/" + sundayLast_MonthPrefix + "/" + monday.Year.ToString();
                var endWeek = sunday_DayPrefix + "/" + sunday_MonthPrefix + "/" + sunday.Year.ToString();

                // Report definitions come from the PageAccess JSON of the first server
                // identification record. Each page's ID is matched with a schedule's ReportID.
                var accessibleRoutes = JsonConvert.DeserializeObject<List<Pages>>(serverIdentificationService.GetAllServerIdentifications().FirstOrDefault()?.PageAccess);
                var companies = companyService.GetCompanies().Select(c => new { CompanyID = c.ID, CompanyCode = c.CompanyCode, CompanyName = c.CompanyName }).ToList();
                var branches = ffBranchService.GetAllBranches().Select(b => new FFBranchViewModel { ID = b.ID, BranchName = b.BranchName, CompanyCode = b.Company.CompanyCode, Timezone = b.Timezone != null ? b.Timezone : null }).ToList();
                var users = userService.GetAllFFUsers().Select(b => new { UserName = b.UserName, UserId = b.ID, Language = b.Language, UserRole = b.UserRole, CompanyCode = b.CompanyCode }).ToList();
                // The set removes repeated schedules, as judged by ScheduledEmail's equality,
                // before the join.
                var emails = new HashSet<ScheduledEmail>(allMail);

                // This is an inner join, so a schedule whose ReportID has no page is dropped
                // without any log entry. A report ID matched by several pages yields one item per
                // page.
                var mailJoinPage = emails.Join(accessibleRoutes, u => u.ReportID, p => p.ID, (u, p) => new { Se = u, Report = p });
                var allFFC = ffCameraService.GetAllCameras().ToList();
                var companySetting = companySettingService.GetAllCompanySettings().ToList();

                // Holds the running jobs returned by phantomJSReportGenerate. It is carried from
                // one iteration to the next and drained after the loop.
                var processingFirefox = new List<processRunning>();

                // Counts the whole days between now and currentDay: 0 without specificDate, or 3
                // when specificDate is three days ago. Each local date below is shifted back by
                // the same amount.
                int weekCount = (DateTime.UtcNow - currentDay).Days;

                foreach (var item in mailJoinPage)
                {
                    try
                    {
                        String processPath = "";
                        var thisCompany = companies.Find(w => w.CompanyCode == item.Se.CompanyCode);
                        var thisBranch = branches.Find(w => w.ID == item.Se.BranchID);

                        // These defaults stay in effect when the schedule names a branch that is
                        // missing and the report needs no branch parameters. In that case the run
                        // is based on currentDay, with the day before as yesterday.
                        var thisMonday = currentDay;
                        var thisSunday = thisMonday.AddDays(-1);
                        var thisBranchName = "";

                        // A known branch uses its own time zone for the local date. nowThirty is
                        // shared across iterations and overwritten per item.
                        if (item.Se.BranchID != 0 && thisBranch != null)
                        {
                            thisBranchName = thisBranch.BranchName;
                            nowThirty = Utility.GetCompanyLocalTime(new List<ModelWithTimeZone> { thisBranch });

                            thisMonday = nowThirty.AddDays(-weekCount);
                            thisSunday = thisMonday.AddDays(-1);
                        }
                        else if (item.Se.BranchID != 0 && thisBranch == null)
                        {
                            // A missing branch blocks the run only when the parameter template
                            // uses bId or bName. Otherwise the run continues with an empty branch
                            // name and branch ID 0.
                            if (!String.IsNullOrEmpty(item.Report.paramString))
                            {
                                if (item.Report.paramString.Contains("bId") || item.Report.paramString.Contains("bName"))
                                {
                                    logGenerateFunction(item.Se, GenerateReportErrorMessage.BranchNotFound, 0, stopWatch, null, specificDate, test);
                                    continue;
                                }
                            }

                        }
                        else
                        {
                            // Schedules with BranchID 0 take their local time from all of the
                            // company's branches, passed together to Utility.GetCompanyLocalTime.
                            nowThirty = Utility.GetCompanyLocalTime(branches.Where(w => w.CompanyCode == item.Se.CompanyCode).ToList<ModelWithTimeZone>());

                            thisMonday = nowThirty.AddDays(-weekCount);
                            thisSunday = thisMonday.AddDays(-1);
                        }

                        var yesterday = thisSunday.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

                        var allFFCById = allFFC.Where(w => w.CompanyCode == item.Se.CompanyCode);
                        var thisCompanySetting = companySetting.Find(w => w.Company.CompanyCode == item.Se.CompanyCode);

                        // A threshold of 0 or less falls back to 1 day.
                        var hcThreshold = thisCompanySetting.hcHourThreshold > 0 ? thisCompanySetting.hcHourThreshold : 1;

                        // Keeps cameras of this company and branch with CameraStatus 0 whose
                        // DateUpdated is at least hcThreshold days before today's UTC date. With a
                        // threshold of 2 on the 10th, updates on or before the 8th count.
                        var hardwareCountsOnlyForThisBranch = allFFC.Where(w => w.CompanyCode == item.Se.CompanyCode && w.BranchId == item.Se.BranchID && w.CameraStatus == 0 && w.DateUpdated.Date <= DateTime.UtcNow.AddDays(-hcThreshold).Date)?.ToList();

                        // A schedule whose user is not found is logged as NoUserFound with status
                        // 0 and skipped before any report work is done.
                        var thisUser = users.Find(w => w.UserId == item.Se.UserID);
                        if (thisUser == null)
                        {
                            logGenerateFunction(item.Se, GenerateReportErrorMessage.NoUserFound, 0, stopWatch, null, specificDate, test);
                            continue;
                        }

                        // Missing or empty settings fall back to dateFirst, 01/01/2015 as the
                        // financial week start, and Monday as the first day of the week.
                        var dateFormat = thisCompanySetting.DateFormat != null && thisCompanySetting.DateFormat != "" ? thisCompanySetting.DateFormat : "dateFirst";
                        var financialWeekDate = thisCompanySetting.FinancialWeekDate != null && thisCompanySetting.FinancialWeekDate != "" ? thisCompanySetting.FinancialWeekDate : "01/01/2015";
                        var firstDayOfWeek = thisCompanySetting.FirstDayOfWeek != null && thisCompanySetting.FirstDayOfWeek != "" ? thisCompanySetting.FirstDayOfWeek : "Monday";

                        // A day name that does not parse also falls back to Monday.
                        if (!Enum.TryParse(firstDayOfWeek, out DayOfWeek weekFirstDay))
                        {
                            weekFirstDay = DayOfWeek.Monday;
                        }
                        // Together these lines step back from thisMonday by its weekday plus an
                        // offset of 12 minus ((first day + 5) mod 7). For Monday the offset is 6,
                        // so Wednesday the 17th gives Monday the 8th, and six days later Sunday
                        // the 14th. For Sunday the offset is 7, giving Sunday the 7th to Saturday
                        // the 13th.
                        int normalizedValOfDayOfWeek = ((int)weekFirstDay + 5) % 7;
                        int diffNoOfDaysFromLastSunday = normalizedValOfDayOfWeek + ((6 - normalizedValOfDayOfWeek) * 2);
                        var prevWeekEndSunday = thisMonday.AddDays(-(int)thisMonday.DayOfWeek - (diffNoOfDaysFromLastSunday));
                        var prevWeekStartMonday = prevWeekEndSunday.AddDays(6);

                        var weekFormat = "dd/MM/yyyy";
                        var startWeekNew = prevWeekEndSunday.ToString(weekFormat, CultureInfo.InvariantCulture);
                        var endWeekNew = prevWeekStartMonday.ToString(weekFormat, CultureInfo.InvariantCulture);
                        int dayStart;
                        int monthStart;
                        // dateFirst, the default, formats dates as dd/MM/yyyy but reads
                        // financialWeekDate's first part as the month and its second as the day.
                        // monthFirst formats as MM/dd/yyyy and reads the day first. So under
                        // dateFirst, 03/04/2015 gives monthStart 3 and dayStart 4. A part that is
                        // not a number throws, and the per-item catch skips the schedule.
                        switch (dateFormat)
                        {
                            case "monthFirst":
                                weekFormat = "MM/dd/yyyy";
                                dayStart = int.Parse(financialWeekDate.Split('/')[0]);
                                monthStart = int.Parse(financialWeekDate.Split('/')[1]);
                                break;
                            case "dateFirst":
                            default:
                                weekFormat = "dd/MM/yyyy";
                                dayStart = int.Parse(financialWeekDate.Split('/')[1]);
                                monthStart = int.Parse(financialWeekDate.Split('/')[0]);
                                break;
                        }

                        // This week number fills the weekVal placeholder. It is counted from the
                        // financial start day and month for the week starting at
                        // prevWeekEndSunday.
                        var weekVal = Utility.GetWeekCount(prevWeekEndSunday, dayStart, monthStart, weekFirstDay);


                        // Tags come from the schedule's paramJSON. Telerik reports get them as a
                        // JSON array string and other reports as a comma-separated list. With no
                        // paramJSON or no tags the placeholder becomes empty.
                        var paramJSON = item.Se.paramJSON.IsNotNullOrEmpty() ? item.Se.paramJSON.Deserialize<ParamJSON>() : null;
                        String tags = "";
                        if (!paramJSON.IsNull())
                        {
                            if (!paramJSON.Tags.IsNull())
                            {
                                if (item.Report.reportType == "Telerik")
                                {
                                    tags = JsonConvert.SerializeObject(paramJSON.Tags);
                                }
                                else
                                {
                                    tags = String.Join(",", paramJSON.Tags.ToArray());
                                }
                            }
                        }


                        // For report ID 1615 the run is skipped and logged with status 1 when the
                        // company has no cameras at all, or the branch has none matching the
                        // filter above.
                        if (item.Report.ID == 1615)
                        {
                            if (allFFCById.Count() < 1)
                            {
                                logGenerateFunction(item.Se, GenerateReportErrorMessage.NoCounter, 1, stopWatch, null, specificDate, test);
                                continue;
                            }
                            if (hardwareCountsOnlyForThisBranch.Count < 1)
                            {
                                logGenerateFunction(item.Se, GenerateReportErrorMessage.NoOffline, 1, stopWatch, null, specificDate, test);
                                continue;
                            }
                        }

                        // Unless overrideFrequency is set, weekly reports run only when the UTC+2
                        // date is a Monday, and monthly reports only on its first day. Each such
                        // skip is logged with status 1. Other frequencies are not restricted.
                        if (!overrideFrequency)
                        {
                            if (item.Report.frequency.ToLower() == "weekly" && DateTime.UtcNow.AddHours(2).DayOfWeek != DayOfWeek.Monday)
                            {
                                logGenerateFunction(item.Se, GenerateReportErrorMessage.Weekly, 1, stopWatch, null, specificDate, test);
                                continue;
                            }
                            else if (item.Report.frequency.ToLower() == "monthly" && DateTime.UtcNow.AddHours(2).Day != 1)
                            {
                                logGenerateFunction(item.Se, GenerateReportErrorMessage.Monthly, 1, stopWatch, null, specificDate, test);
                                continue;
                            }
                        }


                        // Both generation paths write to this path, built from company, branch,
                        // report description and currentDay.
                        processPath = reportGenerateFilePath(thisCompany.CompanyName, thisBranchName, item.Report.Description, currentDay);

                        // Telerik reports are rendered in-process and logged straight away, so
                        // they never enter the running-job list.
                        if (item.Report.reportType == "Telerik")
                        {
                            var thisBranchID = thisBranch == null ? "0" : thisBranch.ID.ToString();
                            var thisYesterday = thisSunday.ToString(weekFormat, CultureInfo.InvariantCulture);
                            var thisMonday2 = thisMonday.ToString(weekFormat, CultureInfo.InvariantCulture);

                            var thisStartWeekNew = prevWeekEndSunday.ToString(weekFormat, CultureInfo.InvariantCulture);
                            var thisEndWeekNew = prevWeekStartMonday.ToString(weekFormat, CultureInfo.InvariantCulture);
                            var thisSche = allMail.Find(w => w.ID == item.Se.ID);

                            // Placeholders are replaced in sequence by plain substring replacement
                            // on a template that starts with allowall=1. Any & in company code,
                            // name and tags becomes [amp], so those values do not split the query
                            // string. monthreplace becomes the name and year of the month before
                            // thisMonday.
                            var paramString = "?allowall=1" + item.Report.paramString.EmptyStringIfNull();
                            var paramReplaced = paramString.Replace("startWeek", thisStartWeekNew).Replace("endWeek", thisEndWeekNew).Replace("dateFReplace", dateFormat).Replace("bId", thisBranchID).Replace("yesterday", thisYesterday).Replace("comcode", thisCompany.CompanyCode.Replace("&", "[amp]")).Replace("comname", thisCompany.CompanyName.Replace("&", "[amp]")).Replace("langreplace", thisUser.Language).Replace("bName", thisBranchName).Replace("monthreplace", thisMonday.AddMonths(-1).ToString("MMMM yyyy", CultureInfo.InvariantCulture)).Replace("eDate", thisEndWeekNew).Replace("sDate", thisStartWeekNew).Replace("weekVal", weekVal.ToString()).Replace("userRoleReplace", thisUser.UserRole).Replace("selectedTags", tags.Replace("&", "[amp]"));
                            RenderingResult result = telerikReportGenerate(item.Se, item.Report, paramReplaced, processPath);

                            // No result logs TFail with status 0. Errors with the file present log
                            // TSuccessvError with status 1, and errors without a file log TFail. A
                            // clean render logs Success with status 1.
                            if (result == null)
                                logGenerateFunction(item.Se, GenerateReportErrorMessage.TFail, 0, stopWatch, processPath, specificDate, test);
                            else if (result.HasErrors)
                            {
                                if (File.Exists(processPath))
                                    logGenerateFunction(item.Se, GenerateReportErrorMessage.TSuccessvError, 1, stopWatch, processPath, specificDate, test);
                                else
                                    logGenerateFunction(item.Se, GenerateReportErrorMessage.TFail, 0, stopWatch, processPath, specificDate, test);
                            }
                            else
                                logGenerateFunction(item.Se, GenerateReportErrorMessage.Success, 1, stopWatch, processPath, specificDate, test);
                            continue;
                        }
                        else
                        {
                            // The token carries the schedule's company code and the user's name
                            // and role. The parameters use startWeek and endWeek built from
                            // currentDay before the loop, and yesterday always in dd/MM/yyyy,
                            // whatever the company date format.
                            var token = Utility.EncryptAccessToken(item.Se.CompanyCode, "", "", thisUser.UserName, thisCompany.CompanyName, thisUser.UserRole, 0);
                            var paramString = ("?allowall=1&pdf=true&" + item.Report.paramString)
                                .Replace("startWeek", startWeek).Replace("endWeek", endWeek).Replace("bId", thisBranch == null ? "0" : thisBranch.ID.ToString()).Replace("yesterday", yesterday).Replace("comcode", thisCompany.CompanyCode).Replace("selectedTags", tags);

                            phantomJSReportVM vm = new phantomJSReportVM
                            {
                                se = item.Se,
                                p = item.Report,
                                companyName = thisCompany.CompanyName,
                                reportPath = processPath,
                                username = thisUser.UserName,
                                userRole = thisUser.UserRole,
                                paramString = paramString,
                                token = token,
                                branchName = "(" + thisBranchName + ")"
                            };

                            // The running list is checked before the next job starts: entries
                            // still running travel in vm.processes, and the list returned by
                            // phantomJSReportGenerate replaces processingFirefox. Entries moved to
                            // toSave are then handed to processCompletedEmails.
                            var processes = checkPhantomJSProcess(processingFirefox, 5);
                            vm.processes = processes.processing;

                            processingFirefox = phantomJSReportGenerate(vm, stopWatch);

                            processCompletedEmails(processes.toSave, allMail, stopWatch, specificDate, test);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception for one schedule is logged with its item, and the loop
                        // continues with the next.
                        Utility.WriteExceptionLog(ex, "Within foreach loop", item);
                    }
                }

                // After the loop the remaining jobs are checked once more and their completions
                // saved. This call's result is the method's return value.
                var lastProcesses = checkPhantomJSProcess(processingFirefox, 0);
                isSuccess = processCompletedEmails(lastProcesses.toSave, allMail, stopWatch, specificDate, test);
            }
            catch (Exception ex)
            {
                Utility.WriteExceptionLog(ex, "", allMail);
            }

            return isSuccess;
        }
        #endregion
        #endregion
    }
}
