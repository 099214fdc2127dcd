/*
 * Builds view models for camera and branch health checks, works out financial-year date ranges,
 * and purges old verification videos and offline sim result files. Camera details join the newest
 * error-free heartbeat records with the camera's settings, and may switch SoftEther off in the
 * stored settings while doing so. Branch lists come from the branch repository, scoped to a fixed
 * demo set or to the current company and user's branch access. The financial-year method anchors
 * on the company's configured date and first day of week, then steps whole years toward the given
 * date. Both cleanup methods log exceptions instead of throwing and return what they processed.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Collects up to 50 error-free heartbeats, newest first, from the day before
        /// cam.LastHeartBeat up to and including it. The newest one fills the detail message and
        /// all of them fill the history list. With no camera settings, only Camera and an empty
        /// HealthChecks list come back. With settings but no matching heartbeat, an empty detail
        /// message is attached.
        /// </summary>
        public HealthCheckVM GetCameraHealthCheckDetails(FFCamera cam)
        {
            HealthCheckVM result = new HealthCheckVM();
            DateTime curdatetime;
            curdatetime = DateTime.UtcNow.AddHours(-4);
            // Retrieve more than one day of heartbeats to ensure sufficient data
            var daysAgoTimestamp = cam.LastHeartBeat - 86400;
            result.Camera = cam;
            result.HealthChecks = new List<HealthCheckViewModel>();
            // Logic to get camaera health

            var healthChecks =
                peltaRaHealthChecksService.GetHealthChecks(hc => hc.Timestamp > daysAgoTimestamp && hc.Timestamp <= cam.LastHeartBeat && hc.Serial == cam.Serial && hc.ErrorType == 0).OrderByDescending(hc => hc.Timestamp).Take(50).ToList();

            // Settings are looked up by company code, branch code and camera name, not by camera
            // ID. A null here skips both the detail message and the history.
            result.CameraSettings = GetCameraSettingPi(cam.CompanyCode, cam.BranchCode, cam.CameraName);
            if (result.CameraSettings != null)
            {
                HealthCheckDetailMessage healthCheckDetailMessage = new HealthCheckDetailMessage();
                // The query already keeps only ErrorType 0 and sorts by Timestamp descending, so
                // this is simply the newest heartbeat in the window.
                var hc = healthChecks.FirstOrDefault(x => x.ErrorType == 0);
                if (hc != null)
                {
                    healthCheckDetailMessage.NTP =
                        hc.NTP ? "Available" : "Not available";
                    healthCheckDetailMessage.Timezone =
                        result.CameraSettings.TimeZone != null ? result.CameraSettings.TimeZone.Replace("tmz", "UTC") : "No information available";
                    healthCheckDetailMessage.InternalIP =
                        hc.InternalIP != null ? hc.InternalIP : "No information available";
                    healthCheckDetailMessage.Gateway =
                        hc.Gateway != null ? hc.Gateway : "No information available";
                    healthCheckDetailMessage.SoftetherIP =
                        hc.SoftetherIP != null ? hc.SoftetherIP : "No information available";
                    // DHCP mode is only reported when an internal IP exists, otherwise it stays
                    // null rather than showing the placeholder text.
                    healthCheckDetailMessage.DHCP = hc.InternalIP != null ? hc.DHCP ? "DHCP" : "Static" : null;
                    healthCheckDetailMessage.Softether =
                        hc.Softether != null ? hc.Softether : "No information available";
                    if (hc.Softether == "Connected" || hc.Softether == "Error")
                    {
                        // The cutoff is midnight of the server's local date, not the current time.
                        // With timestamps in seconds, a heartbeat two hours before midnight gives
                        // 7200 > 3600, so the SoftEther flag is saved as off.
                        // result.CameraSettings was read earlier, so SoftetherSwitch below still
                        // shows the value from before this write.
                        var todayTimeStamp = Utility.ConvertToTimestamp(DateTime.Today);
                        // IF the last heartbeat was 1 hour ago, turn off softether.
                        if (todayTimeStamp - cam.LastHeartBeat > 3600)
                        {
                            var camSetting = ffCameraSettingService.GetCameraSetting(w => w.CameraId == cam.ID);
                            camSetting.SoftEther = false;
                            ffCameraSettingService.UpdateCameraSetting(camSetting);
                            healthCheckDetailMessage.Softether =
                           hc.Softether != null ? hc.Softether : "No information available";
                        }
                    }
                    // A boot time containing "1970", the Unix epoch year, is shown as missing just
                    // like a null value.
                    healthCheckDetailMessage.LastBoot = hc.LastBoot != null ? hc.LastBoot.Contains("1970") ? "No information available" : hc.LastBoot : "No information available";
                    healthCheckDetailMessage.WifiData = hc.WifiData ? "Yes" : "No";
                    healthCheckDetailMessage.CountingData = hc.CountingData ? "Yes" : "No";
                    healthCheckDetailMessage.LastHeartBeat = hc.Timestamp == 0 ? "No information available" : Utility.ConvertToDateTime(hc.Timestamp).ToString("dd/MM/yy HH:mm");
                    // The expected next heartbeat is 2 hours after the last one when the HeartBeat
                    // setting is off, and 5 minutes after it when on. For example, a last
                    // heartbeat at 10:00 gives 12:00 or 10:05.
                    healthCheckDetailMessage.NextHeartBeat = hc.Timestamp == 0 ? "No information available" : result.CameraSettings.HeartBeat == false ?
                        Utility.ConvertToDateTime(hc.Timestamp).AddHours(2).ToString("dd/MM/yy HH:mm") : Utility.ConvertToDateTime(hc.Timestamp).AddMinutes(5).ToString("dd/MM/yy HH:mm");
                    healthCheckDetailMessage.Version = !String.IsNullOrEmpty(hc.Version) ? hc.Version : "No information available";
                    healthCheckDetailMessage.ExternalIP =
                        hc.ExternalIP != null ? hc.ExternalIP : "No information available";
                    healthCheckDetailMessage.SoftetherSwitch =
                        result.CameraSettings.SoftEther ? "On" : "Off";
                    healthCheckDetailMessage.AutoUpdateSwitch =
                        result.CameraSettings.AutoUpdate ? "On" : "Off";
                    // System Health History
                    foreach (var ch in healthChecks)
                    {
                        // Each heartbeat adds one history row. Its Message comes from the first
                        // failing check, in this order: counting program, memory, storage,
                        // counting data, wifi, voltage, temperature. A record passing them all
                        // keeps a null Message.
                        var healthCheckVm = new HealthCheckViewModel();
                        healthCheckVm.Timestamp = ch.Timestamp;
                        healthCheckVm.DateTime = ch.DateTime;
                        healthCheckVm.memory = ch.Memory;
                        if (!ch.Raspicam)
                        {
                            healthCheckVm.Message = "Failed: Counting program is not running.";
                        }
                        else if (ch.Memory != 0 && ch.Memory * 0.000128 < 10)
                        {
                            // Memory is scaled by 0.000128 and warned on below 10. For example,
                            // Memory 50000 gives 6.4, shown as "6MB". A zero value skips this
                            // check.
                            healthCheckVm.Message = " Warning: Low memory available: " + ((int)Math.Round(ch.Memory * 0.000128)).ToString() + "MB";
                        }
                        else if (ch.Storage != 0 && ch.Storage / 1000000 < 100)
                        {
                            // Storage divided by 1000000 below 100 warns. For example, 50000000
                            // gives 50 and "50MB". Zero skips the check.
                            healthCheckVm.Message = " Warning: Low storage available: " + (ch.Storage / 1000000).ToString() + "MB";
                        }
                        else if (!ch.CountingData)
                        {
                            healthCheckVm.Message = "Warning: No Counting Data.";
                        }
                        else if (!ch.WifiData)
                        {
                            healthCheckVm.Message = "Warning: No Wifi Data.";
                        }
                        else if (!string.IsNullOrEmpty(ch.VoltageStatus) && ch.VoltageStatus != "OK")
                        {
                            healthCheckVm.Message = "Warning: " + ch.VoltageStatus;
                        }
                        else if (!string.IsNullOrEmpty(ch.Temp))
                        {
                            // Temp is parsed with '.' as the decimal separator in every culture.
                            // Text that is not a number throws out of the whole method. Exactly 70
                            // does not warn.
                            double cameraTemp = double.Parse(ch.Temp, CultureInfo.InvariantCulture);
                            if (cameraTemp > 70)
                            {
                                healthCheckVm.Message = "Warning: Temperature above 70 degrees";
                            }
                        }
                        result.HealthChecks.Add(healthCheckVm);
                    }
                }
                // Attached whenever settings exist, even when no heartbeat was found and every
                // field is still unset.
                result.HealthCheckDetailMessage = healthCheckDetailMessage;
            }
            return result;
        }

        public List<BranchHealthCheckViewModel> GetBranchHealthChecks()
        {
            List<BranchHealthCheckViewModel> model = ffBranchRepository.getBranchHealthChecks();
            return model;
        }
        /// <summary>
        /// Only the "demo" value of companyCode is examined. Every other caller is scoped by the
        /// company and user held in MyHelper. The user's FFBranchAccess is mapped to UserAccessVM
        /// so the repository can limit the branches returned.
        /// </summary>
        public List<BranchHealthCheckViewModel> GetBranchHealthChecks(String companyCode)
        {
            if (companyCode == "demo")
            {
                // The demo account always sees the same four branch IDs, whatever its user access.
                var authorisedBranchIDDemo = new List<long>();
                authorisedBranchIDDemo.Add(29);
                authorisedBranchIDDemo.Add(37);
                authorisedBranchIDDemo.Add(32);
                authorisedBranchIDDemo.Add(31);
                var demo_model = ffBranchRepository.getBranchHealthChecks(authorisedBranchIDDemo);
                return demo_model;
            }

            var cpny = companyService.GetCompany(MyHelper.CompanyCode);
            var usr = userService.GetUser(MyHelper.UserName);
            var usrVm = AutoMapper.Mapper.Map<UserAccessVM>(usr.FFBranchAccess);
            var model = ffBranchRepository.getBranchHealthChecks(cpny.ID, usrVm);
            return model;
        }

        /// <summary>
        /// Makes one health-check service call per camera, matching on camera name and branch name
        /// rather than IDs. Cameras with no records still get an entry with an empty list.
        /// </summary>
        public List<BranchCameraHealthCheckViewModel> GetBranchCamerasHC(long? branchId, string branchCode)
        {
            List<BranchCameraHealthCheckViewModel> result = new List<BranchCameraHealthCheckViewModel>();
            var cameras = ffCameraService.GetAllCamerasByBranchIdAndBranchCode(branchId, branchCode);

            foreach (var c in cameras)
            {
                var cam = new BranchCameraHealthCheckViewModel();
                cam.CameraId = c.ID;
                cam.CameraName = c.CameraName;
                cam.HealthCheck = peltaRaHealthChecksService.GetHealthCheckByNameAndBranch(c.CameraName, c.BranchName).ToList();
                result.Add(cam);
            }
            return result;
        }

        /// <summary>
        /// LastYear and ThisYear are first built from the configured financial date. LastYear runs
        /// from that date to Utility.GetFinancialYearEndDate of it, and ThisYear is the year that
        /// follows. If passedDateTime falls inside that ThisYear, the pair is returned unchanged.
        /// Otherwise one of the branches below shifts both ranges by whole years toward
        /// passedDateTime.
        /// </summary>
        public FinancialYearVM GetFinancialWeekList(DateTime passedDateTime, CompanySetting companySetting)
        {
            FinancialYearVM result = new FinancialYearVM();

            string[] financialDates = { "1", "1" };
            var firstDayOfweek = DayOfWeek.Sunday;
            if (companySetting.FinancialWeekDate != null) financialDates = new[] { companySetting.FinancialWeekDate };
            // Only "Sunday", "Saturday" and "Friday" are recognised. Any other value, null
            // included, means Monday.
            firstDayOfweek = companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : (companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : (companySetting.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday : DayOfWeek.Monday));
            DateTime currentDateTime = passedDateTime;
            DateTime nextYearFinancialStartDate = new DateTime();
            DateTime nextYearFinancialEndDate = new DateTime();
            DateTime financialStartDate = new DateTime();
            DateTime financialEndDate = new DateTime(1);

            DateTime origFinancialDate;

            // "dateFirst" means day/month/year, and anything else means month/day/year. ParseExact
            // throws when FinancialWeekDate is null or does not match that exact pattern.
            if (companySetting.DateFormat == "dateFirst")
                origFinancialDate = DateTime.ParseExact(companySetting.FinancialWeekDate, "dd/MM/yyyy",
                                    CultureInfo.InvariantCulture);
            else
                origFinancialDate = DateTime.ParseExact(companySetting.FinancialWeekDate, "MM/dd/yyyy",
                                    CultureInfo.InvariantCulture);


            // Calculate this year financial end date.
            DateTime thisYearFinancialEndDate = Utility.GetFinancialYearEndDate(origFinancialDate, firstDayOfweek);
            // The year after the configured one starts the day after its end, and its own end
            // comes from the same helper.
            nextYearFinancialStartDate = thisYearFinancialEndDate.AddDays(1);
            nextYearFinancialEndDate = Utility.GetFinancialYearEndDate(nextYearFinancialStartDate, firstDayOfweek);

            // Calculate previous year finanial date
            financialStartDate = origFinancialDate;
            financialEndDate = thisYearFinancialEndDate;

            FinancialStartEnd lastYearFinancial = new FinancialStartEnd();
            lastYearFinancial.FinancialStartDate = financialStartDate;
            lastYearFinancial.FinancialEndDate = financialEndDate;
            FinancialStartEnd thisYearFinancial = new FinancialStartEnd();
            thisYearFinancial.FinancialStartDate = nextYearFinancialStartDate;
            thisYearFinancial.FinancialEndDate = nextYearFinancialEndDate;

            result.LastYear = lastYearFinancial;
            result.ThisYear = thisYearFinancial;

            // check if current date falls at the next financial year and go back one year if it does.
            if (passedDateTime >= result.ThisYear.FinancialStartDate && passedDateTime <= result.ThisYear.FinancialEndDate)
            {
                return result;
            }
            else
            {
                double totalYearsPassed = 0;
                // check if it's earlier than current financial
                if (passedDateTime < nextYearFinancialStartDate)
                {
                    // The loop runs totalYearsPassed rounded up times, each pass stepping one year
                    // back. For example, a 400-day gap gives 1.095, so two passes. After each
                    // pass, result2 is the day before the previous start, and the temp value is
                    // the start twelve months earlier, moved to the nearest firstDayOfweek within
                    // three days.
                    totalYearsPassed = Convert.ToDouble(Convert.ToDecimal((nextYearFinancialStartDate - passedDateTime).TotalDays) / 365.25m);
                    DateTime finStartDate = new DateTime();
                    DateTime finEndDate = new DateTime();
                    DateTime nextYearFinancialEndDateTemp = nextYearFinancialStartDate;
                    DateTime result2 = new DateTime();
                    for (double i = 0; i < totalYearsPassed; i++)
                    {
                        result2 = nextYearFinancialEndDateTemp.AddDays(-1);
                        nextYearFinancialEndDateTemp = result2.AddMonths(-12).AddDays(1);
                        // Sunday is counted as 0 for the date but as 7 for the target day. When
                        // the shift is 4 or more days, the date is moved a week the other way.
                        var p1 = (int)(((int)nextYearFinancialEndDateTemp.DayOfWeek == 0) ? DayOfWeek.Sunday : nextYearFinancialEndDateTemp.DayOfWeek);
                        var p2 = (int)(((int)firstDayOfweek == 0) ? (DayOfWeek)7 : firstDayOfweek);
                        var daydiff = p2 - p1;
                        nextYearFinancialEndDateTemp = nextYearFinancialEndDateTemp.AddDays(daydiff);
                        if (daydiff <= -4) nextYearFinancialEndDateTemp = nextYearFinancialEndDateTemp.AddDays(7);
                        if (daydiff >= 4)
                        {
                            nextYearFinancialEndDateTemp = nextYearFinancialEndDateTemp.AddDays(-7);
                        }
                    }

                    // Once the loop stops, the temp value is the start of the year returned as
                    // ThisYear, ending at result2. LastYear ends the day before that start and
                    // begins twelve months earlier, moved to firstDayOfweek by the same
                    // nearest-day rule.
                    nextYearFinancialEndDate = nextYearFinancialEndDateTemp.AddDays(-1);
                    DateTime startOfThisFiscalYear = nextYearFinancialEndDate.AddMonths(-12).AddDays(1);
                    var p1start = (int)(((int)startOfThisFiscalYear.DayOfWeek == 0) ? DayOfWeek.Sunday : startOfThisFiscalYear.DayOfWeek);
                    var p2start = (int)(((int)firstDayOfweek == 0) ? (DayOfWeek)7 : firstDayOfweek);
                    var daydiffstart = p2start - p1start;
                    startOfThisFiscalYear = startOfThisFiscalYear.AddDays(daydiffstart);
                    if (daydiffstart <= -4) startOfThisFiscalYear = startOfThisFiscalYear.AddDays(7);
                    if (daydiffstart >= 4)
                    {
                        startOfThisFiscalYear = startOfThisFiscalYear.AddDays(-7);
                    }

                    lastYearFinancial.FinancialStartDate = startOfThisFiscalYear;
                    lastYearFinancial.FinancialEndDate = nextYearFinancialEndDate;
                    thisYearFinancial.FinancialStartDate = nextYearFinancialEndDateTemp;
                    thisYearFinancial.FinancialEndDate = result2;
                    result.LastYear = lastYearFinancial;
                    result.ThisYear = thisYearFinancial;
                    return result;
                }
                else
                {
                    if (passedDateTime > nextYearFinancialEndDate)
                    {
                        // Going forward, the loop only advances from its second pass on, and runs
                        // until the year reached ends on or after the date. finEndDate becomes
                        // this year's start and temp becomes its end.
                        totalYearsPassed = Convert.ToDouble(Convert.ToDecimal((passedDateTime - nextYearFinancialStartDate).TotalDays) / 365.25m);
                        DateTime nextYearFinancialEndDateTemp = new DateTime();
                        DateTime finStartDate = new DateTime();
                        // The search starts with the year right after nextYearFinancialEndDate.
                        // temp is always that year's end as computed by
                        // Utility.GetFinancialYearEndDate.
                        DateTime finEndDate = nextYearFinancialEndDate.AddDays(1);
                        DateTime temp = Utility.GetFinancialYearEndDate(finEndDate, firstDayOfweek);

                        for (double i = 0; passedDateTime > temp; i++)
                        {
                            if (i > 0)
                            {
                                finEndDate = temp.AddDays(1);
                                temp = Utility.GetFinancialYearEndDate(finEndDate, firstDayOfweek);
                            }
                        }

                        nextYearFinancialEndDate = finEndDate.AddDays(-1);
                        finStartDate = nextYearFinancialEndDate.AddMonths(-12);

                        // Sunday counts as 0 here. Only a backward shift of four or more days is
                        // turned into a forward one. For example, a Monday target on a Saturday
                        // gives -5 + 7, which moves two days forward. A forward shift such as +4
                        // is kept as it is.
                        int diff = (int)firstDayOfweek - (int)finStartDate.DayOfWeek;
                        finStartDate = finStartDate.AddDays(diff);
                        if ((diff * -1) >= 4)
                        {
                            finStartDate = finStartDate.AddDays(7);
                        }

                        lastYearFinancial.FinancialStartDate = finStartDate;
                        lastYearFinancial.FinancialEndDate = nextYearFinancialEndDate;
                        thisYearFinancial.FinancialStartDate = finEndDate;
                        thisYearFinancial.FinancialEndDate = temp;
                        result.LastYear = lastYearFinancial;
                        result.ThisYear = thisYearFinancial;
                        return result;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Works out the week of passedDateTime under the first-four-day-week rule with dow as the
        /// first day, then finds the same-numbered week one year earlier.
        /// </summary>
        public LastYearThisWeek GetLastYearThisWeekDateRange(DateTime passedDateTime, DayOfWeek dow)
        {
            Calendar cal = CultureInfo.CurrentCulture.Calendar;

            int finWeek = cal.GetWeekOfYear(passedDateTime, CalendarWeekRule.FirstFourDayWeek, dow);

            DateTime prevYear = new DateTime(passedDateTime.Year - 1, 1, 1);
            int diff = 4 - (int)prevYear.DayOfWeek;
            DateTime firstFinWeek = prevYear.AddDays(diff);
            int despWeek = cal.GetWeekOfYear(firstFinWeek, CalendarWeekRule.FirstFourDayWeek, dow);
            int addDays = finWeek;
            if (despWeek <= 1) addDays--;

            // firstFinWeek is always a Thursday, the one in the Sunday-to-Saturday week containing
            // 1 January of the previous year, so adding whole weeks keeps a Thursday. The returned
            // start is three days earlier, a Monday, whatever dow is, and the end is the following
            // Sunday. For example, week 10 with despWeek 1 starts the Monday before the Thursday
            // nine weeks after firstFinWeek.
            DateTime finWeekStartDate = firstFinWeek.AddDays(addDays * 7);
            DateTime lastYrFinWeekStartDate = finWeekStartDate.AddDays(-3);
            DateTime lastYrFinWeekEndDate = lastYrFinWeekStartDate.AddDays(6);

            LastYearThisWeek result = new LastYearThisWeek();
            result.start = lastYrFinWeekStartDate;
            result.end = lastYrFinWeekEndDate;
            return result;
        }

        /// <summary>
        /// Picks video schedules older than the threshold in UTC, with Status 3 and a file name.
        /// When checkOnly is true nothing is deleted, FileList stays empty, and IsSuccessful is
        /// still set. On an exception the log gets the serialised schedule list, IsSuccessful is
        /// left unset, and FileList holds only the names handled before the failure.
        /// </summary>
        public ClearVerifiedOnlyVerificationVideoResponse ClearVerifiedOnlyVerificationVideo(int monthThreshold, bool checkOnly)
        {
            ClearVerifiedOnlyVerificationVideoResponse result = new ClearVerifiedOnlyVerificationVideoResponse();
            result.FileList=new List<string>();
            var videoScheduleList = new List<FFVideoSchedule>();
            try
            {
                // if threshold set is less than 3 month defaults to 3 months
                monthThreshold = monthThreshold < 3 ? 3 : monthThreshold;
                DateTime EarlierThanDateTime = DateTime.UtcNow.AddMonths(-monthThreshold);
                // Any threshold below 3 months has already been raised to 3, so asking for 1 month
                // removes only items older than 3 months.
                videoScheduleList = ffVideoScheduleService.GetVideoScheduleList(w => w.ScheduleDateTime < EarlierThanDateTime && w.Status==3 && !string.IsNullOrEmpty(w.FileName)).ToList();
                var videoScheduleIDList = videoScheduleList.Select(s => s.ID).ToList();
                List<FFVerificationStudyReportVideo> verificationStudyReportVideoList = ffVideoStudyReportVideoService.GetVerificationStudyReportVideos(w => videoScheduleIDList.Contains(w.FFVideoScheduleId)).ToList();
                var root = Utility.Root();
                if (checkOnly == false)
                {
                    foreach (var schedule in videoScheduleList)
                    {
                        // Find returns null when a schedule has no study report video. The report,
                        // which points at the schedule through FFVideoScheduleId, is removed
                        // before the schedule itself.
                        FFVerificationStudyReportVideo studyReport = verificationStudyReportVideoList.Find(f => f.FFVideoScheduleId == schedule.ID);

                        if (!studyReport.IsNull())
                        {
                            ffVideoStudyReportVideoService.DeleteVerifyStudyReport(studyReport);
                        }

                        ffVideoScheduleService.DeleteVideoSchedule(schedule);

                        // Each schedule can leave four files under the Fensatix folder with the
                        // same base name: .mp4, .h264, .jpg and .txt. A missing file is passed
                        // over.
                        var videoFileLocation = root + "Fensatix\\" + schedule.FileName + ".mp4";
                        var rawVideoFileLocation = root + "Fensatix\\" + schedule.FileName + ".h264";
                        var imageFileLocation = root + "Fensatix\\" + schedule.FileName + ".jpg";
                        var imageSidecarFileLocation = root + "Fensatix\\" + schedule.FileName + ".txt";

                        Utility.DeleteFileIfExists(videoFileLocation);
                        Utility.DeleteFileIfExists(rawVideoFileLocation);
                        Utility.DeleteFileIfExists(imageFileLocation);
                        Utility.DeleteFileIfExists(imageSidecarFileLocation);
                        result.FileList.Add(schedule.FileName);
                    }
                    ffVideoScheduleService.DeleteVideoScheduleBulk(videoScheduleList);
                }

                result.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                Utility.WriteExceptionLog(ex, Utility.ConvertModelToString(videoScheduleList, false));
            }
            return result;
        }

        /// <summary>
        /// Returns the full path of every file or folder it deleted. Any exception is logged and
        /// stops the work, leaving the list holding whatever was deleted up to that point. The
        /// threshold has a floor of 3 months, as in the video cleanup.
        /// </summary>
        public List<string> CleanOfflineSimVerificationResultFolder(int monthThreshold)
        {
            List<string> result = new List<string>();
            List<string> fileList = new List<string>();
            List<OfflineSimSetting> tobeRemoved = new List<OfflineSimSetting>();


            try
            {
                monthThreshold = monthThreshold < 3 ? 3 : monthThreshold;
                int daysInMonth = (monthThreshold*30);
                DateTime EarlierThanDateTime = DateTime.UtcNow.AddMonths(-monthThreshold);
                List<OfflineSimSetting> simSettings = offlineSimSettingService.GetOfflineSimSettings(w => !string.IsNullOrEmpty(w.VerificationResultFileName)).ToList();
                // Only settings marked downloaded and last accessed at or before the cutoff have
                // their known file removed first.
                tobeRemoved = simSettings.Where(w => w.IsDownloaded && w.LastAccessedDate <= EarlierThanDateTime).ToList();
                var root = Utility.Root();
                var folderRoot = Utility.Root() + "OfflineSimVerificationResult\\";
                var dir = new DirectoryInfo(folderRoot);

                //delete known lat accessed file
                foreach (var sim in tobeRemoved)
                {
                    Utility.DeleteFileIfExists(folderRoot+sim.VerificationResultFileName);
                    result.Add(folderRoot + sim.VerificationResultFileName);
                }
                var fileInDirs = dir.GetFiles("*", SearchOption.TopDirectoryOnly).OrderByDescending(o => o.LastWriteTime).ToList();
                foreach (var fileInDir in fileInDirs)
                {
                    var simSetting = simSettings.Find(f => f.VerificationResultFileName == fileInDir.Name);
                    // A file whose name matches no setting is deleted whatever its age. A matched
                    // file goes only if its setting is downloaded and the file's own last access
                    // time is at or before the cutoff. Names must match exactly.
                    if (simSetting.IsNull() || (!simSetting.IsNull() && simSetting.IsDownloaded && fileInDir.LastAccessTime <= EarlierThanDateTime))
                    {
                        Utility.DeleteFileIfExists(fileInDir.FullName);
                        result.Add(fileInDir.FullName);
                    }
                }


                var foldersInDirs = dir.GetDirectories("*", SearchOption.TopDirectoryOnly).OrderByDescending(o => o.LastWriteTime).ToList();
                foreach (var folderInDir in foldersInDirs)
                {
                    // Subfolders are judged only by their UTC last write time and, when old
                    // enough, removed as a whole.
                    if (folderInDir.LastWriteTimeUtc <= EarlierThanDateTime)
                    {
                        Utility.DeleteDirectory(folderInDir);
                        result.Add(folderInDir.FullName);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. The caller sees no error, just the paths gathered
                // before the failure.
                Utility.WriteExceptionLog(ex);
            }
            return result;
        }
    }
}
