using Ionic.Zip;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using TormeTo.Code52.i18n;
using TormeTo.Enums;
using TormeTo.Interface;
using TormeTo.Models;
using TormeTo.ViewModel;
using Pages = TormeTo.Models.Pages;

namespace TormeTo.Helper
{
    /// <summary>
    /// The web application's shared helpers: settings, paths, dates and timestamps, tokens, files
    /// and logs. Written from the calls the controllers and services make; the pieces that take
    /// model types live in the other partial files of this class. The forms the code calls on a
    /// value (as in timestamp.ConvertToDateTime()) are in VariableExtension.
    /// </summary>
    public static partial class Utility
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(Utility));
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0);
        // The same key the sibling service (QuadeVia.Utility) uses for its TripleDES strings.
        private const string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";

        #region Settings and addresses
        public static string GetConfig(string KeyName)
        {
            try
            {
                return ConfigurationManager.AppSettings[KeyName] ?? "";
            }
            catch (Exception e)
            {
                Log.Error("Failed to retrieve key:" + KeyName, e);
                return "";
            }
        }

        public static string GetConfigConnectionString(string KeyName)
        {
            try
            {
                return ConfigurationManager.ConnectionStrings[KeyName].ToString();
            }
            catch (Exception e)
            {
                Log.Error("Failed to retrieve connection string:" + KeyName, e);
                return "";
            }
        }

        /// <summary>IsLocalDebug is "1" or "true" in the settings.</summary>
        public static bool IsLocalDebug()
        {
            var value = GetConfig("IsLocalDebug").Trim();
            return value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The application's folder with a trailing separator: the ControlPanelDir setting when it
        /// is set, else the folder the web application (or the process) runs from.
        /// </summary>
        public static string Root()
        {
            string root = GetConfig("ControlPanelDir");
            if (string.IsNullOrEmpty(root))
                root = HttpRuntime.AppDomainAppPath;
            if (string.IsNullOrEmpty(root))
                root = AppDomain.CurrentDomain.BaseDirectory;
            if (!root.EndsWith("\\") && !root.EndsWith("/"))
                root += Path.DirectorySeparatorChar;
            return root;
        }

        public static string RetailCamModuleRoot()
        {
            return Directory.GetParent(Root().TrimEnd('\\', '/')).FullName + Path.DirectorySeparatorChar;
        }

        public static string RCCPGeneratedFilePath
        {
            get { return Root() + GetDirectoryLocation(RCCPDirectory.GeneratedFile); }
        }

        public static string CodeInjectionParentPath
        {
            get { return Root() + @"RccpBackup\CodeInjection\"; }
        }

        public static string ThirdPartySoftwareInstallPath
        {
            get { return Root() + GetDirectoryLocation(RCCPDirectory.ThirdPartyInstallerDirectory); }
        }

        /// <summary>Path of the installers under the central server's address.</summary>
        public static string ThirdPartyInstallerUrl
        {
            get { return "/" + GetDirectoryLocation(RCCPDirectory.ThirdPartyInstallerDownloadDirectory).Replace("\\", "/"); }
        }

        /// <summary>This control panel's own address (TormeToURL).</summary>
        public static string RCCPURL()
        {
            return GetConfig("TormeToURL");
        }

        /// <summary>The central server's address (CentralServerURL).</summary>
        public static string CentralServerUrl()
        {
            return GetConfig("CentralServerURL");
        }

        public static string CentralRCCPUrl
        {
            get { return CentralServerUrl(); }
        }

        /// <summary>
        /// The address of one of the projects of <see cref="ProjectURL"/>: the central control
        /// panel (CentralServerURL), or the reseller and support portals, read from
        /// ResellerPortalURL and SupportPortalURL and falling back to the central server.
        /// </summary>
        public static string GetProjectURL(int project = (int)ProjectURL.RCCP)
        {
            string url = "";
            if (project != (int)ProjectURL.RCCP)
                url = GetConfig(((ProjectURL)project).ToString() + "URL");
            return string.IsNullOrEmpty(url) ? CentralServerUrl() : url;
        }

        public static string GetLocalControlPanelBuildNumber()
        {
            return ReadAllTextIfExists(Root() + @"RccpBackup\Tools\version").Trim();
        }

        public static string ExtractControlPanelVersionNumber(string fileName)
        {
            var match = Regex.Match(fileName ?? "", @"\d+(\.\d+)+");
            return match.Success ? match.Value : "";
        }
        #endregion

        #region Directories
        /// <summary>
        /// The folder, relative to <see cref="Root"/>, that holds one kind of file. Type names an
        /// <see cref="RCCPDirectory"/> member (case and spaces ignored) or one of the older names;
        /// SubFolder and ExtraFolder are appended below it. The folder is created.
        /// </summary>
        public static string GetDirectoryLocation(string Type, string SubFolder = "", string ExtraFolder = "")
        {
            string dir;
            string name = (Type ?? "").Replace(" ", "");
            RCCPDirectory directory;
            if (name.Equals("ffccpsbupdatezip", StringComparison.OrdinalIgnoreCase))
                dir = GetDirectoryLocation(RCCPDirectory.SBUpdateArchive);
            else if (name.Equals("CounterLiveViewFinal", StringComparison.OrdinalIgnoreCase))
                dir = GetDirectoryLocation(RCCPDirectory.CounterLiveView);
            else if (name.Equals("CounterLiveView", StringComparison.OrdinalIgnoreCase))
                dir = GetDirectoryLocation(RCCPDirectory.ReceivedCounterLiveView);
            else if (Enum.TryParse(name, true, out directory))
                dir = GetDirectoryLocation(directory);
            else
                dir = @"Fensatix\" + Type + @"\";

            if (!string.IsNullOrEmpty(SubFolder))
                dir += SubFolder.TrimEnd('\\') + @"\";
            if (!string.IsNullOrEmpty(ExtraFolder))
                dir += ExtraFolder.TrimEnd('\\') + @"\";

            CreateMultipleDirectoryIfNotExists(Root() + dir);
            return dir;
        }

        public static string GetDirectoryLocation(RCCPDirectory directory)
        {
            switch (directory)
            {
                case RCCPDirectory.OfflineSim: return @"RccpBackup\OfflineSimulator\";
                case RCCPDirectory.DBBackup: return @"RccpBackup\DBBackup\";
                case RCCPDirectory.ToolsDirectory: return @"RccpBackup\Tools\";
                case RCCPDirectory.UpdateArchive: return @"RccpBackup\Update_Archive\";
                case RCCPDirectory.SBUpdateArchive: return @"RccpBackup\Update_Archive_QuadeVia\";
                case RCCPDirectory.ExtratedUpdateArchive: return @"RccpBackup\Update_Archive\Extracted\";
                case RCCPDirectory.LanguageBackup: return @"RccpBackup\Transfer\LanguageBackup\";
                case RCCPDirectory.RootLanguageBackup: return @"LanguageBackup\";
                case RCCPDirectory.ExportPDF: return @"Fensatix\Export PDF\";
                case RCCPDirectory.ExportExcel: return @"ExportExcel\";
                case RCCPDirectory.CounterLiveView: return @"CounterLiveView\";
                case RCCPDirectory.RootLogs: return @"Log\";
                case RCCPDirectory.RootCsv: return @"Fensatix\csv\";
                case RCCPDirectory.GeneratedFile:
                case RCCPDirectory.GeneratedFileDirectory: return @"GeneratedFile\";
                case RCCPDirectory.Report: return @"GeneratedFile\Report\";
                case RCCPDirectory.ThirdPartyInstallerDirectory: return @"RccpBackup\ThirdParty\";
                case RCCPDirectory.ThirdPartyInstallerDownloadDirectory: return @"RccpBackup\ThirdPartyInstaller\";
                default: return @"Fensatix\" + directory + @"\";
            }
        }
        #endregion

        #region Dates and timestamps
        public static DateTime DefaultDateTime()
        {
            return new DateTime(1900, 1, 1, 0, 0, 0);
        }

        /// <summary>Seconds since 1970-01-01 of the given (UTC) date.</summary>
        public static long ConvertToTimestamp(DateTime value)
        {
            return (value.Ticks - Epoch.Ticks) / TimeSpan.TicksPerSecond;
        }

        public static DateTime ConvertToDateTime(long timestamp)
        {
            return Epoch.AddSeconds(timestamp);
        }

        public static DateTime ConvertToDateTimeInHour(long timestamp)
        {
            var dt = ConvertToDateTime(timestamp);
            return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, 0, 0);
        }

        public static string ConvertTimestampToStringDate(long timestamp)
        {
            return ConvertDateTimeToStringDate(ConvertToDateTime(timestamp));
        }

        public static string ConvertDateTimeToStringDate(DateTime dateTime)
        {
            return dateTime.ToString("yyyy-MM-dd");
        }

        public static long GetServerTimestamp(double addHours = 0)
        {
            return ConvertToTimestamp(DateTime.UtcNow.AddHours(addHours));
        }

        public static long GetServerTimestampMili()
        {
            return (DateTime.UtcNow.Ticks - Epoch.Ticks) / TimeSpan.TicksPerMillisecond;
        }

        /// <summary>A date outside what SQL Server's datetime holds becomes <see cref="DefaultDateTime"/>.</summary>
        public static DateTime DeOutOfRangeDateTime(DateTime dateTime)
        {
            return dateTime < new DateTime(1753, 1, 1) ? DefaultDateTime() : dateTime;
        }

        /// <summary>Rounds to the nearest hour.</summary>
        public static DateTime RoundDateTime(DateTime dateTime)
        {
            var hour = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, 0, 0, dateTime.Kind);
            return dateTime.Minute >= 30 ? hour.AddHours(1) : hour;
        }

        /// <summary>Two digits, as in file names: 7 gives "07".</summary>
        public static string beautifyDateTime(int value)
        {
            return value.ToString("00");
        }

        public static string TimeFormat()
        {
            return "{0:HH:mm}";
        }

        public static int GetWeekOfYear(DateTime date)
        {
            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(date, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        // The day of the start month on which the custom (mid-year) period begins; the callers
        // that use CustomWeek start their ranges on the 14th of June as well.
        private const int CustomWeekStartDay = 14;

        /// <summary>
        /// Week number (1 onwards) within a yearly period that starts on the 14th of startMonth:
        /// days 1 to 7 of the period are week 1, and a date before this year's start belongs to
        /// the period that began the year before.
        /// </summary>
        public static int CustomWeek(DateTime date, int startMonth)
        {
            DateTime start = new DateTime(date.Year, startMonth, CustomWeekStartDay);
            if (date.Date < start)
                start = start.AddYears(-1);
            return (int)((date.Date - start).TotalDays / 7) + 1;
        }

        public static DateTime GetFirstDayOfWeekDate(DateTime date, DayOfWeek firstDayOfWeek)
        {
            int diff = (7 + (date.DayOfWeek - firstDayOfWeek)) % 7;
            return date.Date.AddDays(-diff);
        }

        public static DateTime GetFirstDayOfWeekDate(DateTime date, int firstDayOfWeek)
        {
            return GetFirstDayOfWeekDate(date, (DayOfWeek)(firstDayOfWeek % 7));
        }

        /// <summary>Timestamp of the first ("start") or last ("end") day of the date's week; the week's first day by name.</summary>
        public static long StartOrEndOfWeekTimestamp(DateTime date, string firstDayOfWeek, string startOrEnd)
        {
            var start = GetFirstDayOfWeekDate(date, (DayOfWeek)Enum.Parse(typeof(DayOfWeek), firstDayOfWeek, true));
            return ConvertToTimestamp(startOrEnd == "end" ? start.AddDays(6) : start);
        }

        /// <summary>
        /// The week (1 to 53) of a financial year that starts on the given day and month, with
        /// weeks starting on firstDayOfWeek; week 1 is the week holding the year's start date.
        /// </summary>
        public static int GetWeekCount(DateTime date, int financialStartMonth, int financialStartDay, int firstDayOfWeek)
        {
            date = date.Date;
            DateTime yearStart = new DateTime(date.Year, financialStartMonth, Math.Min(financialStartDay, DateTime.DaysInMonth(date.Year, financialStartMonth)));
            if (yearStart > date)
                yearStart = new DateTime(date.Year - 1, financialStartMonth, Math.Min(financialStartDay, DateTime.DaysInMonth(date.Year - 1, financialStartMonth)));
            DateTime firstWeekStart = GetFirstDayOfWeekDate(yearStart, firstDayOfWeek);
            return (int)((date - firstWeekStart).TotalDays / 7) + 1;
        }

        public static int GetWeekCount(DateTime date, int financialStartMonth, int financialStartDay, DayOfWeek firstDayOfWeek)
        {
            return GetWeekCount(date, financialStartMonth, financialStartDay, (int)firstDayOfWeek);
        }

        /// <summary>
        /// The last day of a 52- or 53-week financial year that starts on yearStart: the next year
        /// starts on the firstDayOfWeek nearest to yearStart's anniversary (at most three days away).
        /// </summary>
        public static DateTime GetFinancialYearEndDate(DateTime yearStart, int firstDayOfWeek)
        {
            DateTime anniversary = yearStart.Date.AddYears(1);
            int shift = ((firstDayOfWeek % 7) - (int)anniversary.DayOfWeek + 7) % 7;
            if (shift > 3)
                shift -= 7;
            return anniversary.AddDays(shift - 1);
        }

        public static DateTime GetFinancialYearEndDate(DateTime yearStart, DayOfWeek firstDayOfWeek)
        {
            return GetFinancialYearEndDate(yearStart, (int)firstDayOfWeek);
        }

        public static List<DateTime> GetAllDayBetweenTwoDate(DateTime start, DateTime end)
        {
            var list = new List<DateTime>();
            for (var d = start.Date; d <= end.Date; d = d.AddDays(1))
                list.Add(d);
            return list;
        }

        public static List<DateTime> GetAllHourBetweenTwoDate(DateTime start, DateTime end)
        {
            var list = new List<DateTime>();
            for (var d = new DateTime(start.Year, start.Month, start.Day, start.Hour, 0, 0); d <= end; d = d.AddHours(1))
                list.Add(d);
            return list;
        }

        public static List<DateTime> GetAllStartOfWeekBetweenTwoDate(DateTime start, DateTime end, DayOfWeek firstDayOfWeek = DayOfWeek.Monday)
        {
            var list = new List<DateTime>();
            for (var d = GetFirstDayOfWeekDate(start, firstDayOfWeek); d <= end.Date; d = d.AddDays(7))
                list.Add(d);
            return list;
        }

        public static List<DateTime> GetAllStartOfMonthBetweenTwoDate(DateTime start, DateTime end)
        {
            var list = new List<DateTime>();
            for (var d = new DateTime(start.Year, start.Month, 1); d <= end.Date; d = d.AddMonths(1))
                list.Add(d);
            return list;
        }

        /// <summary>"MMMM yyyy" (or "MMM yyyy") in the user's language, as the month picker sends it.</summary>
        public static DateTime parseMonthYearStringToDateTime(string monthYear, string language)
        {
            string[] formats = { "MMMM yyyy", "MMM yyyy", "MM/yyyy", "yyyy-MM" };
            DateTime result;
            if (DateTime.TryParseExact(monthYear, formats, getCultureInfo(language), DateTimeStyles.None, out result)
                || DateTime.TryParseExact(monthYear, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                return new DateTime(result.Year, result.Month, 1);
            return DateTime.Parse(monthYear, getCultureInfo(language));
        }

        /// <summary>Whether a file name ends in one of the image types the uploads take (.jpg, .jpeg,
        /// .png, .gif, .bmp), in any letter case.</summary>
        public static bool IsImageFileName(string fileName)
        {
            return new[] { ".jpg", ".jpeg", ".png", ".gif", ".bmp" }.Contains((Path.GetExtension(fileName) ?? string.Empty).ToLowerInvariant());
        }

        public static bool IsCounterOnline(long lastHeartBeat, long thresholdMinutes = 60)
        {
            return CounterLastOnlineMinute(lastHeartBeat) <= thresholdMinutes;
        }

        public static double CounterLastOnlineMinute(long lastHeartBeat)
        {
            return (DateTime.UtcNow - ConvertToDateTime(lastHeartBeat)).TotalMinutes;
        }
        #endregion

        #region Time zones
        /// <summary>An Olson (IANA) zone name such as "Asia/Kuala_Lumpur", or a Windows zone id.</summary>
        public static TimeZoneInfo OlsonTimeZoneToTimeZoneInfo(string olsonTimeZoneId)
        {
            if (string.IsNullOrEmpty(olsonTimeZoneId) || olsonTimeZoneId == "UTC")
                return TimeZoneInfo.Utc;
            try
            {
                return TimeZoneInfo.FindSystemTimeZoneById(olsonTimeZoneId);
            }
            catch (Exception)
            {
                var zone = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(z => z.Id == olsonTimeZoneId || z.StandardName == olsonTimeZoneId || z.DisplayName.Contains(olsonTimeZoneId));
                return zone ?? TimeZoneInfo.Utc;
            }
        }

        /// <summary>
        /// The zone's base offset in "tmz" form, quarter hours written as decimal digits: +8 gives "tmz+8",
        /// +5:30 "tmz+5.5", +5:45 "tmz+5.75", -3:30 "tmz-3.5"; null gives "tmz+0". Daylight saving is not reflected.
        /// </summary>
        public static string ToTmzOffset(TimeZoneInfo timeZone)
        {
            if (timeZone == null)
                return "tmz+0";
            TimeSpan offset = timeZone.BaseUtcOffset;
            string minuteMark = "";
            if (Math.Abs(offset.Minutes) == 30)
                minuteMark = "5";
            else if (Math.Abs(offset.Minutes) == 15)
                minuteMark = "25";
            else if (Math.Abs(offset.Minutes) == 45)
                minuteMark = "75";
            return "tmz" + (offset.Hours >= 0 ? "+" : "") + offset.Hours.ToString() + (offset.Minutes != 0 ? "." + minuteMark : "");
        }

        public static DateTime ConvertUtcToTimeZone(DateTime utcDateTime, TimeZoneInfo timeZone)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utcDateTime, DateTimeKind.Unspecified), timeZone ?? TimeZoneInfo.Utc);
        }

        public static DateTime ConvertUtcToTimeZone(DateTime utcDateTime, string olsonTimeZoneId)
        {
            return ConvertUtcToTimeZone(utcDateTime, OlsonTimeZoneToTimeZoneInfo(olsonTimeZoneId));
        }

        /// <summary>Hours of an offset such as "+08:00", "UTC-05:30" or "8"; 0 when it can't be read.</summary>
        public static double GetTimeZoneByOffset(string offset)
        {
            var match = Regex.Match(offset ?? "", @"([+-])?\s*(\d{1,2})(?::?(\d{2}))?");
            if (!match.Success)
                return 0;
            double hours = int.Parse(match.Groups[2].Value) + (match.Groups[3].Success ? int.Parse(match.Groups[3].Value) / 60.0 : 0);
            return match.Groups[1].Value == "-" ? -hours : hours;
        }
        #endregion

        #region Language
        public static CultureInfo getCultureInfo(string language)
        {
            try
            {
                return new CultureInfo(CultureHelper.GetImplementedCulture((language ?? "").Trim()));
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.InvariantCulture;
            }
        }

        /// <summary>
        /// A day, month or page name in the user's language, looked up in the language resources
        /// under SideBar_, Day_ and Date_ (spaces dropped); the name itself when none holds it.
        /// </summary>
        public static string getLanguagePageName(string name, string language)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            var culture = getCultureInfo(language);
            string key = name.Replace(" ", "");
            foreach (var prefix in new[] { "SideBar_", "Day_", "Date_", "" })
            {
                string value = Language.Resources.Language.ResourceManager.GetString(prefix + key, culture);
                if (!string.IsNullOrEmpty(value))
                    return value;
            }
            return name;
        }

        /// <summary>Replaces each key between before and after (as in "#[Key]#") by its text in the language.</summary>
        public static string TranslateStringThroughKeyInClause(string text, string language, string before, string after)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var culture = getCultureInfo(language);
            return Regex.Replace(text, Regex.Escape(before) + "(.*?)" + Regex.Escape(after), m =>
                Language.Resources.Language.ResourceManager.GetString(m.Groups[1].Value, culture) ?? m.Groups[1].Value);
        }

        /// <summary>Replaces each key (between before and after when they are given) by its value in the dictionary.</summary>
        public static string ReplaceStringWithValue(string text, Dictionary<string, string> values, string before = null, string after = null)
        {
            if (string.IsNullOrEmpty(text) || values == null)
                return text;
            foreach (var pair in values)
                text = text.Replace(before + pair.Key + after, pair.Value);
            return text;
        }
        #endregion

        #region Strings, JSON and encoding
        public static string GUIDGenerator(int length = 0)
        {
            string guid = Regex.Replace(Guid.NewGuid().ToString("N").ToLower(), "[ilogq]|[1290]", "");
            return guid.Substring(0, Math.Min(length, guid.Length)).ToUpper();
        }

        public static Guid CreateSessionKey()
        {
            return Guid.NewGuid();
        }

        public static string ConvertModelToString(object Object, bool HideNull = false)
        {
            try
            {
                return JsonConvert.SerializeObject(Object, Formatting.Indented, new JsonSerializerSettings
                {
                    DefaultValueHandling = DefaultValueHandling.Include,
                    NullValueHandling = HideNull ? NullValueHandling.Ignore : NullValueHandling.Include,
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    ContractResolver = new CustomResolverForJson()
                });
            }
            catch (Exception)
            {
                return "";
            }
        }

        // Virtual (navigation) properties are left out, as in the sibling service.
        private class CustomResolverForJson : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                var prop = member as PropertyInfo;
                var getter = prop != null ? prop.GetGetMethod() : null;
                if (getter != null && getter.IsVirtual && !getter.IsFinal)
                    property.ShouldSerialize = obj => false;
                return property;
            }
        }

        public static string FormatJson(string json)
        {
            dynamic parsedJson = JsonConvert.DeserializeObject(json);
            return JsonConvert.SerializeObject(parsedJson, Formatting.Indented);
        }

        public static T ReadJson<T>(string json, JsonSerializerSettings settings = null)
        {
            if (string.IsNullOrEmpty(json))
                return default(T);
            return JsonConvert.DeserializeObject<T>(json, settings ?? new JsonSerializerSettings());
        }

        public static T ReadJsonFromFile<T>(string path)
        {
            return ReadJson<T>(ReadAllTextIfExists(path));
        }

        public static T ReparseToClass<T>(object obj)
        {
            return ReadJson<T>(JsonConvert.SerializeObject(obj));
        }

        public static string EncodeTo64(string toEncode)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(toEncode ?? ""));
        }

        public static string DecodeFrom64(string encodedData)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(encodedData));
        }

        /// <summary>
        /// A counter's serial as it sends it, base 64 of the serial's text; a serial sent plain (one
        /// that does not decode to letters, digits and dashes) passes through.
        /// </summary>
        public static string DecodeSerial(string serial)
        {
            try
            {
                string decoded = DecodeFrom64((serial ?? "").Replace(" ", "+"));
                return decoded.Length > 0 && Regex.IsMatch(decoded, @"^[A-Za-z0-9_\-]+$") ? decoded : serial;
            }
            catch (FormatException)
            {
                return serial;
            }
        }

        /// <summary>TripleDES (key from MD5 of the shared key), base 64; the same text gives the same result.</summary>
        public static string Encrypt(string plainText)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(plainText ?? "");
            using (var des = CreateTripleDes())
            using (var transform = des.CreateEncryptor())
                return Convert.ToBase64String(transform.TransformFinalBlock(bytes, 0, bytes.Length));
        }

        public static string Decrypt(string cipherText)
        {
            byte[] bytes = Convert.FromBase64String(cipherText);
            using (var des = CreateTripleDes())
            using (var transform = des.CreateDecryptor())
                return Encoding.UTF8.GetString(transform.TransformFinalBlock(bytes, 0, bytes.Length));
        }

        private static TripleDESCryptoServiceProvider CreateTripleDes()
        {
            using (var md5 = new MD5CryptoServiceProvider())
            {
                return new TripleDESCryptoServiceProvider
                {
                    Key = md5.ComputeHash(Encoding.UTF8.GetBytes(EncryptionKey)),
                    Mode = CipherMode.ECB,
                    Padding = PaddingMode.PKCS7
                };
            }
        }

        /// <summary>
        /// The token a headless browser or a link carries to open a page as the given user: the
        /// claims of <see cref="AccessToken"/> as JSON, encrypted.
        /// </summary>
        public static string EncryptAccessToken(string companyCode, string branchCode, string cameraName, string userName, string companyName, string role, int extReport = 0, string language = "")
        {
            var token = new AccessToken
            {
                CompanyCode = companyCode,
                BranchCode = branchCode,
                CameraName = cameraName,
                UserName = userName,
                CompanyName = companyName,
                Role = role,
                Language = language,
                extReport = extReport
            };
            return Encrypt(JsonConvert.SerializeObject(token));
        }

        /// <summary>The claims of a token from <see cref="EncryptAccessToken"/>; null when it is not one.</summary>
        public static AccessToken DecryptAccessToken(string token)
        {
            try
            {
                return JsonConvert.DeserializeObject<AccessToken>(Decrypt(token));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The sign-in token handed over by the central server's redirect; same form, with Language.</summary>
        public static AccessToken DecryptLoginAccessToken(string token)
        {
            var accessToken = DecryptAccessToken(token);
            return accessToken == null || string.IsNullOrEmpty(accessToken.UserName) ? null : accessToken;
        }

        public static string DecryptCompanyAPIToken(string token)
        {
            return Decrypt(token);
        }

        public static string MD5Generator(string filePath)
        {
            using (var md5 = MD5.Create())
            using (var stream = File.OpenRead(filePath))
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "").ToLower();
        }

        public static string NoNull(string value)
        {
            return value ?? "";
        }

        public static string ReturnValueIfNotNullOrEmpty(string value, string defaultValue = "")
        {
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }

        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsArrayNullOrEmpty<T>(IEnumerable<T> array)
        {
            return array == null || !array.Any();
        }

        /// <summary>Strips script and style blocks, tags and event attributes from user-entered HTML.</summary>
        public static string SanitizeHtml(string html)
        {
            if (string.IsNullOrEmpty(html))
                return html;
            html = Regex.Replace(html, @"<(script|style|iframe|object|embed)[^>]*>.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            html = Regex.Replace(html, @"\son\w+\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)", "", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"javascript\s*:", "", RegexOptions.IgnoreCase);
            return html;
        }

        /// <summary>Plain text for a spreadsheet cell: tags dropped, entities decoded, a leading formula sign escaped.</summary>
        public static string SanitizeHtmlForExcel(string html)
        {
            if (string.IsNullOrEmpty(html))
                return html;
            string text = HttpUtility.HtmlDecode(Regex.Replace(Regex.Replace(html, @"<br\s*/?>|</p>", "\n", RegexOptions.IgnoreCase), "<[^>]+>", "")).Trim();
            return text.Length > 0 && "=+-@".IndexOf(text[0]) >= 0 ? "'" + text : text;
        }

        public static bool ValidEmailAddress(string email)
        {
            try
            {
                return new System.Net.Mail.MailAddress(email).Address == email.Trim();
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool CheckInvalidFileNameCharacter(string name)
        {
            return !string.IsNullOrEmpty(name) && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name.IndexOfAny(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) < 0;
        }

        /// <summary>Each file-name part of a relative path with characters Windows forbids removed.</summary>
        public static string UpdateStringToValidFilePath(string path)
        {
            var parts = (path ?? "").Split('\\');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = Regex.Replace(parts[i], @"[\/:*?""<>|]", "");
            return string.Join("\\", parts);
        }
        #endregion

        #region Calculations
        public static double calculatePercentageChanges(double before, double after)
        {
            if (before == 0)
                return after == 0 ? 0 : 100;
            return Math.Round((after - before) / before * 100, 2);
        }

        /// <summary>Returning visitors as a percentage of the week's customers.</summary>
        public static double calculateReturningRate(int newCustomer, int weeklyCustomer)
        {
            if (weeklyCustomer <= 0)
                return 0;
            return Math.Round((double)(weeklyCustomer - newCustomer) / weeklyCustomer * 100, 2);
        }

        /// <summary>
        /// The visitors of one visit-duration band: the entries split in the same proportions as
        /// the Wi-Fi counts of the three bands (under 15, 15 to 30, over 30 minutes).
        /// </summary>
        public static int calculateVisitDuration(int fifteenMinCount, int thirtyMinCount, int overCount, int valueIn, int bandCount)
        {
            int total = fifteenMinCount + thirtyMinCount + overCount;
            return total == 0 ? 0 : (int)Math.Round((double)bandCount / total * valueIn);
        }

        /// <summary>
        /// Spreads a day's total over the operating hours along a bell curve centred on the middle
        /// hour; the parts add up to the total.
        /// </summary>
        public static List<int> BellShapedDataDistribution(int total, int hours)
        {
            var result = new List<int>();
            if (hours <= 0)
                return result;
            double mean = (hours - 1) / 2.0, sigma = Math.Max(hours / 4.0, 0.5);
            var weights = Enumerable.Range(0, hours).Select(h => Math.Exp(-Math.Pow(h - mean, 2) / (2 * sigma * sigma))).ToList();
            double sum = weights.Sum();
            result = weights.Select(w => (int)Math.Floor(total * w / sum)).ToList();
            int rest = total - result.Sum();
            foreach (int h in Enumerable.Range(0, hours).OrderByDescending(h => weights[h]).Take(rest))
                result[h]++;
            return result;
        }
        #endregion

        #region Files and folders
        private static string ReadAllTextIfExists(string path)
        {
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        public static bool CreateDirectoryIfNotExists(string dirPath)
        {
            try
            {
                // The callers write Windows paths; files under them are opened with the backslashes
                // mapped (MONO_IOMAP), so the folders are made the same way.
                dirPath = dirPath.Replace('\\', Path.DirectorySeparatorChar);
                if (!Directory.Exists(dirPath))
                    Directory.CreateDirectory(dirPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool CreateMultipleDirectoryIfNotExists(string dirPath)
        {
            return CreateDirectoryIfNotExists(dirPath);
        }

        public static bool CreateFileIfNotExists(string path)
        {
            CreateMultipleDirectoryIfNotExists(Path.GetDirectoryName(path));
            if (!File.Exists(path))
                File.Create(path).Close();
            return true;
        }

        public static bool DeleteDirectory(DirectoryInfo directoryInfo)
        {
            try
            {
                directoryInfo.Delete(true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void DeleteDirectory(string path)
        {
            DeleteDirectory(new DirectoryInfo(path));
        }

        public static bool DeleteIfExist(string path)
        {
            if (!File.Exists(path))
                return false;
            File.Delete(path);
            return true;
        }

        public static bool DeleteIfExist(FileInfo file)
        {
            return DeleteIfExist(file.FullName);
        }

        public static void DeleteMultipleFilesWildCard(string folderPath, string pattern)
        {
            if (!Directory.Exists(folderPath))
                return;
            foreach (var file in Directory.GetFiles(folderPath, pattern))
                File.Delete(file);
        }

        public static bool MoveFileIfExists(string sourceFilePath, string targetFilePath)
        {
            if (!File.Exists(sourceFilePath))
                return false;
            CreateMultipleDirectoryIfNotExists(Path.GetDirectoryName(targetFilePath));
            if (File.Exists(targetFilePath))
                File.Delete(targetFilePath);
            File.Move(sourceFilePath, targetFilePath);
            return true;
        }

        public static bool copyFileIfExist(string fullPath, string copyToPath, string fileName)
        {
            if (!File.Exists(fullPath))
                return false;
            CreateMultipleDirectoryIfNotExists(copyToPath);
            File.Copy(fullPath, Path.Combine(copyToPath, fileName), true);
            return true;
        }

        public static void copyMultipleFileIfExist(IEnumerable<FileInfo> files, string copyToPath)
        {
            foreach (var file in files)
                copyFileIfExist(file.FullName, copyToPath, file.Name);
        }

        public static void copyMultipleFileIfExist(IEnumerable<string> files, string copyToPath)
        {
            foreach (var file in files)
                copyFileIfExist(file, copyToPath, Path.GetFileName(file));
        }

        public static bool checkFileExist(string path)
        {
            return File.Exists(path);
        }

        /// <summary>The files of a folder (none when it does not exist).</summary>
        public static List<FileInfo> getFile(string folderPath)
        {
            return Directory.Exists(folderPath) ? new DirectoryInfo(folderPath).GetFiles().ToList() : new List<FileInfo>();
        }

        /// <summary>The files of every sub-folder of folderPath whose name contains identifier.</summary>
        public static List<FileInfo> getRelatedFolders(string folderPath, string identifier)
        {
            if (!Directory.Exists(folderPath) || string.IsNullOrEmpty(identifier))
                return new List<FileInfo>();
            return new DirectoryInfo(folderPath).GetDirectories().Where(d => d.Name.Contains(identifier))
                .SelectMany(d => d.GetFiles("*", SearchOption.AllDirectories)).ToList();
        }

        /// <summary>Writes (replacing) Destination + FileName + "." + FileExtension and returns that path.</summary>
        public static string WriteToFile(string FileName, string FileContent, string FileExtension, string Destination = null)
        {
            if (string.IsNullOrEmpty(Destination))
                Destination = Root() + GetDirectoryLocation(RCCPDirectory.RootLogs);
            CreateMultipleDirectoryIfNotExists(Destination);
            string fileNamePath = Destination + FileName + "." + FileExtension;
            try
            {
                File.WriteAllText(fileNamePath, FileContent);
            }
            catch (Exception e)
            {
                Log.Error("WriteToFile " + fileNamePath, e);
            }
            return fileNamePath;
        }

        /// <summary>Deletes files older than daysKept days, keeping at least minFileKept files.</summary>
        public static void CleanUpOldFileByDays(string dir, int daysKept = 30, int minFileKept = -1)
        {
            if (!Directory.Exists(dir))
                return;
            var files = new DirectoryInfo(dir).GetFiles().OrderByDescending(f => f.LastWriteTimeUtc).ToList();
            foreach (var file in files.Skip(Math.Max(minFileKept, 0)).Where(f => f.LastWriteTimeUtc < DateTime.UtcNow.AddDays(-daysKept)))
                file.Delete();
        }

        public static void CleanUpOldFileInSubDirByDays(string dir, int daysKept = 30)
        {
            if (!Directory.Exists(dir))
                return;
            foreach (var file in new DirectoryInfo(dir).GetFiles("*", SearchOption.AllDirectories).Where(f => f.LastWriteTimeUtc < DateTime.UtcNow.AddDays(-daysKept)))
                file.Delete();
        }

        /// <summary>Reads a JSON file into a list of T or one T.</summary>
        public class ConvertFileContentToObjects<T> where T : new()
        {
            public List<T> MapContentToObjects(string FilePath)
            {
                using (var reader = new StreamReader(FilePath))
                    return JsonConvert.DeserializeObject<List<T>>(reader.ReadToEnd());
            }

            public T MapContentToObject(string FilePath)
            {
                using (var reader = new StreamReader(FilePath))
                    return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
        }
        #endregion

        #region Zip
        public static bool Zip(string zipFilePath, string folderPath)
        {
            CreateMultipleDirectoryIfNotExists(Path.GetDirectoryName(zipFilePath));
            using (var zip = new ZipFile())
            {
                zip.AddDirectory(folderPath);
                zip.Save(zipFilePath);
            }
            return true;
        }

        public static bool UnZip(string zipFilePath, string extractPath, ExtractExistingFileAction action = ExtractExistingFileAction.OverwriteSilently)
        {
            try
            {
                CreateMultipleDirectoryIfNotExists(extractPath);
                using (var zip = ZipFile.Read(zipFilePath))
                {
                    EnsureEntriesInside(zip, zipFilePath, extractPath);
                    zip.ExtractAll(extractPath, action);
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Error("UnZip " + zipFilePath, e);
                return false;
            }
        }

        /// <summary>Throws when an entry of the archive would be extracted outside extractPath.</summary>
        private static void EnsureEntriesInside(ZipFile zip, string zipFilePath, string extractPath)
        {
            string root = Path.GetFullPath(extractPath).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            if (zip.Entries.Any(e => !Path.GetFullPath(Path.Combine(root, e.FileName.Replace('\\', '/'))).StartsWith(root, StringComparison.OrdinalIgnoreCase)))
                throw new IOException("An entry of " + zipFilePath + " lies outside " + extractPath);
        }

        /// <summary>Extracts over what is there; with a password when one is given.</summary>
        public static bool UnzipAndReplace(string zipFilePath, string extractPath, string password = "")
        {
            try
            {
                CreateMultipleDirectoryIfNotExists(extractPath);
                using (var zip = ZipFile.Read(zipFilePath))
                {
                    EnsureEntriesInside(zip, zipFilePath, extractPath);
                    if (!string.IsNullOrEmpty(password))
                        zip.Password = password;
                    zip.ExtractAll(extractPath, ExtractExistingFileAction.OverwriteSilently);
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Error("UnzipAndReplace " + zipFilePath, e);
                return false;
            }
        }

        public static bool ExtractZipContentWithPassword(string zipFilePath, string password, string extractPath)
        {
            return UnzipAndReplace(zipFilePath, extractPath, password);
        }
        #endregion

        #region Web
        /// <summary>The caller's address, through a proxy's X-Forwarded-For when there is one.</summary>
        public static string GetIPAddress(HttpRequestMessage request)
        {
            string forwarded = request.Headers.Contains("X-Forwarded-For") ? request.Headers.GetValues("X-Forwarded-For").FirstOrDefault() : null;
            if (!string.IsNullOrEmpty(forwarded))
                return forwarded.Split(',')[0].Trim();
            if (request.Properties.ContainsKey("MS_HttpContext"))
            {
                var context = request.Properties["MS_HttpContext"] as HttpContextBase;
                if (context != null)
                    return context.Request.UserHostAddress;
            }
            return HttpContext.Current != null ? HttpContext.Current.Request.UserHostAddress : "";
        }

        public static string GetIPAddress(HttpRequestBase request)
        {
            string forwarded = request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            return !string.IsNullOrEmpty(forwarded) ? forwarded.Split(',')[0].Trim() : request.UserHostAddress;
        }

        public static string GetIPAddress(HttpRequest request) => GetIPAddress(new HttpRequestWrapper(request));

        public static System.Web.Mvc.ContentResult ReturnContentResult(string content)
        {
            return new System.Web.Mvc.ContentResult { Content = content, ContentType = "text/plain", ContentEncoding = Encoding.UTF8 };
        }

        public static HttpResponseMessage HttpSuccessResponseMessage(string content)
        {
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(content ?? "", Encoding.UTF8, "application/json") };
        }

        public static T GetModelFromAPICall<T>(string url, bool throwOnError = false)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    HttpResponseMessage response = httpClient.GetAsync(url).Result;
                    response.EnsureSuccessStatusCode();
                    return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                if (throwOnError)
                    throw;
                Log.Error("GetModelFromAPICall " + url, e);
                return default(T);
            }
        }

        /// <summary>The resellers of a country (all when countryCode is null) from the reseller portal; none when it can't be reached.</summary>
        public static List<ResellerViewModel> GetResellerList(string countryCode)
        {
            string url = GetProjectURL((int)ProjectURL.ResellerPortal) + "/Reseller/GetResellerList" + (countryCode == null ? "" : "?countryCode=" + HttpUtility.UrlEncode(countryCode));
            return GetModelFromAPICall<List<ResellerViewModel>>(url) ?? new List<ResellerViewModel>();
        }

        public static T PostUsingAPICall<T>(string url, object body, bool throwOnError = false)
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                    HttpResponseMessage response = httpClient.PostAsync(url, content).Result;
                    response.EnsureSuccessStatusCode();
                    return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                }
            }
            catch (Exception e)
            {
                if (throwOnError)
                    throw;
                Log.Error("PostUsingAPICall " + url, e);
                return default(T);
            }
        }

        public static bool WebClientDownloadFile(string url, string destination)
        {
            try
            {
                CreateMultipleDirectoryIfNotExists(Path.GetDirectoryName(destination));
                using (var client = new WebClient())
                    client.DownloadFile(url, destination);
                return true;
            }
            catch (Exception e)
            {
                Log.Error("WebClientDownloadFile " + url, e);
                return false;
            }
        }

        /// <summary>A free TCP port on this machine.</summary>
        public static int GetAvailablePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Gives the session a new id (against session fixation) by dropping its cookie.</summary>
        public static void regenerateSID()
        {
            var context = HttpContext.Current;
            if (context == null)
                return;
            context.Session?.Abandon();
            context.Response.Cookies.Add(new HttpCookie("ASP.NET_SessionId", ""));
        }

        public static bool IsClientSideDemoCookieSession()
        {
            var cookie = HttpContext.Current != null ? HttpContext.Current.Request.Cookies["DemoSession"] : null;
            return cookie != null && cookie.Value.Equals("true", StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region Logs
        /// <summary>Appends to a log file under the application's Log folder.</summary>
        public static void writeLogs(string content, string fileName)
        {
            try
            {
                string dir = Root() + GetDirectoryLocation(RCCPDirectory.RootLogs);
                CreateMultipleDirectoryIfNotExists(dir);
                File.AppendAllText(dir + fileName, content + Environment.NewLine);
            }
            catch (Exception e)
            {
                Log.Error("writeLogs " + fileName, e);
            }
        }

        /// <summary>Logs the exception under a new id and returns the id, which the user can quote.</summary>
        public static string log4netUniqueIdentifier(Exception ex)
        {
            string id = GUIDGenerator(10);
            Log.Error("LogID " + id, ex);
            return id;
        }

        /// <summary>Notes that a function thought to be unused ran, with its arguments, in Log\{logName}.txt.</summary>
        public static void CheckFunctionIsStillUsing(string functionName, string arguments, string logName)
        {
            writeLogs(DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss") + " " + functionName + " " + arguments, logName + ".txt");
        }

        public static void WriteTestExceptionLog(string message, params object[] values)
        {
            writeLogs(DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + " " + ConvertModelToString(values, true), "TestExceptionLog.txt");
        }
        #endregion

        #region Exceptions
        /// <summary>The exception's message and stack trace (with inner messages) as JSON text.</summary>
        public static string ProcessExceptionDetails(Exception ex)
        {
            var details = new ExceptionVM
            {
                Message = ex.Message,
                StackTrace = ex.StackTrace ?? "",
                ExtraInformation = ex.InnerException != null ? ex.InnerException.Message : ""
            };
            return ConvertModelToString(details, false);
        }
        #endregion

        #region Data readers
        public static bool ColumnExists(IDataReader reader, string columnName)
        {
            for (int i = 0; i < reader.FieldCount; i++)
                if (reader.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>Fills objects of T from the rows of a reader, column to property by name.</summary>
        public class DataObjectMapper<T> where T : new()
        {
            public List<T> MapResultsToObjectList(IDataReader reader)
            {
                var result = new List<T>();
                while (reader.Read())
                    result.Add(MapRow(reader));
                reader.Close();
                return result;
            }

            public T MapResultsToObject(IDataReader reader)
            {
                T result = new T();
                while (reader.Read())
                    result = MapRow(reader);
                reader.Close();
                return result;
            }

            private T MapRow(IDataReader reader)
            {
                T result = new T();
                foreach (PropertyInfo property in typeof(T).GetProperties().Where(p => p.CanWrite))
                {
                    if (!ColumnExists(reader, property.Name))
                        continue;
                    int column = reader.GetOrdinal(property.Name);
                    if (reader.IsDBNull(column))
                        continue;
                    Type target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    object value = reader[column];
                    property.SetValue(result, target.IsEnum ? Enum.ToObject(target, value) : target.IsInstanceOfType(value) ? value : Convert.ChangeType(value, target), null);
                }
                return result;
            }
        }
        #endregion

        #region Companies, pages and fields
        /// <summary>Now in the company's time zone, taken from the first of its sites that names one.</summary>
        public static DateTime GetCompanyLocalTime(List<ModelWithTimeZone> branches)
        {
            var zone = (branches ?? new List<ModelWithTimeZone>()).Select(b => b.Timezone).FirstOrDefault(z => !string.IsNullOrEmpty(z));
            return ConvertUtcToTimeZone(DateTime.UtcNow, OlsonTimeZoneToTimeZoneInfo(zone));
        }

        /// <summary>The value a sales-conversion graph plots for a day: the conversion, or with showData the transactions.</summary>
        public static double GetGraphValue(BranchSummaryDailyReportViewModel day, bool showData)
        {
            if (showData)
                return day.TransactionCount;
            return day.ValueIn == 0 ? 0 : Math.Round(day.TransactionCount * 100.0 / day.ValueIn, 2);
        }

        public static void GetLanguagePageNameBulk(ref List<Pages> pages, string language)
        {
            foreach (var page in pages ?? new List<Pages>())
            {
                page.Description = getLanguagePageName(page.Description, language);
                page.Group = getLanguagePageName(page.Group, language);
            }
        }

        /// <summary>Group names with spaces as dashes, as the page-sorting screen names them.</summary>
        public static List<Pages> removeSpacesFromGroup(List<Pages> pages)
        {
            pages.ForEach(p => p.Group = (p.Group ?? "").Replace(" ", "-"));
            return pages;
        }

        public static List<Pages> addSpacesFromGroup(List<Pages> pages)
        {
            if (pages == null)
                return null;
            pages.ForEach(p => p.Group = (p.Group ?? "").Replace("-", " "));
            return pages;
        }

        /// <summary>The fields that name a property of the model, with the property's type and, for an enum, its names as options.</summary>
        public static List<PropertyViewModel> GetFilterableFieldList(object model, List<FilterableField> fields)
        {
            var result = new List<PropertyViewModel>();
            foreach (var field in fields)
            {
                var property = model.GetType().GetProperty(field.strField);
                if (property == null)
                    continue;
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                result.Add(new PropertyViewModel
                {
                    strPropertyType = type.Name,
                    strField = field.strField,
                    strDisplayField = field.strDisplayField,
                    OptionList = !string.IsNullOrEmpty(field.SelectorOptions) ? field.SelectorOptions : type.IsEnum ? string.Join(",", Enum.GetNames(type)) : null,
                    Priority = field.Priority
                });
            }
            return result;
        }

        /// <summary>The requested fields that name a property of the model (all of them when every one is valid).</summary>
        public static List<FieldandIndexViewModel> ValidateFields(object model, List<FieldandIndexViewModel> fields)
        {
            return fields.Where(f => !string.IsNullOrEmpty(f.strField) && model.GetType().GetProperty(f.strField) != null).ToList();
        }

        private static bool TryParseTimeOfDay(string text, out DateTime time)
        {
            return DateTime.TryParseExact((text ?? "").Trim(), new[] { "HH:mm", "H:mm", "HH:mm:ss", "h:mm tt", "hh:mm tt" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out time);
        }

        /// <summary>A day's opening and closing times as "HH:mm": valid when both read and opening comes first.</summary>
        public static BulkBranchOperatingHour IsOperatingHourValid(string start, string end, BulkBranchOperatingHour hour)
        {
            DateTime startTime, endTime;
            hour.StartTimeString = start;
            hour.EndTimeString = end;
            bool read = TryParseTimeOfDay(start, out startTime) & TryParseTimeOfDay(end, out endTime);
            hour.IsValid = read && startTime < endTime;
            if (hour.IsValid)
            {
                hour.StartTime = DefaultDateTime().Add(startTime.TimeOfDay);
                hour.EndTime = DefaultDateTime().Add(endTime.TimeOfDay);
            }
            return hour;
        }

        public static BulkBranchSpecialOperatingHour IsSpecialOperatingHourValid(BulkBranchSpecialOperatingHour hour)
        {
            DateTime startTime, endTime;
            if (hour.IsDayOff)
            {
                hour.StartTime = hour.Date.Date;
                hour.EndTime = hour.Date.Date.AddHours(23).AddMinutes(55);
                hour.IsValid = true;
            }
            else if (!TryParseTimeOfDay(hour.StartTimeString, out startTime) || !TryParseTimeOfDay(hour.EndTimeString, out endTime))
            {
                hour.IsValid = false;
                hour.ErrorDetails = "Time must be given as HH:mm";
            }
            else if (startTime >= endTime)
            {
                hour.IsValid = false;
                hour.ErrorDetails = "Opening time must be before closing time";
            }
            else
            {
                hour.StartTime = hour.Date.Date.Add(startTime.TimeOfDay);
                hour.EndTime = hour.Date.Date.Add(endTime.TimeOfDay);
                hour.IsValid = true;
            }
            return hour;
        }

        /// <summary>A host name or address, a port from 1 to 65535, and a password only with a user name.</summary>
        public static bool IsProxyInformationValid(ProxyVM proxy)
        {
            return proxy != null
                && Uri.CheckHostName(proxy.ProxyAddress ?? "") != UriHostNameType.Unknown
                && proxy.ProxyPort > 0 && proxy.ProxyPort <= 65535
                && (string.IsNullOrEmpty(proxy.ProxyPassword) || !string.IsNullOrEmpty(proxy.ProxyUserName));
        }
        #endregion

        #region Renderer, simulator and installers (outside programs)
        /// <summary>Runs a program and waits for it (at most timeoutMinutes); false when it can't start or fails.</summary>
        private static bool RunProcess(string fileName, string arguments, string workingDirectory, int timeoutMinutes = 10)
        {
            try
            {
                var info = new ProcessStartInfo(fileName, arguments)
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    WorkingDirectory = workingDirectory
                };
                using (var process = Process.Start(info))
                {
                    if (!process.WaitForExit(timeoutMinutes * 60 * 1000))
                    {
                        process.Kill();
                        return false;
                    }
                    return process.ExitCode == 0;
                }
            }
            catch (Exception e)
            {
                Log.Error("RunProcess " + fileName + " " + arguments, e);
                return false;
            }
        }

        /// <summary>
        /// Renders a page or local HTML file to pdfLocation with the PhantomJS renderer found at the
        /// PhantomjsPath setting (generate_pdf.js, as the report mailers call it), signed in as the
        /// company's admin. True when the PDF is there afterwards.
        /// </summary>
        public static bool createPDF(string htmlLocation, string companyCode, string pdfLocation, bool landscape)
        {
            string phantomJsPath = GetConfig("PhantomjsPath");
            string source = htmlLocation.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? htmlLocation : new Uri(Path.GetFullPath(htmlLocation)).AbsoluteUri;
            string token = EncryptAccessToken(companyCode ?? "", "", "", "", "", "admin", 0);
            string arguments = "generate_pdf.js \"" + source + "\" \"" + pdfLocation + "\" " + token + (landscape ? " landscape" : "");
            CheckFunctionIsStillUsing("Utility-createPDF", arguments, "PhantomJSCheck");
            CreateMultipleDirectoryIfNotExists(Path.GetDirectoryName(pdfLocation));
            RunProcess(phantomJsPath + "phantomjs", arguments, phantomJsPath);
            return File.Exists(pdfLocation);
        }

        private static string OfflineSimulatorPath()
        {
            return Root() + GetDirectoryLocation(RCCPDirectory.OfflineSim) + "offlineSimulator.exe";
        }

        /// <summary>
        /// Has the offline simulator cut a recorded video down with its _short_config.txt, leaving
        /// {fileName}_short_video_join.mp4 beside it.
        /// </summary>
        public static bool ShortenVideo(string path, string fileName, string extension)
        {
            return RunProcess(OfflineSimulatorPath(), "\"" + path + fileName + extension + "\" \"" + path + fileName + "_short_config.txt\"", path)
                && File.Exists(path + fileName + "_short_video_join.mp4");
        }

        /// <summary>Starts the offline simulator streaming a video (with its _short_config.txt) on the given port.</summary>
        public static bool LiveStream(string path, string fileName, string extension, int port)
        {
            try
            {
                Process.Start(new ProcessStartInfo(OfflineSimulatorPath(), "\"" + path + fileName + extension + "\" \"" + path + fileName + "_short_config.txt\" " + port)
                {
                    CreateNoWindow = true,
                    UseShellExecute = false,
                    WorkingDirectory = path
                });
                return true;
            }
            catch (Exception e)
            {
                Log.Error("LiveStream " + fileName, e);
                return false;
            }
        }

        /// <summary>
        /// Makes sure the Python runtime is in the third-party folder: when python.exe is not there,
        /// fetches Python.zip from the central server's installer folder and unpacks it.
        /// </summary>
        public static bool InstallPython()
        {
            string pythonDirectory = ThirdPartySoftwareInstallPath + @"Python\";
            if (File.Exists(pythonDirectory + "python.exe"))
                return true;
            string zipFile = Root() + GetDirectoryLocation(RCCPDirectory.ThirdPartyInstallerDownloadDirectory) + "Python.zip";
            if (WebClientDownloadFile(CentralServerUrl() + ThirdPartyInstallerUrl + "Python.zip", zipFile))
            {
                UnzipAndReplace(zipFile, pythonDirectory);
                DeleteIfExist(zipFile);
            }
            return File.Exists(pythonDirectory + "python.exe");
        }
        #endregion

        #region Mail and uploads
        public static string getEmailContent(string path)
        {
            return ReadAllTextIfExists(path);
        }

        /// <summary>Sends an HTML mail through the server of the MailServer, MailPort, MailAddress and MailPassword settings.</summary>
        public static bool sendEmail(string fromAddress, string toAddress, string subject, string body)
        {
            try
            {
                int port;
                using (var client = new System.Net.Mail.SmtpClient(GetConfig("MailServer"), int.TryParse(GetConfig("MailPort"), out port) ? port : 25))
                using (var mail = new System.Net.Mail.MailMessage(string.IsNullOrEmpty(fromAddress) ? GetConfig("MailAddress") : fromAddress, toAddress, subject, body) { IsBodyHtml = true })
                {
                    if (!string.IsNullOrEmpty(GetConfig("MailPassword")))
                        client.Credentials = new NetworkCredential(GetConfig("MailAddress"), GetConfig("MailPassword"));
                    client.Send(mail);
                }
                return true;
            }
            catch (Exception e)
            {
                Log.Error("sendEmail to " + toAddress, e);
                return false;
            }
        }

        /// <summary>Writes the table to the response as a CSV download.</summary>
        public static void ExportToCSV(DataTable table, HttpResponseBase response, string fileName = "Export.csv")
        {
            var csv = new StringBuilder();
            Func<object, string> quote = v => "\"" + Convert.ToString(v, CultureInfo.InvariantCulture).Replace("\"", "\"\"") + "\"";
            csv.AppendLine(string.Join(",", table.Columns.Cast<DataColumn>().Select(c => quote(c.ColumnName))));
            foreach (DataRow row in table.Rows)
                csv.AppendLine(string.Join(",", row.ItemArray.Select(quote)));
            response.Clear();
            response.ContentType = "text/csv";
            response.AddHeader("content-disposition", "attachment; filename=" + fileName);
            response.Write(csv.ToString());
            response.End();
        }

        /// <summary>Saves the request's posted files into folder (and subFolder); false when there were none.</summary>
        public static bool UploadFile(HttpRequestBase request, string folder, string subFolder)
        {
            string target = folder + (string.IsNullOrEmpty(subFolder) ? "" : subFolder.TrimEnd('\\') + @"\");
            CreateMultipleDirectoryIfNotExists(target);
            bool saved = false;
            for (int i = 0; i < request.Files.Count; i++)
            {
                HttpPostedFileBase file = request.Files[i];
                if (file == null || file.ContentLength == 0)
                    continue;
                file.SaveAs(target + Path.GetFileName(file.FileName));
                saved = true;
            }
            return saved;
        }
        #endregion

        #region Telerik formatting
        public static string Telerik_GetDefaultFontName()
        {
            return "Arial";
        }

        /// <summary>A Telerik expression that formats one field with the given format string.</summary>
        public static string Telerik_FormatExpression(string field, string format)
        {
            return "= Format('" + format.Replace("'", "''") + "', " + field.TrimStart('=', ' ') + ")";
        }

        public static string Telerik_FormatExpression2Values(string field1, string field2, string format1, string format2)
        {
            return "= Format('" + (format1 + "\n" + format2).Replace("'", "''") + "', " + field1.TrimStart('=', ' ') + ", " + field2.TrimStart('=', ' ') + ")";
        }
        #endregion
    }
}
