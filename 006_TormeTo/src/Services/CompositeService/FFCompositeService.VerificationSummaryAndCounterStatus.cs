using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using CsvHelper;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    /// <summary>
    /// Members of IFFCompositeService that no other piece holds, written from their callers and
    /// the pieces beside them.
    /// </summary>
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Builds a verification study report over the given video schedules: overall accuracy is
        /// one minus the summed system/manual difference over the summed manual count.
        /// </summary>
        public Status CreateVerificationSummaryReport(VerificationReportViewModel data, out long reportId)
        {
            reportId = 0;
            var ids = (data.VideoIds ?? new long[0]).ToList();
            var videos = ffVideoScheduleService.GetVideoScheduleList(w => ids.Contains(w.ID)).ToList();
            if (videos.Count == 0)
                return Status.INVALID_INPUT;

            FFCamera camera = ffCameraService.GetCameraById(videos.First().FFCameraId);
            if (camera == null)
                return Status.COUNTER_NOT_FOUND;

            int totalMIn = videos.Sum(v => v.ManualCountIn);
            int totalMOut = videos.Sum(v => v.ManualCountOut);
            int totalDiffIn = videos.Sum(v => Math.Abs(v.SystemCountIn - v.ManualCountIn));
            int totalDiffOut = videos.Sum(v => Math.Abs(v.SystemCountOut - v.ManualCountOut));
            decimal aIn = totalMIn == 0 ? 0 : (1 - ((decimal)totalDiffIn / totalMIn)) * 100;
            decimal aOut = totalMOut == 0 ? 0 : (1 - ((decimal)totalDiffOut / totalMOut)) * 100;

            string summary = !String.IsNullOrEmpty(data.Remark) ? data.Remark :
                "Regarding the new installation of the footfall counter at the (" + camera.CompanySerial + ")" + camera.CameraName + " store, we’ve performed a verification study. " +
                "The system has achieved an overall accuracy of " + aIn.ToString("0.##") + "% with a sample size of " + totalMIn + " persons coming in; accuracy of "
                + aOut.ToString("0.##") + "% with a sample size of " + totalMOut + " persons going out. Therefore, we are happy to assure that the count figures are accurate.\n";

            reportId = SaveReport(camera.ID.ToString(), videos.Count.ToString(),
                aIn.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture), aOut.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture),
                totalMIn.ToString(), totalMOut.ToString(), videos.Select(v => v.ID.ToString()).ToList(), data.VerifyBy, summary, camera.CompanyCode,
                data.ReportType.ReturnReportTypeInt(), data.DataCriteria.ReturnDataCriteriaInt(), data.VerifyBy, Utility.GetServerTimestamp(0), data.AdditionalComment);

            return reportId == 0 ? Status.INTERNAL_SERVER_ERROR : Status.OK;
        }

        /// <summary>
        /// Summary-backend form: the videos are the camera's schedules named in data.Filenames
        /// ('|' separated), and the report keeps data.Key.
        /// </summary>
        public Status CreateVerificationSummaryReportSB(VerificationReport data)
        {
            FFCamera camera = ffCameraService.GetCameraById(data.CameraId);
            if (camera == null)
                return Status.COUNTER_NOT_FOUND;

            var names = (data.Filenames ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            var videos = ffVideoScheduleService.GetVideoScheduleList(w => w.FFCameraId == camera.ID && names.Contains(w.FileName)).ToList();
            if (videos.Count == 0)
                return Status.INVALID_INPUT;

            int totalMIn = videos.Sum(v => v.ManualCountIn);
            int totalMOut = videos.Sum(v => v.ManualCountOut);
            int totalDiffIn = videos.Sum(v => Math.Abs(v.SystemCountIn - v.ManualCountIn));
            int totalDiffOut = videos.Sum(v => Math.Abs(v.SystemCountOut - v.ManualCountOut));
            decimal aIn = totalMIn == 0 ? 0 : (1 - ((decimal)totalDiffIn / totalMIn)) * 100;
            decimal aOut = totalMOut == 0 ? 0 : (1 - ((decimal)totalDiffOut / totalMOut)) * 100;

            long id = SaveReportSB(camera, videos.Count.ToString(),
                aIn.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture), aOut.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture),
                totalMIn.ToString(), totalMOut.ToString(), videos.Select(v => v.ID.ToString()).ToList(), data.VerifiedBy, "", camera.CompanyCode,
                data.ReportType, data.ReportDataType, data.VerifiedBy, data.Key, data.AdditionalComment);

            return id == 0 ? Status.INTERNAL_SERVER_ERROR : Status.OK;
        }

        /// <summary>
        /// Renders the verification study report page of the report to path (".pdf" added when
        /// missing).
        /// </summary>
        public Status GeneratePDFSB(long reportId, string path)
        {
            var report = ffVideoStudyReportService.VerifyStudyReport(reportId);
            if (report == null)
                return Status.INVALID_INPUT;

            string pdfPath = path.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? path : path + ".pdf";
            string url = ConfigurationManager.AppSettings["TormeToURLPDF"] + "FensaTix/VerifyStudyReport?VerifyStudyReportId=" + reportId + "&sendReport=0";

            return Utility.createPDF(url, report.CompanyCode, pdfPath, false) ? Status.OK : Status.INTERNAL_SERVER_ERROR;
        }

        public bool GetCounterTunedStatus(string serial, CounterHealthCheck counterHealthCheck = null, List<CounterHealthCheck> counterHealthCheckList = null)
        {
            // Health checks already loaded are used without a further query.
            var chc = counterHealthCheck ?? (counterHealthCheckList != null
                ? counterHealthCheckList.Find(f => f.Serial == serial)
                : counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == serial));
            if (chc == null)
                return false;

            var tunedStatus = chc.CounterParamStatus.GetTunedStatus();
            return tunedStatus != null && tunedStatus.Status == "Uploaded";
        }

        /// <summary>
        /// Hourly in and out per area of the branch. A line counts for its area on its in-line
        /// setting; line 1 counts as it is, other lines the other way round.
        /// </summary>
        public List<AreaConfigurationHourlyReportViewModel> FilterAreaHourlyData(List<FFCameraHourlyValue> cameraHourlyData, long branch)
        {
            var configs = areaConfigService.GetMany(w => w.IsDeleted == false && w.IsInLine && w.Area.BranchId == branch && w.CameraLineSetting.IsDeleted == false)
                .Select(s => new { s.AreaId, AreaName = s.Area.Name, s.CameraLineSetting.CameraId, s.CameraLineSetting.LineNumber })
                .ToList();

            return configs
                .SelectMany(c => cameraHourlyData.Where(w => w.CameraId == c.CameraId).Select(h => new
                {
                    c.AreaId,
                    c.AreaName,
                    h.ValueDateTime,
                    ValueIn = c.LineNumber == 1 ? h.ValueIn : h.ValueOut,
                    ValueOut = c.LineNumber == 1 ? h.ValueOut : h.ValueIn
                }))
                .GroupBy(g => new { g.AreaId, g.AreaName, g.ValueDateTime })
                .Select(s => new AreaConfigurationHourlyReportViewModel
                {
                    AreaId = s.Key.AreaId,
                    AreaName = s.Key.AreaName,
                    ValueDateTime = s.Key.ValueDateTime,
                    Hour = s.Key.ValueDateTime.Hour,
                    ValueIn = s.Sum(x => x.ValueIn),
                    ValueOut = s.Sum(x => x.ValueOut)
                })
                .ToList();
        }

        /// <summary>
        /// Counters whose firmware was updated to firmwareVersion on the selected day.
        /// </summary>
        public List<long> GetCameraFirmwareAnalyticsCameraList(DateTime selectedDate, string firmwareVersion)
        {
            DateTime dayStart = selectedDate.Date;
            DateTime dayEnd = dayStart.AddDays(1);
            return ffCameraService.GetCameras(w => w.UpdatedDateTime >= dayStart && w.UpdatedDateTime < dayEnd && w.CameraFirmwareVersion == firmwareVersion)
                .Select(s => s.ID).ToList();
        }

        /// <summary>
        /// Average daily ValueIn of each counter over the 14 days before and the 14 days from the
        /// selected day.
        /// </summary>
        public List<FirmwareUpgradeAnalysisReportViewModel> GetCameraFirmwareAnalyticsReport(List<long> cameraIDs, DateTime selectedDate)
        {
            long selected = selectedDate.Date.ConvertToTimestamp();
            var daily = ffReportSummaryDailyRepository.GetCountingLite(cameraIDs, selectedDate.Date.AddDays(-14).ConvertToTimestamp(), selectedDate.Date.AddDays(14).ConvertToTimestamp());
            var cameras = ffCameraService.GetCameras(w => cameraIDs.Contains(w.ID)).ToList();

            return cameras.Select(c =>
            {
                var before = daily.Where(w => w.CameraId == c.ID && w.Date < selected).ToList();
                var after = daily.Where(w => w.CameraId == c.ID && w.Date >= selected).ToList();
                double beforeAvg = before.Count == 0 ? 0 : before.Average(a => a.ValueIn);
                double afterAvg = after.Count == 0 ? 0 : after.Average(a => a.ValueIn);
                return new FirmwareUpgradeAnalysisReportViewModel
                {
                    BranchName = c.BranchName,
                    CounterName = c.CameraName,
                    CounterSerial = c.Serial,
                    Serial = c.Serial,
                    CurrentVersion = c.CameraFirmwareVersion,
                    BeforeUpgrade = beforeAvg,
                    AfterUpgrade = afterAvg,
                    Difference = afterAvg - beforeAvg,
                    ValueIn = before.Sum(a => a.ValueIn) + after.Sum(a => a.ValueIn)
                };
            }).ToList();
        }

        /// <summary>
        /// Daily ValueIn of each counter over the 14 days either side of the selected day.
        /// </summary>
        public List<FirmwareUpgradeAnalysisGraphViewModel> GetCameraFirmwareAnalyticsGraph(List<long> cameraIDs, DateTime selectedDate)
        {
            var daily = ffReportSummaryDailyRepository.GetCountingLite(cameraIDs, selectedDate.Date.AddDays(-14).ConvertToTimestamp(), selectedDate.Date.AddDays(14).ConvertToTimestamp());
            var cameras = ffCameraService.GetCameras(w => cameraIDs.Contains(w.ID)).ToList();

            return cameras.Select(c =>
            {
                var values = daily.Where(w => w.CameraId == c.ID).OrderBy(o => o.Date).ToList();
                return new FirmwareUpgradeAnalysisGraphViewModel
                {
                    ID = c.ID,
                    CounterSerial = c.Serial,
                    CounterName = c.CameraName,
                    BranchCounterName = c.BranchName + " - " + c.CameraName,
                    VisitorTotal = values.Sum(s => s.ValueIn),
                    ValueInArray = values.Select(s => s.ValueIn).ToList(),
                    DateTimeArray = values.Select(s => Utility.ConvertToDateTime(s.Date)).ToList()
                };
            }).ToList();
        }

        /// <summary>
        /// One entry per day from StartDate to EndDate; a day found in Existing (by Date) is kept,
        /// a missing one is added empty.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> InitializeBranchDailyBetweenDate(DateTime StartDate, DateTime EndDate, List<BranchSummaryDailyReportViewModel> Existing = null)
        {
            var result = new List<BranchSummaryDailyReportViewModel>();
            for (DateTime day = StartDate.Date; day <= EndDate.Date; day = day.AddDays(1))
            {
                long date = Utility.ConvertToTimestamp(day);
                var found = Existing?.Find(f => f.Date == date);
                result.Add(found ?? new BranchSummaryDailyReportViewModel { Date = date, ValueDateTime = day });
            }
            return result;
        }

        public List<AccuracyAuditViewModel> ViewSchedule(string companyCode)
        {
            return ffVideoScheduleService.ViewSchedule(companyCode);
        }

        public SidePanelVM GetSidePanelData(long userId)
        {
            return new SidePanelVM
            {
                Dashboard = ffDashboardService.GetFFDashboardbyUserId(userId).OrderBy(o => o.SortOrder).ToList(),
                RecentView = ffRecentViewService.GetMany(w => w.UserId == userId).OrderByDescending(o => o.LastView).ToList()
            };
        }

        public List<FFRecentView> GetRecentView(string username)
        {
            var user = userService.GetUser(username);
            if (user == null)
                return new List<FFRecentView>();
            return ffRecentViewService.GetMany(w => w.UserId == user.ID).OrderByDescending(o => o.LastView).ToList();
        }

        public List<FFDashboard> GetDashboardByUser(string username)
        {
            var user = userService.GetUser(username);
            if (user == null)
                return new List<FFDashboard>();
            return ffDashboardService.GetFFDashboardbyUserId(user.ID).OrderBy(o => o.SortOrder).ToList();
        }

        /// <summary>
        /// True when the counter of that branch has an hourly value for the hour of counterDateTime.
        /// </summary>
        public bool HasCountingDataNow(long cameraId, long branchId, DateTime counterDateTime)
        {
            DateTime hour = new DateTime(counterDateTime.Year, counterDateTime.Month, counterDateTime.Day, counterDateTime.Hour, 0, 0);
            return ffCameraHourlyValueService.GetMany(w => w.CameraId == cameraId && w.Camera.BranchId == branchId && w.ValueDateTime == hour).Any();
        }

        /// <summary>
        /// True when the counter of that branch has a Wi-Fi value for the hour of counterDateTime.
        /// </summary>
        public bool HasWifiDataNow(long cameraId, long branchId, DateTime counterDateTime)
        {
            DateTime hour = new DateTime(counterDateTime.Year, counterDateTime.Month, counterDateTime.Day, counterDateTime.Hour, 0, 0);
            DateTime next = hour.AddHours(1);
            return ffCameraWifiValueService.GetCameraWifiValues(w => w.CameraId == cameraId && w.Camera.BranchId == branchId && w.ValueDateTime >= hour && w.ValueDateTime < next).Any();
        }

        /// <summary>
        /// Sets the first allocation time of counters that have an allocation but no first
        /// allocation to their allocation time; runs at most three times per control panel.
        /// Returns the number of counters patched.
        /// </summary>
        public int PatchDalvitorCountersFirstAllocation()
        {
            if (miscellaneousService.GetDalvitorCounterFirstAllocationPatchStatus().RunCount >= 3)
                return 0;

            DateTime unset = new DateTime(2000, 1, 1);
            var cameras = ffCameraService.GetCameras(w => w.AllocationDateTime > unset && w.CounterFirstAllocationDateTime < unset).ToList();
            cameras.ForEach(c => c.CounterFirstAllocationDateTime = c.AllocationDateTime);
            ffCameraService.UpdateCameraList(cameras);
            miscellaneousService.UpdateDalvitorCounterFirstAllocationPatchStatusResponse();
            return cameras.Count;
        }

        /// <summary>
        /// Writes the rows GenerateExportData gives to a CSV file in the generated-file folder and
        /// returns its path.
        /// </summary>
        public string GenerateExportFile(int dataLevel, string infoJson, string comCode = "")
        {
            var rows = GenerateExportData(dataLevel, infoJson, comCode).Data as List<ExportedData> ?? new List<ExportedData>();
            string folder = Utility.RCCPGeneratedFilePath;
            Utility.CreateMultipleDirectoryIfNotExists(folder);
            string file = folder + "Export_" + (comCode ?? "") + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".csv";
            using (var writer = new StreamWriter(file))
            using (var csv = new CsvWriter(writer))
            {
                csv.WriteRecords(rows);
            }
            return file;
        }

        /// <summary>
        /// The SMTP server of the company: its own when it uses one, else the application's.
        /// </summary>
        public MailServerViewModel setMailSettings(string comCode = "")
        {
            var company = companyService.GetCompany(comCode != "" ? comCode : MyHelper.CompanyCode);
            CompanySetting setting = company == null ? null : companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);
            if (setting != null && setting.SMTPUse)
                return new MailServerViewModel(setting);

            return new MailServerViewModel
            {
                SMTPUseSSL = setting != null ? setting.SMTPUseSSL : default(SSLType),
                SMTPFrom = MailAddress,
                SMTPUsername = MailAddress,
                SMTPPassword = MailPassword,
                SMTPRequiredAuthentication = true,
                SMTPPort = Convert.ToInt16(MailPort),
                SMTPServer = MailServer
            };
        }

        /// <summary>
        /// Whether the counter's company has opted out of updates.
        /// </summary>
        public bool getOptOutUpdateBySerial(FFCamera camera)
        {
            var company = companyService.GetCompany(camera.CompanyCode);
            if (company == null)
                return false;
            var setting = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);
            return setting != null && setting.optOutUpdate;
        }

        /// <summary>
        /// Whether the counter has a verification study report.
        /// </summary>
        public bool getCounterVerifiedStatus(FFCamera camera)
        {
            return ffVerificationStudyReportService.GetVerificationStudyReports(w => w.FFCameraId == camera.ID).Any();
        }

        /// <summary>
        /// Marks a Brick Stream device as heard from now.
        /// </summary>
        public void updateBrickStreamDeviceStatus(FFCamera camera)
        {
            camera.LastHeartBeat = Utility.GetServerTimestamp(0);
            ffCameraService.UpdateCamera(camera);
        }

        public System.Net.HttpStatusCode defaultHealthCheck(long companyId, string email, string companycode, long userID)
        {
            var notifications = notificationModuleService.GetAll().ToList();
            var UserGroup = new Models.UserGroups
            {
                CompanyID = companyId,
                Name = "Default Notifications",
                Date_Changed = DateTime.Now
            };
            userGroupsService.CreateUserGroups(UserGroup);

            var modelEmail = new Models.userGroupsEmail
            {
                UserGroupID = UserGroup.ID,
                Email = email
            };

            var UserGroups = userGroupsService.GetMany(w => w.ID == UserGroup.ID).ToList();

            RegisterDefaultNotification model = new RegisterDefaultNotification
            {
                companyID = companyId,
                UserGroups = UserGroups,
                notificationCat = notifications.Select(s => s.ID).ToList(),
            };

            scheduledNotificationsService.InsertAllModules(model);
            userGroupsEmailService.CreateUserGroupsEmail(modelEmail);

            return System.Net.HttpStatusCode.OK;
        }

        /// <summary>The local day (yyyyMMdd) of a report line's campaign time.</summary>
        private int getDateTimeIntForReport(DateTime dateTime, int checkpointThreshold)
        {
            var local = Background.FlowFinderReportProcessor.getLocalCampaignTime(dateTime, checkpointThreshold);
            return local.Year * 10000 + local.Month * 100 + local.Day;
        }

        /// <summary>The local day (yyyyMMdd) of an in-progress day value's campaign time.</summary>
        private int getDateTimeIntForReportInProgress(DateTime dateTime, int checkpointThreshold)
        {
            return getDateTimeIntForReport(dateTime, checkpointThreshold);
        }
    }
}
