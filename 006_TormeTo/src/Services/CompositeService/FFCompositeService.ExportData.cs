/*
 * Builds the rows of a traffic export for one company and returns them as an MVC JSON result. The
 * request arrives as a JSON string. Its cat value picks camera-level or branch-level data, and its
 * period value picks hourly, daily, weekly or monthly granularity. Each combination fetches stored
 * counts from its own service and maps them into ExportedData rows. Camera level handles hourly
 * and daily only; branch level handles all four periods. The company's week start and
 * financial-year layout are worked out first because the weekly and monthly trend calculations
 * need them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// infoJson must deserialize to ExportInfo with fromdate and todate in dd/MM/yyyy form.
        /// comCode is only consulted when MyHelper.CompanyCode is the empty string. A cat other
        /// than 0 or 1, or a period with no matching branch, yields an empty list.
        /// </summary>
        public JsonResult GenerateExportData(int dataLevel, string infoJson, string comCode = "")
        {
            var weekStart = DayOfWeek.Sunday;

            // info.id is a list of IDs whose meaning depends on cat, and info.dateformat is a
            // caller-supplied .NET format string applied to every exported date.
            var info = JsonConvert.DeserializeObject<ExportInfo>(infoJson);

            // The helper's company code takes precedence; comCode replaces it only when that code
            // equals the empty string exactly.
            string exportCompanyCode = Helper.MyHelper.CompanyCode != "" ? Helper.MyHelper.CompanyCode : comCode;

            Company company = companyService.GetCompany(exportCompanyCode);

            // Settings are looked up by the company's ID, so the company must have been found
            // above; the setting row itself may be absent.
            CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);
            if (companySetting != null)
            {
                // Only the exact strings Sunday and Saturday are recognised. Any other value,
                // including one cased differently, falls through to Monday, which is also the
                // default when no setting row exists.
                weekStart = companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday;
            }
            else
            {
                weekStart = DayOfWeek.Monday;
            }

            // ParseExact with the invariant culture accepts only day/month/year with slashes and
            // throws FormatException otherwise, for instance when the middle field is 13.
            DateTime startdate = DateTime.ParseExact(info.fromdate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime enddate = DateTime.ParseExact(info.todate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // The timestamp forms are used only by the camera daily query, which compares the
            // summaries' numeric Date field against them with both bounds inclusive.
            long startTimestamp = Utility.ConvertToTimestamp(startdate);
            long endTimestamp = Utility.ConvertToTimestamp(enddate);
            // The financial-year week layout is derived from the start date and the company
            // setting, and is passed to the weekly and monthly trend calculations below.
            FinancialYearVM objYear = GetFinancialWeekList(startdate, companySetting);

            List<FFCameraHourlyValue> cameraHourlyValues = new List<FFCameraHourlyValue>();
            List<FFReportSummaryDaily> cameraDailyValues = new List<FFReportSummaryDaily>();
            List<BranchSummaryHourlyReportViewModel> branchSummaryHourlyReportViewModels = new List<BranchSummaryHourlyReportViewModel>();
            List<BranchSummaryDailyReportViewModel> branchSummaryDailyReportViewModel = new List<BranchSummaryDailyReportViewModel>();
            List<FFCamera> cameras = new List<FFCamera>();

            // result collects daily, weekly and monthly rows, while blankresult collects hourly
            // rows; the return at the end picks between them.
            List<ExportedData> result = new List<ExportedData>();
            List<ExportedData> blankresult = new List<ExportedData>();

            // cat 0 exports individual cameras and treats info.id as camera IDs. Only period 0
            // (hourly) and 1 (daily) are handled here, so other periods return an empty list.
            if (info.cat == 0)
            {
                // Every camera of the company is loaded once, so each daily row can look up its
                // branch and zone by camera ID without another query.
                List<FFCameraViewModel> cams = ffCameraService.GetAllCameras(w => w.CompanyCode == exportCompanyCode, true, false, false);

                dataLevel = 0;
                FFCamera camera = ffCameraService.GetCameraById(info.id.FirstOrDefault());

                if (info.period == 0)
                {
                    //hourly
                    DateTime hourlyEnd = enddate.AddDays(1);
                    // The upper bound is the day after enddate and is exclusive, so the whole last
                    // day is included; when start and end are the same day, the window is 24
                    // hours. The later OrderBy decides the final order, so rows come out by
                    // ValueDateTime.
                    cameraHourlyValues = ffCameraHourlyValueService.GetMany(w => info.id.Contains(w.CameraId) && w.ValueDateTime >= startdate && w.ValueDateTime < hourlyEnd).OrderBy(o => o.CameraId).OrderBy(o => o.ValueDateTime).ToList();

                    foreach (var item in cameraHourlyValues)
                    {
                        // TurnInRate is ValueIn as a percentage of OutsideTraffic plus ValueIn,
                        // rounded to two places. For example, 30 in and 70 outside gives 30.0, and
                        // a zero total gives 0 instead of dividing by zero. The 1.0 factor keeps
                        // the division floating-point even for integer counts.
                        blankresult.Add(new ExportedData
                        {
                            Company = company.CompanyName,
                            Site = item.Camera.BranchName,
                            Counter = item.Camera.CameraName,
                            DateTime = item.ValueDateTime.ToString(info.dateformat + " HH:mm:ss"),
                            ValueIn = item.ValueIn,
                            ValueOut = item.ValueOut,
                            OutsideTraffic = item.OutsideTraffic,
                            TurnInRate = (item.OutsideTraffic + item.ValueIn)==0?0: Math.Round(((item.ValueIn / ((item.OutsideTraffic + item.ValueIn) * 1.0)) * 100), 2)
                        });
                    }
                }
                else if (info.period == 1)
                {
                    // daily
                    cameraDailyValues = ffReportSummaryDailyService.GetMany(w => info.id.Contains(w.CameraId) && w.Date >= startTimestamp && w.Date <= endTimestamp).OrderBy(o => o.CameraId).OrderBy(o => o.Date).ToList();

                    foreach (FFReportSummaryDaily item in cameraDailyValues)
                    {
                        DateTime dateTime = Utility.ConvertToDateTime(item.Date);
                        // A camera missing from cams leaves Site and ZoneID as empty strings
                        // instead of failing.
                        FFCameraViewModel cam = cams.Find(f => f.ID == item.CameraId);
                        // AvgVisitDuration divides AverageDwellTime by 60 and keeps two decimals,
                        // so 150 becomes 2.5. NewCustomer and ReturningCustomer split ValueIn in
                        // the ratio of NewCustomer to WeeklyCustomer, rounding halves away from
                        // zero: ValueIn 100 with 3 new and 1 weekly gives 75 and 25, while ValueIn
                        // 5 with 1 and 1 gives 2.5 each, both rounded to 3. A zero ratio total
                        // gives 0 for both, and a zone ID of 0 is shown as None.
                        result.Add(new ExportedData
                        {
                            Company = company.CompanyName,
                            Site = cam == null ? "" : cam.BranchName,
                            Counter = item.CameraName,
                            DateTime = dateTime.ToString(info.dateformat),
                            ValueIn = item.ValueIn,
                            ValueOut = item.ValueOut,
                            OutsideTraffic = item.OutsideTraffic,
                            TurnInRate = item.TurnInRate,
                            AvgVisitDuration = Math.Round((item.AverageDwellTime / 60.0), 2),
                            NewCustomer = (item.NewCustomer + item.WeeklyCustomer) == 0 ? 0 : Math.Round(item.ValueIn * (item.NewCustomer / ((item.NewCustomer + item.WeeklyCustomer) * 1.0)), MidpointRounding.AwayFromZero),
                            ReturningCustomer = (item.WeeklyCustomer + item.NewCustomer) == 0 ? 0 : Math.Round(item.ValueIn * (item.WeeklyCustomer / ((item.WeeklyCustomer + item.NewCustomer) * 1.0)), MidpointRounding.AwayFromZero),
                            ZoneID = cam == null ? "" : cam.ZoneId.ToString() == "0" ? "None" : cam.ZoneId.ToString(),

                        });
                    }
                }

            }
            else if (info.cat == 1)
            {
                //branch level
                dataLevel = 1;
                // When the first element of info.id is -1, every camera of the company is
                // selected; otherwise the IDs are treated as branch IDs. Only branches that have
                // at least one camera end up in branchs.
                List<FFCamera> xcams = ffCameraService.GetCameras(w => (info.id.FirstOrDefault() != -1 ? info.id.Contains(w.BranchId) : w.CompanyCode == exportCompanyCode)).ToList();

                List<long> branchs = xcams.Select(s => s.BranchId).ToList();

                // The hourly branch report covers the whole start-to-end range, and as in the
                // camera case the later OrderBy sets the final order by ValueDateTime.
                if (info.period == 0)
                {
                    //hourly
                    branchSummaryHourlyReportViewModels = _branchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(branchs, startdate, enddate, true).OrderBy(o => o.BranchId).OrderBy(o => o.ValueDateTime).ToList();
                    cameras = ffCameraService.GetAllCameraByBranchIDList(info.id).ToList();
                    List<string> cameraSerial = cameras.Select(w => w.Serial).ToList();

                    // Health checks are fetched once per export for all these serials and then
                    // matched to each row by branch name and code.
                    var checkResult = counterHealthCheckService.GetCounterHealthChecks(cameraSerial);

                    foreach (var item in branchSummaryHourlyReportViewModels)
                    {
                        // VerificationStatus is Verified only when a health check with the same
                        // branch name and code exists and is marked verified; a missing check
                        // counts as Not Verified. Counter is the fixed label All Counter because
                        // each row aggregates a whole branch, and SalesConversion is rounded to
                        // two places.
                        blankresult.Add(new ExportedData
                        {
                            Company = company.CompanyName,
                            Site = item.BranchName,
                            Counter = "All Counter",
                            BranchId = item.BranchId,
                            branchCode = item.branchCode,
                            DateTime = item.ValueDateTime.ToString(info.dateformat + " HH:mm:ss"),
                            ValueIn = item.ValueIn,
                            ValueOut = item.ValueOut,
                            OutsideTraffic = item.OutsideTraffic,
                            TurnInRate = (item.OutsideTraffic + item.ValueIn)==0?0:Math.Round(((item.ValueIn / ((item.OutsideTraffic + item.ValueIn) * 1.0)) * 100), 2),
                            SalesConversion = Math.Round(item.SalesConversion, 2),
                            VerificationStatus = checkResult.Find(w => w.BranchName == item.BranchName && w.BranchCode == item.branchCode) == null ? "Not Verified" : checkResult.Find(w => w.BranchName == item.BranchName && w.BranchCode == item.branchCode).IsVerified ? "Verified" : "Not Verified"
                        });
                    }

                }
                else if (info.period == 1)
                {
                    //daily
                    branchSummaryDailyReportViewModel = _branchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(branchs, startdate, enddate).OrderBy(o => o.ValueDateTime).ToList();
                    cameras = ffCameraService.GetAllCameraByBranchIDList(info.id).ToList();
                    List<string> cameraSerial = cameras.Select(w => w.Serial).ToList();

                    var checkResult = counterHealthCheckService.GetCounterHealthChecks(cameraSerial);

                    foreach (var item in branchSummaryDailyReportViewModel)
                    {
                        // item.Date is converted back to a DateTime and formatted with the
                        // caller's dateformat alone, without a time part.
                        DateTime dateTime = Utility.ConvertToDateTime(item.Date);

                        // Both bucket counts come from the same helper with identical first four
                        // arguments. The last argument is FifteenMinWifiCount for LessThanFifteen
                        // and ThirteenMinWifiCount for LessThanThirty.
                        int lessthanfifteen = Utility.calculateVisitDuration(item.FifteenMinWifiCount, item.ThirteenMinWifiCount, item.OverWifiCount, item.ValueIn, item.FifteenMinWifiCount);
                        int lessthanthirty = Utility.calculateVisitDuration(item.FifteenMinWifiCount, item.ThirteenMinWifiCount, item.OverWifiCount, item.ValueIn, item.ThirteenMinWifiCount);

                        // AggregationStatus maps 2 to Complete, 1 to Partial and any other value
                        // to N/A. An AverageVisitDuration of 0 stays 0; otherwise it is divided by
                        // 60 to two decimals, so 90 gives 1.5. Returning visitors appear as the
                        // raw WeeklyCustomer count in ReturnInWeek rather than as a share of
                        // ValueIn.
                        result.Add(new ExportedData
                        {
                            Company = company.CompanyName,
                            Site = item.BranchName,
                            Counter = "All Counter",
                            BranchId = item.BranchId,
                            branchCode = item.BranchCode,
                            DateTime = dateTime.ToString(info.dateformat),
                            ValueIn = item.ValueIn,
                            ValueOut = item.ValueOut,
                            OutsideTraffic = item.OutsideTraffic,
                            TurnInRate = item.TurnInRate,
                            AvgVisitDuration = item.AverageVisitDuration == 0 ? 0 : Math.Round((item.AverageVisitDuration / 60.0), 2),
                            NewCustomer = (item.NewCustomer + item.WeeklyCustomer)==0? 0: Math.Round(item.ValueIn * (item.NewCustomer / ((item.NewCustomer + item.WeeklyCustomer) * 1.0)), MidpointRounding.AwayFromZero),
                            SalesConversion = Math.Round(item.SalesConversion, 2),
                            VerificationStatus = checkResult.Find(w => w.BranchName == item.BranchName && w.BranchCode == item.BranchCode) == null ? "Not Verified" : checkResult.Find(w => w.BranchName == item.BranchName && w.BranchCode == item.BranchCode).IsVerified ? "Verified" : "Not Verified",
                            LessThanFifteen = lessthanfifteen,
                            LessThanThirty = lessthanthirty,
                            ReturnInWeek = item.WeeklyCustomer,
                            AggregationStatus = item.AggregationStatus == 2 ? "Complete" : (item.AggregationStatus == 1 ? "Partial" : "N/A")
                        });
                    }
                }
                else if (info.period == 2)
                {
                    //weekly
                    branchSummaryDailyReportViewModel = _branchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(branchs, startdate, enddate).OrderBy(o => o.ValueDateTime).ToList();

                    // The daily branch rows are regrouped into weekly rows returned as LastYear
                    // and ThisYear, with the week start and financial-year layout from the top of
                    // the method passed in.
                    WeeklyDataViewModel result2 = _branchSummaryDailyReportService.
                        CalculateWeeklyTrendByBranch(branchSummaryDailyReportViewModel, startdate, weekStart, objYear, true);
                    // Last year's weeks are appended before this year's, so the comparison year is
                    // listed first; a null or empty side is skipped.
                    if (result2.LastYear != null && result2.LastYear.Count() > 0)
                    {
                        foreach (var item in result2.LastYear)
                        {
                            DateTime dateTime = item.Date;

                            int lessthanfifteen = Utility.calculateVisitDuration(item.FifteenMinWifiCount, item.ThirteenMinWifiCount, item.OverWifiCount, item.ValueIn, item.FifteenMinWifiCount);
                            int lessthanthirty = Utility.calculateVisitDuration(item.FifteenMinWifiCount, item.ThirteenMinWifiCount, item.OverWifiCount, item.ValueIn, item.ThirteenMinWifiCount);

                            // The DateTime column becomes a range label made of the week's start
                            // date and the date six days later, both in dateformat, so each label
                            // covers seven calendar days inclusive.
                            String dayEnd = (dateTime.AddDays(6)).ToString(info.dateformat);
                            String dayStart = (item.Date).ToString(info.dateformat);
                            string day = dayStart + " - " + dayEnd;

                            result.Add(new ExportedData
                            {
                                Company = company.CompanyName,
                                Site = item.BranchName,
                                Counter = "All Counter",
                                BranchId = item.BranchId,
                                branchCode = item.BranchCode,
                                DateTime = day,
                                ValueIn = item.ValueIn,
                                ValueOut = item.ValueOut,
                                OutsideTraffic = item.OutsideTraffic,
                                TurnInRate = item.TurnInRate,
                                AvgVisitDuration = item.AverageVisitDuration == 0 ? 0 : Math.Round((item.AverageVisitDuration / 60.0), 2),
                                SalesConversion = Math.Round(item.SalesConversion, 2),
                                LessThanFifteen = lessthanfifteen,
                                LessThanThirty = lessthanthirty,
                                ReturnInWeek = item.WeeklyCustomer,
                                Week = item.Week,
                                WeekString = item.WeekString
                            });
                        }
                    }
                    // This year's weeks follow and are built exactly like the LastYear rows, with
                    // Week and WeekString copied through from the trend result.
                    if (result2.ThisYear != null && result2.ThisYear.Count() > 0)
                    {
                        foreach (var item in result2.ThisYear)
                        {
                            DateTime dateTime = item.Date;

                            int lessthanfifteen = Utility.calculateVisitDuration(item.FifteenMinWifiCount, item.ThirteenMinWifiCount, item.OverWifiCount, item.ValueIn, item.FifteenMinWifiCount);
                            int lessthanthirty = Utility.calculateVisitDuration(item.FifteenMinWifiCount, item.ThirteenMinWifiCount, item.OverWifiCount, item.ValueIn, item.ThirteenMinWifiCount);

                            String dayEnd = (dateTime.AddDays(6)).ToString(info.dateformat);
                            String dayStart = (item.Date).ToString(info.dateformat);
                            string day = dayStart + " - " + dayEnd;

                            result.Add(new ExportedData
                            {
                                Company = company.CompanyName,
                                Site = item.BranchName,
                                Counter = "All Counter",
                                BranchId = item.BranchId,
                                branchCode = item.BranchCode,
                                DateTime = day,
                                ValueIn = item.ValueIn,
                                ValueOut = item.ValueOut,
                                OutsideTraffic = item.OutsideTraffic,
                                TurnInRate = item.TurnInRate,
                                AvgVisitDuration = item.AverageVisitDuration == 0 ? 0 : Math.Round((item.AverageVisitDuration / 60.0), 2),
                                SalesConversion = Math.Round(item.SalesConversion, 2),
                                LessThanFifteen = lessthanfifteen,
                                LessThanThirty = lessthanthirty,
                                ReturnInWeek = item.WeeklyCustomer,
                                Week = item.Week,
                                WeekString = item.WeekString
                            });
                        }
                    }

                }
                else if (info.period == 3)
                {
                    //monthly
                    branchSummaryDailyReportViewModel = _branchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(branchs, startdate, enddate).OrderBy(o => o.ValueDateTime).ToList();

                    // The monthly trend also receives companySetting, which the weekly call does
                    // not, and again returns LastYear and ThisYear collections.
                    MonthlyDataViewModel result2 = _branchSummaryDailyReportService.
                        CalculateMonthlyTrendByBranch(branchSummaryDailyReportViewModel, startdate, weekStart, objYear, companySetting, true);
                    if (result2.LastYear != null && result2.LastYear.Count() > 0)
                    {
                        foreach (var item in result2.LastYear)
                        {
                            int lessthanfifteen = Utility.calculateVisitDuration(item.FifteenMinWifiCount, item.ThirteenMinWifiCount, item.OverWifiCount, item.ValueIn, item.FifteenMinWifiCount);
                            int lessthanthirty = Utility.calculateVisitDuration(item.FifteenMinWifiCount, item.ThirteenMinWifiCount, item.OverWifiCount, item.ValueIn, item.ThirteenMinWifiCount);

                            // Monthly rows carry Month instead of a date string, leave DateTime
                            // unset, and omit VerificationStatus and AggregationStatus.
                            result.Add(new ExportedData
                            {
                                Company = company.CompanyName,
                                Site = item.BranchName,
                                Counter = "All Counter",
                                BranchId = item.BranchId,
                                branchCode = item.BranchCode,
                                ValueIn = item.ValueIn,
                                ValueOut = item.ValueOut,
                                OutsideTraffic = item.OutsideTraffic,
                                TurnInRate = item.TurnInRate,
                                AvgVisitDuration = item.AverageVisitDuration == 0 ? 0 : Math.Round((item.AverageVisitDuration / 60.0), 2),
                                SalesConversion = Math.Round(item.SalesConversion, 2),
                                LessThanFifteen = lessthanfifteen,
                                LessThanThirty = lessthanthirty,
                                ReturnInWeek = item.WeeklyCustomer,
                                Month = item.Month
                            });
                        }
                    }
                    // This year's months are appended after last year's, using the same mapping.
                    if (result2.ThisYear != null && result2.ThisYear.Count() > 0)
                    {
                        foreach (var item in result2.ThisYear)
                        {
                            int lessthanfifteen = Utility.calculateVisitDuration(item.FifteenMinWifiCount, item.ThirteenMinWifiCount, item.OverWifiCount, item.ValueIn, item.FifteenMinWifiCount);
                            int lessthanthirty = Utility.calculateVisitDuration(item.FifteenMinWifiCount, item.ThirteenMinWifiCount, item.OverWifiCount, item.ValueIn, item.ThirteenMinWifiCount);

                            result.Add(new ExportedData
                            {
                                Company = company.CompanyName,
                                Site = item.BranchName,
                                Counter = "All Counter",
                                BranchId = item.BranchId,
                                branchCode = item.BranchCode,
                                ValueIn = item.ValueIn,
                                ValueOut = item.ValueOut,
                                OutsideTraffic = item.OutsideTraffic,
                                TurnInRate = item.TurnInRate,
                                AvgVisitDuration = item.AverageVisitDuration == 0 ? 0 : Math.Round((item.AverageVisitDuration / 60.0), 2),
                                SalesConversion = Math.Round(item.SalesConversion, 2),
                                LessThanFifteen = lessthanfifteen,
                                LessThanThirty = lessthanthirty,
                                ReturnInWeek = item.WeeklyCustomer,
                                Month = item.Month
                            });
                        }
                    }
                }
            }

            // Only one branch runs per call, so at most one list is filled. Daily, weekly and
            // monthly rows make result non-empty, while hourly rows leave it empty and fall
            // through to blankresult. When neither list has rows, the empty blankresult is
            // returned.
            if (result.Count > 0)
            {
                // AllowGet lets ASP.NET MVC send this JSON in response to a GET request, which
                // JsonResult refuses by default.
                return new JsonResult()
                {
                    Data = result,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            else
            {
                return new JsonResult()
                {
                    Data = blankresult,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }
    }
}
