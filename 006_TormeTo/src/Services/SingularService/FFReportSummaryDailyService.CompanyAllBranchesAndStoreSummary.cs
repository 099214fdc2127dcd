/*
 * Rolls daily foot-traffic summary rows up into per-branch totals for a time window and loads one
 * branch's daily rows over a date range. In both paths, ValueIn is forced to zero for rows or
 * branches tied to a Wi-Fi counter. companyAllBranches takes rows already loaded by the caller,
 * filters them by timestamp, groups them by branch, derives rates and customer splits, and returns
 * two differently ordered lists. GetManyStoreSummaryDaily queries the camera and summary
 * repositories itself and returns the raw rows.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public partial class FFReportSummaryDailyService : IFFReportSummaryDailyService
    {

        /// <summary>
        /// This Method concerned with Company all Branches
        /// </summary>
        public LastWeekAndThisWeekDailyDataViewModel companyAllBranches(List<SummaryDailyVM> data, DateTime lastYear,
            DateTime thisYear)
        {
            // Rows are kept when their timestamp is at or after lastYear and strictly before
            // thisYear, and rows with BranchId 0 are dropped.
            var vm = new LastWeekAndThisWeekDailyDataViewModel();
            var lastWeekStartTimeStamp = Utility.ConvertToTimestamp(lastYear);
            var ThisWeekStartTimeStamp = Utility.ConvertToTimestamp(thisYear);
            // This query is lazy, so each Select over it below re-runs the grouping and builds its
            // own DailyData objects. The customer fields split ValueIn in proportion to the new,
            // weekly and monthly counts, truncated to int. For example, counts 2, 1 and 1 with
            // ValueIn 100 give 50, 25 and 25. They are 0 unless OutsideTraffic and the combined
            // count are both positive.
            var thisWeekData = data
                .Where(d => d.Date >= lastWeekStartTimeStamp && d.Date < ThisWeekStartTimeStamp).Where(b => b.BranchId != 0).GroupBy(b => b.BranchId)
                .Select(c => new SummaryDailyVM()
                {
                    BranchId = c.Key,
                    BranchName = c.FirstOrDefault().BranchName,
                    ValueIn = c.Sum(s => s.ValueIn),
                    ValueOut = c.Sum(s => s.ValueOut),
                    TurnInRate = Math.Round(c.Sum(v => v.ValueIn) * 100.0 / (c.Sum(v => v.OutsideTraffic) + c.Sum(v => v.ValueIn)), 2),
                    OutsideTraffic = c.Sum(s => s.OutsideTraffic),
                    AverageVisitDuration = c.Where(s => s.AverageVisitDuration > 0).Count() == 0 ? 0 : c.Where(s => s.AverageVisitDuration > 0).Select(s => s.AverageVisitDuration).Average(),
                    NewCustomer = c.Sum(s => s.OutsideTraffic) > 0 ? (c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer)) > 0 ? (int)((c.Sum(s => s.NewCustomer) * 1.0 / (c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer))) * (c.Sum(s => s.ValueIn))) : 0 : 0,
                    WeeklyCustomer = c.Sum(s => s.OutsideTraffic) > 0 ? (c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer)) > 0 ? (int)((c.Sum(s => s.WeeklyCustomer) * 1.0 / (c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer))) * (c.Sum(s => s.ValueIn))) : 0 : 0,
                    MonthlyCustomer = c.Sum(s => s.OutsideTraffic) > 0 ? (c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer)) > 0 ? (int)((c.Sum(s => s.MonthlyCustomer) * 1.0 / (c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer))) * (c.Sum(s => s.ValueIn))) : 0 : 0
                });
            // Ordered by ascending average visit duration.
            vm.ThisWeekByBranch = thisWeekData.Select(d => new DailyData()
            {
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
            }).OrderBy(o => o.AverageVisitDuration).ToList();
            // The same figures ordered by ValueIn from highest to lowest.
            vm.ThisWeekByBranchOrderByFootFallCount = thisWeekData.Select(d => new DailyData()
            {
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
            }).OrderByDescending(o => o.ValueIn).ToList();
            // Each camera of the input rows is checked; a Wi-Fi counter zeroes its own branch.
            var wifiBranchIds = data.GroupBy(d => d.CameraId).Where(g => IsWifiCamera(g.Key)).Select(g => g.First().BranchId).ToList();
            // The two lists hold separate objects, so each one has to be zeroed on its own.
            foreach (var c in vm.ThisWeekByBranch)
            {
                if (wifiBranchIds.Contains(c.BranchId))
                    c.ValueIn = 0;
            }
            foreach (var c in vm.ThisWeekByBranchOrderByFootFallCount)
            {
                if (wifiBranchIds.Contains(c.BranchId))
                    c.ValueIn = 0;
            }

            // Both lists keep every branch, and a Wi-Fi branch stays in its place with ValueIn now
            // 0.
            return vm;
        }

        /// <summary>
        /// This method is concerned with Selected Branch Summary Daily Data
        /// </summary>
        public List<SummaryDailyVM> GetManyStoreSummaryDaily(long branchId, DateTime startDate, DateTime endDate)
        {

            // Collects the IDs of every camera registered to the branch; these are used to filter
            // the summary query.
            var camera = ffCameraRepository.GetMany(c => c.BranchId == branchId).Select(c => c.ID).ToList();
            var startDateInLongType = Utility.ConvertToTimestamp(startDate.Date);
            // Moving the end one day past endDate makes the whole last day count, so a start and
            // end on the same day cover 24 hours.
            var endDateInLongType = Utility.ConvertToTimestamp(endDate.Date.AddDays(1));
            var stores = ffReportSummaryDailyRepository.GetCountingLite(camera, startDateInLongType, endDateInLongType).ToList();
            var cameraIds = stores.Select(s => s.CameraId).Distinct();
            foreach (var cameraId in cameraIds)
            {
                // Each distinct camera is looked up again by ID, and a camera that isn't found
                // keeps its values.
                var cam = ffCameraRepository.GetById(cameraId);
                if (cam != null)
                {
                    if (cam.CounterCameraType == "wifi")
                    {
                        // The lambda sets ValueIn as it runs, and ToList only forces it to run;
                        // its returned list is discarded.
                        stores.Where(c => c.CameraId == cameraId).Select(c =>
                        {
                            c.ValueIn = 0;
                            return c;
                        }).ToList();
                    }
                }
            }
            // Returns the unaggregated rows, one per camera and day from the repository.
            return stores;
        }
    }
}
