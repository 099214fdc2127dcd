/*
 * Builds the data behind an overview dashboard: GetSitesLocation returns location details for a
 * list of branch IDs, and GetOverviewReport returns seven chart series for a date range.
 * GetOverviewReport reads the current company and its settings, then picks the visible branches by
 * role and optional regional tag. It pulls daily footfall, EPOS transactions and hourly camera
 * values for those branches through the injected services. It turns them into per-day, per-branch
 * and summary figures. Company, role and user come from MyHelper, so every result is scoped to the
 * signed-in context.
 */
using MongoDB.Bson;
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using log4net;
using OfficeOpenXml;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Xml.Serialization;
using System.Windows.Ink;
using Telerik.Reporting;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Policy;
using TormeTo.Enums;
using System.Transactions;
using CsvHelper;
using System.Data.Entity.SqlServer;
using System.Data.Entity.Core.Objects;
using MongoDB.Driver;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Returns branch location info as JSON for a comma-separated list of branch IDs, for
        /// example "12,40,7" becomes the IDs 12, 40 and 7.
        /// </summary>
        public JsonResult GetSitesLocation(string bIDList)
        {
            var idStrings = bIDList.Split(',');
            List<long> bID = new List<long>();

            foreach (var item in idStrings)
            {
                // Each piece must be a whole number: an empty piece, such as one left by a
                // trailing comma, or any non-numeric text makes Convert.ToInt64 throw before the
                // service is called.
                bID.Add(Convert.ToInt64(item));
            }
            var errorMessage = "";
            // The error text from the service is received here but not passed back, so the caller
            // only ever sees the data.
            var data = ffCompositeService.GetBranchLocationInfo(bID, out errorMessage);
            return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Takes start and end as "dd/MM/yyyy" strings and returns a JSON array of seven charts in
        /// a fixed order; an empty selectedRegionID means no regional filter.
        /// </summary>
        [HttpGet]
        public JsonResult GetOverviewReport(string start, string end, long branchId = 0, string selectedRegionID = "")
        {
            var ListOfChart = new List<ChartViewModel>();
            var visitDurationData = new List<VisitDurationChartViewModel>();

            ///Load Calculating parameter from CompanySetting
            DayOfWeek firstDayofWeek = DayOfWeek.Sunday;
            // Company and settings drive the defaults below; when no setting row exists, the week
            // start falls back to Monday.
            var currentCompany = companyService.GetCompany(MyHelper.CompanyCode);
            var companyID = currentCompany.ID;
            var companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == companyID);
            var dwellTimeMin = 15;
            var dwellTimeMax = 30;
            if (companySetting != null)
            {
                // A stored value of zero counts as unset, so it falls back to 15 or 30 in the same
                // way as a missing settings row.
                dwellTimeMin = companySetting.DwellTimeCategoriesMin == 0 ? 15 : companySetting.DwellTimeCategoriesMin;
                dwellTimeMax = companySetting.DwellTimeCategoriesMax == 0 ? 30 : companySetting.DwellTimeCategoriesMax;
                // Only the exact strings "Sunday" and "Saturday" are recognised; any other value,
                // including null, maps to 1, which is Monday.
                firstDayofWeek = (DayOfWeek)(companySetting.FirstDayOfWeek == "Sunday" ? 0 : companySetting.FirstDayOfWeek == "Saturday" ? 6 : 1);
            }
            else
            {
                firstDayofWeek = DayOfWeek.Monday;
            }

            #region loading branches filtered by selected assigned user

            var selectedInnerRegionSites = new RegionalSiteViewModel();
            var filteredSitesIDList = new List<long>();

            bool isRegionalTagChecked = false;



            // A non-empty region ID switches on regional mode, which limits both the admin branch
            // list and the EPOS and hourly queries to that tag's sites.
            if (selectedRegionID != "")
            {
                isRegionalTagChecked = true;
                selectedInnerRegionSites = ffCompositeService.GetRegionalTagSiteIDList(currentCompany.ID, selectedRegionID);
                filteredSitesIDList = selectedInnerRegionSites.SiteIDList;

            }
            #endregion

            #region DateTime Calculation

            // ParseExact throws a FormatException unless the text matches "dd/MM/yyyy" exactly, so
            // "5/3/2024" with single digits is rejected.
            DateTime startd = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime endd = DateTime.ParseExact(end, "dd/MM/yyyy", CultureInfo.InvariantCulture);



            var firstDayofYear = new DateTime(startd.Year, 1, 1);
            var lastDayofYear = new DateTime(startd.Year, 12, 31);

            var firstDayofLastYear = new DateTime(startd.Year - 1, 1, 1);
            var lastDayofLastYear = new DateTime(startd.Year - 1, 12, 31);

            var finStart = firstDayofLastYear;
            var finEnd = lastDayofYear;
            var endDate = endd;

            var yearOfThisWeek = startd.Year;

            //WITH THIS FINANCIAL YEAR OR STARTED FROM SELECTED START DATE
            var financialWeekList = GetFinancialWeekList(startd, companySetting);

            // The calendar-year defaults set above are replaced by the start of last financial
            // year and the end of this one, as worked out from startd and the company settings.
            finStart = financialWeekList.LastYear.FinancialStartDate;
            finEnd = financialWeekList.ThisYear.FinancialEndDate;

            #endregion

            // Month labels run from finStart to the end of that calendar year; a finStart in April
            // yields nine labels, Apr through Dec.
            var ListOfDateString = new List<string>();
            var currDate = finStart;
            var lastDayOfFinStartYear = new DateTime(currDate.Year, 12, 31);
            while (currDate < lastDayOfFinStartYear)
            {
                ListOfDateString.Add(currDate.ToString("MMM"));
                currDate = currDate.AddMonths(1);
            }
            var ListOfWeekString = new List<string>();
            var finDate = new DateTime(endDate.Year, 12, 31);
            var weekCount = Utility.GetWeekCount(lastDayofYear, firstDayofYear.Month, firstDayofYear.Day, firstDayofWeek);
            for (int i = 0; i < weekCount; i++)
            {
                ListOfWeekString.Add(i.ToString());
            }
            var ListOfDayString = new List<string>();
            for (var dateDay = DateTime.Today.AddDays(-21); dateDay < DateTime.Today.AddDays(21); dateDay = dateDay.AddDays(1))
            {
                ListOfDayString.Add(dateDay.ToString("ddd dd/MM"));
            }

            var dayOfWeek = new List<string> { };
            string[] dayName = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };

            int j = 0;
            for (var dateDay = DateTime.Today.AddDays(-7); dateDay < DateTime.Today; dateDay = dateDay.AddDays(1))
            {
                dayOfWeek.Add(dayName[j]);
                j++;
            }
            // Per-branch series for the branch chart: branchId, branchName, ValueIn and
            // VisitDuration are filled in step, so index i describes the same branch in each list.
            SeriesVM<int> dataBranchIn = new SeriesVM<int>
            {
                name = "The Branch that currently active",
                data = new List<int>(),
                branchId = new List<long>(),
                branchName = new List<string>(),
                ValueIn = new List<long>(),
                VisitDuration = new List<double>(),
            };
            SeriesVM<int> dataBranchValueIn = new SeriesVM<int>
            {
                name = "The Branch that currently active",
                data = new List<int>(),
                branchId = new List<long>(),
                branchName = new List<string>(),
                ValueIn = new List<long>(),
                VisitDuration = new List<double>(),
            };
            // Holds up to five share slices for the branch chart, as percentages, with either
            // "Others" or blank padding as the last entries.
            SeriesVM<double> dataBranchVisitDuration = new SeriesVM<double>
            {
                name = "The Branch that currently active order by footfall count",
                data = new List<double>(),
                branchName = new List<string>(),
                ValueIn = new List<long>(),
            };

            SeriesVM<int> dataFootfall = new SeriesVM<int>
            {
                name = "This Company Footfall Data",
                type = ChartType.COLUMN,
                data = new List<int>(),
                total = 0,
            };
            SeriesVM<double> dataTIR = new SeriesVM<double>
            {
                name = "This Company Turn In Rate Data",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0,
                count = 0,
            };
            SeriesVM<double> dataVisitDuration = new SeriesVM<double>
            {
                name = "This Company Visit Duration Data",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0,
                count = 0,
            };
            SeriesVM<double> dataConversion = new SeriesVM<double>
            {
                name = "This Company Sales Conversion Data",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0,
            };

            // Receives the new-customer percentage per day, the complement of the returning share
            // held by dataValuePerVisitor.
            SeriesVM<double> dataAverageSaleValue = new SeriesVM<double>
            {
                name = "This Company New Customer Data",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0,
            };
            SeriesVM<double> dataValuePerVisitor = new SeriesVM<double>
            {
                name = "This Company Returning Rustomer Data",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0,
            };
            SeriesVM<int> dataHeatmapChart = new SeriesVM<int>
            {
                name = "This Company Heatmap Data",
                type = ChartType.COLUMN,
                data = new List<int>(),
                dayOfTheWeek = new List<string>(),
            };

            // Branch visibility depends on role: superadmin sees branches from all companies,
            // admin and reseller see the regional sites or every company branch by name, and user
            // sees only the branches granted to them.
            List<FFBranch> filteredBranche = null;
            if (MyHelper.Role == "superadmin")
            {
                filteredBranche = ffCompositeService.GetAllBranches().ToList();
            }
            else if (MyHelper.Role == "admin" || MyHelper.Role == "reseller")
            {
                if (isRegionalTagChecked)

                    filteredBranche = selectedInnerRegionSites.SiteList;
                else
                {
                    filteredBranche = ffBranchService.GetAllBranches(companyID, null).OrderBy(w => w.BranchName).ToList();
                }

            }
            else if (MyHelper.Role == "user")
            {
                var currentUser = userService.GetUser(MyHelper.UserName);
                var userAccessList = ffUserAccessService.GetAllUserGrantedList(currentUser.ID);
                filteredBranche = userAccessList.Select(ua => ua.Branch).ToList();
            }

            var FootFallList = new List<double>();
            var transactionFootFall = new List<double>();

            var branchIds = filteredBranche.Select(b => b.ID).ToList();
            // Counts are stored per camera, so branch IDs are first turned into the IDs of the
            // cameras at those branches.
            var cameraIds = ffCameraService.GetCameras(c => branchIds.Contains(c.BranchId)).Select(c => c.ID).ToList();
            // The query starts seven days before startd so that the same result can feed the
            // last-week versus this-week comparison further down.
            var footfallQueryResult = ffReportSummaryDailyService.GetCountingLite(cameraIds, startd.AddDays(-7), endDate);
            // Only records dated on or after startd are kept for the current-period figures, which
            // drops the extra leading week.
            var currentWeek = footfallQueryResult.Where(d => d.Date >= Utility.ConvertToTimestamp(startd)).ToList();

            // Daily trend over the range, with the day after endDate passed as the end bound.
            var footfallDailyTrend = ffReportSummaryDailyService.CalculateDynamicDaysTrend(currentWeek, startd, endDate.AddDays(1));

            var dailyDataViewModel = ffReportSummaryDailyService.companyAllBranches(currentWeek, startd, endd);

            // EPOS transactions for the same branches and dates; in regional mode the site ID list
            // is passed along as well.
            var transactionFrames = ffEPosTransactionDataService.GetCompanyEPosTransactionData(branchIds, startd, endd, isRegionalTagChecked, filteredSitesIDList);

            var ePOSData = ffEPosTransactionDataService.CalculateDynamicDaysTrend(transactionFrames, startd, endd);

            #region HeatMap Data

            // Hourly store values for the heatmap, scoped by branchId (default 0), the company and
            // the regional filter.
            var storeHourlies = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture), DateTime.ParseExact(end, "dd/MM/yyyy", CultureInfo.InvariantCulture), currentCompany, isRegionalTagChecked, filteredSitesIDList);
            var heatMap = ffCameraHourlyValueService.GroupHeatMapData(storeHourlies);


            var thatWeekDayStart = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(-7);
            var thatWeekDayEnd = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // The comparison runs over the full query result, from seven days before start up to
            // start, which is why the wider fetch was needed.
            var currentTrend = ffReportSummaryDailyService.CompanyCompareLastWeekAndThisWeekTrend(footfallQueryResult, thatWeekDayStart, thatWeekDayEnd);

            #endregion

            // Scratch per-branch series; only its visit duration average and outside-traffic total
            // reach the output, through the summary totals.
            SeriesVM<int> dataCompanyBranchesIn = new SeriesVM<int>
            {
                name = "Temp branch",
                ValueIn = new List<long>(),
                TIR = new List<double>(),
                VisitDuration = new List<double>(),
                ReturnCust = new List<double>(),
                branchId = new List<long>(),
                branchName = new List<string>(),
                OutsideTraffic = new List<long>()
            };

            foreach (var value in currentTrend.ThisWeekByBranch)
            {
                // Rows for branches the user cannot see are skipped, which keeps the parallel
                // lists aligned.
                var tempBranch = filteredBranche.Find(b => b.ID == value.BranchId);
                if (tempBranch == null)
                    continue;
                dataCompanyBranchesIn.branchId.Add(value.BranchId);
                dataCompanyBranchesIn.branchName.Add(tempBranch.BranchName);
                dataCompanyBranchesIn.ValueIn.Add(value.ValueIn);
                dataCompanyBranchesIn.TIR.Add(value.TurnInRate);
                dataCompanyBranchesIn.OutsideTraffic.Add(value.OutsideTraffic);

                dataCompanyBranchesIn.OutsideTrafficTotal += value.OutsideTraffic;

                // The average visit duration is rounded to whole units, divided by 60 and kept to
                // two decimals, so 125.4 becomes 125, then 2.08.
                dataCompanyBranchesIn.VisitDuration.Add(Math.Round(Math.Round(value.AverageVisitDuration, 0) / 60, 2));
            }

            // If no visit duration, total = 0
            dataVisitDuration.total = dataCompanyBranchesIn.VisitDuration != null && dataCompanyBranchesIn.VisitDuration.Count() != 0 ? dataCompanyBranchesIn.VisitDuration.Average() : 0;
            // The summary is a plain mean over branches, so each branch counts equally whatever
            // its footfall.
            dataVisitDuration.total = Math.Round(dataVisitDuration.total, 2);

            // Heatmap values keep their source order, and day names are reduced to distinct values
            // for the axis labels.
            dataHeatmapChart.data = heatMap.ThisYear.Select(v => v.ValueIn).ToList();
            dataHeatmapChart.dayOfTheWeek = heatMap.ThisYear.Select(v => v.DayOfTheWeek).Distinct().ToList();

            var calculateVisitDurationAverage = dailyDataViewModel.ThisWeekByBranch.Count(v => v.AverageVisitDuration > 0);

            dataFootfall.total = 0;
            dataAverageSaleValue.total = 0;
            dataValuePerVisitor.total = 0;
            double ReturnCustBaseValue = 0;
            var ReturnCustBaseValueHasDataCount = 0;
            dataTIR.count = 0;
            dataVisitDuration.count = 0;
            var transactionSummation = 0;
            var footfallSummation = 0;
            dataConversion.total = 0;
            // Walks every day from startd to endd inclusive and adds exactly one entry per day to
            // each daily series, so all series share the same day index.
            for (var d = startd; d <= endd; d = d.AddDays(1))
            {
                // Trend entries are keyed by a "dd MMM" label, so each day is matched on that same
                // format.
                var x = footfallDailyTrend.ThisYear.Find(v => v.Date == d.ToString("dd MMM"));


                if (x != null)
                {
                    // Counts only days with a non-zero turn-in rate or visit duration; days with
                    // data but a zero value still add a zero point.
                    dataTIR.count = x?.TurnInRate != 0 ? dataTIR.count + 1 : dataTIR.count;
                    dataVisitDuration.count = Math.Round(x.AverageVisitDuration / 60, 2) != 0 ? dataVisitDuration.count + 1 : dataVisitDuration.count;

                    dataVisitDuration.data.Add(Math.Round(x.AverageVisitDuration / 60,2));
                    dataFootfall.data.Add(x.ValueIn);
                    dataTIR.data.Add(Math.Round(x.TurnInRate, 2));

                    dataFootfall.total += x.ValueIn;


                    // If No Other Data, hide the chart 4 points
                    if ((x.WeeklyCustomer + x.MonthlyCustomer + x.NewCustomer) != 0)
                    {
                        ReturnCustBaseValueHasDataCount++;
                        // The returning share is (weekly + monthly) / (weekly + monthly + new) ×
                        // 100; 10 weekly, 5 monthly and 35 new give 15/50 = 30.00, leaving 70 for
                        // new customers.
                        var returnCustStatus = Math.Round(Convert.ToDouble(x.WeeklyCustomer + x.MonthlyCustomer) / Convert.ToDouble(x.WeeklyCustomer + x.MonthlyCustomer + x.NewCustomer) * 100, 2);

                        dataValuePerVisitor.data.Add(returnCustStatus);
                        dataAverageSaleValue.data.Add(100 - returnCustStatus);

                        //By days
                        ReturnCustBaseValue += (x.WeeklyCustomer + x.MonthlyCustomer + x.NewCustomer);
                        dataValuePerVisitor.total += returnCustStatus;
                    }
                    else
                    {
                        // Days with no customer data get 0 in both series but are left out of the
                        // count, so they do not pull the average down.
                        dataValuePerVisitor.data.Add(0);
                        dataAverageSaleValue.data.Add(0);

                    }
                }
                else
                {
                    // A day with no footfall record still gets zeros, so the chart's x-axis keeps
                    // one slot per calendar day.
                    dataVisitDuration.data.Add(0);
                    dataAverageSaleValue.data.Add(0);
                    dataValuePerVisitor.data.Add(0);

                    dataFootfall.data.Add(0);
                    dataTIR.data.Add(0);
                }

                // Transactions and footfall are collected separately into two lists of equal
                // length, one entry per day, for the conversion step below.
                var transactionValue = ePOSData.ThisYear.Find(v => v.Date == d.ToString("dd MMM"));
                int valueTransaction = transactionValue == null ? 0 : transactionValue.TransactionCount;
                transactionFootFall.Add(valueTransaction);
                transactionSummation += valueTransaction;

                var footfallValue = footfallDailyTrend.ThisYear.Find(v => v.Date == d.ToString("dd MMM"));
                int valueFootfall = footfallValue == null ? 0 : footfallValue.ValueIn;
                FootFallList.Add(valueFootfall);
                footfallSummation += valueFootfall;

            }

            // Averages the daily returning percentages over days that had data; daily values of 30
            // and 50 plus one empty day give 80/2 = 40.00.
            dataValuePerVisitor.total = ReturnCustBaseValueHasDataCount != 0 ? Math.Round(dataValuePerVisitor.total / ReturnCustBaseValueHasDataCount, 2) : 0;
            // The new-customer total is the remainder, so 40 returning gives 60.
            dataAverageSaleValue.total = Math.Round(100 - dataValuePerVisitor.total, 2);

            for (var i = 0; i < (transactionFootFall.Count()); i++)
            {
                if (FootFallList[i] != 0)
                {
                    // Daily conversion is transactions per 100 footfall, not rounded; 12
                    // transactions against 400 footfall give 3.0, and a day with zero footfall
                    // gives 0.
                    dataConversion.data.Add((transactionFootFall[i] * 100.0) / FootFallList[i]);
                }
                else
                {
                    dataConversion.data.Add(0);
                }
            }

            // The total is pooled over the whole range rather than averaged per day: 10/100 on one
            // day and 0/300 on another give 10/400 × 100 = 2.5, not 5.
            dataConversion.total = footfallSummation != 0 ? Convert.ToDouble(transactionSummation) / Convert.ToDouble(footfallSummation) * 100 : 0;

            double sumOfOthersIn = 0;

            var branchStoreIn = new List<double>();


            {
                // Builds the per-branch series from the daily summary, skipping null rows and
                // branches outside the visible set.
                foreach (var value in dailyDataViewModel.ThisWeekByBranch)
                {
                    if (value == null)
                    {
                        continue;
                    }
                    var tempBranch = filteredBranche.Find(b => b.ID == value.BranchId);

                    if (tempBranch == null)
                        continue;

                    dataBranchIn.branchId.Add(value.BranchId);
                    dataBranchIn.ValueIn.Add(value.ValueIn);
                    dataBranchIn.VisitDuration.Add(Math.Round(value.AverageVisitDuration / 60, 2));
                    branchStoreIn.Add(Convert.ToDouble(value.ValueIn));

                    dataBranchIn.branchName.Add(tempBranch.BranchName);
                }

                var tempBranchCount = dataBranchIn.branchId.Count();
                // Up to five branches are shown in full; with more than five, only the top four
                // are shown and the fifth slice becomes "Others", so the chart always has five
                // slices.
                var branchCountLimit = tempBranchCount <= 5 ? tempBranchCount : 4;

                // Branches are ranked by footfall, highest first, so the named slices are the
                // largest branches.
                var sortedBranches = dailyDataViewModel.ThisWeekByBranch.OrderByDescending(o => o.ValueIn).Take(branchCountLimit);
                foreach (var value in sortedBranches)
                {
                    var tempBranch = filteredBranche.Find(b => b.ID == value.BranchId);

                    if (tempBranch == null)
                        continue;

                    // Each top branch's share is a percentage of dataFootfall.total, the
                    // daily-trend total summed in the day loop above.
                    var computedValue = branchStoreIn.Sum() != 0 ? Math.Round(Convert.ToDouble(value.ValueIn) / dataFootfall.total * 100, 2) : 0;

                    dataBranchVisitDuration.data.Add(computedValue);

                    dataBranchVisitDuration.branchName.Add(tempBranch.BranchName);
                }

                // Footfall of every branch beyond the limit is summed; with five or fewer branches
                // the Skip leaves nothing, so the result is 0.
                sumOfOthersIn = dailyDataViewModel.ThisWeekByBranch.OrderByDescending(o => o.ValueIn).Skip(branchCountLimit).Sum(v => v.ValueIn);
                // Converts the remainder into a percentage of all visible branch footfall; 250 of
                // 1000 gives 25.00.
                sumOfOthersIn = (branchStoreIn.Sum() != 0 && sumOfOthersIn > 0) ? Math.Round(sumOfOthersIn / branchStoreIn.Sum() * 100, 2) : 0;

                // Fewer than five branches are padded with blank names and zeros, so three
                // branches gain two empty slices.
                if (tempBranchCount < 5)
                {
                    for (int i = 0; i < (5 - tempBranchCount); i++)
                    {
                        dataBranchVisitDuration.branchName.Add("");
                        dataBranchVisitDuration.data.Add(0);
                    }
                }
                else if (tempBranchCount > 5)
                {
                    dataBranchVisitDuration.branchName.Add("Others");
                    dataBranchVisitDuration.data.Add(sumOfOthersIn);
                }
            }
            // Turn-in rate is footfall × 100 / (footfall + outside traffic); 300 in and 700
            // passing outside give 30.00, and without branch rows the rate is 0.
            dataTIR.total = (dataCompanyBranchesIn.TIR != null && dataCompanyBranchesIn.TIR.Count() != 0) ? (Convert.ToDouble(dataFootfall.total) * 100.0) / (Convert.ToDouble(dataFootfall.total) + dataCompanyBranchesIn.OutsideTrafficTotal) : 0;
            dataTIR.total = Math.Round(dataTIR.total, 2);


            {
                ChartViewModel chartDataFootfall = new ChartViewModel
                {
                    series = new List<SeriesVM> { dataFootfall },
                };

                ChartViewModel chartDataTIR = new ChartViewModel
                {
                    series = new List<SeriesVM> { dataTIR },
                };

                ChartViewModel chartDataConversion = new ChartViewModel
                {
                    series = new List<SeriesVM> { dataConversion },
                };

                ChartViewModel chartDataVisitDuration = new ChartViewModel
                {
                    series = new List<SeriesVM> { dataVisitDuration },
                };

                ChartViewModel chartDataAverageSaleValue = new ChartViewModel
                {
                    series = new List<SeriesVM> { dataAverageSaleValue, dataValuePerVisitor },
                };

                ChartViewModel chartDataBranch = new ChartViewModel
                {
                    series = new List<SeriesVM> { dataBranchIn, dataBranchVisitDuration },
                };

                ChartViewModel chartHeatmap = new ChartViewModel
                {
                    series = new List<SeriesVM> { dataHeatmapChart },
                };

                // The response is a positional array: footfall, turn-in rate, conversion, visit
                // duration, customer split, branches, heatmap; reordering these changes which
                // index holds which chart.
                ListOfChart.Add(chartDataFootfall);
                ListOfChart.Add(chartDataTIR);
                ListOfChart.Add(chartDataConversion);
                ListOfChart.Add(chartDataVisitDuration);
                ListOfChart.Add(chartDataAverageSaleValue);
                ListOfChart.Add(chartDataBranch);
                ListOfChart.Add(chartHeatmap);
            }

            // GET is allowed explicitly because JsonResult refuses GET requests by default.
            var response = new JsonResult { Data = ListOfChart, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            return response;
        }
    }
}
