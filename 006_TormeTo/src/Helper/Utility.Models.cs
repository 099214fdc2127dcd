using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using TormeTo.Databases;
using TormeTo.Enums;
using TormeTo.Models;
using TormeTo.ViewModel;
using Pages = TormeTo.Models.Pages;

namespace TormeTo.Helper
{
    /// <summary>
    /// The members of Utility that take or return model and view-model types, or read the signed-in
    /// user through MyHelper.
    /// </summary>
    public static partial class Utility
    {
        #region Exceptions
        /// <summary>Logs the exception with the given values and hands back a failed response carrying its message.</summary>
        public static ResponseVM WriteExceptionLog(Exception ex, params object[] ParamsObject)
        {
            string details = ProcessExceptionDetails(ex) + (ParamsObject != null && ParamsObject.Length > 0 ? Environment.NewLine + ConvertModelToString(ParamsObject, true) : "");
            Log.Error(details, ex);
            writeLogs(DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss") + " " + details, "ExceptionLog-" + DateTime.UtcNow.ToString("yyyy-MM-dd") + ".txt");
            return ResponseVM.CreateFail(ex.Message);
        }
        #endregion

        #region Files
        public static ResponseVM DeleteFileIfExists(string path)
        {
            try
            {
                if (!File.Exists(path))
                    return ResponseVM.CreateFail("File not found");
                File.Delete(path);
                return ResponseVM.CreateSuccess();
            }
            catch (Exception e)
            {
                return ResponseVM.CreateFail(e.Message);
            }
        }

        /// <summary>Downloads a file, then optionally unpacks it (and deletes the download).</summary>
        public static ResponseVM DownloadFileFromURL(string sourceURL, string DestinationPath, bool PerformExtraction = false, bool DeleteDownloadedFileAfterExtraction = false, string ExtractDestinationPath = "")
        {
            try
            {
                if (Directory.Exists(DestinationPath) || DestinationPath.EndsWith("\\") || DestinationPath.EndsWith("/"))
                    DestinationPath += Path.GetFileName(new Uri(sourceURL).LocalPath);
                DeleteIfExist(DestinationPath);
                if (!WebClientDownloadFile(sourceURL, DestinationPath))
                    return ResponseVM.CreateFail("Download failed: " + sourceURL);
                if (PerformExtraction)
                {
                    if (!UnzipAndReplace(DestinationPath, ExtractDestinationPath))
                        return ResponseVM.CreateFail("Extraction failed: " + DestinationPath);
                    if (DeleteDownloadedFileAfterExtraction)
                        DeleteIfExist(DestinationPath);
                }
                return ResponseVM.CreateSuccess();
            }
            catch (Exception e)
            {
                return ResponseVM.CreateFail(e.Message);
            }
        }

        /// <summary>Name, type, size and date of a shared document; its category is its folder unless it sits in the root.</summary>
        public static DocumentSharingDirectoryViewModel GetFileDetails(string filePath)
        {
            var file = new FileInfo(filePath);
            string size = file.Length >= 1024 * 1024 ? (file.Length / 1024.0 / 1024.0).ToString("0.##") + " MB" : (file.Length / 1024.0).ToString("0.##") + " KB";
            return new DocumentSharingDirectoryViewModel
            {
                Category = file.Directory.Name == "DocumentSharing" ? "" : file.Directory.Name,
                FileName = Path.GetFileNameWithoutExtension(file.Name),
                FileNameWithExtension = file.Name,
                FileType = file.Extension.TrimStart('.').ToUpper(),
                FileSizeString = size,
                DateUpdated = file.LastWriteTime,
                DateUpdatedString = file.LastWriteTime.ToString("yyyy-MM-dd HH:mm"),
                FilePath = file.FullName
            };
        }

        /// <summary>
        /// Zips the documents (each under its category folder) into the generated-file folder; the
        /// response carries the zip's path relative to Root() in ExtraInformation.
        /// </summary>
        public static ResponseVM BatchDownloadFile(List<DocumentViewModel> files)
        {
            try
            {
                string relative = GetDirectoryLocation(RCCPDirectory.GeneratedFile) + "Documents-" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + "-" + GUIDGenerator(5) + ".zip";
                using (var zip = new ZipFile())
                {
                    foreach (var file in files.Where(f => File.Exists(f.FilePath)))
                        zip.AddFile(file.FilePath, file.Category ?? "");
                    zip.Save(Root() + relative);
                }
                var response = ResponseVM.CreateSuccess();
                response.ExtraInformation = relative;
                return response;
            }
            catch (Exception e)
            {
                return ResponseVM.CreateFail(e.Message);
            }
        }
        #endregion

        #region Signed-in user
        /// <summary>"companyCode|key" encrypted, for the widgets a company embeds; key is the time it was issued.</summary>
        public static string CompanyAPIToken
        {
            get { return Encrypt(MyHelper.CompanyCode + "|" + GetServerTimestamp()); }
        }

        /// <summary>
        /// Renders a page of this control panel (url relative to TormeToURLPDF) to Root() + directory
        /// + fileName with the PhantomJS renderer, signed in as the current user. Returns the PDF's
        /// path relative to Root(), or "" when none was made. type 1 passes the right side bar.
        /// </summary>
        public static string generatePDFSlimerjs(string directory, string fileName, string url, string rightSidebar, int type = 0)
        {
            string phantomJsPath = GetConfig("PhantomjsPath");
            string baseUrl = GetConfig("TormeToURLPDF");
            if (url.StartsWith("http", StringComparison.OrdinalIgnoreCase) && !url.StartsWith(baseUrl, StringComparison.OrdinalIgnoreCase))
                return "";
            string pageUrl = url.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? url : baseUrl + url.TrimStart('/');
            string token = EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);
            string relative = directory + fileName;
            string host = Uri.IsWellFormedUriString(baseUrl, UriKind.Absolute) ? new Uri(baseUrl).Host : "";
            string arguments = "generate_pdf.js \"" + pageUrl + "\" \"" + Root() + relative + "\" " + token + " \"" + host + "\"" + (type == 1 ? " \"" + rightSidebar + "\"" : "");
            CheckFunctionIsStillUsing("Utility-generatePDFSlimerjs", arguments, "PhantomJSCheck");
            CreateMultipleDirectoryIfNotExists(Root() + directory);
            RunProcess(phantomJsPath + "phantomjs", arguments, phantomJsPath);
            return File.Exists(Root() + relative) ? relative : "";
        }

