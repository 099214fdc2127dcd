/*
 * Builds the campaign effectiveness report as a JSON list of ten chart models, for one branch, for
 * the sites of a region, or for a whole company. It checks the requested branch against the
 * caller's role, then loads daily branch summaries for the requested range and for the same range
 * one year earlier. It folds those summaries into one SummaryDailyVM per date. It then walks each
 * calendar day and appends one point per day to every series, so that all series line up with the
 * shared day labels; closed days and days without data get zeros. While walking, it builds before,
 * during and after campaign averages and percent changes for five series, then wraps everything
 * into five current-period charts and five last-year charts in a fixed order.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using System.Data.Entity.Core.Objects.DataClasses;
using TormeTo.Enums;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Handles a GET request, and all four dates must be in dd/MM/yyyy form. branchId picks the
        /// scope: -1 means region mode, 0 loads no summaries at all so every chart comes back
        /// filled with zeros, and any other value is treated as a single branch ID.
        /// </summary>
        [HttpGet]
        public JsonResult GetEffectivenessReport(string start, string end, string cStart, string cEnd, long branchId = 0, string selectedRegionID = "")
        {
            // Holds the ten charts in the order they are returned.
            List<ChartViewModel> chart = new List<ChartViewModel>();
            List<VisitDurationChartViewModel> visitDurationChart = new List<VisitDurationChartViewModel>();
            // Operating hours are read for the requested branchId before the user-role check below
            // can reset it to 0.
            var openingDays = ffBranchOperatingHourService.GetStoreOperatingHour(branchId);
            // Read later with (int)runDate.DayOfWeek, so opday.Day must use the same numbering,
            // with Sunday as 0. Days with no operating-hour entry stay false and count as open.
            var dayOff = new bool[7];
            foreach (var opday in openingDays)
            {
                // Each entry overwrites its own day, so if two entries share a Day the last one
                // wins.
                if (opday.isDayOff)
                    dayOff[opday.Day] = true;
                else
                    dayOff[opday.Day] = false;
            }
            // The company ID is needed for the region lookup when branchId is -1.
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            // Filled from the matched branch in the role blocks below, and left empty or zero when
            // no branch matches.
            var branchCode = "";
            var latitude = 0.0;
            var longitude = 0.0;
            List<FFBranch> branches = null;

            // Each role gets a different branch list, and the company-scoped roles are filtered by
            // the current company code. Roles not named here leave branches null and branchId
            // unchanged.
            if (MyHelper.Role == "superadmin")
            {
                branches = ffCompositeService.GetAllBranches().ToList();
                // Linear scan that stops at the first branch whose ID equals branchId.
                for (int i = 0; i < branches.Count; i++)
                {
                    if (branches[i].ID == branchId)
                    {
                        branchCode = branches[i].BranchCode;
                        latitude = branches[i].Latitude;
                        longitude = branches[i].Longitude;
                        break;
                    }
                }
            }
            else if (MyHelper.Role == "admin" || MyHelper.Role == "reseller" || MyHelper.Role == "demo")
            {
                // Same lookup as the superadmin case, but over branches fetched for the current
                // company code.
                branches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false).ToList();
                for (int i = 0; i < branches.Count; i++)
                {
                    if (branches[i].ID == branchId)
                    {
                        branchCode = branches[i].BranchCode;
                        latitude = branches[i].Latitude;
                        longitude = branches[i].Longitude;
                        break;
                    }
                }
            }
            else if (MyHelper.Role == "user") //user
            {
                // Reloads the company for the same code already used above.
                var code = MyHelper.CompanyCode;
                company = companyService.GetCompany(code);

                // The user's grants limit which branch IDs this user may request.
                var user = userService.GetUser(MyHelper.UserName);
                var userAccesses = ffUserAccessService.GetAllUserGrantedList(user.ID);
                branches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false).ToList();

                foreach (var ua in userAccesses)
                {
                    var b = ffBranchService.GetBranchByBranchId(ua.BranchId);
                    for (int i = 0; i < branches.Count; i++)
                    {
                        if (branches[i].ID == branchId)
                        {
                            branchCode = branches[i].BranchCode;
                            latitude = branches[i].Latitude;
                            longitude = branches[i].Longitude;
                            break;
                        }
                    }
                }
                // A specific branch that is outside the company list, or not granted to this user,
                // is reset to 0. That skips both summary loads below and yields all-zero charts.
                // Region mode (-1) passes without a grant check.
                if (branchId != 0 && branchId != -1 && (!branches.Any(g => g.ID == branchId) || !userAccesses.Any(g => g.BranchId == branchId)))
                    branchId = 0;
            }

            // ParseExact throws FormatException for any text not exactly in dd/MM/yyyy form, so
            // 1/3/2024 fails while 01/03/2024 parses. The parsed dates have a midnight time, so
            // they compare exactly with the day loop dates built by AddDays.
            var startDate = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            var endDate = DateTime.ParseExact(end, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // Campaign bounds are inclusive and split the report range into before, during and
            // after phases.
            var campaignStartDate = DateTime.ParseExact(cStart, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            var campaignEndDate = DateTime.ParseExact(cEnd, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // AddYears turns 29 February into 28 February, so a current range that ends on 29
            // February maps to a last-year range one day shorter.
            var lastYearStartDate = startDate.AddYears(-1);
            var lastYearEndDate = endDate.AddYears(-1);
            var startDateFormatted = startDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            var endDateFormatted = endDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            // Start empty so region mode can append per site, and so branchId 0 leaves both lists
            // empty.
            List<BranchSummaryDailyReportViewModel> summaryDailyReport = new List<BranchSummaryDailyReportViewModel>();
            List<BranchSummaryDailyReportViewModel> lastYearSummaryDailyReport = new List<BranchSummaryDailyReportViewModel>();
            // One branch: the same call with the shifted dates gives the comparison year.
            if (branchId != 0 && branchId != -1)
            {
                summaryDailyReport = ffCompositeService.GetBranchSummaryReport(startDate, endDate, "", branchId, false, true);
                lastYearSummaryDailyReport = ffCompositeService.GetBranchSummaryReport(lastYearStartDate, lastYearEndDate, "", branchId, false, true);
            }
            else if (branchId == -1)
            {
                // Region mode: with a region ID, the reports for each site in the region are
                // concatenated; without one, the service is called with 0 as the branch ID.
                var regionalTag = new RegionalSiteViewModel();
                var SiteIDList = new List<long>();
                bool isAdd = false;
                // An empty string means no region was chosen, so the else branch below runs.
                if (selectedRegionID != "")
                {
                    isAdd = true;
                    // Looks up the region within the current company; its SiteIDList drives the
                    // per-site loop.
                    regionalTag = ffCompositeService.GetRegionalTagSiteIDList(company.ID, selectedRegionID);
                    SiteIDList = regionalTag.SiteIDList;
                }

                if (isAdd)
                {
                    foreach (var siteId in SiteIDList)
                    {
                        // Rows from several sites share dates here, and the GroupBy below merges
                        // them into one row per date.
                        summaryDailyReport.AddRange(ffCompositeService.GetBranchSummaryReport(startDate, endDate, "", siteId, false, true));
                        lastYearSummaryDailyReport.AddRange(ffCompositeService.GetBranchSummaryReport(lastYearStartDate, lastYearEndDate, "", siteId, false, true));
                    }
                }
                else
                {
                    // Branch ID 0 is passed straight to the service; what it returns for 0 is
                    // decided there.
                    summaryDailyReport = ffCompositeService.GetBranchSummaryReport(startDate, endDate, "", 0, false, true);
                    lastYearSummaryDailyReport = ffCompositeService.GetBranchSummaryReport(lastYearStartDate, lastYearEndDate, "", 0, false, true);
                }
            }


            // Grouping by Date merges rows from different sites that fall on the same day.
            var groupSummaryDailyReportsPerDate = summaryDailyReport.GroupBy(d => d.Date);
            var groupLastYearSummaryDailyReportsPerDate = lastYearSummaryDailyReport.GroupBy(d => d.Date);

            // Counts are summed per date, and TurnInRate is the plain average of the row rates
            // rounded to 2 places. ValueIn is split by Wi-Fi dwell share: Between15Till30mins uses
            // ThirteenMinWifiCount and LargerThan30mins uses OverWifiCount, each truncated to int,
            // and LessThan15mins takes the rest. So ValueIn 10 with counts 1, 1, 1 gives 4, 3, 3.
            // With no outside traffic or no Wi-Fi counts, LessThan15mins is all of ValueIn.
            // NewCustomer and WeeklyCustomer split ValueIn by their count ratio, so 30 and 10 over
            // 80 gives 60 and 20. AverageVisitDuration averages only positive values, or is 0 when
            // there are none.
            List<SummaryDailyVM> summaryDailies = groupSummaryDailyReportsPerDate.Select(d => new SummaryDailyVM
            {
                Date = d.FirstOrDefault().Date,
                OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
                TurnInRate = Math.Round(d.Average(v => v.TurnInRate), 2),
                LessThan15mins = d.Sum(v => v.ValueIn)
                    - (d.Sum(v => v.OutsideTraffic) > 0 ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount) > 0 ? (int)(d.Sum(v => v.ThirteenMinWifiCount) * 1.0 / (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) * d.Sum(v => v.ValueIn)) : 0) : 0)
                    - (d.Sum(v => v.OutsideTraffic) > 0 ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount) > 0 ? (int)(d.Sum(v => v.OverWifiCount) * 1.0 / (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) * d.Sum(v => v.ValueIn)) : 0) : 0),
                Between15Till30mins = d.Sum(v => v.OutsideTraffic) > 0 ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount) > 0 ? (int)(d.Sum(v => v.ThirteenMinWifiCount) * 1.0 / (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) * d.Sum(v => v.ValueIn)) : 0) : 0 ,
                LargerThan30mins = d.Sum(v => v.OutsideTraffic) > 0 ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount) > 0 ? (int)(d.Sum(v => v.OverWifiCount) * 1.0 / (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) * d.Sum(v => v.ValueIn)) : 0) : 0 ,
                AverageVisitDuration = d.Count(v => v.AverageVisitDuration > 0) == 0 ? 0 : d.Where(v => v.AverageVisitDuration > 0).Select(v => v.AverageVisitDuration).Average(),
                NewCustomer = d.Sum(v => v.OutsideTraffic) > 0  ? (d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer) > 0 ? (int)(d.Sum(v => v.NewCustomer) * 1.0 / (d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer)) * d.Sum(v => v.ValueIn)): 0): 0,
                WeeklyCustomer = d.Sum(v => v.OutsideTraffic) > 0 ?(d.Sum(v => v.NewCustomer)+ d.Sum(v => v.WeeklyCustomer) > 0 ?(int)(d.Sum(v => v.WeeklyCustomer) * 1.0 / (d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer)) * d.Sum(v => v.ValueIn)):0):0,
            }).ToList();

            // Same aggregation for the comparison year, except that AverageVisitDuration averages
            // every row, zeros included. For example, rows of 300 and 0 give 150 here, where the
            // current-period aggregation would give 300.
            List<SummaryDailyVM> lastYearSummaryDailies = groupLastYearSummaryDailyReportsPerDate.Select(d => new SummaryDailyVM
            {
                Date = d.FirstOrDefault().Date,
                 OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
                TurnInRate = Math.Round(d.Average(v => v.TurnInRate), 2),
                LessThan15mins = d.Sum(v => v.ValueIn)
                    - (d.Sum(v => v.OutsideTraffic) > 0 ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount) > 0 ? (int)(d.Sum(v => v.ThirteenMinWifiCount) * 1.0 / (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) * d.Sum(v => v.ValueIn)) : 0) : 0)
                    - (d.Sum(v => v.OutsideTraffic) > 0 ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount) > 0 ? (int)(d.Sum(v => v.OverWifiCount) * 1.0 / (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) * d.Sum(v => v.ValueIn)) : 0) : 0),
                Between15Till30mins = d.Sum(v => v.OutsideTraffic) > 0 ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)> 0 ? (int)(d.Sum(v => v.ThirteenMinWifiCount) * 1.0 / (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) * d.Sum(v => v.ValueIn)) : 0) : 0 ,
                LargerThan30mins = d.Sum(v => v.OutsideTraffic) > 0 ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount) > 0 ? (int)(d.Sum(v => v.OverWifiCount) * 1.0 / (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) * d.Sum(v => v.ValueIn)) : 0) : 0 ,
                AverageVisitDuration = d.Average(v => v.AverageVisitDuration),
                NewCustomer = d.Sum(v => v.OutsideTraffic) > 0 ?(d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer) > 0 ? (int)(d.Sum(v => v.NewCustomer) * 1.0 / (d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer)) * d.Sum(v => v.ValueIn)):0):0,
                WeeklyCustomer = d.Sum(v => v.OutsideTraffic) > 0 ? (d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer) > 0 ? (int)(d.Sum(v => v.WeeklyCustomer) * 1.0 / (d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer)) * d.Sum(v => v.ValueIn)):0) :0,
              }
            ).ToList();

            //create label
            var categories = new List<string>();
            // One label per calendar day, closed days included, built in invariant culture, for
            // example Mon 05/02. The final translation step relies on the day name being the first
            // three characters and the date being the last five.
            for (var runDate = startDate; runDate <= endDate; runDate = runDate.AddDays(1))
            {
                categories.Add(runDate.ToString("ddd dd/MM", CultureInfo.InvariantCulture));
            }

            // Carries each day's timestamp, or 0 on days without a point, next to the footfall
            // series.
            var dateline = new SeriesVM<long>
            {
                name = "Date",
                type = ChartType.LINE,
                data = new List<long>()
            };

            // Five series carry dataForCampaignTable with five slots: the average before, during
            // and after the campaign, then the percent change from before to during and from
            // during to after.
            var footfalldata = new SeriesVM<int>
            {
                name = "Footfall",
                type = ChartType.LINE,
                data = new List<int>(),
				dataForCampaignTable = new List<double>()
            };
            var outsidetrafficdata = new SeriesVM<int>
            {
                name = "OutsideTraffic",
                type = ChartType.LINE,
                data = new List<int>()
            };
            var turninratedata = new SeriesVM<double>
            {
                name = "TurnInRate",
                type = ChartType.LINE,
                data = new List<double>(),
				dataForCampaignTable = new List<double>()
            };
            var lessthan15data = new SeriesVM<int>
            {
                name = "LessThan15mins",
                type = ChartType.LINE,
                data = new List<int>()
            };
            var between1530data = new SeriesVM<int>
            {
                name = "Between15Till30mins",
                type = ChartType.LINE,
                data = new List<int>()
            };
            var largerthan30data = new SeriesVM<int>
            {
                name = "LargerThan30mins",
                type = ChartType.LINE,
                data = new List<int>()
            };
            // Chart points use the aggregated average as is, while the campaign table adds each
            // day's value rounded to 2 places.
            var visitdurationdata = new SeriesVM<double>
            {
                name = "AverageVisitDuration",
                type = ChartType.LINE,
                data = new List<double>(),
				dataForCampaignTable = new List<double>()
            };
            var newcustomerdata = new SeriesVM<int>
            {
                name = "NewCustomer",
                type = ChartType.LINE,
                data = new List<int>()
            };
            // Its chart points are WeeklyCustomer counts, while its campaign table holds
            // weekly-plus-monthly percentages.
            var returningcustomerdata = new SeriesVM<int>
            {
                name = "ReturningCustomer",
                type = ChartType.LINE,
                data = new List<int>(),
				dataForCampaignTable = new List<double>()
            };
            var salesvolumedata = new SeriesVM<int>
            {
                name = "SalesVolume",
                type = ChartType.LINE,
                data = new List<int>()
            };
            // Daily values come straight from the summary's SalesConversion and are not
            // recalculated here.
            var salesconversiondata = new SeriesVM<double>
            {
                name = "SalesConversion",
                type = ChartType.LINE,
                data = new List<double>(),
				dataForCampaignTable = new List<double>()                
            };

            // Last-year series have no campaign table and are filled by a separate loop over the
            // shifted range.
            var lastYearDateline = new SeriesVM<long>
            {
                name = "Date",
                type = ChartType.LINE,
                data = new List<long>()
            };

            var lastYearFootfalldata = new SeriesVM<int>
            {
                name = "Footfall",
                type = ChartType.LINE,
                data = new List<int>()
            };
            var lastYearOutsideTrafficData = new SeriesVM<int>
            {
                name = "OutsideTraffic",
                type = ChartType.LINE,
                data = new List<int>()
            };
            var lastYearTurninratedata = new SeriesVM<double>
            {
                name = "TurnInRate",
                type = ChartType.LINE,
                data = new List<double>()
            };
            var lastYearLessthan15data = new SeriesVM<int>
            {
                name = "LessThan15mins",
                type = ChartType.LINE,
                data = new List<int>()
            };
            var lastYearBetween1530data = new SeriesVM<int>
            {
                name = "Between15Till30mins",
                type = ChartType.LINE,
                data = new List<int>()
            };
            var lastYearLargerthan30data = new SeriesVM<int>
            {
                name = "LargerThan30mins",
                type = ChartType.LINE,
                data = new List<int>()
            };
            var lastYearVisitdurationdata = new SeriesVM<double>
            {
                name = "AverageVisitDuration",
                type = ChartType.LINE,
                data = new List<double>()
            };
            var lastYearNewcustomerdata = new SeriesVM<int>
            {
                name = "NewCustomer",
                type = ChartType.LINE,
                data = new List<int>()
            };
            var lastYearReturningcustomerdata = new SeriesVM<int>
            {
                name = "ReturningCustomer",
                type = ChartType.LINE,
                data = new List<int>()
            };
            var lastYearSalesvolumedata = new SeriesVM<int>
            {
                name = "SalesVolume",
                type = ChartType.LINE,
                data = new List<int>()
            };

            // Phase lengths are counted in calendar days, including closed and missing days. For a
            // range of 01/03 to 20/03 with a campaign of 05/03 to 11/03, this gives 4 days before,
            // 7 during (AddDays(1) makes the end inclusive) and 9 after.
            var numDaysBeforeCampaign = (campaignStartDate - startDate).TotalDays;
            var campaignDays = (campaignEndDate.AddDays(1) - campaignStartDate).TotalDays;
            var numDaysAfterCampaign = (endDate - campaignEndDate).TotalDays;
            // Indexed the same way as slots 0 to 2 of dataForCampaignTable.
            var numDaysForCampaignTable = new List<double> { numDaysBeforeCampaign, campaignDays, numDaysAfterCampaign };

            // The five slots must exist before the += accumulation below indexes into them.
            for (int i = 0; i < 5; i++)
            {
                footfalldata.dataForCampaignTable.Add(0);
                turninratedata.dataForCampaignTable.Add(0);
                visitdurationdata.dataForCampaignTable.Add(0);
                returningcustomerdata.dataForCampaignTable.Add(0);
                salesconversiondata.dataForCampaignTable.Add(0);
            }

            // Appends exactly one value per series for each calendar day, so every index matches
            // categories.
            for (var runDate = startDate; runDate <= endDate; runDate = runDate.AddDays(1))
            {
                // (int)DayOfWeek runs from 0 for Sunday to 6 for Saturday.
                if (!dayOff[(int)runDate.DayOfWeek])
                {
                    // Summary dates are timestamps, so the match relies on
                    // Utility.ConvertToTimestamp producing the same value the summary rows carry
                    // for that day.
                    var summaryDaily = summaryDailies.Find(v => v.Date == Utility.ConvertToTimestamp(runDate));

                    long customerCount = 0;
                    double newCustomerCountPercentage = 0;
                    double mwCustomerCountPercentage = 0;
                    double salesConversion = 0;

                    if (summaryDaily != null)
                    {
                        // customerCount includes MonthlyCustomer, and mwCustomerCountPercentage is
                        // the weekly-plus-monthly share of it. New 60, Weekly 20 and Monthly 0
                        // give 25, and the share is 0 when there is no outside traffic.
                        customerCount = summaryDaily.OutsideTraffic > 0 ? summaryDaily.NewCustomer + summaryDaily.MonthlyCustomer + summaryDaily.WeeklyCustomer : 0;
                        newCustomerCountPercentage = customerCount == 0 ? 0 : Convert.ToDouble(summaryDaily.NewCustomer) / Convert.ToDouble(customerCount) * 100;
                        mwCustomerCountPercentage = customerCount == 0 ? 0 : Convert.ToDouble(summaryDaily.WeeklyCustomer + summaryDaily.MonthlyCustomer) / Convert.ToDouble(customerCount) * 100;
                        salesConversion = summaryDaily.SalesConversion;

                        // Chart points take the raw daily values in the same order for every
                        // series.
                        dateline.data.Add(summaryDaily.Date);
                        footfalldata.data.Add(summaryDaily.ValueIn);
                        outsidetrafficdata.data.Add(summaryDaily.OutsideTraffic);
                        turninratedata.data.Add(summaryDaily.TurnInRate);
                        lessthan15data.data.Add(summaryDaily.LessThan15mins);
                        between1530data.data.Add(summaryDaily.Between15Till30mins);
                        largerthan30data.data.Add(summaryDaily.LargerThan30mins);
                        visitdurationdata.data.Add(summaryDaily.AverageVisitDuration);
                        newcustomerdata.data.Add(summaryDaily.NewCustomer);
                        returningcustomerdata.data.Add(summaryDaily.WeeklyCustomer);
                        salesvolumedata.data.Add(summaryDaily.TransactionCount);
                        salesconversiondata.data.Add(salesConversion);

                        
                        // The phase is chosen by comparing the date with the inclusive campaign
                        // bounds, and the sums added here feed the per-phase averages below. Only
                        // open days that have a summary add anything.
                        if (runDate < campaignStartDate)
                        {
                            footfalldata.dataForCampaignTable[0] += summaryDaily.ValueIn;
                            turninratedata.dataForCampaignTable[0] += summaryDaily.TurnInRate;
                            visitdurationdata.dataForCampaignTable[0] += Math.Round(summaryDaily.AverageVisitDuration, 2);
                            returningcustomerdata.dataForCampaignTable[0] += mwCustomerCountPercentage;
                            salesconversiondata.dataForCampaignTable[0] += salesConversion;
                        }
                        else if (runDate >= campaignStartDate && runDate <= campaignEndDate)
                        {
                            footfalldata.dataForCampaignTable[1] += summaryDaily.ValueIn;
                            turninratedata.dataForCampaignTable[1] += summaryDaily.TurnInRate;
                            visitdurationdata.dataForCampaignTable[1] += Math.Round(summaryDaily.AverageVisitDuration, 2);
                            returningcustomerdata.dataForCampaignTable[1] += mwCustomerCountPercentage;
                            salesconversiondata.dataForCampaignTable[1] += salesConversion;
                        }
                        else
                        {
                            footfalldata.dataForCampaignTable[2] += summaryDaily.ValueIn;
                            turninratedata.dataForCampaignTable[2] += summaryDaily.TurnInRate;
                            visitdurationdata.dataForCampaignTable[2] += Math.Round(summaryDaily.AverageVisitDuration, 2);
                            returningcustomerdata.dataForCampaignTable[2] += mwCustomerCountPercentage;
                            salesconversiondata.dataForCampaignTable[2] += salesConversion;
                        }
                    }
                    else
                    {
                        // Zeros keep the series aligned with categories when an open day has no
                        // summary.
                        dateline.data.Add(0);
                        footfalldata.data.Add(0);
                        outsidetrafficdata.data.Add(0);
                        turninratedata.data.Add(0);
                        lessthan15data.data.Add(0);
                        between1530data.data.Add(0);
                        largerthan30data.data.Add(0);
                        visitdurationdata.data.Add(0);
                        newcustomerdata.data.Add(0);
                        returningcustomerdata.data.Add(0);
                        salesvolumedata.data.Add(0);
                        salesconversiondata.data.Add(0);
                    }

                }
                else
                {
                    // Closed days get 0 even when data exists for them, and they add nothing to
                    // any campaign sum.
                    dateline.data.Add(0);
                    footfalldata.data.Add(0);
                    outsidetrafficdata.data.Add(0);
                    turninratedata.data.Add(0);
                    lessthan15data.data.Add(0);
                    between1530data.data.Add(0);
                    largerthan30data.data.Add(0);
                    visitdurationdata.data.Add(0);
                    newcustomerdata.data.Add(0);
                    returningcustomerdata.data.Add(0);
                    salesvolumedata.data.Add(0);
                    salesconversiondata.data.Add(0);
                }


            }

            // Turns the phase sums into per-day averages over calendar days, so zero-filled days
            // lower the average. For example, footfall of 700 over a 7-day campaign with one
            // closed day averages 100, not 116.67. Footfall is rounded to whole numbers and the
            // others to 2 places, and a phase with no days gives 0.
            for (int i = 0; i < 3; i++)
            {
                if (numDaysForCampaignTable[i] != 0)
                {
                    footfalldata.dataForCampaignTable[i] = Math.Round(footfalldata.dataForCampaignTable[i] / numDaysForCampaignTable[i], 0);
                    turninratedata.dataForCampaignTable[i] = Math.Round(turninratedata.dataForCampaignTable[i] / numDaysForCampaignTable[i], 2);
                    visitdurationdata.dataForCampaignTable[i] = Math.Round(visitdurationdata.dataForCampaignTable[i] / numDaysForCampaignTable[i], 2);
                    returningcustomerdata.dataForCampaignTable[i] = Math.Round(returningcustomerdata.dataForCampaignTable[i] / numDaysForCampaignTable[i], 2);
                    salesconversiondata.dataForCampaignTable[i] = Math.Round(salesconversiondata.dataForCampaignTable[i] / numDaysForCampaignTable[i], 2);
                }
                else
                {
                    footfalldata.dataForCampaignTable[i] = 0;
                    turninratedata.dataForCampaignTable[i] = 0;
                    visitdurationdata.dataForCampaignTable[i] = 0;
                    returningcustomerdata.dataForCampaignTable[i] = 0;
                    salesconversiondata.dataForCampaignTable[i] = 0;
                }

               
            }
            // Slot 3 is the percent change from before to during, so 100 before and 120 during
            // gives 20. It is 0 when either average is 0, which also avoids dividing by zero.
            footfalldata.dataForCampaignTable[3] = footfalldata.dataForCampaignTable[0] == 0 || footfalldata.dataForCampaignTable[1] == 0 ? 0 : ((footfalldata.dataForCampaignTable[1] - footfalldata.dataForCampaignTable[0]) / footfalldata.dataForCampaignTable[0] * 100);
            turninratedata.dataForCampaignTable[3] = turninratedata.dataForCampaignTable[0] == 0 || turninratedata.dataForCampaignTable[1] == 0 ? 0 : ((turninratedata.dataForCampaignTable[1] - turninratedata.dataForCampaignTable[0]) / turninratedata.dataForCampaignTable[0] * 100);
            visitdurationdata.dataForCampaignTable[3] = visitdurationdata.dataForCampaignTable[0] == 0 || visitdurationdata.dataForCampaignTable[1] == 0 ? 0 : ((visitdurationdata.dataForCampaignTable[1] - visitdurationdata.dataForCampaignTable[0]) / visitdurationdata.dataForCampaignTable[0] * 100);
            returningcustomerdata.dataForCampaignTable[3] = returningcustomerdata.dataForCampaignTable[0] == 0 || returningcustomerdata.dataForCampaignTable[1] == 0 ? 0 : ((returningcustomerdata.dataForCampaignTable[1] - returningcustomerdata.dataForCampaignTable[0]) / returningcustomerdata.dataForCampaignTable[0] * 100);
              salesconversiondata.dataForCampaignTable[3] = salesconversiondata.dataForCampaignTable[0] == 0 || salesconversiondata.dataForCampaignTable[1] == 0 ? 0 : ((salesconversiondata.dataForCampaignTable[1] - salesconversiondata.dataForCampaignTable[0]) / salesconversiondata.dataForCampaignTable[0] * 100);

            // Slot 4 is the same calculation from during to after.
            footfalldata.dataForCampaignTable[4] = footfalldata.dataForCampaignTable[1] == 0 || footfalldata.dataForCampaignTable[2] == 0 ? 0 : ((footfalldata.dataForCampaignTable[2] - footfalldata.dataForCampaignTable[1]) / footfalldata.dataForCampaignTable[1] * 100);
            turninratedata.dataForCampaignTable[4] = turninratedata.dataForCampaignTable[1] == 0 || turninratedata.dataForCampaignTable[2] == 0 ? 0 : ((turninratedata.dataForCampaignTable[2] - turninratedata.dataForCampaignTable[1]) / turninratedata.dataForCampaignTable[1] * 100);
            visitdurationdata.dataForCampaignTable[4] = visitdurationdata.dataForCampaignTable[1] == 0 || visitdurationdata.dataForCampaignTable[2] == 0 ? 0 : ((visitdurationdata.dataForCampaignTable[2] - visitdurationdata.dataForCampaignTable[1]) / visitdurationdata.dataForCampaignTable[1] * 100);
            returningcustomerdata.dataForCampaignTable[4] = returningcustomerdata.dataForCampaignTable[1] == 0 || returningcustomerdata.dataForCampaignTable[2] == 0 ? 0 : ((returningcustomerdata.dataForCampaignTable[2] - returningcustomerdata.dataForCampaignTable[1]) / returningcustomerdata.dataForCampaignTable[1] * 100);
            salesconversiondata.dataForCampaignTable[4] = salesconversiondata.dataForCampaignTable[1] == 0 || salesconversiondata.dataForCampaignTable[2] == 0 ? 0 : ((salesconversiondata.dataForCampaignTable[2] - salesconversiondata.dataForCampaignTable[1]) / salesconversiondata.dataForCampaignTable[1] * 100);

            // Only magnitudes are kept, so a drop from 120 to 100 is stored as 16.67 and the
            // direction must come from comparing slots 0 to 2.
            for (int i = 3; i < 5; i++)
            {
                footfalldata.dataForCampaignTable[i] = footfalldata.dataForCampaignTable[i] < 0 ? footfalldata.dataForCampaignTable[i] * -1 : footfalldata.dataForCampaignTable[i];
                turninratedata.dataForCampaignTable[i] = turninratedata.dataForCampaignTable[i] < 0 ? turninratedata.dataForCampaignTable[i] * -1 : turninratedata.dataForCampaignTable[i];
                visitdurationdata.dataForCampaignTable[i] = visitdurationdata.dataForCampaignTable[i] < 0 ? visitdurationdata.dataForCampaignTable[i] * -1 : visitdurationdata.dataForCampaignTable[i];
                returningcustomerdata.dataForCampaignTable[i] = returningcustomerdata.dataForCampaignTable[i] < 0 ? returningcustomerdata.dataForCampaignTable[i] * -1 : returningcustomerdata.dataForCampaignTable[i];
                salesconversiondata.dataForCampaignTable[i] = salesconversiondata.dataForCampaignTable[i] < 0 ? salesconversiondata.dataForCampaignTable[i] * -1 : salesconversiondata.dataForCampaignTable[i];
            }


            // The comparison year walks every day of the shifted range with no closed-day check.
            // Its series length is therefore the day count of that range, which can be one less
            // than categories when AddYears moved 29 February.
            for (var runDate = lastYearStartDate; runDate <= lastYearEndDate; runDate = runDate.AddDays(1))
            {

                // Same timestamp match as in the current-period loop.
                var summaryDaily = lastYearSummaryDailies.Find(v => v.Date == Utility.ConvertToTimestamp(runDate));

                if (summaryDaily != null)
                {
                    var lastYearCustomerCount = summaryDaily.OutsideTraffic > 0 ? summaryDaily.NewCustomer + summaryDaily.WeeklyCustomer : 0;

                    lastYearDateline.data.Add(summaryDaily.Date);
                    lastYearFootfalldata.data.Add(summaryDaily.ValueIn);
                    lastYearOutsideTrafficData.data.Add(summaryDaily.OutsideTraffic);
                    lastYearTurninratedata.data.Add(summaryDaily.TurnInRate);
                    // Duration buckets are zeroed when there was no outside traffic; in that case
                    // the aggregation had put all of ValueIn into LessThan15mins, and this drops
                    // it.
                    lastYearLessthan15data.data.Add(summaryDaily.OutsideTraffic > 0 ?  summaryDaily.LessThan15mins: 0);
                    lastYearBetween1530data.data.Add(summaryDaily.OutsideTraffic > 0 ? summaryDaily.Between15Till30mins:0);
                    lastYearLargerthan30data.data.Add(summaryDaily.OutsideTraffic > 0 ? summaryDaily.LargerThan30mins : 0);
                    // Visit duration is divided by 60 and rounded to 2 places here, while the
                    // current-period series keeps the aggregated value unchanged.
                    lastYearVisitdurationdata.data.Add(Math.Round(summaryDaily.AverageVisitDuration / 60.0, 2));
                    lastYearNewcustomerdata.data.Add(summaryDaily.NewCustomer);
                    lastYearReturningcustomerdata.data.Add(summaryDaily.WeeklyCustomer);
                    lastYearSalesvolumedata.data.Add(summaryDaily.TransactionCount);
                }
                else
                {
                    lastYearDateline.data.Add(0);
                    lastYearFootfalldata.data.Add(0);
                    lastYearOutsideTrafficData.data.Add(0);
                    lastYearTurninratedata.data.Add(0);
                    lastYearLessthan15data.data.Add(0);
                    lastYearBetween1530data.data.Add(0);
                    lastYearLargerthan30data.data.Add(0);
                    lastYearVisitdurationdata.data.Add(0);
                    lastYearNewcustomerdata.data.Add(0);
                    lastYearReturningcustomerdata.data.Add(0);
                    lastYearSalesvolumedata.data.Add(0);
                }
            }

            // The user's Language selects the translation for the day names.
            var users = userService.GetUser(MyHelper.UserName);
            // For example, Mon 05/02 becomes the translated name for Mon followed by 05/02.
            categories = categories.Select(s => Utility.getLanguagePageName(s.Substring(0, 3), users.Language) + " " + s.Substring(s.Length - 5)).ToList();

            // Footfall, outside traffic and the timestamp line share one chart.
            var chartFootfall = new ChartViewModel
            {
                categories = categories,
                series = new List<SeriesVM>
                {
                   footfalldata,outsidetrafficdata,dateline
                }
            };

            // Single-series chart for the daily turn-in rate.
            var chartTurnInRate = new ChartViewModel
            {
                categories = categories,
                series = new List<SeriesVM>
                {
                   turninratedata
                }
            };
            // The three dwell buckets and the average visit duration share one chart.
            var chartOfTimeDistributionInsideTheStore = new ChartViewModel
            {
                categories = categories,
                series = new List<SeriesVM>
                {
                    lessthan15data, between1530data, largerthan30data, visitdurationdata
                }
            };

            // New and weekly customer counts side by side.
            var chartNewCustomerNewCustomer = new ChartViewModel
            {
                categories = categories,
                series = new List<SeriesVM>
                {
                   newcustomerdata, returningcustomerdata
                }
            };
            // footfalldata is the same object used in chartFootfall, so it is serialized in both
            // charts.
            var chartSalesVolume = new ChartViewModel
            {
                categories = categories,
                series = new List<SeriesVM>
                {
                   salesvolumedata, footfalldata, salesconversiondata
                }
            };

            //for last year comparison
            var chartFootfallLastYear = new ChartViewModel
            {
                categories = categories,
                series = new List<SeriesVM>
                {
                   lastYearFootfalldata,lastYearOutsideTrafficData,  lastYearDateline
                }
            };

            // Last-year charts reuse the current period's day labels, so point i is shown under
            // label i.
            var chartFootfallTurnInRateLastYear = new ChartViewModel
            {
                categories = categories,
                series = new List<SeriesVM>
                {
                   lastYearTurninratedata
                }
            };
            var chartTimeDistributionInTheStoreLastYear = new ChartViewModel
            {
                categories = categories,
                series = new List<SeriesVM>
                {
                    lastYearLessthan15data, lastYearBetween1530data, lastYearLargerthan30data,lastYearVisitdurationdata
                }
            };

            var chartNewCustomerNewCustomerLastYear = new ChartViewModel
            {
                categories = categories,
                series = new List<SeriesVM>
                {
                   lastYearNewcustomerdata, lastYearReturningcustomerdata
                }
            };
            // Unlike the current sales chart, this one has no sales conversion series.
            var chartSalesVolumeLastYear = new ChartViewModel
            {
                categories = categories,
                series = new List<SeriesVM>
                {
                    lastYearSalesvolumedata, lastYearFootfalldata
                }
            };
            // List order is the response order: five current-period charts, then their five
            // last-year counterparts in the same sequence.
            chart.Add(chartFootfall);
            chart.Add(chartTurnInRate);
            chart.Add(chartOfTimeDistributionInsideTheStore);
            chart.Add(chartNewCustomerNewCustomer);
            chart.Add(chartSalesVolume);

            chart.Add(chartFootfallLastYear);
            chart.Add(chartFootfallTurnInRateLastYear);
            chart.Add(chartTimeDistributionInTheStoreLastYear);
            chart.Add(chartNewCustomerNewCustomerLastYear);
            chart.Add(chartSalesVolumeLastYear);

            // AllowGet is required because ASP.NET MVC otherwise refuses to return JSON to a GET
            // request.
            var jsonResult = new JsonResult
            {
                Data = chart,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
            };

            return jsonResult;
        }
    }
}
