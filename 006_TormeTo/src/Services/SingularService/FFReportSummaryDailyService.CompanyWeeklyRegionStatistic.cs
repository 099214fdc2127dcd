/*
 * Builds a per-branch comparison of two seven-day windows from daily summary rows. The rows are
 * sorted, filtered into each window by their Date timestamp, and grouped by nonzero BranchId. Each
 * group is reduced to one SummaryDailyVM with summed counters, averaged rates and a customer-type
 * split of the visitor count, then copied into a DailyData entry of the returned view model. Both
 * weeks use the same aggregation. After both lists are built, entries whose camera passes
 * IsWifiCamera get ValueIn set to 0.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using TormeTo.Helper;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public partial class FFReportSummaryDailyService: IFFReportSummaryDailyService
    {
        public LastWeekAndThisWeekDailyDataViewModel CompanyWeeklyRegionStatistic(List<SummaryDailyVM> data, DateTime lastWeekStart, DateTime thisWeekStart)
        {

            // GroupBy keeps this order inside each group, so Last() below yields the row with the
            // highest CameraId and, among that camera's rows, the latest Date.
            data = data.OrderBy(o => o.CameraId).ThenBy(o => o.Date).ToList();
            var result = new LastWeekAndThisWeekDailyDataViewModel();

            long lastWeekStartTimeStamp = lastWeekStart.ConvertToTimestamp();
            // Each window is half-open: a row at the start timestamp is included, and a row at
            // start plus seven days falls outside. The windows are filtered independently, so
            // start dates less than seven days apart put a row in both.
            long lastWeekEndTimeStamp = lastWeekStart.AddDays(7).ConvertToTimestamp();

            long thisWeekStartTimeStamp = thisWeekStart.ConvertToTimestamp();
            long thisWeekEndTimeStamp = thisWeekStart.AddDays(7).ConvertToTimestamp();

            var lastWeekDatas = data.Where(d => d.Date >= lastWeekStartTimeStamp && d.Date < lastWeekEndTimeStamp);
            var thisWeekDatas = data.Where(d => d.Date >= thisWeekStartTimeStamp && d.Date < thisWeekEndTimeStamp);
            // Rows with BranchId 0 are left out of both weekly results.
            var lastWeekGroupByBranch = lastWeekDatas.Where(b => b.BranchId != 0).GroupBy(b => b.BranchId);
            var thisWeekGroupByBranch = thisWeekDatas.Where(b => b.BranchId != 0).GroupBy(b => b.BranchId);

            // TurnInRate sums every row but divides only by the number of rows with a nonzero
            // rate. AverageVisitDuration sums rows with nonzero ValueIn and divides by those that
            // also have a nonzero duration. Customer types are rescaled to the visitor count. For
            // example, with sums New 30, Weekly 10, Monthly 10 and ValueIn 101, New gets
            // (int)(0.6*101)=60 and Weekly and Monthly get 20 each, so truncation can leave the
            // three below ValueIn. All three are 0 when OutsideTraffic or the customer total is
            // not positive.
            var thisWeekResult = thisWeekGroupByBranch.Select(c => new SummaryDailyVM()
            {
                BranchId = c.Key,
                CameraId = c.Last().CameraId,
                BranchName = c.LastOrDefault().BranchName,
                ValueIn = c.Sum(s => s.ValueIn),
                ValueOut = c.Sum(s => s.ValueOut),
                TurnInRate = Math.Round(c.Count(s => s.TurnInRate != 0) != 0 ? c.Sum(s => s.TurnInRate) / c.Count(s => s.TurnInRate != 0) : 0, 2),
                OutsideTraffic = c.Sum(s => s.OutsideTraffic),
                AverageVisitDuration = c.Count(s => s.ValueIn != 0 && s.AverageVisitDuration != 0) != 0 ? c.Where(s => s.ValueIn != 0).Sum(s => s.AverageVisitDuration) / c.Count(s => s.ValueIn != 0 && s.AverageVisitDuration != 0) : 0,
                NewCustomer = c.Sum(s => s.OutsideTraffic) > 0 ? c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer) > 0 ? (int)((double)c.Sum(s => s.NewCustomer) / ((double)c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer)) * c.Sum(s => s.ValueIn)) : 0 : 0,
                WeeklyCustomer = c.Sum(s => s.OutsideTraffic) > 0 ? c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer) > 0 ? (int)((double)c.Sum(s => s.WeeklyCustomer) / ((double)c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer)) * c.Sum(s => s.ValueIn)) : 0 : 0,
                MonthlyCustomer = c.Sum(s => s.OutsideTraffic) > 0 ? c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer) > 0 ? (int)((double)c.Sum(s => s.MonthlyCustomer) / ((double)c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer)) * c.Sum(s => s.ValueIn)) : 0 : 0
            });
            // The grouped query above is lazy, and ToList here runs it once. The Wi-Fi loop below
            // therefore edits these stored objects rather than freshly projected ones.
            result.ThisWeekByBranch = thisWeekResult.Select(d => new DailyData()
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
            }).ToList();

            // Same aggregation as the current week, applied to the previous window's rows.
            var lastWeekResult = lastWeekGroupByBranch.Select(c => new SummaryDailyVM()
            {
                BranchId = c.Key,
                CameraId = c.Last().CameraId,
                BranchName = c.LastOrDefault().BranchName,
                ValueIn = c.Sum(s => s.ValueIn),
                ValueOut = c.Sum(s => s.ValueOut),
                TurnInRate = Math.Round(c.Count(v => v.TurnInRate != 0) != 0 ? c.Sum(s => s.TurnInRate) / c.Count(v => v.TurnInRate != 0) : 0, 2),
                OutsideTraffic = c.Sum(s => s.OutsideTraffic),
                AverageVisitDuration = c.Count(s => s.ValueIn != 0 && s.AverageVisitDuration != 0) != 0 ? c.Where(s => s.ValueIn != 0).Sum(s => s.AverageVisitDuration) / c.Count(s => s.ValueIn != 0 && s.AverageVisitDuration != 0) : 0,
                NewCustomer = c.Sum(s => s.OutsideTraffic) > 0 ? c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer) > 0 ? (int)((double)c.Sum(s => s.NewCustomer) / ((double)c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer)) * c.Sum(s => s.ValueIn)) : 0 : 0,
                WeeklyCustomer = c.Sum(s => s.OutsideTraffic) > 0 ? c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer) > 0 ? (int)((double)c.Sum(s => s.WeeklyCustomer) / ((double)c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer)) * c.Sum(s => s.ValueIn)) : 0 : 0,
                MonthlyCustomer = c.Sum(s => s.OutsideTraffic) > 0 ? c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer) > 0 ? (int)((double)c.Sum(s => s.MonthlyCustomer) / ((double)c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer)) * c.Sum(s => s.ValueIn)) : 0: 0
            });
            result.LastWeekByBranch = lastWeekResult.Select(d => new DailyData()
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
            }).ToList();

            // Each entry's own camera decides the Wi-Fi rule for that entry in both weeks, so
            // entries read as 0 for Wi-Fi counters.
            foreach (var c in result.ThisWeekByBranch)
            {
                // Only ValueIn is cleared. The customer split was already computed from the
                // unzeroed ValueIn and keeps those values. CameraId here comes from the group's
                // last row, so that one camera decides for the whole branch.
                if (IsWifiCamera(c.CameraId))
                    c.ValueIn = 0;
            }
            foreach (var c in result.LastWeekByBranch)
            {
                if (IsWifiCamera(c.CameraId))
                    c.ValueIn = 0;
            }
            // Either list is empty when no row with a nonzero BranchId falls inside that window.
            return result;
        }
    }
}
