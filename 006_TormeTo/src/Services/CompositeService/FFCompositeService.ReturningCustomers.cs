/*
 * Builds a per-day returning-customer breakdown for one branch. It collects the IDs of the
 * branch's cameras and fetches their daily counting summaries for the date range. Rows are grouped
 * by date, and each day's entries are split among new, weekly and monthly customers. Days without
 * rows get zero entries, and the result is sorted by date.
 */
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {

        public List<ReturningCustomerData3> GetReturningCustomerData(long branchId, DateTime startDate, DateTime endDate)
        {
            var cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
            var listCameraIds = new List<long>();
            foreach (var it in cameras)
            {
                listCameraIds.Add(it.ID);
            }
            var ffReportSummaryList = ffReportSummaryDailyService.GetCounting(listCameraIds, startDate, endDate);
            // Each category gets its count divided by the sum of the three counts, times ValueIn,
            // truncated to int. For example, New 2, Weekly 1, Monthly 1 and ValueIn 10 give 5, 2
            // and 2, which can sum below TotalCount. If OutsideTraffic or the category total is
            // zero, all three are 0.
            var data = ffReportSummaryList.GroupBy(g => g.Date).Select(s => new ReturningCustomerData3
            {
                Date = s.First().Date,
                DateString = Helper.Utility.ConvertToDateTime(s.First().Date).ToString("ddd dd/MM"),
                DateText = Helper.Utility.ConvertToDateTime(s.First().Date).ToString("MMM dd"),
                New = s.Sum(v => v.OutsideTraffic) > 0
                    ? s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0
                        ? (int)(s.Sum(v => v.NewCustomer) * 1.0 / (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * s.Sum(v => v.ValueIn))
                        : 0
                    : 0,
                VisitedLastWeek = s.Sum(v => v.OutsideTraffic) > 0
                    ? s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0
                        ? (int)(s.Sum(v => v.WeeklyCustomer) * 1.0 / (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * s.Sum(v => v.ValueIn))
                        : 0
                    : 0,
                VisitedLastMonth = s.Sum(v => v.OutsideTraffic) > 0
                    ? s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0
                        ? (int)(s.Sum(v => v.MonthlyCustomer) * 1.0 / (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * s.Sum(v => v.ValueIn))
                        : 0
                    : 0,
                OutsideTraffic = s.Sum(v =>v.OutsideTraffic),
                TotalCount = s.Sum(v => v.ValueIn)
            }).ToList();
            // The loop includes endDate, so every day in the range gets a row.
            for (DateTime dt = startDate; dt <= endDate; dt = dt.AddDays(1))
            {
                // Dates are matched as timestamps. Filler rows leave DateText and OutsideTraffic
                // unset.
                if (data.Find(r => r.Date == Helper.Utility.ConvertToTimestamp(dt)) == null)
                {
                    data.Add(new ReturningCustomerData3
                    {
                        Date = Helper.Utility.ConvertToTimestamp(dt),
                        DateString = dt.ToString("ddd dd/MM"),
                        New = 0, VisitedLastMonth = 0, VisitedLastWeek = 0, TotalCount = 0
                    });
                }
            }
            // Filler rows are appended at the end, so sorting restores date order.
            data = data.OrderBy(o => o.Date).ToList();
            return data;
        }
    }
}