        public static bool isDemoAccount()
        {
            return (MyHelper.Role ?? "").ToLower() == "demo";
        }

        public static bool isSuperUser()
        {
            return (MyHelper.Role ?? "").ToLower() == "superadmin";
        }

        /// <summary>The ids of the signed-in user's company's sites.</summary>
        public static List<long> GetAllBranchIds()
        {
            string companyCode = MyHelper.CompanyCode;
            using (var db = new TormeToContext())
            {
                var company = db.company.FirstOrDefault(c => c.CompanyCode == companyCode);
                if (company == null)
                    return new List<long>();
                return db.ffBranch.Where(b => b.CompanyId == company.ID).Select(b => b.ID).ToList();
            }
        }

        /// <summary>Whether the signed-in user may open the site's pages (such as "reports"): admins always, users through their site access.</summary>
        public static bool getPermission(long branchId, string permission)
        {
            string userName = MyHelper.UserName;
            using (var db = new TormeToContext())
            {
                var user = db.user.FirstOrDefault(u => u.UserName == userName);
                if (user == null)
                    return false;
                string role = (user.UserRole ?? "").ToLower();
                if (role == "admin" || role == "superadmin")
                    return true;
                return db.ffUserAccess.Any(a => a.UserId == user.ID && a.BranchId == branchId);
            }
        }

        /// <summary>
        /// Whether the requested controller action is open to the user: a page the server manages
        /// must be among the user's pages (Session["PageAccess"]). accessiblePage is the user's first page.
        /// </summary>
        public static pageAuthentication PageAccesible(List<Pages> serverPages)
        {
            var result = new pageAuthentication { authentication = true, accessiblePage = "/" };
            var context = HttpContext.Current;
            if (context == null)
                return result;
            var route = context.Request.RequestContext.RouteData.Values;
            string controller = Convert.ToString(route["controller"]);
            string action = Convert.ToString(route["action"]);
            var userPages = (context.Session != null ? context.Session["PageAccess"] as List<Pages> : null) ?? new List<Pages>();
            Func<Pages, bool> isThisPage = p => string.Equals(p.ControllerName, controller, StringComparison.OrdinalIgnoreCase) && string.Equals(p.ActionName, action, StringComparison.OrdinalIgnoreCase);

            bool managed = (serverPages ?? new List<Pages>()).Any(isThisPage);
            result.authentication = !managed || userPages.Any(isThisPage);
            var first = userPages.OrderBy(p => p.GroupSort).ThenBy(p => p.sortOrder).FirstOrDefault();
            if (first != null)
                result.accessiblePage = "/" + first.ControllerName + "/" + first.ActionName;
            return result;
        }
        #endregion

