/*
 * Applies one-field edits to a counter's health-check record, camera or camera setting, chosen by
 * a data-type keyword, and saves only the records that keyword touched. Routes branch summary and
 * hourly report requests to daily or weekly service calls, choosing the scope in a fixed order:
 * region tag, then branch, then the caller's role. Computes SMAPE and RMSE over paired series, and
 * the sliding-window anomaly detector uses both to score each window. Also gathers counting data
 * around a date for cameras on one firmware version, and sorts a PDF into a status by markers in
 * its extracted text.
 */
using CsvHelper;
using CsvHelper.Configuration;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using Microsoft.Ajax.Utilities;
using Newtonsoft.Json;
using TormeTo.Controllers;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Drawing.Imaging;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns 1 once the matching save call has run, and 0 when anything in the body throws,
        /// because the empty catch discards the exception and callers get no error detail. The
        /// health check, camera and camera setting are all looked up by serial before the keyword
        /// is examined, and the setting is found through the camera's ID. A dataType that matches
        /// no branch changes nothing but still falls through to saving the health-check record.
        /// </summary>
        public int UpdateCounterHC(string serial, string data, string dataType = "")
        {

            var result = 0;
            // Shared by the reverify and requestReverification branches for their audit entry; the
            // tuner branch builds its own UpdateControl.
            UpdateControl updateControl = new UpdateControl();
            try
            {
                var healthCheck = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == serial);

                var camera = ffCameraService.GetCamera(w => w.Serial == serial);
                var cameraSetting = ffCameraSettingService.GetCameraSetting(w => w.CameraId == camera.ID);

                // Keywords are compared exactly and case-sensitively, so "Tuner" matches no branch
                // and ends in a save of the unchanged health check.
                if (dataType == "tuner")
                {
                    healthCheck.Verification_Tuner = data;

                    // Each tuner assignment also writes an audit entry holding the serial and a
                    // reason stamped with the current UTC time.
                    UpdateControl uc = new UpdateControl();
                    uc.Control = "Tuner assignment (auto)";
                    String reason = "Reason: Updated from FFCompositeService/UpdateCounterHC" + DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm");
                    uc.Value = healthCheck.Serial + " | " + reason;
                    updateControlService.CreateNewUpdateControl(uc);


                }
                else if (dataType == "reviewer")
                {
                    healthCheck.Verification_Reviewer = data;
                }
                else if (dataType == "try")
                {
                    healthCheck.Verification_Try = data;
                    // A new try value clears the verification status, so the record no longer
                    // shows the result of an earlier try.
                    healthCheck.Verification_Status = "";
                }
                else if (dataType == "reverify")
                {
                    healthCheck.Reverify = data;
                    // Only "1" resets the try to "New" and writes an audit entry; any other value
                    // is stored in Reverify and nothing else changes.
                    if (data == "1")
                    {
                        healthCheck.Verification_Try = "New";
                        updateControl.Control = "Counter update to reverify";
                        String reason = healthCheck.Serial + " | " + healthCheck.Verification_Tuner + " | from method: FFCompositeService/UpdateCounterHC > (dataType == reverify) | " + DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm");
                        updateControl.Value = reason;
                        updateControlService.CreateNewUpdateControl(updateControl);
                    }
                }
                else if (dataType == "urgent")
                {
                    healthCheck.Urgent = data;
                }
                else if (dataType == "addCustomTag")
                {
                    // Tags are kept lowercase, so adding "Lobby" stores "lobby".
                    data = data.ToLower();
                    var customTags = new List<string>();
                    if (camera.Tag != null)
                    {
                        // Tag holds a bar-delimited list such as "|x|". Adding "y" to it gives
                        // "|x|y|", and a null Tag becomes "|y|".
                        camera.Tag = camera.Tag + data + "|";
                    }
                    else
                    {
                        camera.Tag = "|" + data + "|";
                    }
                }
                else if (dataType == "deleteCustomTag")
                {
                    var customTags = new List<string>();
                    if (camera.Tag != null)
                    {
                        // Splitting "|x|y|" yields empty pieces from the outer bars, which are
                        // dropped, leaving ["x","y"]. Every entry equal to data is then removed.
                        // The value is not lowercased here, so the match is exact and
                        // case-sensitive.
                        customTags = camera.Tag.Split('|').Where(w => !String.IsNullOrEmpty(w)).ToList();
                        customTags = customTags.Where(w => w != data).ToList();

                        string str = "";
                        // The list is rebuilt in the same bar-delimited form: removing "y" from
                        // "|x|y|" gives "|x|", and removing the last tag leaves an empty string
                        // rather than "|".
                        if (customTags.Count > 0)
                        {
                            str = "|";
                            foreach (string item in customTags)
                            {
                                str = str + item + "|";
                            }
                        }
                        camera.Tag = str;
                    }
                }
                else if (dataType == "remoteAccess")
                {
                    // Without a camera setting nothing is changed here; the save for this keyword
                    // still targets the setting.
                    if (cameraSetting != null)
                    {
                        // Only the exact string "on" enables remote access; every other value,
                        // including "ON", disables it.
                        var remoteAccess = (data == "on" ? true : false);
                        cameraSetting.SoftEther = remoteAccess;
                    }
                }

                else if (dataType == "requestVerification")
                {
                    // Only flags that the user asked for verification; try, status and Reverify
                    // are left as they are.
                    if (healthCheck != null)
                    {
                        healthCheck.IsUserRequestVerification = true;
                    }
                }

                else if (dataType == "requestReverification")
                {
                    // Applies the same reset as a reverify of "1", marks the request as the
                    // user's, and writes its own audit entry.
                    if (healthCheck != null)
                    {
                        healthCheck.IsUserRequestVerification = true;
                        healthCheck.Reverify = "1";
                        healthCheck.Verification_Try = "New";
                        updateControl.Control = "Counter update to reverify";
                        String reason = healthCheck.Serial + " | " + healthCheck.Verification_Tuner + " | from method: FFCompositeService/UpdateCounterHC > (dataType == requestReverification) | " + DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm");
                        updateControl.Value = reason;
                        updateControlService.CreateNewUpdateControl(updateControl);
                    }

                    // Null remarks are treated as empty, so the first request stores "<br />*
                    // Reverification request from setup wizard". The Contains check keeps repeated
                    // requests from appending the line twice.
                    string str = camera.UserRemarks ?? "";
                    String newRemarks = "* Reverification request from setup wizard";
                    str = !str.Contains(newRemarks) ? str + "<br />" + newRemarks : str;

                    camera.UserRemarks = str;
                }

                // Only the records a keyword touched are saved: tag edits save the camera alone,
                // and remote access saves the setting alone.
                if (dataType == "addCustomTag" || dataType == "deleteCustomTag")
                {
                    ffCameraService.UpdateCamera(camera);
                }
                else if (dataType == "requestReverification")
                {
                    // A reverification request changes both the camera remarks and the health
                    // check, so both are saved, the camera first.
                    ffCameraService.UpdateCamera(camera);
                    counterHealthCheckService.UpdateCounterHealthCheck(healthCheck);
                }
                else
                {
                    if (dataType == "remoteAccess")
                    {
                        ffCameraSettingService.UpdateCameraSetting(cameraSetting);
                    }
                    else
                    {
                        // Every other keyword, including an unrecognised or empty one, saves the
                        // health-check record.
                        counterHealthCheckService.UpdateCounterHealthCheck(healthCheck);
                    }
                }


                result = 1;
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// A non-null endDateTime selects the weekly path and a null one the daily path. Only the
        /// weekly path uses leagueStatistic.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryReport(DateTime startDateTime, DateTime? endDateTime, string siteRegionTag = "", long branchId = 0, bool leagueStatistic = false, bool scReport = true, string comCode = "", string userRole = "")
        {
            var reportVM = new List<BranchSummaryDailyReportViewModel>();

            if (endDateTime != null)
                reportVM = GetBranchSummaryWeeklyReports(startDateTime, endDateTime ?? DateTime.Today, scReport, siteRegionTag, branchId, leagueStatistic, comCode, userRole);
            else
                reportVM = GetBranchSummaryDailyReports(startDateTime, scReport, siteRegionTag, branchId, comCode, userRole);

            return reportVM;
        }

        private List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReports(DateTime startDateTime, DateTime endDateTime, bool scReport, string siteRegionTag = "", long branchId = 0, bool leagueStatistic = false, string comCode = "", string userRole = "")
        {
            List<BranchSummaryDailyReportViewModel> reportVM = new List<BranchSummaryDailyReportViewModel>();


            // The weekly path tests for the exact empty string, so a whitespace-only tag takes the
            // region route here, while the daily path skips it.
            if (siteRegionTag != "")
            {
                // -1 is passed when no company code is given; otherwise the ID of the company
                // looked up by code is used.
                long comId = -1;
                if (comCode != "")
                    comId = GetCompanyByCompanyCode(comCode).ID;
                reportVM = _branchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithRegionalTag(siteRegionTag, startDateTime, endDateTime, comId);
            }
            else if (branchId != 0)
            {
                reportVM = _branchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(branchId, startDateTime, endDateTime);
            }
            else
            {
                // An empty role falls back to MyHelper.Role. Company-wide queries without a
                // comCode use MyHelper.CompanyCode, and the user query uses MyHelper.UserName.
                if (userRole == "")
                {
                    userRole = MyHelper.Role;
                }
                if (userRole == "superadmin")
                {
                    reportVM = _branchSummaryDailyReportService.GetBranchSummaryWeeklyReportByMeta(startDateTime, endDateTime);
                }
                else if (userRole == "admin" | leagueStatistic || userRole == "demo")
                {


                    // Reached for admin, for demo, or whenever leagueStatistic is true and the
                    // role is not superadmin, so a league request from a "user" role gets
                    // company-wide data instead of the per-user query.
                    if (!String.IsNullOrEmpty(comCode))
                        reportVM = _branchSummaryDailyReportService.GetBranchSummaryWeeklyReport(comCode, startDateTime, endDateTime);
                    else
                        reportVM = _branchSummaryDailyReportService.GetBranchSummaryWeeklyReport(MyHelper.CompanyCode, startDateTime, endDateTime);
                }
                else if (userRole == "user")
                {
                    reportVM = _branchSummaryDailyReportService.GetBranchSummaryWeeklyReportByUserAcces(MyHelper.UserName, startDateTime, endDateTime);
                }
            }
            // A role matching none of the branches leaves the empty list created at the start.
            return reportVM;
        }

        private List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReports(DateTime startDateTime, bool scReport, string siteRegionTag, long branchId = 0, string comCode = "", string userRole = "")
        {

            // A null, empty or whitespace tag counts as no region, so branch and role scoping
            // apply.
            if (!siteRegionTag.IsNullOrWhiteSpace())
            {
                long comId = -1;
                if (comCode != "")
                    comId = GetCompanyByCompanyCode(comCode).ID;

                return _branchSummaryDailyReportService.GetBranchSummaryDailyReportWithRegionalTag(siteRegionTag, startDateTime, comId);
            }
            else if (branchId != 0)
            {
                var cam = _branchSummaryDailyReportService.GetBranchSummaryDailyReportWithSelectedBranch(branchId, startDateTime);
                return cam;
            }
            else
            {
                if (userRole == "")
                {
                    userRole = MyHelper.Role;
                }
                if (userRole == "superadmin")
                {
                    return _branchSummaryDailyReportService.GetBranchSummaryDailyReportByMeta(startDateTime);
                }
                else if (userRole == "admin" || userRole == "demo")
                {
                    if (!String.IsNullOrEmpty(comCode))
                        return _branchSummaryDailyReportService.GetBranchSummaryDailyReport(comCode, startDateTime);
                    else
                        return _branchSummaryDailyReportService.GetBranchSummaryDailyReport(MyHelper.CompanyCode, startDateTime);
                }
                else if (userRole == "user")
                {
                    return _branchSummaryDailyReportService.GetBranchSummarDailyReportByUserAccess(MyHelper.UserName, startDateTime);

                }
                // An unmatched role yields null here, whereas the weekly path returns an empty
                // list, so callers of GetBranchSummaryReport can receive either.
                return null;
            }
        }

        /// <summary>
        /// Picks weekly or daily the same way as GetBranchSummaryReport. firstDayOfWeek defaults to
        /// Monday and is used only by the weekly path.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlyReport(DateTime startDateTime, DateTime? endDateTime, string siteRegionTag = "", long branchId = 0, DayOfWeek? firstDayOfWeek = null, bool scReport = true, string comCode = "", string userRole = "")
        {
            var reportVM = new List<BranchSummaryHourlyReportViewModel>();

            if (endDateTime != null)
                reportVM = GetBranchSummaryWeeklyReportsHourly(startDateTime, endDateTime ?? System.DateTime.Today, siteRegionTag, branchId, firstDayOfWeek ?? DayOfWeek.Monday, scReport, comCode, userRole);
            else
                reportVM = GetBranchSummaryDailyReportsHourly(startDateTime, siteRegionTag, branchId, scReport, comCode, userRole);


            // Results are sorted ascending by ValueDateTime, whatever order the report service
            // returned them in.
            return reportVM.OrderBy(o => o.ValueDateTime).ToList();
        }

        private List<BranchSummaryHourlyReportViewModel> GetBranchSummaryWeeklyReportsHourly(DateTime startDateTime, DateTime endDateTime, string siteRegionTag, long branchId, DayOfWeek firstDayOfWeek, bool scReport, string comCode = "", string userRole = "")
        {
            var reportVM = new List<BranchSummaryHourlyReportViewModel>();
            // The same scope order as the summary reports applies: region, then branch, then role,
            // with comId -1 when no company code is given.
            if (siteRegionTag != "")
            {
                long comId = -1;
                if (comCode != "")
                    comId = GetCompanyByCompanyCode(comCode).ID;

                reportVM = _branchSummaryHourlyReportService.GetBranchHourlyWeeklyReportsByRegion(siteRegionTag, startDateTime, endDateTime, firstDayOfWeek, comId);
            }
            else if (branchId != 0)
            {
                reportVM = _branchSummaryHourlyReportService.GetBranchHourlyWeeklyReportsBySelectedBranch(branchId, startDateTime, endDateTime, firstDayOfWeek);
            }
            else
            {
                if (userRole == "")
                {
                    userRole = MyHelper.Role;
                }
                // Admin and demo get company-wide data. Unlike the summary path, leagueStatistic
                // is not consulted, and an unmatched role leaves the empty list.
                if (userRole == "admin" || userRole == "demo")
                {
                    if (comCode == "")
                    {
                        reportVM = _branchSummaryHourlyReportService.GetBranchHourlyWeeklyReports(MyHelper.CompanyCode, startDateTime, endDateTime, firstDayOfWeek);
                    }
                    else
                    {
                        reportVM = _branchSummaryHourlyReportService.GetBranchHourlyWeeklyReports(comCode, startDateTime, endDateTime, firstDayOfWeek);
                    }

                }
                else if (userRole == "user")
                {
                    reportVM = _branchSummaryHourlyReportService.GetBranchHourlyWeeklyReportsByUserAccess(MyHelper.UserName, startDateTime, endDateTime, firstDayOfWeek);
                }
                else if (userRole == "superadmin")
                {
                    reportVM = _branchSummaryHourlyReportService.GetBranchHourlyWeeklyReportsByMeta(startDateTime, endDateTime, firstDayOfWeek);
                }
            }

            return reportVM;
        }

        private List<BranchSummaryHourlyReportViewModel> GetBranchSummaryDailyReportsHourly(DateTime startDateTime, string siteRegionTag, long branchId, bool scReport, string comCode = "", string userRole = "")
        {

            if (!siteRegionTag.IsNullOrWhiteSpace())
            {
                long comId = -1;
                if (comCode != "")
                    comId = GetCompanyByCompanyCode(comCode).ID;

                // The daily hourly queries pass scReport through to the service, while the weekly
                // hourly ones do not take it.
                return _branchSummaryHourlyReportService.GetBranchHourlySelectedReportsByRegion(siteRegionTag, startDateTime, scReport, comId);
            }
            else if (branchId != 0)
            {
                return _branchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(branchId, startDateTime, scReport);
            }
            else
            {
                if (userRole == "")
                {
                    userRole = MyHelper.Role;
                }
                if (userRole == "admin" || userRole == "demo")
                {
                    if (comCode == "")
                        return _branchSummaryHourlyReportService.GetBranchHourlySelectedDateReport(MyHelper.CompanyCode, startDateTime, scReport);
                    else
                        return _branchSummaryHourlyReportService.GetBranchHourlySelectedDateReport(comCode, startDateTime, scReport);
                }
                else if (userRole == "user")
                {
                    return _branchSummaryHourlyReportService.GetBranchHourlySelectedDateReportByUserAccess(MyHelper.UserName, startDateTime, scReport);
                }
                else if (userRole == "superadmin")
                {
                    return _branchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsByMeta(startDateTime, scReport);
                }
                // An unmatched role yields null, as in the daily summary path.
                return null;
            }
        }

        public List<SummaryDailyVM> GetCameraFirmwareAnalytics(DateTime selectedDate, string firmwareVersion)
        {

            long dateVar = selectedDate.ConvertToTimestamp();
            // The filter on UpdatedDateTime matches any time on the calendar day of selectedDate.
            // dateVar is never used.
            DateTime dayStart = selectedDate.Date;
            DateTime dayEnd = dayStart.AddDays(1);
            // Only the IDs of cameras on the given firmware version are kept; they choose whose
            // counting data is fetched.
            var cameras = ffCameraService.GetCameras(w => w.UpdatedDateTime >= dayStart && w.UpdatedDateTime < dayEnd && w.CameraFirmwareVersion == firmwareVersion)
                .Select(s => s.ID);
            // The data window runs from 14 days before to 14 days after selectedDate, 28 days in
            // all, so it covers behaviour on both sides of the update day.
            long startDate = selectedDate.AddDays(-14).ConvertToTimestamp();
            long endDate = selectedDate.AddDays(14).ConvertToTimestamp();

            var summaryDailyList = ffReportSummaryDailyRepository.GetCountingLite(cameras.ToList(), startDate, endDate);

            return summaryDailyList;

        }

        /// <summary>
        /// Returns the symmetric mean absolute percentage error, from 0 to 200. Null, empty or
        /// unequal-length lists give 0.
        /// </summary>
        public static float GetSMAPE(List<float> firstList, List<float> secondList)
        {
            if (firstList != null && secondList != null && firstList.Count() == secondList.Count() && firstList.Count() > 0)
            {
                float sumOfSymmetricError = 0;
                // Pairs where both values are zero add nothing to the sum but are still counted in
                // the divisor. For [10,0] against [5,0], the first term is 2*5/15 = 0.667 and the
                // second is skipped.
                for (int i = 0; i < firstList.Count(); i++) if (firstList[i] != 0 || secondList[i] != 0) sumOfSymmetricError += 2 * (Math.Abs(firstList[i] - secondList[i])) / (Math.Abs(firstList[i]) + Math.Abs(secondList[i]));
                // Continuing that example, 0.667*100/2 gives about 33.3.
                return sumOfSymmetricError * 100 / firstList.Count();
            }
            else return 0;
        }

        /// <summary>
        /// Returns the root mean squared error of the pairs. Null, empty or unequal-length lists
        /// give 0.
        /// </summary>
        public static float GetRMSE(List<float> firstList, List<float> secondList)
        {
            if (firstList != null && secondList != null && firstList.Count() == secondList.Count() && firstList.Count() > 0)
            {
                float sumOfSquareError = 0;
                for (int i = 0; i < firstList.Count(); i++) sumOfSquareError += (float)Math.Pow(firstList[i] - secondList[i], 2);
                // For [10,0] against [5,0], the squared errors sum to 25, the mean is 12.5, and
                // the result is about 3.54.
                return (float)Math.Sqrt(sumOfSquareError / firstList.Count());

            }
            else return 0;
        }

        /// <summary>
        /// Returns the percentage of sliding windows judged anomalous. It needs equal-length,
        /// non-empty series and a windowSize of at least 1 and below the series length; otherwise
        /// it returns 0.
        /// </summary>
        public double DetectFootfallAnomaly(List<long> actualCountData, List<long> predictedCountData,
            int windowSize, double rmseThreshold, double smapeThreshold)
        {
            if (actualCountData != null && actualCountData.Count() > 0
                && predictedCountData != null && predictedCountData.Count() > 0
                && actualCountData.Count() == predictedCountData.Count()
                && windowSize > 0 && windowSize < actualCountData.Count())
            {
                // Windows start at indices 0 through loopLimit-1. With 10 points and windowSize 3,
                // loopLimit is 7, so 7 windows are scored and the furthest reaches index 8.
                int loopLimit = actualCountData.Count() - windowSize;
                int totalAnomalyCount = 0;
                var actualCountDataFloat = actualCountData.Select(s => (float)s).ToList();
                var predictedDataFloat = predictedCountData.Select(s => (float)s).ToList();
                for (int i = 0; i < loopLimit; i++)
                {
                    // Both metrics are computed on the same slice of actual and predicted counts,
                    // converted to float beforehand.
                    float rmseVal = FFCompositeService.GetRMSE(actualCountDataFloat.GetRange(i, windowSize), predictedDataFloat.GetRange(i, windowSize));
                    float smapeVal = FFCompositeService.GetSMAPE(actualCountDataFloat.GetRange(i, windowSize), predictedDataFloat.GetRange(i, windowSize));

                    // A window counts only when both metrics strictly exceed their thresholds;
                    // smapeThreshold is on SMAPE's 0 to 200 percent scale.
                    if (rmseVal > rmseThreshold && smapeVal > smapeThreshold) totalAnomalyCount++;
                }
                // For 2 anomalous windows out of 7, the result is 2*100/7, about 28.57.
                return totalAnomalyCount * 100d / loopLimit;
            }
            else return 0;
        }

        /// <summary>
        /// Extracts all page text from the PDF at path and maps it to a status by marker phrases,
        /// falling back to a length check.
        /// </summary>
        public PDFStatus pdfText(string path)
        {
            PdfReader reader = new PdfReader(path);
            string text = string.Empty;
            // iTextSharp numbers pages from 1, so the loop runs through NumberOfPages inclusive.
            for (int page = 1; page <= reader.NumberOfPages; page++)
            {
                text += PdfTextExtractor.GetTextFromPage(reader, page);
            }
            // The reader is closed once all pages are read, before the text is examined.
            reader.Close();
            // The checks run in order and the first match wins, so a server-error marker outranks
            // the no-data phrases. The marker tests are case-insensitive. Only text with no marker
            // and under 50 characters is LowContent.
            if (text.ToLower().Contains("server error in"))
                return PDFStatus.ServerError;
            else if (text.ToLower().Contains("no data due to counter offline"))
                return PDFStatus.NoData;
            else if (text.ToLower().Contains("no data yet"))
                return PDFStatus.TelerikNoData;
            else if (text.Length < 50)
                return PDFStatus.LowContent;
            else
                return PDFStatus.OK;
        }
    }
}
