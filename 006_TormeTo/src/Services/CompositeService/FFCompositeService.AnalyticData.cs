/*
 * Builds a week-over-week visitor comparison for one branch. It takes the branch's cameras and
 * fetches their daily summaries for the given range and for the same range shifted back seven
 * days. Rows are merged per branch and date, then turned into per-day entries on a camera view
 * model, with ValueIn summed into a total for each range. The last-week loop runs first and
 * usually creates the single camera entry, and the this-week loop then appends to that same entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

using LinqKit;

using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Both ranges use the same length, so the previous range always spans exactly as many days
        /// as the requested one, offset by seven days.
        /// </summary>
        public FFStatisticViewModel GetAnalyticData(long branchId, DateTime start, DateTime end)
        {
            var cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();

            var result = new FFStatisticViewModel();
            result.Cameras = new List<FFStatisticCameraViewModel>();
            // These IDs from the branch filter are the only key passed to the counting service, so
            // summaries come back only for this branch's cameras.
            var cameraIds = new List<long>();

            foreach (var camera in cameras)
            {
                cameraIds.Add(camera.ID);
            }

            // Get data
            var thisWeek = ffReportSummaryDailyService.GetCounting(cameraIds, start, end);

            // Shifting both bounds by seven days keeps the weekday alignment, so a Monday in the
            // current range is compared with the previous Monday.
            var lastWeek = ffReportSummaryDailyService.GetCounting(cameraIds, start.AddDays(-7), end.AddDays(-7));

            // Several cameras report separate rows for the same day, so rows are merged per branch
            // and date. For example, two cameras with ValueIn 10 and 15 on one date become one row
            // with ValueIn 25. CompanyId is taken from the first row of each group.
            lastWeek = lastWeek.GroupBy(g => new { g.BranchId, g.Date })
                .Select(s => new FFReportSummaryDaily()
                {
                    BranchId = s.First().BranchId,
                    CompanyId = s.First().CompanyId,
                    Date = s.First().Date,
                    ValueIn = s.Sum(v => v.ValueIn),
                    ValueOut = s.Sum(v => v.ValueOut),
                    OutsideTraffic = s.Sum(v => v.OutsideTraffic)
                })
                .OrderBy(o => o.Date)
                .ToList();

            lastWeek = lastWeek.OrderBy(o => o.Date).ToList();
            // Same merge as for the previous range, so both lists hold at most one row per branch
            // and day.
            thisWeek = thisWeek.GroupBy(g => new { g.BranchId, g.Date })
                .Select(s => new FFReportSummaryDaily()
                {
                    BranchId = s.First().BranchId,
                    CompanyId = s.First().CompanyId,
                    Date = s.First().Date,
                    ValueIn = s.Sum(v => v.ValueIn),
                    ValueOut = s.Sum(v => v.ValueOut),
                    OutsideTraffic = s.Sum(v => v.OutsideTraffic)
                })
                .OrderBy(o => o.Date)
                .ToList();

            thisWeek = thisWeek.OrderBy(o => o.Date).ToList();

            // The variable is reassigned before each use, so the initial instance only serves as a
            // default.
            FFStatisticCameraViewModel statisticCamera = new FFStatisticCameraViewModel();
            foreach (var item in lastWeek)
            {
                // The predicate compares the method's branchId with the row's BranchId and ignores
                // the list element. So once any entry exists and the row belongs to this branch,
                // Find returns the first entry.
                var tmpRes = result.Cameras.Find(f => branchId == item.BranchId);
                if (tmpRes==null)
                {
                    statisticCamera = new FFStatisticCameraViewModel();
                    // The entry's camera is always the first camera of the branch, because the
                    // merged rows no longer carry a camera ID.
                    statisticCamera.Camera= AutoMapper.Mapper.Map<FFCameraViewModel>(cameras.First(c => c.BranchId == branchId));
                    statisticCamera.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    statisticCamera.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    // Date becomes a dd/MM/yyyy label, and Day is the DayOfWeek number, from 0 for
                    // Sunday to 6 for Saturday.
                    var date = Utility.ConvertToDateTime(item.Date);
                    // TurnInRate is the percentage of outside traffic that came in. For example,
                    // ValueIn 30 with OutsideTraffic 120 gives 25.0. It is 0 when OutsideTraffic
                    // is zero or negative, which avoids a division by zero.
                    statisticCamera.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        
                        Date = date.ToString("dd/MM/yyyy"),
                        DateTime = item.Date,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut,
                        Day = (Int32)date.DayOfWeek,
                        OutsideTraffic = item.OutsideTraffic,
                        TurnInRate = item.OutsideTraffic > 0 ? ((100.0 * item.ValueIn) / Convert.ToDouble(item.OutsideTraffic)) : 0
                    });
                    result.Cameras.Add(statisticCamera);
                }
                else
                {
                    var date = Utility.ConvertToDateTime(item.Date);
                    tmpRes.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = date.ToString("dd/MM/yyyy"),
                        DateTime = item.Date,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut,
                        Day = (Int32)date.DayOfWeek,
                        OutsideTraffic = item.OutsideTraffic,
                        TurnInRate = item.OutsideTraffic > 0 ? ((100.0 * item.ValueIn) / Convert.ToDouble(item.OutsideTraffic)) : 0
                    });
                }
                // The total counts entries only, not exits, summed over every merged day of the
                // previous range.
                result.LastWeekTotal += item.ValueIn;

            }

            // This runs after the last-week loop, so this-week rows normally land in the entry it
            // created. A new entry is made only if no entry exists yet.
            foreach (var item in thisWeek)
            {
                var tmpRes = result.Cameras.Find(f => branchId == item.BranchId);
                if (tmpRes == null)
                {
                    statisticCamera = new FFStatisticCameraViewModel();
                    statisticCamera.Camera = AutoMapper.Mapper.Map<FFCameraViewModel>(cameras.First(c => c.BranchId == branchId));
                    statisticCamera.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    statisticCamera.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    var date = Utility.ConvertToDateTime(item.Date);
                    statisticCamera.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = date.ToString("dd/MM/yyyy"),
                        DateTime = item.Date,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut,
                        Day = (Int32)date.DayOfWeek,
                        OutsideTraffic = item.OutsideTraffic,
                        TurnInRate = item.OutsideTraffic > 0 ? ((100.0 * item.ValueIn) / Convert.ToDouble(item.OutsideTraffic)) : 0
                    });
                    result.Cameras.Add(statisticCamera);
                }
                else
                {
                    var date = Utility.ConvertToDateTime(item.Date);
                    tmpRes.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = date.ToString("dd/MM/yyyy"),
                        DateTime = item.Date,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut,
                        Day = (Int32)date.DayOfWeek,
                        OutsideTraffic = item.OutsideTraffic,
                        TurnInRate = item.OutsideTraffic > 0 ? ((100.0 * item.ValueIn) / Convert.ToDouble(item.OutsideTraffic)) : 0
                    });
                }
                // This mirrors LastWeekTotal, so the two totals can be compared directly.
                result.ThisWeekTotal += item.ValueIn;
            }

            // If neither range has rows, Cameras is an empty list and both totals stay 0.
            return result;
        }
    }
}
