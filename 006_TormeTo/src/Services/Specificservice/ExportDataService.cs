/*
 * Builds export files from camera in/out counts and company settings, along two paths. On the
 * first, ElvitraExport writes one semicolon-separated file for the previous hour across all
 * cameras of a fixed company code. ElvitraWriteIntoFile then appends that hour's marker to a
 * per-day check file, and ElvitraCheckFileExist reads this check file to rebuild any earlier hour
 * of the day that has no marker. On the second, GenerateExportFile collects camera or site rows
 * through GenerateExportData, chooses a file name from company, auto-export and customisation
 * settings, and passes the rows to a custom or default writer. All shared state is held by the
 * injected services and by folders under Utility.Root().
 */
using TormeTo.Models;
using TormeTo.Helper;
using TormeTo.Interface;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TormeTo.Services.SpecificService
{
    public partial class ExportDataService : IExportDataService
    {
        /// <summary>
        /// Injected services used for lookups and data reads; the class keeps no other state
        /// between calls.
        /// </summary>
        private readonly IFFCompositeService ffCompositeService;
        private readonly ICompanyService companyService;
        private readonly ICompanySettingService companySettingService;
        private readonly IFFCameraService ffCameraService;
        private readonly IFFCameraHourlyValueService ffCameraHourlyValueService;
        private readonly IFFCameraMinuteValueService ffCameraMinuteValueService;
        private readonly IFFReportSummaryDailyService ffReportSummaryDailyService;
        private readonly IFFBranchSummaryDailyReportService ffbranchSummaryDailyReportService;
        private readonly IFFBranchSummaryHourlyReportService ffBranchSummaryHourlyReportService;
        private readonly ICounterHealthCheckService counterHealthCheckService;
        private readonly IAutoExportFileCustomisationService AutoExportFileCustomisationService;
        private readonly IAutoExportSettingService autoExportSettingService;
        private readonly IFFBranchService branchService;
        private readonly ISiteTagService siteTagService;
        private readonly IAutoExportLogService autoExportLogService;
        private readonly IUserGroupsEmailService userGroupsEmailService;
        private readonly INotificationService notificationService;
        private readonly IServerIdentificationService serverIdentificationService;
        private readonly IFFBranchOperatingHourService branchOperatingHourService;

        /// <summary>
        /// Stores each injected service as given; every method reads through these fields, so the
        /// order of the constructor parameters does not match the order of the fields, only their
        /// names.
        /// </summary>
        public ExportDataService(IFFCompositeService ffCompositeService, ICompanyService companyService, ICompanySettingService companySettingService, IFFCameraService ffCameraService, IFFCameraHourlyValueService ffCameraHourlyValueService, IFFCameraMinuteValueService ffCameraMinuteValueService, IFFReportSummaryDailyService ffReportSummaryDailyService, IFFBranchSummaryDailyReportService ffbranchSummaryDailyReportService, IFFBranchSummaryHourlyReportService ffBranchSummaryHourlyReportService, ICounterHealthCheckService counterHealthCheckService, IAutoExportFileCustomisationService AutoExportFileCustomisationService, IAutoExportSettingService autoExportSettingService, IAutoExportLogService autoExportLogService, IUserGroupsEmailService userGroupsEmailService, IFFBranchService branchService, ISiteTagService siteTagService, IServerIdentificationService serverIdentificationService, IFFBranchOperatingHourService branchOperatingHourService, INotificationService notificationService)
        {
            this.ffCompositeService = ffCompositeService;
            this.companyService = companyService;
            this.companySettingService = companySettingService;
            this.ffCameraService = ffCameraService;
            this.ffCameraHourlyValueService = ffCameraHourlyValueService;
            this.ffCameraMinuteValueService = ffCameraMinuteValueService;
            this.ffReportSummaryDailyService = ffReportSummaryDailyService;
            this.ffbranchSummaryDailyReportService = ffbranchSummaryDailyReportService;
            this.ffBranchSummaryHourlyReportService = ffBranchSummaryHourlyReportService;
            this.counterHealthCheckService = counterHealthCheckService;
            this.AutoExportFileCustomisationService = AutoExportFileCustomisationService;
            this.autoExportSettingService = autoExportSettingService;
            this.branchService = branchService;
            this.siteTagService = siteTagService;
            this.autoExportLogService = autoExportLogService;
            this.userGroupsEmailService = userGroupsEmailService;
            this.notificationService = notificationService;
            this.branchOperatingHourService = branchOperatingHourService;
            this.serverIdentificationService = serverIdentificationService;
        }

        /// <summary>
        /// Produces the hourly export for one fixed company code. It logs the run, checks the
        /// server, resolves branch-local time from the first camera, builds one row per camera,
        /// writes the file and then back-fills missing hours of the day.
        /// </summary>
        public ResponseVM ElvitraExport()
        {
            var ReturnResult = new ResponseVM();
            try
            {
                // Server-local time; it names the run log and is written into it, while all export
                // dates below use branch-local time instead.
                var StartDateTime = DateTime.Now;
                var LogFilePath = @"LogFileForElvitra\";
                var FinalLogFilePath = Utility.Root() + LogFilePath;
                Utility.CreateMultipleDirectoryIfNotExists(FinalLogFilePath);
                // The log name has no zero padding and no month or year, e.g. a run on the 3rd at
                // 09:05:07 gives "3_9_5_7.txt"; a later run with the same name overwrites it.
                var FinalLogFileFullPath = FinalLogFilePath + StartDateTime.Day.ToString() + "_" + StartDateTime.Hour.ToString() + "_" + StartDateTime.Minute.ToString() + "_" + StartDateTime.Second.ToString() + ".txt";
                using (StreamWriter tw = new StreamWriter(FinalLogFileFullPath))
                {
                    tw.WriteLine("Run at " + StartDateTime.ToString());
                    tw.Close();
                }
                // Cameras are sorted by BranchId so rows for one branch sit together in the file.
                var AllCam = ffCameraService.GetCameras(w => w.CompanyCode == "ElvitraFrance").OrderBy(w => w.BranchId).ToList();
                var HasBranchIDCam = AllCam.Select(s => s.BranchId).ToList();
                var ServerThis = serverIdentificationService.ThisServer();
                // The run log has already been written at this point, so a run on any other server
                // still leaves a log file before it returns a failed response.
                if (ServerThis.GUID != "36E75A14-4908-439B-ACE0-1658BE480864")
                {
                    return ResponseVM.CreateFail("Server Is Not FensaTix");
                }
                // The first camera's branch time zone sets "now" for every camera, so all rows
                // share one export hour. With no cameras this indexing throws and the catch block
                // below records the message.
                var FirstCam = AllCam[0];
                var Branch = branchService.GetBranch(FirstCam.BranchId);
                var SelectedBranchDateTimezone = Utility.OlsonTimeZoneToTimeZoneInfo(Branch.Timezone);
                var StartDateTimeConvertToBranchTimeZone = TimeZoneInfo.ConvertTime(DateTime.UtcNow, SelectedBranchDateTimezone);
                // DayOfWeek as a number, Sunday = 0 through Saturday = 6.
                short todayDaytime = Convert.ToInt16(StartDateTimeConvertToBranchTimeZone.DayOfWeek);
                var tmpFilePath = @"tmpElvitraFranceHourlyData\";
                var tmpFileFullPath = Utility.Root() + tmpFilePath;
                if (!Directory.Exists(tmpFileFullPath))
                {
                    Directory.CreateDirectory(tmpFileFullPath);
                }
                // The name uses the current branch-local hour, e.g. 14:05 gives "..._140500.txt",
                // and ElvitraCheckFileExist builds the same pattern per hour when it back-fills.
                var tmpFile = tmpFileFullPath + "ElvitraFrance_" + StartDateTimeConvertToBranchTimeZone.Year.ToString() + StartDateTimeConvertToBranchTimeZone.Month.ToString("00") + StartDateTimeConvertToBranchTimeZone.Day.ToString("00") + "_" + StartDateTimeConvertToBranchTimeZone.Hour.ToString("00") + "0500.txt";
                // Header row; each camera row is appended after a newline, so a file with no
                // cameras is just this single line.
                var finalexportline = string.Format("{0};{1};{2};{3};{4};{5};{6};{7};{8}", "CA_Mag", "num_borne", "CA_Date", "CA_Heure", "CA_Comptage_In", "CA_Comptage_Out", "Cumul_Comptage_In", "Cumul_Comptage_Out", "Type");
                for (int a = 0; a < AllCam.Count(); a++)
                {
                    var cam = AllCam[a];
                    var selectedBranch = branchService.GetBranch(cam.BranchId);
                    var operatinghour = branchOperatingHourService.GetBranchOperatingHourByBranchId(selectedBranch.ID);
                    var selectedBranchDateTimezone = Utility.OlsonTimeZoneToTimeZoneInfo(selectedBranch.Timezone);
                    var selectedBranchTimezone = selectedBranchDateTimezone.StandardName;
                    var todayOperatingHourData = operatinghour.Find(w => w.Day == todayDaytime);
                    // sDate is the previous full hour placed on its own date. At 14:05 it is today
                    // 13:00. At 00:05 it is yesterday 23:00.
                    var Datetoget = StartDateTimeConvertToBranchTimeZone.AddHours(-1);
                    var DatetoUse = Datetoget.Date;
                    TimeSpan timeSpan = new TimeSpan(Datetoget.Hour, 0, 0);
                    var sDate = DatetoUse + timeSpan;
                    var todaystartdate = new TimeSpan(0, 0, 0);
                    var todayOperatingHourStartDateTime = DatetoUse + todaystartdate;
                    var todayenddate = new TimeSpan(23, 0, 0);
                    var todayOperatingHourEndDateTime = DatetoUse + todayenddate;
                    // Count for the single hour starting at sDate, used for CA_Comptage_In/Out; a
                    // missing row becomes zeros just below.
                    var cameraHourlyValue = ffCameraHourlyValueService.GetCameraHourlyValue(w => w.CameraId == cam.ID && w.ValueDateTime == sDate);
                    // The cumulative totals sum every hourly row from the midnight of sDate's day
                    // up to and including sDate.
                    var cameraHourlyValueCountingList = ffCameraHourlyValueService.GetCountingList(w => w.CameraId == cam.ID && w.ValueDateTime >= todayOperatingHourStartDateTime && w.ValueDateTime <= todayOperatingHourEndDateTime && w.ValueDateTime <= sDate).ToList();
                    var ValueIn = 0;
                    var ValueOut = 0;
                    foreach (var chv in cameraHourlyValueCountingList)
                    {
                        ValueIn += chv.ValueIn;
                        ValueOut += chv.ValueOut;
                    }
                    if (cameraHourlyValue == null)
                    {
                        cameraHourlyValue = new FFCameraHourlyValue();
                        cameraHourlyValue.ValueIn = 0;
                        cameraHourlyValue.ValueOut = 0;
                    }
                    // CA_Heure is written on the 1900-01-01 reference date as the end of the
                    // counted hour. At 14:05 timeSpan is 13h, so it becomes "1900-01-01
                    // 14:00:00.000"; at 00:05 timeSpan is 23h and it rolls to "1900-01-02
                    // 00:00:00.000".
                    var refdate = new DateTime(1900, 1, 1, 0, 0, 0);
                    // CA_Date is the current branch-local date at midnight, not sDate's date, so
                    // at 00:05 the rows carry today's date while the counts come from yesterday
                    // 23:00.
                    var todayDatetimeToWrite = new DateTime(StartDateTimeConvertToBranchTimeZone.Year, StartDateTimeConvertToBranchTimeZone.Month, StartDateTimeConvertToBranchTimeZone.Day, 0, 0, 0);
                    refdate = refdate + timeSpan;
                    var dataHour = refdate.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss.fff");
                    var todayDate = todayDatetimeToWrite.ToString("yyyy-MM-dd HH:mm:ss");
                    finalexportline = finalexportline + Environment.NewLine + string.Format("{0};{1};{2};{3};{4};{5};{6};{7};EXT", cam.BranchCode, cam.CameraName, todayDate, dataHour, cameraHourlyValue.ValueIn.ToString(), cameraHourlyValue.ValueOut.ToString(), ValueIn.ToString(), ValueOut.ToString());
                }
                // Writes the data file and records this hour's marker; only after that does the
                // back-fill check see the current hour as done.
                ElvitraWriteIntoFile(finalexportline, tmpFile, StartDateTimeConvertToBranchTimeZone);

                ElvitraCheckFileExist(StartDateTimeConvertToBranchTimeZone, tmpFileFullPath, AllCam);
                // Reached only when every step above ran without throwing; any exception skips
                // this and leaves only ErrorMessage set.
                ReturnResult.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                ex.WriteExceptionLog("Elvitra France Export Job Exception");
                ReturnResult.ErrorMessage = ex.Message;
            }
            return ReturnResult;
        }
        /// <summary>
        /// Overwrites the export file at path with line, but only when line holds more than the
        /// header. It then appends the "HH0500" marker for todayDateTime's hour to the day's check
        /// file. Failures are logged and not rethrown.
        /// </summary>
        private void ElvitraWriteIntoFile(string line, string path, DateTime todayDateTime)
        {
            try
            {
                if (!string.IsNullOrEmpty(line))
                {
                    // Splitting on '\n' counts rows; a header-only string gives 1, so no data file
                    // is written for it.
                    var linecount = line.Split('\n').Length;
                    if (linecount > 1)
                    {
                        // An existing file is deleted first so the append-mode writer below starts
                        // empty and the file holds only this run's rows.
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                            using (StreamWriter sw = new StreamWriter(path, true))
                            {
                                sw.Write(line);
                                sw.Close();
                            }
                        }
                        else
                        {
                            using (StreamWriter sw = new StreamWriter(path, true))
                            {
                                sw.Write(line);
                                sw.Close();
                            }
                        }
                    }
                }
                // The check file is named by server-local date, while the marker hour comes from
                // the branch-local todayDateTime passed in.
                var todayDate = DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00");
                var tmpFilePath = @"FileToCheckForElvitra\";
                var tmpFileFullPath = Utility.Root() + tmpFilePath;
                if (!Directory.Exists(tmpFileFullPath))
                {
                    Directory.CreateDirectory(tmpFileFullPath);
                }
                var tmpFile = tmpFileFullPath + todayDate + ".txt";
                // The marker is appended even when no data file was written above, so a
                // header-only hour still counts as done.
                using (StreamWriter sw = File.AppendText(tmpFile))
                {
                    sw.WriteLine(todayDateTime.Hour.ToString("00") + "0500");
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                ex.WriteExceptionLog("Elvitra France Failed to write into file.");
            }
        }
        /// <summary>
        /// Rebuilds hour files that have no marker in today's check file. For hour H of
        /// todayDateTime it expects H+1 markers (00 through H); when the line count differs, each
        /// hour j with no "j0500" line is regenerated into tmpFilePATH. If the check folder or file
        /// is missing, nothing happens.
        /// </summary>
        public void ElvitraCheckFileExist(DateTime todayDateTime, string tmpFilePATH, List<FFCamera> allCam)
        {
            var todayDate = DateTime.Now.Year.ToString("0000") + "-" + DateTime.Now.Month.ToString("00") + "-" + DateTime.Now.Day.ToString("00");
            short todayDaytime = Convert.ToInt16(todayDateTime.DayOfWeek);
            var tmpFilePath = @"FileToCheckForElvitra\";
            var tmpFileFullPath = Utility.Root() + tmpFilePath;
            if (Directory.Exists(tmpFileFullPath))
            {
                var PathofFileTocheck = tmpFileFullPath + todayDate + ".txt";
                if (File.Exists(PathofFileTocheck))
                {
                    var AllLines = File.ReadAllLines(PathofFileTocheck);
                    // Year with format "00" still prints all four digits, so this matches the
                    // yyyyMMdd part of the hourly file names.
                    var tmptodayExportFullDate = todayDateTime.Year.ToString("00") + todayDateTime.Month.ToString("00") + todayDateTime.Day.ToString("00");
                    // Example: at 03:xx the check file should hold 000500, 010500, 020500 and
                    // 030500; any other count starts the per-hour scan.
                    if (AllLines.Count() != todayDateTime.Hour + 1)
                    {
                        for (int j = 0; j < (todayDateTime.Hour + 1); j++)
                        {
                            // Markers are six characters, so the "contains" test matches one
                            // hour's marker exactly.
                            var DetectIfDone = AllLines.Where(w => w.Contains(j.ToString("00") + "0500")).ToList();
                            if (DetectIfDone.Count() > 0)
                            {

                            }
                            else
                            {
                                var tmpFile = tmpFilePATH + "ElvitraFrance_" + tmptodayExportFullDate + "_" + j.ToString("00") + "0500.txt";
                                var finalexportline = string.Format("{0};{1};{2};{3};{4};{5};{6};{7};{8}", "CA_Mag", "num_borne", "CA_Date", "CA_Heure", "CA_Comptage_In", "CA_Comptage_Out", "Cumul_Comptage_In", "Cumul_Comptage_Out", "Type");
                                for (int a = 0; a < allCam.Count(); a++)
                                {
                                    var cam = allCam[a];
                                    var selectedBranch = branchService.GetBranch(cam.BranchId);
                                    var operatinghour = branchOperatingHourService.GetBranchOperatingHourByBranchId(selectedBranch.ID);
                                    var selectedBranchDateTimezone = Utility.OlsonTimeZoneToTimeZoneInfo(selectedBranch.Timezone);
                                    var selectedBranchTimezone = selectedBranchDateTimezone.StandardName;
                                    var todayOperatingHourData = operatinghour.Find(w => w.Day == todayDaytime);
                                    var Datetoget = todayDateTime.AddHours(-1);
                                    var DatetoUse = todayDateTime.Date;
                                    TimeSpan timeSpan = new TimeSpan(j, 0, 0);
                                    // Here sDate is the end of the exported hour j, and newdate is
                                    // its start. For j = 5 the hourly row at 04:00 is read, the
                                    // cumulative sum covers the rows from 00:00 through 04:00, and
                                    // CA_Heure is "1900-01-01 05:00:00.000", the same values the
                                    // main export writes at 05:05.
                                    var sDate = DatetoUse + timeSpan;
                                    var newdate = sDate.AddHours(-1);
                                    var todaystartdate = new TimeSpan(0, 0, 0);
                                    var todayOperatingHourStartDateTime = DatetoUse + todaystartdate;
                                    var todayenddate = new TimeSpan(23, 0, 0);
                                    var todayOperatingHourEndDateTime = DatetoUse + todayenddate;
                                    var cameraHourlyValue = ffCameraHourlyValueService.GetCameraHourlyValue(w => w.CameraId == cam.ID && w.ValueDateTime == newdate);
                                    // The range is from midnight up to but not including sDate;
                                    // for j = 0 it is empty, so both cumulative totals are 0,
                                    // while newdate falls on the previous day at 23:00.
                                    var cameraHourlyValueCountingList = ffCameraHourlyValueService.GetCountingList(w => w.CameraId == cam.ID && w.ValueDateTime >= todayOperatingHourStartDateTime && w.ValueDateTime < sDate).ToList();
                                    var ValueIn = 0;
                                    var ValueOut = 0;
                                    foreach (var chv in cameraHourlyValueCountingList)
                                    {
                                        ValueIn += chv.ValueIn;
                                        ValueOut += chv.ValueOut;
                                    }
                                    if (cameraHourlyValue == null)
                                    {
                                        cameraHourlyValue = new FFCameraHourlyValue();
                                        cameraHourlyValue.ValueIn = 0;
                                        cameraHourlyValue.ValueOut = 0;
                                    }
                                    var refdate = new DateTime(1900, 1, 1, 0, 0, 0);
                                    var todayDatetimeToWrite = new DateTime(todayDateTime.Year, todayDateTime.Month, todayDateTime.Day, 0, 0, 0);
                                    refdate = refdate + timeSpan;
                                    // Unlike the main export there is no AddHours(1), because j
                                    // itself is the end of the hour being rebuilt.
                                    var dataHour = refdate.ToString("yyyy-MM-dd HH:mm:ss.fff");
                                    var exportDate = todayDatetimeToWrite.ToString("yyyy-MM-dd HH:mm:ss");
                                    finalexportline = finalexportline + Environment.NewLine + string.Format("{0};{1};{2};{3};{4};{5};{6};{7};EXT", cam.BranchCode, cam.CameraName, exportDate, dataHour, cameraHourlyValue.ValueIn.ToString(), cameraHourlyValue.ValueOut.ToString(), ValueIn.ToString(), ValueOut.ToString());
                                }
                                // Passing hour j makes ElvitraWriteIntoFile append the "j0500"
                                // marker, so a later check will not rebuild this hour again.
                                ElvitraWriteIntoFile(finalexportline, tmpFile, new DateTime(todayDateTime.Year, todayDateTime.Month, todayDateTime.Day, j, 0, 0));

                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds an export file for a company and returns its name: a bare file name for automatic
        /// runs, a "\csv\0\" path for manual ones, or "Error" after logging any exception.
        /// dailyType is only forwarded to the default writer.
        /// </summary>
        public string GenerateExportFile(ExportInfo info, bool isAuto, string comCode, string dailyType = "0")
        {
            try
            {
                var company = companyService.GetCompany(comCode);
                var exportedData = GenerateExportData(info, company);

                var fromdatetime = info.fromdatetime;
                var todatetime = info.todatetime;

                var branches = branchService.GetBranches(w => w.CompanyId == company.ID).ToList();

                // Company-local time taken from the branches' time zones; file keeps it truncated
                // to the hour, and companyTimeFile keeps the exact time.
                var file = Utility.GetCompanyLocalTime(branches.ToList<ModelWithTimeZone>());
                var companyTimeFile = file;
                file = new DateTime(file.Year, file.Month, file.Day, file.Hour, 0, 0);
                var dateFormat = "yyyyMMdd";
                var timeFormat = "HHmmss";

                var defaultFilename = company.CompanyName + "_";
                // Naming rules, e.g. at 14:37 company time: for ID 17032 only the date (so one
                // name per day); for automatic runs the date with "140000"; for manual runs the
                // date of fromdatetime with "143700".
                if (company.ID == 17032)
                    defaultFilename += file.ToString(dateFormat);
                else if (isAuto)
                    defaultFilename += file.ToString(dateFormat + "_" + timeFormat);
                else defaultFilename += (fromdatetime.ToString(dateFormat) + "_" + companyTimeFile.ToString(timeFormat));

                var csvFilename = @"\csv\" + info.AutoExportID.ToString() + "\\" + company.CompanyName + "_" + fromdatetime.ToString(dateFormat) + "_" + companyTimeFile.ToString(timeFormat);
                // Any value other than null or "0" counts as customised; for automatic runs the
                // stored customisation below can replace this flag.
                var isFileCustomised = info.isFileCustomised != null && info.isFileCustomised != "0";

                if (isAuto)
                {
                    // A customisation tied to this auto-export setting is preferred; the
                    // company-wide one is used only when none exists.
                    var s = AutoExportFileCustomisationService.GetAutoExportFileCustomisation(w => w.AutoExportSettingID == info.AutoExportID);
                    if (s == null)
                    {
                        s = AutoExportFileCustomisationService.GetAutoExportFileCustomisation(w => w.CompanyId == company.ID);
                    }
                    if (s != null && s.isCustomise == true)
                    {
                        // When customisation is on, column customisation alone decides the writer,
                        // so this can switch an incoming "customised" flag off.
                        isFileCustomised = s.isCustomiseFileColumn && s.customiseFileColumn != null;
                        if (s.isCustomiseFileName == true && s.customiseFileName != null)
                        {
                            var AutoExportSetting = autoExportSettingService.GetAutoExportSetting(w => w.CompanyId == company.ID);
                            // Placeholders in the template are filled with the server's current
                            // time, using the date and time formats from the company's auto-export
                            // setting.
                            defaultFilename = s.customiseFileName.Replace("@companycode", company.CompanyName).Replace("@filenamedateformat", System.DateTime.Now.ToString(AutoExportSetting.DateFormat)).Replace("@filenametimeformat", System.DateTime.Now.ToString(AutoExportSetting.TimeFormat));
                        }
                    }
                }

                // Every output variant (.csv, .xlsx, .txt) shares the same folder, keyed by
                // AutoExportID, and the same base name.
                var serverPath = "csv\\" + info.AutoExportID.ToString() + "\\";
                var path = Utility.Root() + serverPath + defaultFilename + ".csv";
                var excelPath = Utility.Root() + serverPath + defaultFilename + ".xlsx";
                var txtFilePath = Utility.Root() + serverPath + defaultFilename + ".txt";
                Utility.CreateMultipleDirectoryIfNotExists(serverPath);
                // For ID 17032 the name repeats within a day, so the existing CSV is deleted so
                // that the file is rebuilt rather than added to.
                if (company.ID == 17032)
                    System.IO.File.Delete(path);
                Utility.CreateFileIfNotExists(path);

                // Both writers receive the same sorted rows; the custom writer also needs comCode
                // and isAuto, while the default one gets the text path and dailyType.
                if (isFileCustomised)
                {
                    CustomWriteIntoFile(path, info, exportedData, excelPath, comCode, isAuto);
                }
                else
                {
                    DefaultWriteIntoFile(path, info, exportedData, txtFilePath, excelPath, dailyType);
                }

                return isAuto ? defaultFilename : @"\csv\0\" + defaultFilename;
            }
            catch (Exception ex)
            {
                ex.WriteExceptionLog(info, isAuto, comCode, dailyType);
                return "Error";
            }
        }
        /// <summary>
        /// Chooses the row source by category: Entrance reads camera rows and Site reads branch
        /// rows, both over info's from/to range. Any other value returns an empty list. Rows come
        /// back ordered by time, then branch, then camera.
        /// </summary>
        public List<ExportedData> GenerateExportData(ExportInfo info, Company company)
        {
            List<ExportedData> exportedData = new List<ExportedData>();

            switch (info.cat)
            {
                case EntranceOrSitePerformance.Entrance://Camera
                    exportedData = ExportCameraData(info, company, info.fromdatetime, info.todatetime);
                    break;
                case EntranceOrSitePerformance.Site://Branch
                    exportedData = ExportSiteData(info, company, info.fromdatetime, info.todatetime);
                    break;
                default:
                    break;
            }

            return exportedData.OrderBy(x => x.ValueDateTime).ThenBy(x => x.BranchId).ThenBy(x => x.CameraId).ToList();
        }
    }
}
