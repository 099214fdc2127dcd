/*
 * Builds dashboard statistics from daily in/out count rows. One method compares two back-to-back
 * seven-day windows a year in the past for all cameras of a branch. The other sorts daily counts
 * for a list of ids into per-branch, per-week lists. Both fetch rows with
 * ffReportSummaryDailyService.GetCounting and merge rows that share a branch and day by summing
 * their counts. They then add an empty row for every day in the range that has no data, so each
 * series has one entry per day. Turn-in rate is ValueIn as a percentage of OutsideTraffic.
 */
using AutoMapper;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        #region FFDashboard
        /// <summary>
        /// Returns at most one entry in model.Cameras per branch match, holding the earlier window
        /// in LastWeek7Days and the later one in ThisWeek7Days, plus the ValueIn total of each.
        /// </summary>
        public FFStatisticViewModel CompareGetDailyCountingLastYear(long branchId)
        {
            // The camera list serves two purposes: its ids select the count rows, and its first
            // camera supplies the display data for the result entry.
            var cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
            FFStatisticViewModel model = new FFStatisticViewModel();
            model.Cameras = new List<FFStatisticCameraViewModel>();
            var cameraIds = new List<long>();
            foreach (var item in cameras)
            {
                cameraIds.Add(item.ID);
            }
            // A branch with no cameras gets an empty Cameras list and zero totals, and no count
            // query runs.
            if (cameraIds.Count == 0)
                return model;
            
            // sdate is the Monday of the week before last, a Sunday being the last day of its own
            // week; on a Wednesday it is today minus 16.
            DateTime thisMonday = Utility.GetFirstDayOfWeekDate(DateTime.Now, DayOfWeek.Monday);
            DateTime sdate = thisMonday.AddDays(-14);
            // edate is the Sunday that closes the sdate week (today minus 10 on a Wednesday), so the
            // range is exactly seven days.
            DateTime edate = thisMonday.AddDays(-8);

            // AddYears keeps the month and day, so the weekday moves back by one, or by two when a
            // 29 February falls in between. The window then usually runs Sunday to Saturday, and
            // Day below records each date's actual weekday.
            sdate = sdate.AddYears(-1);
            edate = edate.AddYears(-1);

            // Earlier window: the week before last, one year back, fed into LastWeek7Days.
            var listFFSummarDailyLastWeek7Days = ffReportSummaryDailyService.GetCounting(cameraIds, sdate, edate);
            // Later window: the same seven days shifted forward a week, fed into ThisWeek7Days.
            var listFFSummarDaily = ffReportSummaryDailyService.GetCounting(cameraIds, sdate.AddDays(7), edate.AddDays(7));
            // Camera rows for the same branch and day collapse into one row with summed counts, so
            // three cameras reporting 10, 20 and 5 in give a ValueIn of 35 for that day.
            listFFSummarDailyLastWeek7Days = listFFSummarDailyLastWeek7Days.GroupBy(g => new { g.BranchId, g.Date}).Select(s => new FFReportSummaryDaily()
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
            }).OrderBy(o => o.Date).ToList();

            // Days with no row get a placeholder carrying only branch and timestamp, so the list
            // always has at least seven rows. Days are matched by converting each loop date to the
            // same timestamp form stored in Date.
            for (DateTime i = sdate; i <= edate; i = i.AddDays(1))
            {
                if (listFFSummarDailyLastWeek7Days.Find(r => r.Date == Utility.ConvertToTimestamp(i)) == null)
                {
                    listFFSummarDailyLastWeek7Days.Add(new FFReportSummaryDaily()
                    {
                        BranchId = branchId,
                        Date = Utility.ConvertToTimestamp(i)
                    });
                }
            }

            // Placeholders were appended at the end, so the list is sorted again to keep the days
            // in order.
            listFFSummarDailyLastWeek7Days = listFFSummarDailyLastWeek7Days.OrderBy(o => o.Date).ToList();

            listFFSummarDaily = listFFSummarDaily.GroupBy(g => new { g.BranchId, g.Date }).Select(s => new FFReportSummaryDaily()
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
            }).OrderBy(o => o.Date).ToList();

            for (DateTime i = sdate.AddDays(7); i <= edate.AddDays(7); i = i.AddDays(1))
            {
                if (listFFSummarDaily.Find(r => r.Date == Utility.ConvertToTimestamp(i)) == null)
                {
                    listFFSummarDaily.Add(new FFReportSummaryDaily()
                    {
                        BranchId = branchId,
                        Date = Utility.ConvertToTimestamp(i)
                    });
                }
            }
            listFFSummarDaily = listFFSummarDaily.OrderBy(o => o.Date).ToList();

            FFStatisticCameraViewModel newModel = new FFStatisticCameraViewModel();
            foreach (var item in listFFSummarDailyLastWeek7Days)
            {
                // The predicate tests item's branch rather than the list element. It returns the
                // first entry whenever item.BranchId equals branchId, and null while the list is
                // empty. The first row therefore creates the entry and the following rows append
                // to it.
                var cameraNewModel = model.Cameras.Find(f => branchId == item.BranchId); 
                if (cameraNewModel == null)
                {
                    newModel = new FFStatisticCameraViewModel();
                    // A branch with no camera has returned an empty model above, so First finds one.
                    newModel.Camera = Mapper.Map<FFCameraViewModel>(cameras.First(c => c.BranchId == branchId));
                    newModel.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    newModel.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    // Date holds a timestamp, so it is converted back to a DateTime for the
                    // dd/MM/yyyy label and the weekday number, where Sunday is 0.
                    var value = Utility.ConvertToDateTime(item.Date);
                    newModel.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = value.ToString("dd/MM/yyyy"),
                        DateTime = item.Date,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut,
                        Day = (int)value.DayOfWeek,
                        OutsideTraffic = item.OutsideTraffic,
                        TurnInRate = item.OutsideTraffic > 0 ? (((double)(item.ValueIn) / (double)item.OutsideTraffic) * 100) : 0
                    });
                    // Turn-in rate above is 0 when OutsideTraffic is 0; for example, 30 in against
                    // 200 outside gives 15.
                    model.Cameras.Add(newModel);
                }
                else
                {
                    var value = Utility.ConvertToDateTime(item.Date);
                    cameraNewModel.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = value.ToString("dd/MM/yyyy"),
                        DateTime = item.Date,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut,
                        Day = (int)value.DayOfWeek,
                        OutsideTraffic = item.OutsideTraffic,
                        TurnInRate = item.OutsideTraffic > 0 ? (((double)(item.ValueIn) / (double)item.OutsideTraffic) * 100) : 0
                    });
                }

                // Placeholder rows add nothing, so the total covers only the days that have data.
                model.LastWeekTotal += item.ValueIn;
            }
            foreach (var item in listFFSummarDaily)
            {
                // The first loop has always added an entry by now, so this branch creates a new
                // entry only when item.BranchId differs from branchId.
                var cameraNewModel = model.Cameras.Find(f => branchId == item.BranchId);

                if (cameraNewModel == null)
                {
                    newModel = new FFStatisticCameraViewModel();
                    newModel.Camera = Mapper.Map<FFCameraViewModel>(cameras.First(c => c.BranchId == branchId));
                    newModel.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    newModel.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    var value = Utility.ConvertToDateTime(item.Date);
                    newModel.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = value.ToString("dd/MM/yyyy"),
                        DateTime = item.Date,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut,
                        Day = (int)value.DayOfWeek,
                        OutsideTraffic = item.OutsideTraffic,
                        TurnInRate = item.OutsideTraffic > 0 ? (((double)(item.ValueIn) / (double)item.OutsideTraffic) * 100) : 0
                    });
                    model.Cameras.Add(newModel);
                }
                else
                {
                    var value = Utility.ConvertToDateTime(item.Date);
                    cameraNewModel.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = value.ToString("dd/MM/yyyy"),
                        DateTime = item.Date,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut,
                        Day = (int)value.DayOfWeek,
                        OutsideTraffic = item.OutsideTraffic,
                        TurnInRate = item.OutsideTraffic > 0 ? (((double)(item.ValueIn) / (double)item.OutsideTraffic) * 100) : 0
                    });
                }

                // ThisWeekTotal is summed the same way as LastWeekTotal, so the two totals can be
                // compared directly.
                model.ThisWeekTotal += item.ValueIn;
            }

            return model;
        }
        #endregion



        #region Daily Counting comparison
        /// <summary>
        /// Returns one combined entry per branch id found in the fetched rows. Each entry holds a
        /// list per week of parallel per-day value lists. An id with no rows in the range gets no
        /// entry at all.
        /// </summary>
        public List<OverallComparisonViewModelCombine> GetDailyCounting2(List<long> branchId, DateTime startDate, DateTime endDate)
        {

            var retailAnalytic = ffReportSummaryDailyService.GetCounting(branchId, startDate, endDate);
            // Stored dates are Unix seconds, so they are added to the epoch and shifted to local
            // time.
            DateTime convertDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // For each branch and day, counts are summed and turn-in rate is rounded to two
            // decimals; for example, 45 in over 300 outside gives 15. BranchName is taken from the
            // first row's CameraName.
            List<OverallComparisonViewModel> data = retailAnalytic
               .GroupBy(g => new { g.BranchId, g.Date })
               .Select(s => new OverallComparisonViewModel()
               {

                   Date = convertDate.AddSeconds(s.First().Date).ToLocalTime(),
                   BranchId = s.First().BranchId,
                   BranchName = s.First().CameraName,
                   ValueIn = s.Sum(v => v.ValueIn),
                   OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                   TurnInRate = s.Sum(v => v.OutsideTraffic) > 0 ? Math.Round((double)s.Sum(v => v.ValueIn) / s.Sum(v => v.OutsideTraffic) * 100, 2) : 0,
                   AverageVisitor = s.Sum(v => v.FifteenMinWifiCount),
                   ReturningCustomerLastWeek = s.Sum(v => v.WeeklyCustomer)
               }).ToList();

            // Missing days are filled per branch: the dates each branch already has are compared
            // by calendar day, so the time of day is ignored.
            List<IGrouping<long, OverallComparisonViewModel>> groupedRetailAnalytics = data.GroupBy(s => s.BranchId).ToList();
            foreach (var rd in groupedRetailAnalytics)
            {
                List<DateTime> existingDate = new List<DateTime>();
                foreach (OverallComparisonViewModel o in rd)
                    existingDate.Add(o.Date.Date);

                // Both ends of the range are included, and each added row has zero counts.
                for (DateTime a = startDate; a <= endDate; a = a.AddDays(1))
                {
                    if (!existingDate.Contains(a.Date))
                    {
                        var orc = new OverallComparisonViewModel();
                        // The filler keeps any time of day carried by startDate, while real rows
                        // hold converted local times. Only the .Date part is compared, so this mix
                        // does not affect the matching.
                        orc.Date = a;
                        orc.BranchId = rd.First().BranchId;
                        orc.BranchName = rd.First().BranchName;
                        data.Add(orc);
                    }
                }
            }
            // The data is grouped again so the filler rows appended to data fall under their
            // branches.
            var groupedByBranch = data.GroupBy(s => s.BranchId).ToList();

            // Weeks start on Monday, and week 1 is the first week with at least four days in the
            // new year.
            CalendarWeekRule weekRule = CalendarWeekRule.FirstFourDayWeek;
            DayOfWeek firstWeekDay = DayOfWeek.Monday;
            // The calendar comes from the current thread's culture, so week numbers depend on the
            // culture the request runs under.
            Calendar calendar = System.Threading.Thread.CurrentThread.CurrentCulture.Calendar;
            List<OverallComparisonViewModelCombine> obj = new List<OverallComparisonViewModelCombine>();
            foreach (IGrouping<long, OverallComparisonViewModel> s2 in groupedByBranch)
            {
                // Rows are sorted before grouping, so weeks come out in date order and each week's
                // lists run Monday onward, with at most seven values each.
                List<IGrouping<int, OverallComparisonViewModel>> SelectedByWeek = s2.OrderBy(s => s.Date).GroupBy(g => calendar.GetWeekOfYear(g.Date.Date, weekRule, firstWeekDay)).ToList();
                OverallComparisonViewModelCombine co = new OverallComparisonViewModelCombine();
                co.BranchId = s2.First().BranchId;
                co.BranchName = s2.First().BranchName;
                co.WeekOverallData = new List<WeeklyOverallComparisonViewModel>();
                foreach (IGrouping<int, OverallComparisonViewModel> s3 in SelectedByWeek)
                {

                    WeeklyOverallComparisonViewModel wocvm = new WeeklyOverallComparisonViewModel();
                    // Week holds only the week number within its year.
                    wocvm.Week = s3.Key;
                    wocvm.storesValueIn = new List<int>();
                    wocvm.storesAverageVisitor = new List<int>();
                    wocvm.storesCrossShopping = new List<double>();
                    wocvm.storesOutsideTraffic = new List<int>();
                    wocvm.storesReturningCustomerLastWeek = new List<int>();
                    wocvm.storesTurnInRate = new List<double>();

                    // The lists are filled in step, so index i in every list refers to the same
                    // day.
                    foreach (var c in s3)
                    {
                        wocvm.storesValueIn.Add(c.ValueIn);
                        wocvm.storesAverageVisitor.Add(c.AverageVisitor);
                        wocvm.storesCrossShopping.Add(c.CrossShopping);
                        wocvm.storesOutsideTraffic.Add(c.OutsideTraffic);
                        wocvm.storesReturningCustomerLastWeek.Add(c.ReturningCustomerLastWeek);
                        // TurnInRate here is the rounded ratio of the summed counts, not a sum of
                        // per-camera rates.
                        wocvm.storesTurnInRate.Add(c.TurnInRate);
                    }
                    co.WeekOverallData.Add(wocvm);
                }
                obj.Add(co);
            }
            // Branch order follows the order in which branch ids first appear in the fetched rows.
            return obj;
        }
        #endregion
    }
}
