/*
 * Rebuilds the application's language resource assemblies from edited .resx files, forwards
 * new-language spreadsheets for approval by email, and serves the marketing tracker pages and
 * their chart data for the current company. syncLanguage first calls backupResx, which snapshots
 * every .resx into a zip; then, for each requested culture, it runs ResGen to compile the .resx
 * and Al to link the result into a satellite assembly. The marketing tracker actions scope every
 * query to the company found through MyHelper.CompanyCode. GetMarketingTrackerData builds a
 * display range, widens the fetch range around overlapping reports, and groups daily figures into
 * weeks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.IO;
using TormeTo.Services;
using System.Net;
using System.Transactions;
using System.Diagnostics;
using TormeTo.Helper;
using System.ServiceProcess;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        #region update language function 
        [NonAction]
        public bool syncLanguage(string languageCode = "")
        {
            // Stays false unless the whole loop finishes, so any exception or a failed backup
            // makes the method return false.
            var success = false;
            try
            {
                var process = new Process();

                var startInfo = new ProcessStartInfo(RCCPPATH + "\\Resources\\ResGen.exe");
                startInfo.WindowStyle = ProcessWindowStyle.Hidden;

                // Comma-separated culture codes. The default empty string splits into one empty
                // entry, which the pattern check below skips, so only the backup and the two log
                // entries happen and the method returns true.
                var languageCodes = languageCode.Split(',');

                Helper.Utility.writeLogs("Replacing DLL File start" + "\r\n"
                                    + "DateTime: " + DateTime.UtcNow.ToString("dd-MM-yyyy HH:mm:ss") + "\r\n"
                                    + "Username: " + MyHelper.CompanyCode + "\r\n"
                                    + "Language: " + languageCode, "LanguageEditLogs" + DateTime.UtcNow.ToString("dd-MM-yyyy") + ".txt");

                var allFiles = System.IO.Directory.EnumerateFiles(RCCPPATH + "\\Resources\\").Where(w=>w.EndsWith(".resx")).ToList();
                // The backup must succeed before anything is compiled; on failure the method
                // returns early and writes no end log entry.
                if(!backupResx(allFiles))
                {
                    return false;
                }
                foreach (var item in languageCodes)
                {
                    // Entries with anything other than letters, digits or hyphens are skipped
                    // silently; they are used as folder names and command-line arguments below.
                    if (!System.Text.RegularExpressions.Regex.IsMatch(item, "^[A-Za-z0-9-]+$"))
                        continue;

                    // Each culture gets its own folder under bin, which is where the satellite
                    // assembly for that culture is written.
                    Helper.Utility.CreateMultipleDirectoryIfNotExists(RCCPPATH + "\\bin\\" + item);

                    // "Language" stands for the neutral resource file Language.resx; any other
                    // code maps to Language.<code>.resx and its own bin subfolder.
                    if (item != "Language")
                        startInfo.Arguments = "\"" + RCCPPATH + "\\Resources\\Language." + item + ".resx\" \"" + RCCPPATH + "bin\\" + item + "\\Language.Resources.Language." + item + ".resources\"";
                    else
                        startInfo.Arguments = "\"" + RCCPPATH + "Resources\\Language.resx\" \"" + RCCPPATH + "bin\\Language.Resources.Language.resources\"";
                    // The same Process object is reused on every iteration, each time with new
                    // arguments, and each run is awaited before the next step starts.
                    process.StartInfo = startInfo;
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.Start();
                    process.WaitForExit();
                    // Al only runs after ResGen has finished, because it embeds the .resources
                    // file that ResGen just produced.
                    if (process.HasExited)
                    {
                        var startInfo2 = new ProcessStartInfo();
                        startInfo2.FileName = Utility.Root() + "Resources\\Al.exe";
                        // Links the culture's .resources file into
                        // bin\<code>\Language.resources.dll tagged with that culture; the neutral
                        // branch instead writes bin\Language.Resources.dll with culture en.
                        if (item != "Language")
                            startInfo2.Arguments = "/embed:\""+ RCCPPATH + "bin\\" + item + "\\Language.Resources.Language." + item + ".resources\" /out:\""+ RCCPPATH + "\\bin\\" + item + "\\Language.resources.dll\" /culture:" + item + " /version:1.0.0.0 /title:TormeTo /Description:null /Company:null /product:TormeTo /copyright:Copyright2013 /trademark:null";
                        else
                            startInfo2.Arguments = "/embed:\"" + RCCPPATH + "bin\\Language.Resources.Language.resources\" /out:\"" + RCCPPATH + "\\bin\\Language.Resources.dll\" /culture:en /version:1.0.0.0 /title:TormeTo /Description:null /Company:null /product:TormeTo /copyright:Copyright2013 /trademark:null";
                        startInfo2.Verb = "runas";
                        startInfo2.UseShellExecute = false;
                        startInfo2.RedirectStandardOutput = true;

                        var process2 = Process.Start(startInfo2);
                        process2.WaitForExit();
                        // Unloads the web application's domain so that it restarts and loads the
                        // rebuilt assemblies. This runs once for each culture processed.
                        HttpRuntime.UnloadAppDomain();
                    }
                }
                Helper.Utility.writeLogs("Replacing DLL File ended" + "\r\n"
                                    + "DateTime: " + DateTime.UtcNow.ToString("dd-MM-yyyy HH:mm:ss") + "\r\n"
                                    + "Username: " + MyHelper.CompanyCode + "\r\n"
                                    + "Language: " + languageCode, "LanguageEditLogs" + DateTime.UtcNow.ToString("dd-MM-yyyy") + ".txt");
                success = true;
            }
            catch (Exception e)
            {
                // The requested codes are written with the exception, and success stays false.
                e.WriteExceptionLog(languageCode);
            }
            return success;
        }
        #endregion
        /// <summary>
        /// Restricted to the superadmin role; any other caller gets the string "false". The result
        /// is a string: "true", "false" or an exception message.
        /// </summary>
        public string replaceDLL()
        {
            if (MyHelper.Role != "superadmin")
                return "false";
            try
            {
                // The root is the FensaTix path cut just before the first "fensatix", matched
                // case-insensitively. The DLL in bin\disassem under that root overwrites
                // bin\TormeTo.dll. If the text is absent, IndexOf returns -1, Substring throws,
                // and the exception message is returned.
                System.IO.File.Copy(FensaTix.Substring(0, FensaTix.ToLower().IndexOf("fensatix")) + "\\bin\\disassem\\TormeTo.dll", FensaTix.Substring(0, FensaTix.ToLower().IndexOf("fensatix")) + "\\bin\\TormeTo.dll", true);
                return "true";
            }
            catch (Exception e)
            {
                e.WriteExceptionLog();
                return e.Message;
            }
        }

        /// <summary>
        /// Copies all given .resx files into a temp folder, zips that folder into Resources\Backup
        /// under a timestamped name, then removes the temp folder.
        /// </summary>
        [NonAction]
        public bool backupResx(List<string> allFiles)
        {
            bool success = false;
            string tempRoot = RCCPPATH + "Resources\\temp\\";
            string backupRoot = RCCPPATH + "Resources\\Backup\\";
            Helper.Utility.copyMultipleFileIfExist(allFiles,tempRoot);

            // Returns false only when the backup folder cannot be ensured; the temp copy made
            // above is then left in place.
            if (Helper.Utility.CreateMultipleDirectoryIfNotExists(backupRoot))
            {
                //we will have 50 backups even
                var allFilesZip = System.IO.Directory.EnumerateFiles(RCCPPATH + "\\Resources\\Backup").Where(w => w.EndsWith(".zip")).ToList();
                // At most one zip is deleted per call, the first one enumerated. With 51 zips
                // present, one is removed and one is added, so the count stays at 51.
                if(allFilesZip.Count>50)
                {
                    Helper.Utility.DeleteIfExist(allFilesZip.First());
                }
                // The server timestamp in milliseconds keeps each backup name distinct from
                // earlier ones.
                string filename = "backupLanguage" + Helper.Utility.GetServerTimestampMili().ToString() + ".zip";
                Helper.Utility.Zip(backupRoot + filename, tempRoot);
                Helper.Utility.DeleteDirectory(new DirectoryInfo(tempRoot));
                success = true;
            }

            return success;
        }
        [HttpPost]
        public HttpStatusCode languageImportNewLanguageExcel(HttpPostedFileBase file, string name,string email,string language,string languageFN)
        {
            try
            {
                var form = new ViewModel.MailViewModel();
                var setting = new ViewModel.MailServerViewModel(new Models.CompanySetting());
                string fileNameWithExtenstion = "Language." + language + ".xlsx";
                // GetFileName keeps only the last path segment, so a language containing a path
                // separator, such as "x/y", gives "y.xlsx", which differs from the full name, and
                // the request is rejected.
                if (Path.GetFileName(fileNameWithExtenstion) != fileNameWithExtenstion)
                    return HttpStatusCode.BadRequest;
                string path = "";
                // The upload is saved under its own file name, then moved to a fixed name derived
                // from the language, replacing any earlier file with that name.
                path = RCCPPATH + Path.GetFileName(file.FileName);
                file.SaveAs(path);
                string newPath = RCCPPATH + "\\newLanguageProcessFile\\" + fileNameWithExtenstion;
                if (!Directory.Exists(RCCPPATH + "\\newLanguageProcessFile\\"))
                    Directory.CreateDirectory(RCCPPATH + "\\newLanguageProcessFile\\");
                if (System.IO.File.Exists(newPath))
                    System.IO.File.Delete(newPath);
                System.IO.File.Move(path, newPath);

                // Each value is Base64-encoded twice before it goes into the approval link's query
                // string.
                string encodedMail = Helper.Utility.EncodeTo64(Helper.Utility.EncodeTo64(email));
                string encodedName = Helper.Utility.EncodeTo64(Helper.Utility.EncodeTo64(name));
                string encodedLang = Helper.Utility.EncodeTo64(Helper.Utility.EncodeTo64(language));
                string encodedLangFileName = Helper.Utility.EncodeTo64(Helper.Utility.EncodeTo64(fileNameWithExtenstion));
                string linkToApprove = "<p>Hi FensaTix,</p>" +
                                       "<p>&nbsp;</p>" +
                                       "<p>There is a request to add new language in the control panel <a href='"+Helper.Utility.GetProjectURL()+"'>"+Helper.Utility.GetProjectURL()+"</a> by:-</p>" +
                                       "<p>Requester Name:- [name]</p>" +
                                       "<p>Requester Email:- [email]</p>" +
                                       "<p>Language Requested:- [language]</p>" +
                                       "<p>&nbsp;</p>" +
                                       "<p>Excel file with translated is attached above,kindly find the file above and proceed accordingly</p>" +
                                       "<p>&nbsp;</p>"+
                                       "<p style='text-align: center;'>" +
                                       "<table style='margin: auto; ' role='presentation' border='0' cellspacing='0' cellpadding='0' align='center'>" +
                                       "<tbody>" +
                                       "<tr><td style='border - radius: 3px; background: #1ab394; text-align: center;'>" +
                                       "<a style='background-color: #1ab394; color: #ffffff; border-color: #1ab394; border-radius: 3px; padding: 6px 12px; font-size: 14px; display: inline-block; text-align: center; vertical-align: middle; cursor: pointer;' href='" + Helper.Utility.GetProjectURL() + "/api/action/approveNewLanguage?fileName=" + encodedLangFileName + "&e=" + encodedMail + "&n=" + encodedName + "&l=" + encodedLang + "'>&nbsp;&nbsp;&nbsp;&nbsp;" +
                                       "<span style='color: #ffffff; text-decoration: none;'>Approve</span>&nbsp;&nbsp;&nbsp;&nbsp;" +
                                       "</a></td>" +
                                       "</tr>" +
                                       "</tbody>" +
                                       "</table>" +
                                       "</p>"+
                                       "<p style='text-align: center;'>***This is an automatically generated email,please do not reply***</p>" +
                                       "<p style='text-align: center;'>&nbsp;</p>";
                form.Subject = "FensaTix - Request for new language";
                // The body shows the display name languageFN, while the approval link carries the
                // language code.
                form.Body = linkToApprove.Replace("[name]", name).Replace("[email]", email).Replace("[language]", languageFN);
                form.To = new List<string>() { "sales@vendor.example", "reviewer@mail.example", "support@vendor.example", "staff1@vendor.example", "staff2@vendor.example" };
                // The moved spreadsheet is attached to the email.
                form.Attachments = new List<string>() { newPath };
                emailHelperService.SendEmail(setting, form);

                return HttpStatusCode.OK;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing file or a mail error, is logged with the inner
                // exception message and reported as 500.
                string InnerEx = ex.InnerException != null ? ex.InnerException.Message : "";

                Helper.Utility.writeLogs("Language Import new Excel Error on : " + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss") + "\r\n"
                    + "Error Message: " + ex.Message + "\r\n"
                    + "Inner Error: " + InnerEx, "LanguageImportNewExcel.txt");
                return HttpStatusCode.InternalServerError;
            }
        }

        #region Marketing Tracker
        /// <summary>
        /// On an exception the details go to the update-control log and the view still renders,
        /// with whatever was set on the model before the failure.
        /// </summary>
        public ActionResult MarketingTracker()
        {
            var viewModel = new ViewModel.MarketingTrackerReportViewModel();

            try
            {
                var company = companyService.GetCompany(MyHelper.CompanyCode);
                var frontCamBranches = ffBranchService.GetBranches(w => w.Company.CompanyCode == MyHelper.CompanyCode).ToList();
                // "!= true" keeps reports whose IsDeleted is null as well as false.
                var allReport = marketingTrackerReportService.GetMany(w => w.companyID == company.ID && w.IsDeleted != true).ToList();
                var ffBranchSummaryDailyReports = ffbranchSummaryDailyReportService.GetMany(w => w.AggregationStatus != 0 && w.Branch.CompanyId == company.ID).ToList();

                // The earliest aggregated daily report date, or the current UTC time when the
                // company has none.
                DateTime minDate = ffBranchSummaryDailyReports.Count > 0 ? ffBranchSummaryDailyReports.Min(m => m.Date).ConvertToDateTime() : DateTime.UtcNow;

                viewModel.minDateTime = minDate;
                viewModel.branches = frontCamBranches;
                viewModel.marketingReport = allReport;
            }
            catch(Exception ex)
            {
                var updateLog = new Models.UpdateControl();
                updateLog.Control = "ActionResult MarketingTracker";
                updateLog.Value = Utility.ProcessExceptionDetails(ex);
                updateControlService.CreateNewUpdateControl(updateLog);
            }

            return View(viewModel);
        }

        [HttpGet]
        public async Task<JsonResult> GetMarketingTrackerData(int selectedYear = 0)
        {
            bool IsSuccessful = false;
            string ErrorMessage = "";

            var result = new ViewModel.MarketingTrackerReportViewModel();
            try
            {
                var company = companyService.GetCompany(MyHelper.CompanyCode);
                var companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);

                var currentDate = DateTime.Now;
                DateTime endDate;
                DateTime startDate;

                if (selectedYear > 0)
                {
                    startDate = new DateTime(selectedYear, 1, 1);
                    // The current year ends today; any other year ends on 31 December, the day
                    // before 1 January of the next year.
                    endDate = selectedYear == DateTime.Now.Year ? new DateTime(selectedYear, currentDate.Month, currentDate.Day) : new DateTime(selectedYear + 1, 1, 1).AddDays(-1);
                }
                else
                {
                    endDate = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day);
                    startDate = endDate.AddDays(-365);
                }

                // The requested range is kept for display; startDate and endDate may be widened
                // below to cover the reports that overlap it.
                DateTime startDateDisplay = startDate;
                DateTime endDateDisplay = endDate;

                // Standard overlap test: a report qualifies when it starts on or before the range
                // end and ends on or after the range start.
                var allReport = marketingTrackerReportService.GetMany(w => w.companyID == company.ID && w.startDate <= endDate && w.endDate >= startDate && w.IsDeleted == false).ToList();
                if (allReport.Count > 0)
                {
                    // The reports with the earliest start and the latest end; the range is
                    // adjusted from these two.
                    Models.MarketingTrackerReport firstMTRofYear = allReport.Where(w => w.startDate == allReport.Min(m => m.startDate)).FirstOrDefault(); // get first reporting period
                    Models.MarketingTrackerReport lastMTRofYear = allReport.Where(w => w.endDate == allReport.Max(m => m.endDate)).FirstOrDefault(); // get last reporting period

                    double firstMTRDayCount = (firstMTRofYear.startDate - firstMTRofYear.endDate).TotalDays;
                    double lastMTRDayCount = (lastMTRofYear.endDate - lastMTRofYear.startDate).TotalDays;

                    DateTime tempStartDate = firstMTRofYear.startDate.AddDays(firstMTRDayCount);
                    DateTime tempEndDate = lastMTRofYear.startDate.AddDays(lastMTRDayCount);

                    // The range can only grow: startDate moves earlier or endDate later, never
                    // inward.
                    if (DateTime.Compare(tempStartDate, startDate) < 0) startDate = tempStartDate;
                    if (DateTime.Compare(tempEndDate, endDate) > 0) endDate = tempEndDate;
                }

                DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
                if (companySetting != null)
                {
                    // Only "Sunday" and "Saturday" are recognised; any other value, or no company
                    // setting at all, gives Monday.
                    firstDayOfWeek = companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday :
                                           companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday;
                    companySetting.FinancialWeekDate = Utility.CheckFinancialWeekDate(companySetting);
                }
                else
                {
                    firstDayOfWeek = DayOfWeek.Monday;
                }

                ViewModel.FinancialYearVM financialStartEnd = companySetting != null ? Utility.GetFinancialWeekList(endDate, companySetting) : null;

                // Raw daily data is fetched for the possibly widened range, and the full set goes
                // to the campaign processing below.
                var dailyRawDataGet = await ffCompositeService.GetBranchSummaryReportAsync(startDate, endDate, "", 0, false, true, MyHelper.CompanyCode, MyHelper.Role);
                var dailyRawData = dailyRawDataGet.ToList();

                // Weekly trend data uses only the days inside the displayed range.
                var dailyRawDataRange = dailyRawData.Where(w => w.ValueDateTime >= startDateDisplay && w.ValueDateTime <= endDateDisplay).ToList();
               
                // Each day is mapped to the start of its week. Per week, ValueIn and SalesAmount
                // are summed and SalesConversion is the mean of the daily values, not a weighted
                // one.
                var weeklyTrendData = dailyRawDataRange.Select(s => new ViewModel.BranchSummaryDailyReportViewModel()
                {
                    ValueDateTime = Utility.GetFirstDayOfWeekDate(s.ValueDateTime, firstDayOfWeek),
                    ValueIn = s.ValueIn,
                    SalesConversion = s.SalesConversion,
                    SalesAmount = s.SalesAmount
                }).GroupBy(g => g.ValueDateTime).Select(s => new ViewModel.BranchSummaryDailyReportViewModel()
                {
                    ValueDateTime = s.Key,
                    ValueIn = s.Sum(v => v.ValueIn),
                    SalesConversion = s.Average(v => v.SalesConversion),
                    SalesAmount = s.Sum(v => v.SalesAmount)
                }).OrderBy(o => o.ValueDateTime).ToList();

                // Weeks are numbered in date order from 1. A week with no data gets no entry, so
                // the numbers run on without gaps.
                for (int i = 0; i < weeklyTrendData.Count; i++)
                {
                    var data = weeklyTrendData[i];
                    data.Week = (i + 1).ToString();
                }

                // Receives both ranges and all three data sets, so campaigns reaching outside the
                // displayed period can still be evaluated with their full data.
                var allReportData = await ffCompositeService.ProcessMarketingTrackerCampaignOverviewDataAsync(allReport, dailyRawData, weeklyTrendData, startDate, endDate, startDateDisplay, endDateDisplay, firstDayOfWeek);

                result.topGraphData = weeklyTrendData;
                result.marketingReportDetails = allReportData;

                IsSuccessful = true;

            }
            catch (Exception e)
            {
                ErrorMessage += Utility.ProcessExceptionDetails(e);

            }

            var response = new
            {
                IsSuccessful,
                ErrorMessage,
                Data = result
            };
            // AllowGet is needed because this action answers GET requests with JSON.
            return new JsonResult { Data = response, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        public ActionResult MarketingTrackerReport(string ReportID)
        {
            // ReportID is the Base64 text of the numeric report ID; Convert.ToInt32 throws if the
            // decoded text is not a number.
            int ID = Convert.ToInt32(Utility.DecodeFrom64(ReportID));
            var result = new ViewModel.MarketingTrackerReportInitialVM();

            result.MarketingTrackerReport = marketingTrackerReportService.Get(ID);
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            // Reports of another company are refused with 403 before any of the report's data goes
            // into the model.
            if (!(company.ID == result.MarketingTrackerReport.companyID))
            {
                result.reasonError = "Report does not belong to this company";
                return new HttpStatusCodeResult(HttpStatusCode.Forbidden, result.reasonError);
            }

            var frontCamBranches =  ffBranchService.GetBranches(w => w.CompanyId == result.MarketingTrackerReport.companyID).ToList();
            result.branches = frontCamBranches;
            // IDs of the branches already linked to the report, so the view can preselect them
            // among all the company's branches.
            result.selectedBranchID = result.MarketingTrackerReport.SiteList.Select(s => s.branchID).ToList();

            result.selectedInititatives = result.MarketingTrackerReport.Initiatives; 

            return View(result);
        }
        #endregion
    }
}
