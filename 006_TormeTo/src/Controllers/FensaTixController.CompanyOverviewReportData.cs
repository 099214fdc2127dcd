/*
 * Builds the data for a company overview dashboard for one selected date and returns it as JSON.
 * It first works out which branches the caller may see, based on the meta flag and role. It then
 * loads about a week of daily summaries and six days plus the selected day of hourly summaries for
 * those branches. From these it computes totals, an average, week-over-week percentage changes and
 * two top-5 rankings, and fills missing hourly slots with zeros. Each result is wrapped in a
 * ChartViewModel and added to the list in a fixed order. When there is no data, the response is a
 * bare number instead of the list, and inside the try block an exception gives a plain message
 * string, so the client must tell these shapes apart.
 */
using TormeTo.Helper;
using TormeTo.Services;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Transactions;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// The JSON Data takes one of three shapes: a list of nine charts in which index 0 is chart
        /// 1 and index 8 is chart 9, an integer flag of 0 or 1, or an exception message.
        /// selectedDate must be in dd/MM/yyyy form; ParseExact runs before the try block, so a
        /// malformed date throws rather than coming back as a message.
        /// </summary>
        [HttpGet]
        public JsonResult GetCompanyOverviewReport(string selectedDate, string selectedRegionID = "", string companyCode = "")
        {
            //Chart 1 visitor total
            //Chart 2 visitor last 7 days
            //Chart 3 visitor avg
            //Chart 4 visitor changes
            //Chart 5 top 5 branches by visitors
            //Chart 6 top 5 branches by sales conversion
            //Chart 7 whole week's hourly data
            //Chart 8 selected date hourly data
            //Chart 9 daily count data

            List<ChartViewModel> chartList = new List<ChartViewModel>();

            //Start date selected
            System.DateTime startd = System.DateTime.ParseExact(selectedDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);           

            #region Get Available Branch
            List<FFCameraViewModel> currentBranchInCameraList = new List<FFCameraViewModel>();
            List<BranchSummaryDailyReportViewModel> weeklyList = new List<BranchSummaryDailyReportViewModel>();
            List<long> branchIds = new List<long>();
            List<FFBranchViewModel> regionalBranchesList = new List<FFBranchViewModel>();
            // When IsMeta is set, every branch from the composite service is included with no
            // company filter; otherwise the visible branches depend on the caller's role.
            if (MyHelper.IsMeta)
            {
                regionalBranchesList = ffCompositeService.GetAllBranches().Select(s => new FFBranchViewModel()
                {
                    ID = s.ID,
                    BranchCode = s.BranchCode,
                    BranchName = s.BranchName
                }).ToList();                  
            }
            else { // only show data if existed
                // companyCode is used only when it is non-empty and the role is neither admin nor
                // demo; otherwise the caller's own MyHelper.CompanyCode is used. For example, a
                // reseller passing "X" gets company X, while an admin passing "X" still gets their
                // own company.
                var userCompany = companyService.GetCompany((companyCode == "" || MyHelper.Role == "admin" || MyHelper.Role == "demo") ? MyHelper.CompanyCode : companyCode);

                // A role other than the five listed leaves regionalBranchesList empty, so every
                // later query runs with an empty branch set.
                switch (MyHelper.Role)
                {
                    case "superadmin":
                    case "admin":
                    case "reseller":
                    case "demo":
                        regionalBranchesList = ffBranchService.GetBranches(w => w.CompanyId == userCompany.ID).Select(s => new FFBranchViewModel()
                        {
                            ID = s.ID,
                            BranchCode = s.BranchCode,
                            BranchName = s.BranchName
                        }).ToList();
                        break;
                    case "user":
                        // A plain user sees only the branches in their granted access list, and
                        // the user lookup skips deleted accounts.
                        var user = userService.GetUser(w => w.UserName == MyHelper.UserName && w.IsDeleted == false);
                        var ffUserAccesses = ffUserAccessService.GetAllUserGrantedList(user.ID);
                        branchIds = ffUserAccesses.Select(s => s.BranchId).ToList();
                        regionalBranchesList = ffBranchService.GetBranches(w => branchIds.Contains(w.ID)).Select(s => new FFBranchViewModel()
                        {
                            ID = s.ID,
                            BranchCode = s.BranchCode,
                            BranchName = s.BranchName
                        }).ToList();
                        break;
                }
            }                   
            #endregion

            // branchIds is reassigned from the final branch list, replacing the grant IDs set in
            // the user case, so every later query uses the same branch set.
            branchIds = regionalBranchesList.Select(s => s.ID).ToList();

            // Get opening days of branches
            List<long> availableBranchesIds = ffBranchOperatingHourService.GetCompanyBranchOperatingHourList(branchIds).Where(x => !x.isDayOff && x.Day == (int)startd.DayOfWeek).Select(x => x.BranchId).ToList();

            // Get available camera only of all selected date branches
            List<long> availableBranchesCameraIds = ffCameraService.GetAllCamerasByBranchIdList(availableBranchesIds, true, false, false).Select(x => x.BranchId).Distinct().ToList();

            // From here on, any exception is caught and returned with only its message string as
            // Data.
            try
            {
                #region Daily trend for new icons

                // Daily summaries are requested from seven days before the selected date up to the
                // selected date, so the same weekday one week earlier can be read from this list
                // below.
                weeklyList = ffbranchSummaryDailyReportService
                        .GetBranchSummaryWeeklyReportWithSelectedBranch(regionalBranchesList, startd.AddDays(-7), startd);

                // Rows marked "Predict" are dropped only for the selected-date total;
                // weeklyVisitors and the top-5 rankings still use weeklyList with those rows
                // included.
                List<BranchSummaryDailyReportViewModel> summaryDailyReportListData = weeklyList.Where(w => w.ValueDateTime == startd && w.PatchStatus != "Predict").ToList();

                // To handle when there is no data in the selected date
                if (summaryDailyReportListData.Count() == 0) {
                    // With no actual rows for the date, the result is 1 if the date is yesterday
                    // or later and 0 otherwise. For example, on 10 March, selecting 09/03 compares
                    // 9 March 00:00 against Now minus one day truncated to 9 March 00:00 and gives
                    // 1, while selecting 08/03 gives 0.
                    return new JsonResult()
                    {
                        Data = ((startd >= System.DateTime.Now.AddDays(-1).Date) ? 1 : 0),
                        JsonRequestBehavior = JsonRequestBehavior.AllowGet
                    };
                }

                // Despite its name, this is the selected day's total across all branches. It feeds
                // avgVisitor, which integer-divides it by the number of branches that operate that
                // weekday and have a camera (1000 over 3 gives 333). It also feeds the change
                // against lastWeekVisitors: 1000 against 800 gives 25.
                int thisWeekVisitors = summaryDailyReportListData.Select(x => x.ValueIn).Sum();
                // This compares against the same weekday exactly seven days earlier, not a full
                // week's total.
                int lastWeekVisitors = weeklyList.Where(w => w.ValueDateTime == startd.AddDays(-7)).Sum(x => x.ValueIn);
                // The lower bound is exclusive, so this sums the selected day and the six days
                // before it, which is seven days.
                int weeklyVisitors = weeklyList.Where(w => w.ValueDateTime > startd.AddDays(-7) && w.ValueDateTime <= startd).Sum(x => x.ValueIn);

                // Average (all branches) visitor in footfall camera
                int avgVisitor = (thisWeekVisitors == 0 || availableBranchesCameraIds.Count == 0) ? 0 : thisWeekVisitors / availableBranchesCameraIds.Count;

                // Today changed of visitor footfall
                double weeklyVisitorDifference = (lastWeekVisitors == 0) ? 0 : Math.Round(((double)(thisWeekVisitors - lastWeekVisitors) / lastWeekVisitors) * 100, 2);

                #endregion

                // get top 5 branch ids by selected date
                var top5Branches = weeklyList.Where(x => x.ValueDateTime == startd).OrderByDescending(x => x.ValueIn).Take(5);

                // get last week selected date top 5 branch
                List<BranchSummaryDailyReportViewModel> top5LWBranches = new List<BranchSummaryDailyReportViewModel>();
                // This single zero placeholder stands in for every branch with no row a week
                // earlier. The same instance can be added several times, so changing it would
                // change every slot that holds it.
                BranchSummaryDailyReportViewModel emptyTop5Branches = new BranchSummaryDailyReportViewModel()
                {
                    ValueIn = 0,
                    SalesConversion = 0
                };
                // top5LWBranches is filled in the same order as top5Branches, so index i in
                // thisValueIn and lastValueIn refers to the same branch. top5Branches is a
                // deferred query that is re-run on each enumeration, and it gives the same result
                // each time because weeklyList does not change.
                foreach (var data in top5Branches)
                {
                    // Find returns the first match, so if a branch has more than one row for that
                    // day, only the first is compared.
                    var temp = weeklyList.Find(x => x.ValueDateTime == startd.AddDays(-7) && x.BranchId == data.BranchId);
                    if (temp == null)
                        top5LWBranches.Add(emptyTop5Branches);
                    else
                        top5LWBranches.Add(temp);
                }
                // Both lists always have the same length, which the index loop below relies on.
                List<int> thisValueIn = top5Branches.Select(x => x.ValueIn).ToList();
                List<int> lastValueIn = top5LWBranches.Select(x => x.ValueIn).ToList();

                // Name of top 5 branches by visitors
                List<string> nameOfBranches = top5Branches.Select(x => x.BranchName).ToList();

                // visitors changes between this and last week
                List<double> visitorDifference = new List<double>();
                for (int i = 0; i < thisValueIn.Count(); i++)
                {
                    // A last-week value of zero gives a change of 0 instead of dividing by zero;
                    // 120 against 100 gives 20.
                    double diff = (lastValueIn[i] == 0) ? 0 : Math.Round(((double)(thisValueIn[i] - lastValueIn[i]) / lastValueIn[i]) * 100, 2);
                    visitorDifference.Add(diff);
                }

                // get top 5 sales conversion branch ids by selected date
                var top5SCBranches = weeklyList.Where(x => x.ValueDateTime == startd).OrderByDescending(x => x.SalesConversion).Take(5);
                
                // get last week top selected branch
                List<BranchSummaryDailyReportViewModel> top5LWSCBranches = new List<BranchSummaryDailyReportViewModel>();
                // This is the same index-aligned lookup, done for the sales-conversion ranking,
                // which can rank different branches than the visitor ranking.
                foreach (var data in top5SCBranches)
                {
                    var temp1 = weeklyList.Find(x => x.ValueDateTime == startd.AddDays(-7) && x.BranchId == data.BranchId);
                    if (temp1 == null)
                        top5LWSCBranches.Add(emptyTop5Branches);
                    else
                        top5LWSCBranches.Add(temp1);
                }
                // Sales conversion is a double, so the change below needs no cast.
                List<double> thisSalesConversion = top5SCBranches.Select(x => x.SalesConversion).ToList();
                List<double> lastSalesConversion = top5LWSCBranches.Select(x => x.SalesConversion).ToList();

                // Name of branches by sales conversion
                List<string> nameOfSCBranches = top5SCBranches.Select(x => x.BranchName).ToList();

                // sales conversion changes between this and last week
                List<double> salesConversionDifference = new List<double>();
                for (int i = 0; i < thisSalesConversion.Count(); i++)
                {
                    // A zero last-week conversion gives 0; 0.30 against 0.25 gives 20.
                    double diff = (lastSalesConversion[i] == 0) ? 0 : Math.Round(((thisSalesConversion[i] - lastSalesConversion[i]) / lastSalesConversion[i]) * 100, 2);
                    salesConversionDifference.Add(diff);
                }

                // Hourly rows are requested from six days before the selected date up to the
                // selected date, giving the seven days shown in chart 7.
                var hourlyReportData = ffbranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(regionalBranchesList, startd.AddDays(-6), false, startd);
                // This uses the same filter as availableBranchesIds. Because it is a deferred
                // query, it runs against the service result again on every Count, Max and Min.
                var operatingDays = ffBranchOperatingHourService.GetCompanyBranchOperatingHourList(branchIds).Where(x => !x.isDayOff && x.Day == (int)startd.DayOfWeek);
                // This early return always sends 0, unlike the 0 or 1 flag above.
                if (operatingDays.Count() == 0) // check whether the some specific branch have operation day on that day (future date will return 0)
                {
                    return new JsonResult()
                    {
                        Data = 0,
                        JsonRequestBehavior = JsonRequestBehavior.AllowGet
                    };
                }

                var maxTime = operatingDays.Max(x => x.EndTime.TimeOfDay);
                var minTime = operatingDays.Min(x => x.StartTime.TimeOfDay);

                // Rows from all branches are summed per timestamp, so each entry is one
                // company-wide time slot. id is the short time text that later becomes the chart 7
                // category and is parsed back into a time.
                var newHourlyReport = hourlyReportData.GroupBy(x => x.ValueDateTime).Select(y => new
                {
                    dateTime = y.Key,
                    valueIn = y.Sum(x => x.ValueIn),
                    transactionCount = y.Sum(x => x.TransactionCount),
                    id = y.Key.ToShortTimeString(),
                    day = y.Key.DayOfWeek,
                    hour = y.Key.Hour
                }).ToList();

                #region Whole week hourly data
                // get the time in strings
                List<string> time = newHourlyReport.GroupBy(x => new { x.id, x.hour }).Select(y => new { y.Key.id, y.Key.hour }).OrderBy(z => z.hour).Select(x => x.id).ToList();

                // fill up the missing hours of each day
                foreach (string tStr in time)
                {
                    // convert string time to time
                    DateTime tDate = Convert.ToDateTime(tStr);

                    // fill up values
                    for (DateTime d = startd.AddDays(-6); d <= startd; d = d.AddDays(1))
                    {
                        // Each slot is rebuilt from the loop date plus the hour and minute parsed
                        // from id. ToShortTimeString and Convert.ToDateTime both use the current
                        // culture, so the text parses back to the same time.
                        DateTime tempDateTime = new DateTime(d.Year, d.Month, d.Day, tDate.Hour, tDate.Minute, 0);
                        // Filling missing slots with zeros gives every day one value per time
                        // label, so chart 7 gets seven times as many values as there are labels.
                        // For example, 10 labels give 70 values once the list is sorted by date.
                        if (newHourlyReport.Find(x => x.dateTime == tempDateTime) == null)
                        {
                            // The added object has the same member names, types and order as the
                            // projection above, so C# treats it as the same anonymous type and the
                            // list accepts it.
                            newHourlyReport.Add(new
                            {
                                dateTime = tempDateTime,
                                valueIn = 0,
                                transactionCount = 0,
                                id = tStr,
                                day = tempDateTime.DayOfWeek,
                                hour = tempDateTime.Hour
                            });
                        }
                    }
                }

                // Sort by date and time for displaying purpose later
                newHourlyReport = newHourlyReport.OrderBy(x => x.dateTime).ToList();

                // Get each daily data for date display
                List<string> date = newHourlyReport.GroupBy(x => x.day).Select(y => new { y.Key } ).Select(x => x.Key.ToString()).ToList();
                #endregion

                #region Today hourly data
                // Today new hourly report
                long startTimestamp = Utility.ConvertToTimestamp(startd.Date);
                // Today's rows are those whose Timestamp equals Utility.ConvertToTimestamp of the
                // selected day's midnight.
                var todayHourlyReport = hourlyReportData.Where(x => x.Timestamp == startTimestamp).ToList();
                List<long> branchIdsTmp = todayHourlyReport.Select(x => x.BranchId).Distinct().ToList();
                // The selected day's rows are trimmed to operating hours by the service before
                // they become chart 8's values and labels.
                todayHourlyReport = ffbranchSummaryHourlyReportService.GetDataInOperatingHour(todayHourlyReport, true);
                #endregion


                #region INFO
                // GET WEEKLY DATE
                List<string> listOpHrStr = ffCompositeService.GetOperatingHoursListTimestamp(todayHourlyReport);

                // The daily trend's ThisYear list supplies both the date labels and the chart 9
                // values, which keeps them aligned one to one.
                var dailyDatas = ffbranchSummaryDailyReportService.CalculateDailyTrend(weeklyList, startd, false).ThisYear.ToList();
                List<string> dateList = dailyDatas.Select(x => x.Date).ToList();
                #endregion



                // chart 1
                SeriesVM<double> series1 = new SeriesVM<double>
                {
                    name = "Today's Total Visitor",
                    visitorTotal = thisWeekVisitors
                };

                // chart 2
                SeriesVM<double> series2 = new SeriesVM<double>
                {
                    name = "Last 7 Days of Total Visitor",
                    visitorTotal = weeklyVisitors
                };

                // chart 3
                SeriesVM<double> series3 = new SeriesVM<double>
                {
                    name = "Today's Average Visitor",
                    visitorTotal = avgVisitor
                };

                // chart 4
                SeriesVM<double> series4 = new SeriesVM<double>
                {
                    name = "Visitor Total Changes",
                    changesOfVisitorTotal = weeklyVisitorDifference
                };

                // chart 5
                SeriesVM<double> series5 = new SeriesVM<double>
                {
                    name = "Top 5 Branches by Visitor Total",
                    ValueInInt = thisValueIn,
                    branchName = nameOfBranches,
                    LastValueInList = lastValueIn,
                    DifferencesInFFList = visitorDifference
                };

                // chart 6
                SeriesVM<double> series6 = new SeriesVM<double>
                {
                    name = "Top 5 branches by Sales Conversion",
                    SalesConversion = thisSalesConversion,
                    branchName = nameOfSCBranches,
                    LWSalesConversionList = lastSalesConversion,
                    DiffInScList = salesConversionDifference
                };

                // chart 7
                SeriesVM<double> series7 = new SeriesVM<double>
                {
                    name = "Whole Week Hourly Visitor Total Data",
                    ValueInInt = newHourlyReport.Select(s => s.valueIn).ToList()
                };

                // chart 8
                SeriesVM<double> series8 = new SeriesVM<double>
                {
                    name = "Today Hourly Visitor Total Data",
                    ValueInInt = todayHourlyReport.Select(s => s.ValueIn).ToList(),
                    TransactionCountInt = todayHourlyReport.Select(s => s.TransactionCount).ToList()
                };


                // Chart 9's series carries daily visitor counts and transaction counts in the same
                // order as dateList.
                SeriesVM<double> series9 = new SeriesVM<double>
                {
                    name = "Two Week Visitor Total Data",
                    ValueInInt = dailyDatas.Select(s => s.ValueIn).ToList(),
                    TransactionCountInt = dailyDatas.Select(s => s.TransactionCount).ToList()
                };



                #region Chart 1 - Visitor total for selected date
                // Each single-series chart is added in numbered order, and that position in
                // chartList is the only thing that identifies the chart.
                ChartViewModel chart1 = new ChartViewModel()
                {
                    series =
                    {
                        series1
                    }
                };
                chartList.Add(chart1);
                #endregion

                #region Chart 2 - Visitor total in last 7 days
                ChartViewModel chart2 = new ChartViewModel()
                {
                    series =
                    {
                        series2
                    }
                };
                chartList.Add(chart2);
                #endregion

                #region Chart 3 - Average visitor
                ChartViewModel chart3 = new ChartViewModel()
                {
                    series =
                    {
                        series3
                    }
                };
                chartList.Add(chart3);
                #endregion

                #region Chart 4 - Visitor changes in this and last week
                ChartViewModel chart4 = new ChartViewModel()
                {
                    series =
                    {
                        series4
                    }
                };
                chartList.Add(chart4);
                #endregion

                #region Chart 5 - Top 5 branches by visitors
                ChartViewModel chart5 = new ChartViewModel()
                {
                    series =
                    {
                        series5
                    }
                };
                chartList.Add(chart5);
                #endregion

                #region Chart 6 - Top 5 branches by sales conversion
                ChartViewModel chart6 = new ChartViewModel()
                {
                    series =
                    {
                        series6
                    }
                };
                chartList.Add(chart6);
                #endregion

                #region Chart 7 - Whole week's hourly data
                // Chart 7's categories are the sorted time labels, its date list holds one weekday
                // name per day, and its values are ordered by date and then by time.
                ChartViewModel chart7 = new ChartViewModel()
                {
                    categories = time,
                    date = date,
                    series =
                    {
                        series7
                    }
                };
                chartList.Add(chart7);
                #endregion

                #region Chart 8 - Today hourly data
                // Chart 8's labels come from the operating-hours list built from
                // todayHourlyReport, the same rows that supply its values.
                ChartViewModel chart8 = new ChartViewModel()
                {
                    categories = listOpHrStr,
                    series =
                    {
                        series8
                    }
                };
                chartList.Add(chart8);
                #endregion

                #region Chart 9 - Daily count data
                // Chart 9 has no categories, only the daily date labels.
                ChartViewModel chart9 = new ChartViewModel()
                {
                    date = dateList,
                    series =
                    {
                        series9
                    }
                };
                chartList.Add(chart9);
                #endregion

                // On success, Data is the list of nine charts.
                return new JsonResult()
                {
                    Data = chartList,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            catch (Exception ex)
            {
                // Only the exception's message is sent, as a plain string.
                return new JsonResult()
                {
                    Data = ex.Message,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }
    }
}