        #region Financial year
        private static DateTime ParseFinancialWeekDate(CompanySetting companySetting, bool configuredOrder)
        {
            bool dateFirst = string.Equals(companySetting.DateFormat, "dateFirst", StringComparison.OrdinalIgnoreCase) == configuredOrder;
            return DateTime.ParseExact(companySetting.FinancialWeekDate, dateFirst ? "dd/MM/yyyy" : "MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The financial year's start date written in the company's date order (dateFirst:
        /// dd/MM/yyyy, else MM/dd/yyyy), read in either order; the default start when it can't be read.
        /// </summary>
        public static string CheckFinancialWeekDate(CompanySetting companySetting)
        {
            DateTime date;
            try
            {
                date = ParseFinancialWeekDate(companySetting, true);
            }
            catch (Exception)
            {
                try
                {
                    date = ParseFinancialWeekDate(companySetting, false);
                }
                catch (Exception)
                {
                    date = new DateTime(2014, 12, 29);
                }
            }
            bool dateFirst = string.Equals(companySetting.DateFormat, "dateFirst", StringComparison.OrdinalIgnoreCase);
            return date.ToString(dateFirst ? "dd/MM/yyyy" : "MM/dd/yyyy", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The start of the financial year that holds date, read from the first two '/'-separated
        /// parts of FinancialWeekDate: day then month when DateFormat is "dateFirst", otherwise
        /// month then day. It is that day and month in date's year, or in the year before when date
        /// falls earlier in its year. For example, "01/04" with "dateFirst" gives 1 Apr 2023 for
        /// 15 Feb 2024 and 1 Apr 2024 for 10 Apr 2024. A missing or non-numeric part makes the index
        /// or Convert.ToInt32 throw (the month part is read first), and an impossible day or month
        /// makes the DateTime constructor throw. Unlike GetFinancialWeekList, a 29 February start is
        /// not moved.
        /// </summary>
        public static DateTime GetFinancialYearStart(DateTime date, CompanySetting companySetting)
        {
            int monthPart = companySetting.DateFormat == "dateFirst" ? 1 : 0;
            string[] parts = companySetting.FinancialWeekDate.Split('/');
            int month = Convert.ToInt32(parts[monthPart]);
            int day = Convert.ToInt32(parts[1 - monthPart]);
            int year = date.Year;
            if (date.Month < month || (date.Month == month && date.Day < day))
            {
                year--;
            }
            return new DateTime(year, month, day);
        }

        private static DateTime FinancialStartInYear(int year, DateTime weekDate)
        {
            // A 29 February start falls on 1 March in the other years.
            return DateTime.IsLeapYear(year) || weekDate.Month != 2 || weekDate.Day != 29 ? new DateTime(year, weekDate.Month, weekDate.Day) : new DateTime(year, 3, 1);
        }

        /// <summary>
        /// The calendar financial years around a date: ThisYear starts on the configured day and
        /// month on or before the date, LastYear is the one before it.
        /// </summary>
        public static FinancialYearVM GetFinancialWeekList(DateTime passedDateTime, CompanySetting companySetting)
        {
            DateTime weekDate;
            try
            {
                weekDate = ParseFinancialWeekDate(companySetting, true);
            }
            catch (Exception)
            {
                weekDate = ParseFinancialWeekDate(companySetting, false);
            }
            int year = passedDateTime.Year;
            if (passedDateTime.Date < FinancialStartInYear(year, weekDate))
                year--;
            var thisYear = new FinancialStartEnd { FinancialStartDate = FinancialStartInYear(year, weekDate), FinancialEndDate = FinancialStartInYear(year + 1, weekDate).AddDays(-1) };
            var lastYear = new FinancialStartEnd { FinancialStartDate = FinancialStartInYear(year - 1, weekDate), FinancialEndDate = thisYear.FinancialStartDate.AddDays(-1) };
            var monthStart = new DateTime(passedDateTime.Year, passedDateTime.Month, 1);
            return new FinancialYearVM
            {
                ThisYear = thisYear,
                LastYear = lastYear,
                ThisMonth = new MonthStartEnd { Start = monthStart, End = monthStart.AddMonths(1).AddDays(-1) },
                LastMonth = new MonthStartEnd { Start = monthStart.AddMonths(-1), End = monthStart.AddDays(-1) }
            };
        }

        /// <summary>
        /// The 52/53-week financial years around a date: years run from the configured start date
        /// and each ends where <see cref="GetFinancialYearEndDate(DateTime, int)"/> places it; ThisYear holds the date.
        /// </summary>
        public static FinancialYearVM GetFinancialWeekList2(DateTime passedDateTime, CompanySetting companySetting)
        {
            DateTime start;
            try
            {
                start = ParseFinancialWeekDate(companySetting, true);
            }
            catch (Exception)
            {
                start = ParseFinancialWeekDate(companySetting, false);
            }
            DayOfWeek firstDayOfWeek;
            if (!Enum.TryParse(companySetting.FirstDayOfWeek, true, out firstDayOfWeek))
                firstDayOfWeek = DayOfWeek.Monday;

            DateTime date = passedDateTime.Date;
            DateTime end = GetFinancialYearEndDate(start, firstDayOfWeek);
            while (date > end)
            {
                start = end.AddDays(1);
                end = GetFinancialYearEndDate(start, firstDayOfWeek);
            }
            while (date < start)
            {
                // The year before ends the day before this one starts and starts on the week's
                // first day nearest a year earlier.
                end = start.AddDays(-1);
                start = GetFinancialYearEndDate(start.AddYears(-2), firstDayOfWeek).AddDays(1);
            }
            DateTime lastEnd = start.AddDays(-1);
            DateTime lastStart = GetFinancialYearEndDate(start.AddYears(-2), firstDayOfWeek).AddDays(1);
            return new FinancialYearVM
            {
                ThisYear = new FinancialStartEnd { FinancialStartDate = start, FinancialEndDate = end },
                LastYear = new FinancialStartEnd { FinancialStartDate = lastStart, FinancialEndDate = lastEnd }
            };
        }
        #endregion
    }
}
