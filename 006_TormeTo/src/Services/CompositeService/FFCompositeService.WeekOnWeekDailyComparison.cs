/*
 * Builds a week-on-week comparison of daily counts for one branch from its cameras' daily
 * summaries. Two seven-day windows, starting 14 and 7 days before this week's Monday, are each
 * summed across cameras into one row per branch and day, padded with zero rows for days without
 * data, and sorted by date. The earlier window fills LastWeek7Days and LastWeekTotal, the later
 * one ThisWeek7Days and ThisWeekTotal, all under one entry of Cameras.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Helper;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using AutoMapper;
using TormeTo.Models;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        public FFStatisticViewModel CompareGetDailyCounting(long branchId)
        {
            // Only the branch's cameras are loaded; their IDs select the summary rows, and the
            // first one becomes the camera shown on the result entry.
            var cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
            var viewModel = new FFStatisticViewModel();
            viewModel.Cameras = new List<FFStatisticCameraViewModel>();
            List<long> cameraIds = new List<long>();
            // With no cameras the caller gets an empty Cameras list and default totals, and no
            // summaries are queried.
            if (cameras.Count == 0)
            {
                return viewModel;
            }
            foreach (var camera in cameras)
            {
                cameraIds.Add(camera.ID);

            }



            DateTime thisMonday = Utility.GetFirstDayOfWeekDate(DateTime.Now, DayOfWeek.Monday);
            // Both bounds are inclusive: Monday minus 14 to Monday minus 8 spans seven days,
            // ending the day before Monday minus 7, where the second window starts.
            DateTime reportStartAt = thisMonday.AddDays(-14);
            DateTime reportEndAt = thisMonday.AddDays(-8);

            var cameraCounting = ffReportSummaryDailyService.GetCounting(cameraIds, reportStartAt, reportEndAt);
            // The same window moved forward by seven days, so day N of one window lines up with
            // day N of the other.
            var storeCountingLast7Days = ffReportSummaryDailyService.GetCounting(cameraIds, reportStartAt.AddDays(7), reportEndAt.AddDays(7));



            // Summary rows arrive per camera; grouping by branch and date sums ValueIn, ValueOut
            // and OutsideTraffic, so two cameras with 40 and 25 in on one day give a single row
            // with 65.
            cameraCounting = cameraCounting
                                .GroupBy(g => new { g.BranchId, g.Date })
                                .Select(s => new FFReportSummaryDaily
                                {
                                    BranchId = s.First().BranchId,
                                    CompanyId = s.First().CompanyId,
                                    Date = s.First().Date,
                                    ValueIn = s.Sum(v => v.ValueIn),
                                    ValueOut = s.Sum(v => v.ValueOut),
                                    OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                                }).OrderBy(o => o.Date)
                            .ToList();
            // Each day of the window without a summed row gets a filler row with zero counts and
            // no CompanyId, so the output always has one row per day even when no camera reported.
            for (var date = reportStartAt; date <= reportEndAt; date = date.AddDays(1))
            {
                if (cameraCounting.Find(r => r.Date == date.ConvertToTimestamp()) == null)
                {
                    cameraCounting.Add(new FFReportSummaryDaily
                    {
                        BranchId = branchId,
                        Date = date.ConvertToTimestamp()
                    });
                }
            }
            // Filler rows were appended at the end, so the list is sorted again to put days in
            // calendar order.
            cameraCounting = cameraCounting.OrderBy(o => o.Date).ToList();

            // Same grouping, gap filling and sorting as above, for the later window.
            storeCountingLast7Days = storeCountingLast7Days
                                .GroupBy(g => new { g.BranchId, g.Date })
                                .Select(s => new FFReportSummaryDaily
                                {
                                    BranchId = s.First().BranchId,
                                    CompanyId = s.First().CompanyId,
                                    Date = s.First().Date,
                                    ValueIn = s.Sum(v => v.ValueIn),
                                    ValueOut = s.Sum(v => v.ValueOut),
                                    OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                                }).OrderBy(o => o.Date)
                            .ToList();
            for (var date = reportStartAt.AddDays(7); date <= reportEndAt.AddDays(7); date = date.AddDays(1))
            {
                if (storeCountingLast7Days.Find(r => r.Date == date.ConvertToTimestamp()) == null)
                {
                    storeCountingLast7Days.Add(new FFReportSummaryDaily
                    {
                        BranchId = branchId,
                        Date = date.ConvertToTimestamp()
                    });
                }
            }
            storeCountingLast7Days = storeCountingLast7Days.OrderBy(o => o.Date).ToList();

            // Collects the days into one entry per result; the same entry is reused across both
            // loops.
            var cameraRowViewModel = new FFStatisticCameraViewModel();
            foreach (var thisWeek7Days in cameraCounting)
            {
                // The predicate ignores its argument, so it returns the first entry in Cameras
                // whenever this row's BranchId equals branchId, and null while Cameras is still
                // empty; the first row creates the entry and later rows append to it.
                var cameraViewModel = viewModel.Cameras.Find(f => branchId == thisWeek7Days.BranchId);
                if (cameraViewModel == null)
                {
                    cameraRowViewModel = new FFStatisticCameraViewModel();
                    // First throws when the branch has no cameras. The method therefore returns early
                    // when the given branch has no camera.
                    cameraRowViewModel.Camera = (Mapper.Map<FFCameraViewModel>(cameras.First(c => c.BranchId == branchId)));
                    cameraRowViewModel.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    cameraRowViewModel.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    // The row's timestamp is turned back into a DateTime to get the display string
                    // and the weekday number.
                    var datetime = thisWeek7Days.Date.ConvertToDateTime();
                    cameraRowViewModel.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel
                    {
                        Date = datetime.ToString("dd/MM/yyyy"),
                        DateTime = thisWeek7Days.Date,
                        ValueIn = thisWeek7Days.ValueIn,
                        ValueOut = thisWeek7Days.ValueOut,
                        Day = (int)datetime.DayOfWeek,
                        OutsideTraffic = thisWeek7Days.OutsideTraffic,
                        TurnInRate = thisWeek7Days.OutsideTraffic > 0 ? (100d * thisWeek7Days.ValueIn / thisWeek7Days.OutsideTraffic) : 0d,

                    });
                    viewModel.Cameras.Add(cameraRowViewModel);
                }
                else
                {
                    var datetime = thisWeek7Days.Date.ConvertToDateTime();
                    cameraViewModel.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel
                    {
                        Date = datetime.ToString("dd/MM/yyyy"),
                        DateTime = thisWeek7Days.Date,
                        ValueIn = thisWeek7Days.ValueIn,
                        ValueOut = thisWeek7Days.ValueOut,
                        Day = (int)datetime.DayOfWeek,
                        OutsideTraffic = thisWeek7Days.OutsideTraffic,
                        TurnInRate = thisWeek7Days.OutsideTraffic > 0 ? (100d * thisWeek7Days.ValueIn / thisWeek7Days.OutsideTraffic) : 0d,

                    });
                }

                // Filler rows add zero, so the total is the sum of ValueIn over the days that had
                // data.
                viewModel.LastWeekTotal += thisWeek7Days.ValueIn;


            }


            // Runs after the first loop so the entry it created is found and the later week goes
            // into its ThisWeek7Days.
            foreach (var storeCounting in storeCountingLast7Days)
            {


                // Same argument-ignoring lookup; an entry is only created here if none was created
                // by the first loop.
                var cameraViewModel = viewModel.Cameras.Find(f => branchId == storeCounting.BranchId);
                if (cameraViewModel == null)
                {
                    cameraRowViewModel = new FFStatisticCameraViewModel();
                    // Relies on the early return above for First to find a camera.
                    cameraRowViewModel.Camera = (Mapper.Map<FFCameraViewModel>(cameras.First(c => c.BranchId == branchId)));
                    cameraRowViewModel.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    cameraRowViewModel.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    var datetime = storeCounting.Date.ConvertToDateTime();
                    cameraRowViewModel.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel
                    {
                        Date = datetime.ToString("dd/MM/yyyy"),
                        DateTime = storeCounting.Date,
                        ValueIn = storeCounting.ValueIn,
                        ValueOut = storeCounting.ValueOut,
                        Day = (int)datetime.DayOfWeek,
                        OutsideTraffic = storeCounting.OutsideTraffic,
                        TurnInRate = storeCounting.OutsideTraffic > 0 ? (100d * storeCounting.ValueIn / storeCounting.OutsideTraffic) : 0d,
                    });
                    viewModel.Cameras.Add(cameraRowViewModel);
                }
                else
                {
                    var datetime = storeCounting.Date.ConvertToDateTime();
                    cameraViewModel.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel
                    {
                        Date = datetime.ToString("dd/MM/yyyy"),
                        DateTime = storeCounting.Date,
                        ValueIn = storeCounting.ValueIn,
                        ValueOut = storeCounting.ValueOut,
                        Day = (int)datetime.DayOfWeek,
                        OutsideTraffic = storeCounting.OutsideTraffic,
                        TurnInRate = storeCounting.OutsideTraffic > 0 ? (100d * storeCounting.ValueIn / storeCounting.OutsideTraffic) : 0d,
                    });
                }

                // Later week's ValueIn sum, comparable with LastWeekTotal because both windows
                // span the same seven weekdays.
                viewModel.ThisWeekTotal += storeCounting.ValueIn;



            }


            // Cameras holds at most the one entry for the branch, unless summary rows carry
            // another BranchId.
            return viewModel;
        }
    }
}
