/*
 * Builds an hourly breakdown of new, last-week and last-month returning visitors for every camera
 * in one branch over a date range. Camera IDs feed the daily summary query, the rows are grouped
 * into one entry per hour, and each entry gets its visitor shares as whole-number percentages.
 * Blank hour slots are then placed ahead of the data so that a week shown in a grid can begin on
 * Monday.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {

        #region Composite

        public List<FFCameraCountingValueDayViewModel3> GetWeeklyReturningCustomerData(long branchId, DateTime startDate, DateTime endDate)
        {
            var myCI = Thread.CurrentThread.CurrentCulture;
            var myCal = myCI.Calendar;

            // The branch filter decides which cameras' counts are merged; a branch with no cameras
            // gives an empty ID list and, in turn, an empty result.
            var cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
            var cameraIds = new List<long>();
            foreach (var camera in cameras)
            {
                cameraIds.Add(camera.ID);
            }

            // Rows are grouped by calendar date and hour, so all cameras in the same hour add
            // together. Each share is that category's sum over New+Weekly+Monthly, times 100, then
            // truncated. For example, 3/1/1 gives 60, 20 and 20, while 1/1/1 gives 33 each, so the
            // shares can add up to less than 100. Every figure, TotalCount included, is 0 when the
            // hour has no OutsideTraffic, and the shares are also 0 when the three categories sum
            // to 0.
            var viewModels = ffReportSummaryDailyService.GetCounting(cameraIds, startDate, endDate).AsEnumerable()
                        .GroupBy(g => new
                        {
                            g.Date.ConvertToDateTime().Day,
                            Date = g.Date.ConvertToDateTime().Date,
                            Hour = g.Date.ConvertToDateTime().Hour
                        })
                        .Select(s => new FFCameraCountingValueDayViewModel3()
                        {
                            Date = s.First().Date.ConvertToDateTime(),
                            DateString = s.First().Date.ConvertToDateTime().ToString("dd/MM/yyyy HH:mm"),
                            New = s.Sum(v => v.OutsideTraffic) > 0 ?
                                  s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0 ?
                                  (int)((s.Sum(v => v.NewCustomer) * 1.0) /
                                  (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * 100)
                                  :
                                  0 : 0,
                            VisitedLastWeek = s.Sum(v => v.OutsideTraffic) > 0 ?
                                  s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0 ?
                                  (int)((s.Sum(v => v.WeeklyCustomer) * 1.0) /
                                  (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * 100)
                                  :
                                  0 : 0,
                            VisitedLastMonth = s.Sum(v => v.OutsideTraffic) > 0 ?
                                  s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0 ?
                                  (int)((s.Sum(v => v.MonthlyCustomer) * 1.0) /
                                  (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * 100)
                                  :
                                  0 : 0,
                            TotalCount = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.ValueIn) : 0
                        }).ToList();

            List<FFCameraCountingValueDayViewModel3> viewModel3 = new List<FFCameraCountingValueDayViewModel3>();

            // Sunday counts as 0 and Monday as 1, so padding is added only when the first entry
            // falls on Tuesday through Saturday.
            if (viewModels.Count > 0 && viewModels.First().ValueDateTime.DayOfWeek > DayOfWeek.Monday)
            {
                // Adds 24 empty hours for each day back to Monday. For example, Wednesday (3)
                // gives 24 × 2 = 48 slots.
                for (int j = 0; j < 24 * (int)(viewModels.First().ValueDateTime.DayOfWeek - 1); j++)
                {
                    viewModel3.Add(
                        new FFCameraCountingValueDayViewModel3
                        {
                            DateString = "",
                            New = 0,
                            VisitedLastMonth = 0,
                            VisitedLastWeek = 0,
                            TotalCount = 0
                        });
                }
            }

            // Each grouped entry is copied field by field into the padded list.
            foreach (FFCameraCountingValueDayViewModel3 item in viewModels)
            {
                var valueModel = new FFCameraCountingValueDayViewModel3()
                {
                    Date = item.Date,
                    DateString = item.DateString,
                    New = item.New,
                    VisitedLastMonth = item.VisitedLastMonth,
                    VisitedLastWeek = item.VisitedLastWeek,
                    TotalCount = item.TotalCount
                };
                viewModel3.Add(valueModel);
            }

            //Order By
            viewModel3 = viewModel3.OrderBy(o => o.Date).ToList();

            return viewModel3;
        }

        #endregion
    }

}
