/*
 * Builds a per-day visitor breakdown for one camera over a date range, splitting each day's entry
 * count among new, last-week and last-month customers. Counting rows for the camera's ID are
 * grouped by their date timestamp and turned into proportional shares. Days with no rows are then
 * filled with zero entries, and the list is sorted by date.
 */
using TormeTo.Helper;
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
     public List<ReturningCustomerData3> GetReturningCustomerDataByCam(long cameraId, DateTime startDate, DateTime endDate)
        {
            // The filter matches on ID, so ids holds cameraId when such a camera exists and is
            // empty otherwise.
            List<FFCamera> cameras = ffCameraService.GetCameras(c => c.ID == cameraId).ToList();
            List<long> ids = new List<long>();
            foreach (var record in cameras)
            {
                ids.Add(record.ID);
            }
            // Each share is that category's fraction of new plus weekly plus monthly, times
            // ValueIn, truncated to int: 2, 1 and 1 with ValueIn 10 give 5, 2 and 2, so the shares
            // can sum below TotalCount. Zero OutsideTraffic or a zero category total yields zeros.
            List<ReturningCustomerData3> summary = ffReportSummaryDailyService.GetCounting(ids, startDate, endDate).GroupBy(g => g.Date).Select(s => new ReturningCustomerData3
            {
                Date = s.First().Date,
                DateString = s.First().Date.ConvertToDateTime().ToString("ddd dd/MM"),
                DateText = s.First().Date.ConvertToDateTime().ToString("MMM dd"),
                New = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0 ? (int)(s.Sum(v => v.NewCustomer) * 1.0 / (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * s.Sum(v => v.ValueIn)) : 0 : 0,
                VisitedLastWeek = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0 ? (int)(s.Sum(v => v.WeeklyCustomer) * 1.0 / (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * s.Sum(v => v.ValueIn)) : 0 : 0,
                VisitedLastMonth = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer) > 0 ? (int)(s.Sum(v => v.MonthlyCustomer) * 1.0 / (s.Sum(v => v.NewCustomer) + s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.MonthlyCustomer)) * s.Sum(v => v.ValueIn)) : 0 : 0,
                TotalCount = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.ValueIn) : 0
            }).ToList();
            // The inclusive loop adds a zero row for each day whose timestamp has no grouped
            // entry.
            for (DateTime j = startDate; j <= endDate; j = j.AddDays(1))
            {
                if (summary.Find(r => r.Date == j.ConvertToTimestamp()) == null)
                {
                    summary.Add(new ReturningCustomerData3 { Date = j.ConvertToTimestamp(), DateString = j.ToString("ddd dd/MM"), New = 0, VisitedLastMonth = 0, VisitedLastWeek = 0, TotalCount = 0 });
                }
            }
            // Filler rows are appended at the end, so sorting restores date order.
            summary = summary.OrderBy(o => o.Date).ToList();
            return summary;
        }
    }
}
