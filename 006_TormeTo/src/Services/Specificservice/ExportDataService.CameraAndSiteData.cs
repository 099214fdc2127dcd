/*
 * Builds flat lists of ExportedData rows for camera and site exports, picking the data source by
 * info.period. Camera exports read hourly values, daily summaries or minute values for the
 * requested camera IDs and turn each into a row. They then pass through InitializeCameraData,
 * which appends placeholder rows for listed times a camera lacks. Site exports treat info.id as
 * branch IDs: the hourly and daily paths pad missing times with InitializeBranchData before
 * mapping. The weekly and monthly paths compute trend results, collate last year with this year,
 * and recompute once when InitializeBranchWeeklyData returns filler rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Models;
using TormeTo.Helper;
using TormeTo.ViewModel;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;

namespace TormeTo.Services.SpecificService
{
    public partial class ExportDataService : IExportDataService
    {
        public List<ExportedData> ExportCameraData(ExportInfo info, Company company, DateTime startDate, DateTime endDate)
        {
            var startDateTimes = new List<DateTime>();
            var DataToBeExported = new List<ExportedData>();
            string DateTimeFormat = "";
            // Holds only this company's cameras whose ID is in info.id, keyed by ID. Every later
            // allCam[x.CameraId] lookup needs each fetched value to belong to one of these
            // cameras, or the indexer throws KeyNotFoundException.
            var allCam = ffCameraService.GetAllCameras(w => w.CompanyCode == company.CompanyCode && info.id.Contains(w.ID), true, false, false).ToDictionary(cam => cam.ID, cam => cam);
            switch (info.period)
            {
                case 0:
                    List<FFCameraHourlyValue> cameraValues = new List<FFCameraHourlyValue>();
                    var branches = branchService.GetBranchesByCompanyId(company.ID).ToDictionary(x => x.ID, x => x);
                    // Moves the upper bound one day on, so an endDate at midnight reaches the
                    // start of the following day.
                    endDate = endDate.AddDays(1);
                    DateTimeFormat = info.dateformat + " " + info.timeformat;
                    // With frequency 2, each camera gets only the previous whole hour in its
                    // branch's local time. startDateTimes stays empty, so InitializeCameraData
                    // adds nothing on this path.
                    if (info.frequency == 2)
                    {
                        foreach (KeyValuePair<long, FFCameraViewModel> cam in allCam)
                        {
                            // The lookup throws if the camera's BranchId is not among the
                            // company's branches.
                            TimeZoneInfo destination = Utility.OlsonTimeZoneToTimeZoneInfo(branches[cam.Value.BranchId].Timezone);
                            DateTime currentDateTime = TimeZoneInfo.ConvertTime(DateTime.UtcNow, destination);
                            // Takes the date and hour of one hour earlier. At 14:20 local time
                            // this gives 13:00 today, at 00:20 23:00 yesterday.
                            DateTime sDate = currentDateTime.AddHours(-1).Date + new TimeSpan(currentDateTime.AddHours(-1).Hour, 0, 0);
                            var cameraValue = ffCameraHourlyValueService.GetCameraHourlyValue(w => w.CameraId == cam.Value.ID && w.ValueDateTime == sDate);
                            // A missing hour still yields a row with only time and camera set, so
                            // each camera appears exactly once.
                            if (cameraValue != null)
                                cameraValues.Add(cameraValue);
                            else
                                cameraValues.Add(new FFCameraHourlyValue()
                                {
                                    ValueDateTime = sDate,
                                    CameraId = cam.Value.ID,
                                    Camera = cam.Value.ParseTo<FFCamera>()
                                });
                        }
                    }
                    else
                    {
                        cameraValues = ffCameraHourlyValueService.GetCameraHourlyValues(info.id, startDate, endDate);
                        // The hour list is what InitializeCameraData checks each camera's rows
                        // against to find gaps.
                        startDateTimes = Utility.GetAllHourBetweenTwoDate(startDate, endDate);
                    }
                    // DateTimeFormat is set before mapping because rows keep formatted date
                    // strings, and InitializeCameraData compares against strings in this same
                    // format.
                    DataToBeExported = cameraValues.Select(x =>
                    {
                        var cam = allCam[x.CameraId];
                        var branch = branches[cam.BranchId];
                        return ExportedData.CreateNew(x, branch, company.CompanyName, DateTimeFormat);
                    }).ToList();
                    break;
                case 1:
                    var startTimestamp = Utility.ConvertToTimestamp(startDate);
                    var endTimestamp = Utility.ConvertToTimestamp(endDate);
                    // The second OrderBy becomes the primary sort and replaces the camera
                    // ordering. Because LINQ OrderBy is stable, rows end up sorted by Date, with
                    // CameraId order kept among equal dates. Both timestamp bounds are inclusive.
                    var DayList = ffReportSummaryDailyService.GetMany(w => info.id.Contains(w.CameraId) && w.Date >= startTimestamp && w.Date <= endTimestamp).OrderBy(o => o.CameraId).OrderBy(o => o.Date).ToList();
                    startDateTimes = Utility.GetAllDayBetweenTwoDate(startDate, endDate);

                    DateTimeFormat = info.dateformat;
                    DataToBeExported = DayList.Select(x =>
                    {
                        var cam = allCam[x.CameraId];
                        // Daily rows are built from the camera view model, not from a branch.
                        return ExportedData.CreateNew(x, cam, company.CompanyName, DateTimeFormat);
                    }).ToList();
                    break;
                case 4:
                    var minuteList = new List<FFCameraMinuteValue>();
                    var mbranches = branchService.GetBranchesByCompanyId(company.ID).ToDictionary(x => x.ID, x => x);
                    DateTimeFormat = info.dateformat + " " + info.timeformat;

                    // The upper bound is one minute past totime. startDateTimes stays empty here,
                    // so minute exports are never padded.
                    minuteList = ffCameraMinuteValueService.GetCameraMinuteValues(info.id, info.fromtime, info.totime.AddMinutes(1));
                    DataToBeExported = minuteList.Select(x =>
                    {
                        var cam = allCam[x.CameraId];
                        var branch = mbranches[cam.BranchId];
                        return ExportedData.CreateNew(x, branch, company.CompanyName, DateTimeFormat);
                    }).ToList();
                    break;
            }

            // For a period other than 0, 1 or 4, the list is still empty and the format is empty,
            // so nothing is added.
            DataToBeExported = InitializeCameraData(info.id, DataToBeExported, allCam, startDateTimes, company.CompanyName, DateTimeFormat);

            return DataToBeExported;
        }

        public List<ExportedData> ExportSiteData(ExportInfo info, Company company, DateTime startDate, DateTime endDate)
        {
            var DataToBeExported = new List<ExportedData>();
            var counterHealthChecks = new List<CounterHealthCheck>();
            // Health checks are matched by camera serial for every camera in the requested
            // branches, and are loaded only for the hourly and daily paths.
            if (info.period == 0 || info.period == 1)
            {
                List<FFCamera> ffCameras = ffCameraService.GetAllCameraByBranchIDList(info.id).ToList();
                counterHealthChecks = counterHealthCheckService.GetCounterHealthChecks(ffCameras.Select(w => w.Serial));
            }

            if (info.period == 0)
            {
                var DateTimeList = Utility.GetAllHourBetweenTwoDate(startDate, endDate);
                var SitesData = ffBranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(info.id, startDate, endDate, true).OrderBy(o => o.BranchId).ThenBy(o => o.ValueDateTime).ToList();
                // Fills each branch's missing hours before mapping, so every branch has one row
                // per listed hour.
                var AllSitesData = InitializeBranchData(info.id, SitesData, DateTimeList);
                DataToBeExported = AllSitesData.Select(x => ExportedData.CreateNew(x, company.CompanyName, counterHealthChecks, info.dateformat + " " + info.timeformat)).ToList();
            }

            else
            {
                var SitesData = ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(info.id, startDate, endDate).OrderBy(o => o.ValueDateTime).ToList();
                List<SiteTag> siteTags = siteTagService.GetSiteTagDataList(w => info.id.Contains(w.branchID));
                var companyPreference = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);
                FinancialYearVM mFinancialYearInfo = ffCompositeService.GetFinancialWeekList(startDate, companyPreference);
                // Uses the company's FirstDayOfWeek when a setting exists, otherwise Monday.
                var settingWeekday = companyPreference != null ? companyPreference.FirstDayOfWeek.ParseToEnum<DayOfWeek>() : DayOfWeek.Monday;
                switch (info.period)
                {
                    case 1:

                        var DateTimeList = Utility.GetAllDayBetweenTwoDate(startDate, endDate);
                        var AllSitesData = InitializeBranchData(info.id, SitesData, DateTimeList);
                        DataToBeExported = AllSitesData.Select(x => ExportedData.CreateNew(x, info.dateformat)).ToList();
                        // For this one company ID, daily rows are adjusted after mapping.
                        if (company.ID == 17176)
                        {
                            DataToBeExported.ForEach(f =>
                            {
                                // Order matters: a nonzero SalesConversion sets CoverageDays to 1
                                // first, so that row is never zeroed by the next check.
                                if (f.SalesConversion != 0)
                                {
                                    f.CoverageDays = 1;
                                }
                                if (f.CoverageDays == 0)
                                {
                                    f.ValueIn = 0;
                                    f.ValueOut = 0;
                                    f.SalesAmount = 0;
                                    f.SalesConversion = 0;
                                    f.TransactionCount = 0;
                                    f.AvgTransactionValue = 0;
                                }
                            });
                        }
                        break;
                    case 2:
                        // DateTimeList was declared in case 1 but shares the switch block's scope.
                        // Here it holds week starts.
                        DateTimeList = Utility.GetAllStartOfWeekBetweenTwoDate(startDate, endDate);
                        var WeeklyResult = ffbranchSummaryDailyReportService.CalculateWeeklyTrendByBranch(SitesData, startDate, settingWeekday, mFinancialYearInfo, true, siteTags);
                        DataToBeExported = Collate(new List<DataModel>().ToList(), WeeklyResult.LastYear.ToList(), WeeklyResult.ThisYear.ToList());
                        // Looks for weeks missing from the collated rows. If filler rows come
                        // back, they are added to SitesData and the trend and collation are run
                        // again, so the gaps appear in the output.
                        var WeeklyResult1 = InitializeBranchWeeklyData(info.id, DataToBeExported, DateTimeList);
                        if (WeeklyResult1 != null && WeeklyResult1.Count > 0)
                        {
                            SitesData.AddRange(WeeklyResult1);
                            WeeklyResult = ffbranchSummaryDailyReportService.CalculateWeeklyTrendByBranch(SitesData, startDate, settingWeekday, mFinancialYearInfo, true, siteTags);
                            DataToBeExported = Collate(new List<DataModel>().ToList(), WeeklyResult.LastYear.ToList(), WeeklyResult.ThisYear.ToList());
                        }
                        break;
                    case 3:
                        DateTimeList = Utility.GetAllStartOfMonthBetweenTwoDate(startDate, endDate);

                        var MonthlyResult = ffbranchSummaryDailyReportService.CalculateMonthlyTrendByBranch(SitesData, startDate, settingWeekday, mFinancialYearInfo, companyPreference, true, siteTags);

                        DataToBeExported = Collate(new List<DataModel>().ToList(), MonthlyResult.LastYear.ToList(), MonthlyResult.ThisYear.ToList());
                        // Same gap filling as the weekly case, using the weekly helper with month
                        // starts.
                        var MonthlyResult1 = InitializeBranchWeeklyData(info.id, DataToBeExported, DateTimeList);
                        if (MonthlyResult1 != null && MonthlyResult1.Count > 0)
                        {
                            SitesData.AddRange(MonthlyResult1);
                            MonthlyResult = ffbranchSummaryDailyReportService.CalculateMonthlyTrendByBranch(SitesData, startDate, settingWeekday, mFinancialYearInfo, companyPreference, true, siteTags);
                            DataToBeExported = Collate(new List<DataModel>().ToList(), MonthlyResult.LastYear.ToList(), MonthlyResult.ThisYear.ToList());
                        }
                        break;
                }
            }
            return DataToBeExported;
        }

        /// <summary>
        /// Pads camera rows in place and returns the same list. For each requested camera that
        /// already has at least one row, every time in DateTimeList without a matching row gets a
        /// placeholder appended at the end of the list. Placeholders are built as hourly values
        /// with a null branch.
        /// </summary>
        private List<ExportedData> InitializeCameraData(List<long> ids, List<ExportedData> DataToBeExported, Dictionary<long, FFCameraViewModel> allCam, List<DateTime> DateTimeList, string companyName, string DateTimeFormat)
        {
            var DataGroupByCamId = DataToBeExported.GroupBy(x => x.CameraId).ToDictionary(x => x.Key, x => x);
            ids.ForEach(cameraid =>
            {
                // A camera with no rows at all is skipped, so only partial series are filled.
                if (DateTimeList != null && DataGroupByCamId.ContainsKey(cameraid))
                {
                    var ExistDates = DataGroupByCamId[cameraid]?.Select(x => x.DateTime).OrderBy(x => x);
                    DateTimeList.ForEach(datetime =>
                    {
                        // Times are compared as strings in the row format. Example: with hours
                        // 09:00, 10:00 and 11:00 listed and only 10:00 present, rows for 09:00 and
                        // 11:00 are added.
                        if (ExistDates == null || !ExistDates.Contains(datetime.ToString(DateTimeFormat)))
                        {
                            DataToBeExported.Add(ExportedData.CreateNew(new FFCameraHourlyValue() { ValueDateTime = datetime, CameraId = cameraid, Camera = allCam[cameraid].ParseTo<FFCamera>() }, null, companyName, DateTimeFormat));
                        }
                    });
                }
            });
            return DataToBeExported;
        }

        /// <summary>
        /// Pads branch rows in place and returns the same list. For each requested ID that
        /// GetBranches finds, every time in DateTimeList without a row gets an empty row. That row
        /// carries the branch name, code and coordinates.
        /// </summary>
        private List<BranchSummaryHourlyReportViewModel> InitializeBranchData(List<long> ids, List<BranchSummaryHourlyReportViewModel> data, List<DateTime> DateTimeList)
        {
            var branches = branchService.GetBranches(ids).ToDictionary(x => x.ID, x => x);
            var DataGroupByBranchId = data.GroupBy(x => x.BranchId).ToDictionary(x => x.Key, x => x);
            ids.ForEach(BranchId =>
            {
                if (DateTimeList != null && branches.ContainsKey(BranchId))
                {
                    // A branch with no data gets an empty sequence, so it receives a full series
                    // of empty rows, unlike cameras in InitializeCameraData.
                    var ExistDates = DataGroupByBranchId.ContainsKey(BranchId) ? DataGroupByBranchId[BranchId]?.Select(x => x.ValueDateTime).OrderBy(x => x) : Enumerable.Empty<DateTime>();
                    for (int i = 0; i < DateTimeList.Count(); i++)
                    {
                        // Times are compared as DateTime values, not formatted strings. Example:
                        // with hours 09:00 to 11:00 and only 10:00 present, rows for 09:00 and
                        // 11:00 are added.
                        if (ExistDates == null || !ExistDates.Contains(DateTimeList[i]))
                        {
                            BranchSummaryHourlyReportViewModel d = new BranchSummaryHourlyReportViewModel()
                            { ValueDateTime = DateTimeList[i], BranchId = BranchId, BranchName = branches[BranchId]?.BranchName, branchCode = branches[BranchId]?.BranchCode, Longitude = branches[BranchId].Longitude, Latitude = branches[BranchId].Latitude };
                            data.Add(d);
                        }
                    }
                }
            });
            return data;
        }
    }
}
