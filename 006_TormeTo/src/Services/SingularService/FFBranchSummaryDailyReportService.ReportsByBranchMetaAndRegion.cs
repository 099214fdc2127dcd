/*
 * Turns the repository's daily branch summary rows into view models, for one branch, a chosen set
 * of branches, the whole meta scope, or a region tag, over one date or a date range. Every query
 * applies the same projection: values are copied, but the customer, wifi, visit-duration and
 * cross-customer figures are forced to zero whenever ValueIn is zero. The multi-branch variant
 * also pads each day with zero-filled rows for selected branches that have no data that day. Two
 * helpers compare weeks: GetThisAndLastWeekData builds a two-item list with the previous week at
 * index 0 and the current week at index 1, and CalculateDifference reads the list in that order,
 * returning null if either week is missing.
 */
using TormeTo.Helper;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        /// <summary>
        /// Returns one branch's rows for the selected date, mapped to view models and sorted
        /// ascending by Date; an empty repository result gives an empty list.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithSelectedBranch(long branchId, DateTime selectedDateTime)
        {
            // In this projection, ValueIn acts as a gate: a row with ValueIn 0 and NewCustomer 5
            // comes out with NewCustomer 0, and the same applies to the wifi counts,
            // AverageVisitDuration, Monthly and Weekly customers, OverWifiCount and the four
            // cross-customer counts. ValueOut, OutsideTraffic, TurnInRate, the sales fields,
            // SalesTarget and PatchStatus pass through unchanged. ValueDateTime is derived from
            // Date through Utility.ConvertToDateTime so callers can work with a DateTime.
            var results = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportWithSelectedBranch(branchId, selectedDateTime)
                              .Select(s => new BranchSummaryDailyReportViewModel
                              {
                                  Date = s.Date,
                                  BranchId = s.BranchId,
                                  BranchName = s.BranchName,
                                  BranchCode = s.BranchCode,
                                  ValueIn = s.ValueIn,
                                  ValueOut = s.ValueOut,
                                  OutsideTraffic = s.OutsideTraffic,
                                  TurnInRate = s.TurnInRate,
                                  NewCustomer = s.ValueIn == 0 ? 0 : s.NewCustomer,
                                  CompanyId = s.CompanyId,
                                  ValueDateTime = Utility.ConvertToDateTime(s.Date),
                                  TransactionCount = s.TransactionCount,
                                  SalesAmount = s.SalesAmount,
                                  AverageAmount = s.AverageAmount,
                                  SalesConversion = s.SalesConversion,
                                  FifteenMinWifiCount = s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount,
                                  ThirteenMinWifiCount = s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount,
                                  AverageVisitDuration = s.ValueIn == 0 ? 0 : s.AverageVisitDuration,
                                  MonthlyCustomer = s.ValueIn == 0 ? 0 : s.MonthlyCustomer,
                                  WeeklyCustomer = s.ValueIn == 0 ? 0 : s.WeeklyCustomer,
                                  OverWifiCount = s.ValueIn == 0 ? 0 : s.OverWifiCount,
                                  SalesTarget = s.SalesTarget,
                                  PatchStatus = s.PatchStatus,
                                  CrossOneCustomer = s.ValueIn == 0 ? 0 : s.CrossOneCustomer,
                                  CrossTwoCustomer = s.ValueIn == 0 ? 0 : s.CrossTwoCustomer,
                                  CrossThreeCustomer = s.ValueIn == 0 ? 0 : s.CrossThreeCustomer,
                                  CrossMoreCustomer = s.ValueIn == 0 ? 0 : s.CrossMoreCustomer
                              }).OrderBy(o => o.Date).ToList();

            return results;
        }

        /// <summary>
        /// Multi-branch overload: it fetches rows for every selected branch, then makes sure each
        /// calendar day that has any data lists every selected branch, adding zero rows where a
        /// branch reported nothing.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithSelectedBranch(List<FFBranchViewModel> selectedBranches, DateTime selectedDateTime)
        {
            // The ids drive both the repository query and the later check for missing branches, so
            // both must see the same set.
            var branchId = selectedBranches.Select(s => s.ID).ToList();

            // This is the same ValueIn-gated projection as the single-branch overload; keep the
            // two mappings in step when a field is added.
            var results = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportWithSelectedBranch(branchId, selectedDateTime)
                             .Select(s => new BranchSummaryDailyReportViewModel
                             {
                                 Date = s.Date,
                                 BranchId = s.BranchId,
                                 BranchName = s.BranchName,
                                 BranchCode = s.BranchCode,
                                 ValueIn = s.ValueIn,
                                 ValueOut = s.ValueOut,
                                 OutsideTraffic = s.OutsideTraffic,
                                 TurnInRate = s.TurnInRate,
                                 NewCustomer = s.ValueIn == 0 ? 0 : s.NewCustomer,
                                 CompanyId = s.CompanyId,
                                 ValueDateTime = Utility.ConvertToDateTime(s.Date),
                                 TransactionCount = s.TransactionCount,
                                 SalesAmount = s.SalesAmount,
                                 AverageAmount = s.AverageAmount,
                                 SalesConversion = s.SalesConversion,
                                 FifteenMinWifiCount = s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount,
                                 ThirteenMinWifiCount = s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount,
                                 AverageVisitDuration = s.ValueIn == 0 ? 0 : s.AverageVisitDuration,
                                 MonthlyCustomer = s.ValueIn == 0 ? 0 : s.MonthlyCustomer,
                                 WeeklyCustomer = s.ValueIn == 0 ? 0 : s.WeeklyCustomer,
                                 OverWifiCount = s.ValueIn == 0 ? 0 : s.OverWifiCount,
                                 SalesTarget = s.SalesTarget,
                                 PatchStatus = s.PatchStatus,
                                 CrossOneCustomer = s.ValueIn == 0 ? 0 : s.CrossOneCustomer,
                                 CrossTwoCustomer = s.ValueIn == 0 ? 0 : s.CrossTwoCustomer,
                                 CrossThreeCustomer = s.ValueIn == 0 ? 0 : s.CrossThreeCustomer,
                                 CrossMoreCustomer = s.ValueIn == 0 ? 0 : s.CrossMoreCustomer,
                             }).OrderBy(o => o.Date).ToList();

            // The padding only fills days that already hold at least one row. If the repository
            // returns nothing, no zero rows are produced for any branch and the empty list is
            // returned.
            if (results.Count() > 0)
            {
                // Rows are grouped by the calendar day of ValueDateTime, with the time part
                // dropped. The trailing ToList builds every group before ForEach runs, so the
                // padding rows added to results inside the loop do not change the enumeration in
                // progress and are not themselves regrouped.
                results.GroupBy(g => g.ValueDateTime.Date, g => g, (key, g) => new { Key = key, Data = g.ToList() }).Select(s => s.Data).ToList().ForEach(result =>
                 {
                     // The day's first row supplies Date, CompanyId and ValueDateTime for every
                     // padding row made for that day, so padded rows share that row's company and
                     // exact timestamp.
                     var currentSelectedBranchDailyData = result.First();

                     var currentSelectedDateTime = currentSelectedBranchDailyData.ValueDateTime.Date;
                     // This collects the distinct branch ids that actually appear on this day.
                     var branchIdFromResult = result.GroupBy(g => g.BranchId).Select(s => s.Key).ToList();
                     // Except returns distinct ids, so a branch selected twice still gets at most
                     // one padding row per day. For example, if the selected ids are 1, 2 and 3
                     // and the day has rows for 1 and 3, only 2 is missing.
                     var missingBranchIdFromResult = branchId.Except(branchIdFromResult).ToList();

                     if (missingBranchIdFromResult.Count() > 0)
                     {
                         missingBranchIdFromResult.ForEach(branchID =>
                         {
                             // The id comes from selectedBranches, so First finds a match. If the
                             // same id appears more than once, the first entry's name and code are
                             // used.
                             var branchName = selectedBranches.First(w => w.ID == branchID).BranchName;
                             var branchCode = selectedBranches.First(w => w.ID == branchID).BranchCode;

                             // A padding row has every numeric measure set to zero and PatchStatus
                             // set to an empty string, so totals and averages computed by callers
                             // include the branch without changing the sums.
                             var missingBranch = new BranchSummaryDailyReportViewModel
                             {
                                 Date = currentSelectedBranchDailyData.Date,
                                 BranchId = branchID,
                                 BranchName = branchName,
                                 BranchCode = branchCode,
                                 ValueIn = 0,
                                 ValueOut = 0,
                                 OutsideTraffic = 0,
                                 TurnInRate = 0,
                                 NewCustomer = 0,
                                 CompanyId = currentSelectedBranchDailyData.CompanyId,
                                 ValueDateTime = currentSelectedBranchDailyData.ValueDateTime,
                                 TransactionCount = 0,
                                 SalesAmount = 0,
                                 AverageAmount = 0,
                                 SalesConversion = 0,
                                 FifteenMinWifiCount = 0,
                                 ThirteenMinWifiCount = 0,
                                 AverageVisitDuration = 0,
                                 MonthlyCustomer = 0,
                                 WeeklyCustomer = 0,
                                 OverWifiCount = 0,
                                 SalesTarget = 0,
                                 PatchStatus = "",
                                 CrossOneCustomer = 0,
                                 CrossTwoCustomer = 0,
                                 CrossThreeCustomer = 0,
                                 CrossMoreCustomer = 0
                             };
                             // Padding rows are appended after all fetched rows, so the returned
                             // list is no longer ordered by Date overall. The sorted real rows
                             // come first, followed by the padding rows in day-group order.
                             results.Add(missingBranch);
                         });
                     }
                 });
                return results;
            }
            else
                return results;
        }

        /// <summary>
        /// Returns rows across the meta scope for the range from startDateTime to endDateTime. It
        /// uses the same projection, sorted by Date, with no padding for absent branches.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportByMeta(DateTime startDateTime, DateTime endDateTime)
        {
            var results = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportByMeta(startDateTime, endDateTime)
                              .Select(s => new BranchSummaryDailyReportViewModel
                              {
                                  Date = s.Date,
                                  BranchId = s.BranchId,
                                  BranchName = s.BranchName,
                                  BranchCode = s.BranchCode,
                                  ValueIn = s.ValueIn,
                                  ValueOut = s.ValueOut,
                                  OutsideTraffic = s.OutsideTraffic,
                                  TurnInRate = s.TurnInRate,
                                  NewCustomer = s.ValueIn == 0 ? 0 : s.NewCustomer,
                                  CompanyId = s.CompanyId,
                                  ValueDateTime = Utility.ConvertToDateTime(s.Date),
                                  TransactionCount = s.TransactionCount,
                                  SalesAmount = s.SalesAmount,
                                  AverageAmount = s.AverageAmount,
                                  SalesConversion = s.SalesConversion,
                                  FifteenMinWifiCount = s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount,
                                  ThirteenMinWifiCount = s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount,
                                  AverageVisitDuration = s.ValueIn == 0 ? 0 : s.AverageVisitDuration,
                                  MonthlyCustomer = s.ValueIn == 0 ? 0 : s.MonthlyCustomer,
                                  WeeklyCustomer = s.ValueIn == 0 ? 0 : s.WeeklyCustomer,
                                  OverWifiCount = s.ValueIn == 0 ? 0 : s.OverWifiCount,
                                  SalesTarget = s.SalesTarget,
                                  PatchStatus = s.PatchStatus,
                                  CrossOneCustomer = s.ValueIn == 0 ? 0 : s.CrossOneCustomer,
                                  CrossTwoCustomer = s.ValueIn == 0 ? 0 : s.CrossTwoCustomer,
                                  CrossThreeCustomer = s.ValueIn == 0 ? 0 : s.CrossThreeCustomer,
                                  CrossMoreCustomer = s.ValueIn == 0 ? 0 : s.CrossMoreCustomer
                              }).OrderBy(o => o.Date).ToList();

            return results;
        }

        /// <summary>
        /// This is the single-date form of the meta query, with the same projection and Date
        /// ordering.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportByMeta(DateTime startDateTime)
        {
            var results = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportByMeta(startDateTime)
                              .Select(s => new BranchSummaryDailyReportViewModel
                              {
                                  Date = s.Date,
                                  BranchId = s.BranchId,
                                  BranchName = s.BranchName,
                                  BranchCode = s.BranchCode,
                                  ValueIn = s.ValueIn,
                                  ValueOut = s.ValueOut,
                                  OutsideTraffic = s.OutsideTraffic,
                                  TurnInRate = s.TurnInRate,
                                  NewCustomer = s.ValueIn == 0 ? 0 : s.NewCustomer,
                                  CompanyId = s.CompanyId,
                                  ValueDateTime = Utility.ConvertToDateTime(s.Date),
                                  TransactionCount = s.TransactionCount,
                                  SalesAmount = s.SalesAmount,
                                  AverageAmount = s.AverageAmount,
                                  SalesConversion = s.SalesConversion,
                                  FifteenMinWifiCount = s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount,
                                  ThirteenMinWifiCount = s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount,
                                  AverageVisitDuration = s.ValueIn == 0 ? 0 : s.AverageVisitDuration,
                                  MonthlyCustomer = s.ValueIn == 0 ? 0 : s.MonthlyCustomer,
                                  WeeklyCustomer = s.ValueIn == 0 ? 0 : s.WeeklyCustomer,
                                  OverWifiCount = s.ValueIn == 0 ? 0 : s.OverWifiCount,
                                  SalesTarget = s.SalesTarget,
                                  PatchStatus = s.PatchStatus,
                                  CrossOneCustomer = s.ValueIn == 0 ? 0 : s.CrossOneCustomer,
                                  CrossTwoCustomer = s.ValueIn == 0 ? 0 : s.CrossTwoCustomer,
                                  CrossThreeCustomer = s.ValueIn == 0 ? 0 : s.CrossThreeCustomer,
                                  CrossMoreCustomer = s.ValueIn == 0 ? 0 : s.CrossMoreCustomer
                              }).OrderBy(o => o.Date).ToList();

            return results;
        }

        /// <summary>
        /// Returns rows for branches matching regionTag over a date range, sorted by Date.
        /// companyId defaults to -1 and is passed to the repository unchanged, so its meaning is
        /// decided there.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportWithRegionalTag(string regionTag, DateTime startDateTime, DateTime endDateTime, long companyId = -1)
        {
            var results = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportWithRegionalTag(regionTag, startDateTime, endDateTime, companyId)
                              .Select(s => new BranchSummaryDailyReportViewModel
                              {
                                  Date = s.Date,
                                  BranchId = s.BranchId,
                                  BranchName = s.BranchName,
                                  BranchCode = s.BranchCode,
                                  ValueIn = s.ValueIn,
                                  ValueOut = s.ValueOut,
                                  OutsideTraffic = s.OutsideTraffic,
                                  TurnInRate = s.TurnInRate,
                                  NewCustomer = s.ValueIn == 0 ? 0 : s.NewCustomer,
                                  CompanyId = s.CompanyId,
                                  ValueDateTime = Utility.ConvertToDateTime(s.Date),
                                  TransactionCount = s.TransactionCount,
                                  SalesAmount = s.SalesAmount,
                                  AverageAmount = s.AverageAmount,
                                  SalesConversion = s.SalesConversion,
                                  FifteenMinWifiCount = s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount,
                                  ThirteenMinWifiCount = s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount,
                                  AverageVisitDuration = s.ValueIn == 0 ? 0 : s.AverageVisitDuration,
                                  MonthlyCustomer = s.ValueIn == 0 ? 0 : s.MonthlyCustomer,
                                  WeeklyCustomer = s.ValueIn == 0 ? 0 : s.WeeklyCustomer,
                                  OverWifiCount = s.ValueIn == 0 ? 0 : s.OverWifiCount,
                                  SalesTarget = s.SalesTarget,
                                  PatchStatus = s.PatchStatus,
                                  CrossOneCustomer = s.ValueIn == 0 ? 0 : s.CrossOneCustomer,
                                  CrossTwoCustomer = s.ValueIn == 0 ? 0 : s.CrossTwoCustomer,
                                  CrossThreeCustomer = s.ValueIn == 0 ? 0 : s.CrossThreeCustomer,
                                  CrossMoreCustomer = s.ValueIn == 0 ? 0 : s.CrossMoreCustomer
                              }).OrderBy(o => o.Date).ToList();

            return results;
        }

        /// <summary>
        /// This is the single-date regional query. Unlike the other queries it has no OrderBy, so
        /// rows keep the order the repository returns.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithRegionalTag(string regionTag, DateTime startDateTime, long companyId = -1)
        {
            var results = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportWithRegionalTag(regionTag, startDateTime, companyId)
                              .Select(s => new BranchSummaryDailyReportViewModel
                              {
                                  Date = s.Date,
                                  BranchId = s.BranchId,
                                  BranchName = s.BranchName,
                                  BranchCode = s.BranchCode,
                                  ValueIn = s.ValueIn,
                                  ValueOut = s.ValueOut,
                                  OutsideTraffic = s.OutsideTraffic,
                                  TurnInRate = s.TurnInRate,
                                  NewCustomer = s.ValueIn == 0 ? 0 : s.NewCustomer,
                                  CompanyId = s.CompanyId,
                                  ValueDateTime = Utility.ConvertToDateTime(s.Date),
                                  TransactionCount = s.TransactionCount,
                                  SalesAmount = s.SalesAmount,
                                  AverageAmount = s.AverageAmount,
                                  SalesConversion = s.SalesConversion,
                                  FifteenMinWifiCount = s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount,
                                  ThirteenMinWifiCount = s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount,
                                  AverageVisitDuration = s.ValueIn == 0 ? 0 : s.AverageVisitDuration,
                                  MonthlyCustomer = s.ValueIn == 0 ? 0 : s.MonthlyCustomer,
                                  WeeklyCustomer = s.ValueIn == 0 ? 0 : s.WeeklyCustomer,
                                  OverWifiCount = s.ValueIn == 0 ? 0 : s.OverWifiCount,
                                  SalesTarget = s.SalesTarget,
                                  PatchStatus = s.PatchStatus,
                                  CrossOneCustomer = s.ValueIn == 0 ? 0 : s.CrossOneCustomer,
                                  CrossTwoCustomer = s.ValueIn == 0 ? 0 : s.CrossTwoCustomer,
                                  CrossThreeCustomer = s.ValueIn == 0 ? 0 : s.CrossThreeCustomer,
                                  CrossMoreCustomer = s.ValueIn == 0 ? 0 : s.CrossMoreCustomer
                              }).ToList();

            return results;
        }


        /// <summary>
        /// Compares two weeks, where index 0 is the baseline (the previous week from
        /// GetThisAndLastWeekData) and index 1 is the current week. The list must have at least two
        /// items or the indexing throws. OutsideTraffic and ValueIn differences are percent
        /// changes, rounded to 2 decimals and set to 0 when the baseline is 0 to avoid dividing by
        /// zero. TurnInRate and SalesConversion differences are plain subtractions, also rounded to
        /// 2 decimals.
        /// </summary>
        public BranchSummaryDailyReportViewModel CalculateDifference(List<WeeklyData> thisAndLastWeeklyData)
        {
            if (thisAndLastWeeklyData[0] != null && thisAndLastWeeklyData[1] != null)
            {
                // Worked example: if OutsideTraffic goes from 200 to 250, the cast to double gives
                // (250 - 200) / 200 * 100 = 25. If TurnInRate goes from 12.5 to 10.25,
                // TurnInRateDiff is -2.25. Math.Round here uses the default to-even rule at
                // midpoints. Only the four Diff properties are set; every other field keeps its
                // default value.
                var Difference = new BranchSummaryDailyReportViewModel
                {
                    OutsideTrafficDiff = thisAndLastWeeklyData[0].OutsideTraffic == 0 ? 0 : Math.Round((double)(thisAndLastWeeklyData[1].OutsideTraffic - thisAndLastWeeklyData[0].OutsideTraffic) / thisAndLastWeeklyData[0].OutsideTraffic * 100, 2),
                    TurnInRateDiff = Math.Round(thisAndLastWeeklyData[1].TurnInRate - thisAndLastWeeklyData[0].TurnInRate, 2),
                    ValueInDiff = thisAndLastWeeklyData[0].ValueIn == 0 ? 0 : Math.Round((double)(thisAndLastWeeklyData[1].ValueIn - thisAndLastWeeklyData[0].ValueIn) / thisAndLastWeeklyData[0].ValueIn * 100, 2),
                    SalesConversionDiff = Math.Round(thisAndLastWeeklyData[1].SalesConversion - thisAndLastWeeklyData[0].SalesConversion, 2)
                };
                return Difference;
            }
            // Null means at least one of the two weeks had no entry in its window, which happens
            // when either FirstOrDefault in GetThisAndLastWeekData found nothing.
            return null;
        }

        /// <summary>
        /// BestDate goes through the same Utility conversion used for ValueDateTime.
        /// DayOfWeek.ToString gives the enum member name, such as "Monday", whatever the current
        /// culture.
        /// </summary>
        public string GetDayOfTheWeek(long BestDate)
        {
            return Utility.ConvertToDateTime(BestDate).DayOfWeek.ToString();
        }

        /// <summary>
        /// Builds the pair that CalculateDifference expects, so the order of the two Add calls is
        /// part of the contract: the previous week first, then the current week.
        /// </summary>
        public List<WeeklyData> GetThisAndLastWeekData(WeeklyDataViewModel weeklyBranchSummary, DateTime startd, DateTime endd)
        {
            List<WeeklyData> thisAndLastWeeklyData = new List<WeeklyData>();
            // The previous week is the current window shifted back 7 days, with both bounds
            // inclusive; a window covering days 8 to 14 becomes days 1 to 7. Only the first
            // matching entry in ThisYear order is used, and null is added when none matches.
            thisAndLastWeeklyData.Add(weeklyBranchSummary.ThisYear.Where(w => w.Date >= startd.AddDays(-7) && w.Date <= endd.AddDays(-7)).FirstOrDefault());
            // The current week uses startd and endd as given, also inclusive. It is stored at
            // index 1 because CalculateDifference subtracts index 0 from it.
            thisAndLastWeeklyData.Add(weeklyBranchSummary.ThisYear.Where(w => w.Date >= startd && w.Date <= endd).FirstOrDefault());
            return thisAndLastWeeklyData;
        }
    }
}
