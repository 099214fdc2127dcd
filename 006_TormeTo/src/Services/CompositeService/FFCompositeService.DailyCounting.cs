/*
 * Builds a week-over-week footfall comparison for one branch. It loads the branch's cameras,
 * fetches daily summaries for the requested range and for the same range seven days earlier, and
 * merges each set to one row per branch and day. Days with no stored row are padded with empty
 * rows, so both series list every day in date order. Both series are then attached to one camera
 * entry, labelled with the branch's first camera, and their ValueIn figures are summed into the
 * two totals.
 */
namespace TormeTo.Services.CompositeService
{
    using MongoDB.Bson;
    using MongoDB.Driver;
    using TormeTo.Helper;
    using TormeTo.Models;
    using TormeTo.Services.SingularService;
    using TormeTo.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity.Infrastructure;
    using System.Globalization;
    using System.Linq;

    public partial class FFCompositeService : IFFCompositeService
    {

        /// <summary>
        /// Dates must be in dd/MM/yyyy form or ParseExact throws FormatException; a branch with no
        /// cameras yields a view model with no Cameras entries.
        /// </summary>
        public FFStatisticViewModel GetDailyCounting(string startDate, string endDate, long branchId)
        {
            var cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
            var result = new FFStatisticViewModel();
            result.Cameras = new List<FFStatisticCameraViewModel>();

            var listCameras = new List<long>();
            foreach (var cam in cameras)
            {
                listCameras.Add(cam.ID);
            }
            // Returning here keeps the later First calls from running against an empty camera
            // list.
            if (listCameras.Count == 0)
                return result;

            // Date drops any time part, so the day loops step over midnight values.
            DateTime start = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).Date;
            DateTime end = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).Date;

            // The comparison window is the requested one shifted back exactly seven days, so it
            // has the same length and the same weekdays; a three-day range gives three days here
            // too.
            var ffReportDailyPastWeek = ffReportSummaryDailyService.GetCounting(listCameras, start.AddDays(-7), end.AddDays(-7));
            var ffReportDaily = ffReportSummaryDailyService.GetCounting(listCameras, start, end);

