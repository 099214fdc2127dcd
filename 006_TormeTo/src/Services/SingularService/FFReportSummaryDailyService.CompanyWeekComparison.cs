/*
 * Compares two seven-day windows of daily counter summaries, branch by branch. The input rows are
 * sorted, cut into a last-week and a this-week window by timestamp, stripped of rows without a
 * branch, and grouped by branch. Each group is folded into one SummaryDailyVM holding totals,
 * averages and a customer split, and then copied into DailyData rows for the result. After both
 * lists exist, IsWifiCamera looks up each row's camera through the camera repository and clears
 * the entry count of rows whose camera is a wifi counter. The two windows are filtered
 * independently, so a row dated in both counts in both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFReportSummaryDailyService : IFFReportSummaryDailyService
    {
        /// <summary>
        /// Builds per-branch totals for two seven-day windows, one starting at lastWeekStart and
        /// one at thisWeekStart. Entry counts of an entry whose camera is a wifi counter are set
        /// to 0.
        /// </summary>
        public LastWeekAndThisWeekDailyDataViewModel CompanyCompareLastWeekAndThisWeekTrend(
            List<SummaryDailyVM> data, DateTime lastWeekStart, DateTime thisWeekStart)
        {
            // Sorting by camera and then date fixes the order inside each branch group, since
            // GroupBy keeps source order. c.Last() below therefore picks the row with the highest
            // CameraId in the branch, at its latest date. That one camera later decides the wifi
            // rule for the whole branch total.
            data = data.OrderBy(o => o.CameraId).ThenBy(o => o.Date).ToList();

            var dailyTrend = new LastWeekAndThisWeekDailyDataViewModel();
            // Both bounds are inclusive and each end is its start plus six days. A start at Monday
            // 00:00 therefore takes timestamps from Monday 00:00 up to and including Sunday 00:00.
            var lastWeekStartTimeStamp = lastWeekStart.ConvertToTimestamp();
            var lastWeekEndTimeStamp = lastWeekStart.AddDays(6).ConvertToTimestamp();
            var thisWeekStartTimeStamp = thisWeekStart.ConvertToTimestamp();
            var thisWeekEndTimeStamp = thisWeekStart.AddDays(6).ConvertToTimestamp();

            // filteredDataByWeek holds the last-week window and filteredDataByWeek1 holds this
            // week's. If the two starts are fewer than seven days apart, rows in the overlap land
            // in both.
            var filteredDataByWeek =
                data.Where(d => d.Date >= lastWeekStartTimeStamp && d.Date <= lastWeekEndTimeStamp).ToList();
            var filteredDataByWeek1 =
                data.Where(d => d.Date >= thisWeekStartTimeStamp && d.Date <= thisWeekEndTimeStamp).ToList();

            // Rows with BranchId 0 are dropped before grouping, so they appear in neither list. An
            // empty window yields no groups and so an empty list, not a null.
            var filteredDataByWeekBranch = filteredDataByWeek.Where(b => b.BranchId != 0).GroupBy(b => b.BranchId);
            var filteredDataByWeekBranch1 = filteredDataByWeek1.Where(b => b.BranchId != 0).GroupBy(b => b.BranchId);

            // branch is built from the this-week groups and branch1 from the last-week groups. The
            // query is lazy and runs when ToList is called below. TurnInRate is the mean of only
            // the nonzero rates, rounded to two places: rates 0.4, 0 and 0.6 give 1.0 / 2 = 0.5,
            // and all zeros give 0. AverageVisitDuration averages only rows that have both entries
            // and a duration, or is 0 if there are none.
            var branch = filteredDataByWeekBranch1
                .Select(c => new SummaryDailyVM
                {
                    BranchId = c.Key,
                    CameraId = c.Last().CameraId,
                    BranchName = c.LastOrDefault().BranchName,
                    ValueIn = c.Sum(s => s.ValueIn),
                    ValueOut = c.Sum(s => s.ValueOut),
                    TurnInRate = Math.Round(
                        c.Count(s => s.TurnInRate != 0) != 0
                            ? c.Sum(s => s.TurnInRate) / c.Count(s => s.TurnInRate != 0)
                            : 0, 2),
                    OutsideTraffic = c.Sum(s => s.OutsideTraffic),
                    AverageVisitDuration = c.Count(s => s.ValueIn != 0 && s.AverageVisitDuration != 0) != 0
                        ? c.Where(s => s.ValueIn != 0 && s.AverageVisitDuration != 0).Average(a => a.AverageVisitDuration)
                        : 0,
                    NewCustomer = c.Sum(s => s.OutsideTraffic) > 0
                        ? c.Sum(s => s.NewCustomer) +
                          c.Sum(s => s.WeeklyCustomer) +
                          c.Sum(s => s.MonthlyCustomer) > 0 ? (int) (c.Sum(s => s.NewCustomer) * 1.0 /
                                                                     (c.Sum(s => s.NewCustomer) +
                                                                      c.Sum(s => s.WeeklyCustomer) +
                                                                      c.Sum(s => s.MonthlyCustomer)) *
                                                                     c.Sum(s => s.ValueIn)) : 0
                        : 0,
                    WeeklyCustomer = c.Sum(s => s.OutsideTraffic) > 0
                        ? c.Sum(s => s.NewCustomer) +
                          c.Sum(s => s.WeeklyCustomer) +
                          c.Sum(s => s.MonthlyCustomer) > 0 ? (int) (c.Sum(s => s.WeeklyCustomer) * 1.0 /
                                                                     (c.Sum(s => s.NewCustomer) +
                                                                      c.Sum(s => s.WeeklyCustomer) +
                                                                      c.Sum(s => s.MonthlyCustomer)) *
                                                                     c.Sum(s => s.ValueIn)) : 0
                        : 0,
                    MonthlyCustomer = c.Sum(s => s.OutsideTraffic) > 0
                        ? c.Sum(s => s.NewCustomer) +
                          c.Sum(s => s.WeeklyCustomer) +
                          c.Sum(s => s.MonthlyCustomer) > 0 ? (int) (c.Sum(s => s.MonthlyCustomer) * 1.0 /
                                                                     (c.Sum(s => s.NewCustomer) +
                                                                      c.Sum(s => s.WeeklyCustomer) +
                                                                      c.Sum(s => s.MonthlyCustomer)) *
                                                                     c.Sum(s => s.ValueIn)) : 0
                        : 0
                });

            // This is the same fold as above, applied to the last-week groups. A customer split is
            // computed only when the branch had outside traffic and at least one new, weekly or
            // monthly customer. Each type gets its share of the three sums times the branch
            // ValueIn; the 1.0 factor makes the division floating-point and the cast truncates.
            // New 30, weekly 10, monthly 10 and ValueIn 200 give 120, 40 and 40. Counts of 1, 1, 1
            // with ValueIn 100 give 33 each, so the three can sum to less than ValueIn.
            var branch1 = filteredDataByWeekBranch
                .Select(c => new SummaryDailyVM
                {
                    BranchId = c.Key,
                    CameraId = c.Last().CameraId,
                    BranchName = c.LastOrDefault().BranchName,
                    ValueIn = c.Sum(s => s.ValueIn),
                    ValueOut = c.Sum(s => s.ValueOut),
                    TurnInRate = Math.Round(
                        c.Count(v => v.TurnInRate != 0) !=
                        0
                            ? c.Sum(s => s.TurnInRate) / c.Count(v => v.TurnInRate != 0)
                            : 0, 2),
                    OutsideTraffic = c.Sum(s => s.OutsideTraffic),
                    AverageVisitDuration = c.Count(s => s.ValueIn != 0 && s.AverageVisitDuration != 0) != 0
                        ? c.Where(s => s.ValueIn != 0 && s.AverageVisitDuration != 0).Average(a => a.AverageVisitDuration)
                        : 0,
                    NewCustomer = c.Sum(s => s.OutsideTraffic) > 0
                        ? c.Sum(s => s.NewCustomer) +
                          c.Sum(s => s.WeeklyCustomer) +
                          c.Sum(s => s.MonthlyCustomer) > 0 ? (int) (c.Sum(s => s.NewCustomer) * 1.0 /
                                                                     (c.Sum(s => s.NewCustomer) +
                                                                      c.Sum(s => s.WeeklyCustomer) +
                                                                      c.Sum(s => s.MonthlyCustomer)) *
                                                                     c.Sum(s => s.ValueIn)) : 0
                        : 0,
                    WeeklyCustomer = c.Sum(s => s.OutsideTraffic) > 0
                        ? c.Sum(s => s.NewCustomer) +
                          c.Sum(s => s.WeeklyCustomer) +
                          c.Sum(s => s.MonthlyCustomer) > 0 ? (int) (c.Sum(s => s.WeeklyCustomer) * 1.0 /
                                                                     (c.Sum(s => s.NewCustomer) +
                                                                      c.Sum(s => s.WeeklyCustomer) +
                                                                      c.Sum(s => s.MonthlyCustomer)) *
                                                                     c.Sum(s => s.ValueIn)) : 0
                        : 0,
                    MonthlyCustomer = c.Sum(s => s.OutsideTraffic) > 0
                        ? c.Sum(s => s.NewCustomer) +
                          c.Sum(s => s.WeeklyCustomer) +
                          c.Sum(s => s.MonthlyCustomer) > 0 ? (int) (c.Sum(s => s.MonthlyCustomer) * 1.0 /
                                                                     (c.Sum(s => s.NewCustomer) +
                                                                      c.Sum(s => s.WeeklyCustomer) +
                                                                      c.Sum(s => s.MonthlyCustomer)) *
                                                                     c.Sum(s => s.ValueIn)) : 0
                        : 0
                });

            // Each aggregate is copied field by field into a fresh DailyData, so the wifi loops
            // below change only these copies. Rows keep the order in which their branch first
            // appears in the sorted input.
            dailyTrend.ThisWeekByBranch = branch.Select(d => new DailyData
                {
                    CameraId = d.CameraId,
                    BranchId = d.BranchId,
                    BranchName = d.BranchName,
                    ValueIn = d.ValueIn,
                    ValueOut = d.ValueOut,
                    TurnInRate = d.TurnInRate,
                    OutsideTraffic = d.OutsideTraffic,
                    AverageVisitDuration = d.AverageVisitDuration,
                    NewCustomer = d.NewCustomer,
                    WeeklyCustomer = d.WeeklyCustomer,
                    MonthlyCustomer = d.MonthlyCustomer
                })
                .ToList();

            dailyTrend.LastWeekByBranch = branch1.Select(d => new DailyData
                {
                    CameraId = d.CameraId,
                    BranchId = d.BranchId,
                    BranchName = d.BranchName,
                    ValueIn = d.ValueIn,
                    ValueOut = d.ValueOut,
                    TurnInRate = d.TurnInRate,
                    OutsideTraffic = d.OutsideTraffic,
                    AverageVisitDuration = d.AverageVisitDuration,
                    NewCustomer = d.NewCustomer,
                    WeeklyCustomer = d.WeeklyCustomer,
                    MonthlyCustomer = d.MonthlyCustomer
                })
                .ToList();
            // Each entry's own camera decides the wifi rule for that entry in both lists. Wifi
            // counters report no entries. Entry counts are zeroed after the customer split has
            // been computed, so the split values stay as calculated.
            foreach (var c in dailyTrend.ThisWeekByBranch)
            {
                // A branch whose chosen camera is a wifi counter ends with ValueIn 0, while
                // ValueOut and OutsideTraffic keep their sums.
                if (IsWifiCamera(c.CameraId))
                    c.ValueIn = 0;
            }
            foreach (var c in dailyTrend.LastWeekByBranch)
            {
                // The same rule applies to last week's rows. The camera is looked up again even
                // when it was already checked for this week's list.
                if (IsWifiCamera(c.CameraId))
                    c.ValueIn = 0;
            }

            // Both lists are always set on the result, though either may be empty.
            return dailyTrend;
        }

        /// <summary>
        /// True when the camera with this id exists and is a Wi-Fi counter (CounterCameraType
        /// "wifi"). The camera is looked up with GetById on every call.
        /// </summary>
        private bool IsWifiCamera(long cameraId)
        {
            // The type pattern fails when GetById yields null or something other than an FFCamera,
            // and the method then returns false. The string test is an exact, case-sensitive
            // match, so a differently cased value does not count as wifi.
            return ffCameraRepository.GetById(cameraId) is FFCamera camera && camera.CounterCameraType == "wifi";
        }
    }
}
