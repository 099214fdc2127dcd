using FluentFTP;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TormeTo.Services.SpecificService
{
    /// <summary>
    /// Scheduled exports (an AutoExportSettings row each: what to export, when, and the FTP
    /// target) and the helpers the site trend export uses.
    /// </summary>
    public partial class ExportDataService : IExportDataService
    {
        /// <summary>
        /// Runs one scheduled export (id), or with id 0 every schedule due this UTC hour. A schedule
        /// already exported successfully today is skipped unless overrideStatus; a free (trial)
        /// account exports at most once a day unless overrideTrialFreq. The files go to the
        /// schedule's FTP target (or to the testSendTo folder on it) and each run is logged.
        /// </summary>
        public ResponseVM PerformAutoExport(int id, bool overrideStatus = false, bool overrideTrialFreq = true, string testSendTo = null)
        {
            var now = DateTime.UtcNow;
            var settings = id == 0
                ? autoExportSettingService.GetMultipleAutoExportSetting(w => w.SendTime.Hour == now.Hour)
                : autoExportSettingService.GetMultipleAutoExportSetting(w => w.ID == id);
            if (settings == null || settings.Count == 0)
                return id == 0 ? ResponseVM.CreateSuccess() : ResponseVM.CreateFail("Auto export " + id + " not found");

            var errors = new List<string>();
            foreach (var setting in settings)
            {
                var exportedToday = setting.LastExportStatus == 1 && setting.LastExport.Date == now.Date;
                if (exportedToday && !overrideStatus && setting.Frequency != 2)
                    continue;
                var company = companyService.GetCompany(setting.CompanyId);
                if (company == null)
                {
                    errors.Add("Auto export " + setting.ID + ": company " + setting.CompanyId + " not found");
                    continue;
                }
                if (exportedToday && !overrideTrialFreq && company.Setting?.accType == 1)
                    continue;

                var log = new AutoExportLog { CompanyId = company.ID, AutoExportId = setting.ID, dataType = setting.DataType, frequency = setting.Frequency, ExportedDateTime = now };
                try
                {
                    var info = ExportInfoOf(setting, company, now);
                    var fileName = GenerateExportFile(info, true, company.CompanyCode);
                    if (fileName == "Error")
                        throw new InvalidOperationException("The export file could not be made");
                    var folder = Utility.Root() + "csv\\" + setting.ID + "\\";
                    var files = new[] { ".csv", ".xlsx", ".txt" }.Select(ext => folder + fileName + ext).Where(File.Exists).ToList();
                    if (setting.toggleFtp)
                        UploadToFtp(setting, files, testSendTo);
                    log.status = 1;
                    log.ExportLogs = "Exported " + string.Join(", ", files.Select(Path.GetFileName));
                    log.ExportLogsLocation = folder;
                }
                catch (Exception ex)
                {
                    ex.WriteExceptionLog("Auto export " + setting.ID);
                    log.status = 0;
                    log.ExportLogs = ex.Message;
                    errors.Add("Auto export " + setting.ID + ": " + ex.Message);
                }
                autoExportLogService.CreateAutoExportLog(log);
                setting.LastExportStatus = log.status;
                setting.LastExport = now;
                autoExportSettingService.UpdateAutoExportSetting(setting);
            }
            return errors.Count == 0 ? ResponseVM.CreateSuccess() : ResponseVM.CreateFail(string.Join("; ", errors));
        }

        /// <summary>
        /// The scheduled exports of the company coded "Lannozo", run now whatever their hour.
        /// </summary>
        public ResponseVM LannozoExport()
        {
            var company = companyService.GetCompany("Lannozo");
            if (company == null)
                return ResponseVM.CreateFail("Company Lannozo not found");
            var settings = autoExportSettingService.GetMultipleAutoExportSetting(w => w.CompanyId == company.ID);
            var failed = settings.Select(s => PerformAutoExport((int)s.ID, true)).Where(r => !r.IsSuccessful).Select(r => r.ErrorMessage).ToList();
            return failed.Count == 0 ? ResponseVM.CreateSuccess() : ResponseVM.CreateFail(string.Join("; ", failed));
        }

        /// <summary>
        /// The export request of a schedule: LevelID is a comma list of camera or site IDs (-1 for
        /// all of the company's); DataLevel names the level ("0"/"1", or a name containing Site or
        /// Branch for sites); the period ends yesterday and covers one day, a week (frequency 1) or
        /// a month (frequency 3).
        /// </summary>
        private ExportInfo ExportInfoOf(AutoExportSettings setting, Company company, DateTime now)
        {
            int cat;
            if (!int.TryParse(setting.DataLevel, out cat))
                cat = (setting.DataLevel ?? "").IndexOf("site", StringComparison.OrdinalIgnoreCase) >= 0 || (setting.DataLevel ?? "").IndexOf("branch", StringComparison.OrdinalIgnoreCase) >= 0
                    ? EntranceOrSitePerformance.Site : EntranceOrSitePerformance.Entrance;
            var ids = (setting.LevelID ?? "").Split(',').Select(x => x.Trim()).Where(x => x != "").Select(long.Parse).ToList();
            if (ids.Count == 0 || ids.Contains(-1))
            {
                var branchIds = branchService.GetBranchesByCompanyId(company.ID).Select(b => b.ID).ToList();
                ids = cat == EntranceOrSitePerformance.Site ? branchIds : ffCameraService.GetAllCameraByBranchIDList(branchIds).Select(c => c.ID).ToList();
            }
            var to = now.Date.AddDays(-1);
            var from = setting.Frequency == 1 ? to.AddDays(-6) : setting.Frequency == 3 ? to.AddMonths(-1).AddDays(1) : to;
            return new ExportInfo
            {
                id = ids,
                cat = cat,
                period = setting.Period,
                frequency = setting.Frequency,
                exportType = setting.exportFormatType,
                fromdatetime = from,
                todatetime = to,
                fromtime = from,
                totime = to.AddDays(1).AddMinutes(-1),
                fromdate = from.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                todate = to.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                dateformat = setting.DateFormat.IsNullOrEmpty() ? "yyyy-MM-dd" : setting.DateFormat,
                timeformat = setting.TimeFormat.IsNullOrEmpty() ? "HH:mm" : setting.TimeFormat,
                isFileCustomised = "0",
                AutoExportID = setting.ID
            };
        }

        private static void UploadToFtp(AutoExportSettings setting, List<string> files, string testSendTo)
        {
            using (var client = new FtpClient(setting.FTPHost, setting.FTPPort, setting.FTPUserName, setting.FTPPassword))
            {
                FtpEncryptionMode encryption;
                client.EncryptionMode = Enum.TryParse(setting.encryptionMode, out encryption) ? encryption : FtpEncryptionMode.None;
                FtpDataConnectionType connectionType;
                if (Enum.TryParse(setting.dataConnectionType, out connectionType))
                    client.DataConnectionType = connectionType;
                client.Connect();
                var directory = (testSendTo ?? setting.FTPDirectory ?? "").TrimEnd('/');
                foreach (var file in files)
                    client.UploadFile(file, directory + "/" + Path.GetFileName(file), FtpRemoteExists.Overwrite, true);
            }
        }

        /// <summary>
        /// Export rows of the trend's last-year and this-year rows, after those already in seed.
        /// </summary>
        private List<ExportedData> Collate<T>(List<DataModel> seed, List<T> lastYear, List<T> thisYear) where T : DataModel
        {
            return seed.Concat(lastYear ?? new List<T>()).Concat(thisYear ?? new List<T>()).Select(ExportedData.CreateNew).ToList();
        }

        /// <summary>
        /// Empty daily rows for every site and period start (week or month) that the export rows
        /// lack, so a recalculated trend shows the gap.
        /// </summary>
        private List<BranchSummaryDailyReportViewModel> InitializeBranchWeeklyData(List<long> ids, List<ExportedData> data, List<DateTime> DateTimeList)
        {
            var branches = branchService.GetBranches(ids).ToDictionary(x => x.ID, x => x);
            var missing = new List<BranchSummaryDailyReportViewModel>();
            foreach (var branchId in ids.Where(branches.ContainsKey))
            {
                var existDates = data.Where(x => x.BranchId == branchId).Select(x => x.ValueDateTime.Date).ToList();
                foreach (var date in DateTimeList.Where(d => !existDates.Contains(d.Date)))
                    missing.Add(new BranchSummaryDailyReportViewModel { ValueDateTime = date, Date = Utility.ConvertToTimestamp(date), BranchId = branchId, BranchName = branches[branchId].BranchName, BranchCode = branches[branchId].BranchCode });
            }
            return missing;
        }

        /// <summary>
        /// The daily form of InitializeBranchData: an empty row for each site and day without data.
        /// </summary>
        private List<BranchSummaryDailyReportViewModel> InitializeBranchData(List<long> ids, List<BranchSummaryDailyReportViewModel> data, List<DateTime> DateTimeList)
        {
            var branches = branchService.GetBranches(ids).ToDictionary(x => x.ID, x => x);
            foreach (var branchId in ids.Where(branches.ContainsKey))
            {
                var existDates = data.Where(x => x.BranchId == branchId).Select(x => x.ValueDateTime).ToList();
                foreach (var date in DateTimeList.Where(d => !existDates.Contains(d)))
                    data.Add(new BranchSummaryDailyReportViewModel { ValueDateTime = date, BranchId = branchId, BranchName = branches[branchId].BranchName, BranchCode = branches[branchId].BranchCode });
            }
            return data;
        }
    }
}