            // Rows from several cameras that share a branch and day collapse to one. Counts are
            // summed and TurnInRate is an unweighted mean, so two cameras with ValueIn 10 and 15
            // and TurnInRate 0.2 and 0.4 give ValueIn 25 and TurnInRate 0.3.
            ffReportDailyPastWeek = ffReportDailyPastWeek.GroupBy(g => new { g.BranchId, g.Date }).Select(s => new FFReportSummaryDaily
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                TurnInRate = s.Average(v => v.TurnInRate),
                NewCustomer = s.Sum(v => v.NewCustomer),
                WeeklyCustomer = s.Sum(v => v.WeeklyCustomer),
                MonthlyCustomer = s.Sum(v => v.MonthlyCustomer),
            }).OrderBy(o => o.Date).ToList();
            // Each day of the window without a row gets one carrying only BranchId and Date. A gap
            // is detected only when no row has exactly the timestamp this conversion produces for
            // that day.
            for (DateTime i = start.AddDays(-7); i <= end.AddDays(-7); i = i.AddDays(1))
            {
                if (ffReportDailyPastWeek.Find(r => r.Date == Utility.ConvertToTimestamp(i)) == null)
                {
                    ffReportDailyPastWeek.Add(new FFReportSummaryDaily() {
                        BranchId = branchId,
                        Date = Utility.ConvertToTimestamp(i)
                    });
                }
            }
            // The padding rows were appended at the end, so a second sort puts the series back in
            // date order.
            ffReportDailyPastWeek = ffReportDailyPastWeek.OrderBy(o => o.Date).ToList();

            // Same merge as for the past week, applied to the requested range.
            ffReportDaily = ffReportDaily.GroupBy(g => new { g.BranchId, g.Date }).Select(s => new FFReportSummaryDaily
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                TurnInRate = s.Average(v => v.TurnInRate),
                NewCustomer = s.Sum(v => v.NewCustomer),
                WeeklyCustomer = s.Sum(v => v.WeeklyCustomer),
                MonthlyCustomer = s.Sum(v => v.MonthlyCustomer),
            }).OrderBy(o => o.Date).ToList();
            for (DateTime i = start; i <= end; i = i.AddDays(1))
            {
                if (ffReportDaily.Find(r => r.Date == Utility.ConvertToTimestamp(i)) == null)
                {
                    ffReportDaily.Add(new FFReportSummaryDaily()
                    {
                        BranchId = branchId,
                        Date = Utility.ConvertToTimestamp(i)
                    });
                }
            }
            ffReportDaily = ffReportDaily.OrderBy(o => o.Date).ToList();

            var camera = new FFStatisticCameraViewModel();
            foreach (var r in ffReportDailyPastWeek)
            {
                // The predicate checks only the row's BranchId, not x, so for a row of this branch
                // it returns the first entry in Cameras once one exists; the first row creates the
                // entry and later rows append to it.
                var f = result.Cameras.Find(x => branchId == r.BranchId);
                if (f == null)
                {
                    camera = new FFStatisticCameraViewModel();
                    // A branch with no cameras has returned an empty report above, so First finds one.
                    camera.Camera = AutoMapper.Mapper.Map<FFCameraViewModel>(cameras.First(c => c.BranchId == branchId));
                    camera.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    camera.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    var date = Utility.ConvertToDateTime(r.Date);
                    // Day holds DayOfWeek as an integer, with Sunday as 0 and Saturday as 6; the
                    // monthly and weekly customer counts become strings while New stays numeric.
                    camera.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel() {
                        Date = date.ToString("dd/MM/yyyy"),
                        DateTime = r.Date,
                        ValueIn = r.ValueIn,
                        ValueOut = r.ValueOut,
                        Day = (int)date.DayOfWeek,
                        OutsideTraffic = r.OutsideTraffic,
                        TurnInRate = r.TurnInRate,
                        VisitedLastMonth = r.MonthlyCustomer.ToString(),
                        VisitedLastWeek = r.WeeklyCustomer.ToString(),
                        New = r.NewCustomer
                    });

                    result.Cameras.Add(camera);
                }
                else
                {
                    var date = Utility.ConvertToDateTime(r.Date);
                    f.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = date.ToString("dd/MM/yyyy"),
                        DateTime = r.Date,
                        ValueIn = r.ValueIn,
                        ValueOut = r.ValueOut,
                        Day = (int)date.DayOfWeek,
                        OutsideTraffic = r.OutsideTraffic,
                        TurnInRate = r.TurnInRate,
                        VisitedLastMonth = r.MonthlyCustomer.ToString(),
                        VisitedLastWeek = r.WeeklyCustomer.ToString(),
                        New = r.NewCustomer
                    });
                }
                // LastWeekTotal adds up ValueIn over every row of the window, with padding rows
                // contributing their default value.
                result.LastWeekTotal += r.ValueIn;
            }

            foreach (var r in ffReportDaily)
            {
                // The entry created in the previous loop is normally found here, so this week's
                // rows join that entry's ThisWeek7Days; the creation branch runs only if the
                // past-week series produced no entry.
                var f = result.Cameras.Find(x => branchId == r.BranchId);
                if (f == null)
                {
                    camera = new FFStatisticCameraViewModel();
                    // The first camera of the branch labels the entry, as in the previous loop.
                    camera.Camera = AutoMapper.Mapper.Map<FFCameraViewModel>(cameras.First(c => c.BranchId == branchId));
                    camera.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    camera.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    var date = Utility.ConvertToDateTime(r.Date);
                    camera.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = date.ToString("dd/MM/yyyy"),
                        DateTime = r.Date,
                        ValueIn = r.ValueIn,
                        ValueOut = r.ValueOut,
                        Day = (int)date.DayOfWeek,
                        OutsideTraffic = r.OutsideTraffic,
                        TurnInRate = r.TurnInRate,
                        VisitedLastMonth = r.MonthlyCustomer.ToString(),
                        VisitedLastWeek = r.WeeklyCustomer.ToString(),
                        New = r.NewCustomer
                    });

                    result.Cameras.Add(camera);
                }
                else
                {
                    var date = Utility.ConvertToDateTime(r.Date);
                    f.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = date.ToString("dd/MM/yyyy"),
                        DateTime = r.Date,
                        ValueIn = r.ValueIn,
                        ValueOut = r.ValueOut,
                        Day = (int)date.DayOfWeek,
                        OutsideTraffic = r.OutsideTraffic,
                        TurnInRate = r.TurnInRate,
                        VisitedLastMonth = r.MonthlyCustomer.ToString(),
                        VisitedLastWeek = r.WeeklyCustomer.ToString(),
                        New = r.NewCustomer
                    });
                }
                // ThisWeekTotal sums ValueIn over the requested range in the same way.
                result.ThisWeekTotal += r.ValueIn;
            }

            return result;
        }
    }
}
