/*
 * Builds a per-date cross-shopper report for a set of cameras. It first picks the cameras from a
 * branch selector, then sums the daily summary rows of those cameras per date. From those sums it
 * derives each date's cross-shopper and non-cross-shopper counts. Dates in the range with no data
 * get zero rows, and the list is returned sorted by date.
 */
using LinqKit;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        public List<CrossShopVM> GetCrossShopperData(DateTime startDate, DateTime endDate, List<long> branchIDs, long branchId = 0)
        {
            // If branchId is 0 and branchIDs is empty, no branch matches, so the camera list stays
            // empty.
            List<FFCamera> cameras = new List<FFCamera>();
            if (branchId == -1) // All branches
            {
                cameras = ffCameraService.GetCameras(c => c.CompanyCode == MyHelper.CompanyCode).ToList();
            }
            else if (branchId != 0) // Single branch
            {
                cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
            }
            else if (branchIDs.Count != 0) // Multiple branches
            {
                foreach (long bID in branchIDs)
                {
                    List<FFCamera> temp = ffCameraService.GetCameras(c => c.BranchId == bID).ToList();
                    cameras.AddRange(temp);
                }
            }

            List<long> camIDs = new List<long>();
            foreach (FFCamera cam in cameras)
            {
                camIDs.Add(cam.ID);
            }

            // Rows are grouped by their Date timestamp, so all selected cameras that report the
            // same date are summed into one entry.
            List<CrossShopVM> reports = ffReportSummaryDailyService.GetCounting(camIDs, startDate, endDate).GroupBy(g => g.Date).Select(s =>
            {
                return new CrossShopVM()
                {
                    Date = s.First().Date,
                    DateString = Utility.ConvertToDateTime(s.First().Date).ToString("dd/MM/yyyy HH:mm"),
                    ValueIn = s.Sum(v => v.ValueIn),
                    CrossShopper1 = s.Sum(v => v.OutsideTraffic) > 0 && s.Sum(v => v.CrossShopper1) > 0 ? s.Sum(v => v.CrossShopper1) : 0,
                    CrossShopper2 = s.Sum(v => v.OutsideTraffic) > 0 && s.Sum(v => v.CrossShopper2) > 0 ? s.Sum(v => v.CrossShopper2) : 0,
                    CrossShopper3 = s.Sum(v => v.OutsideTraffic) > 0 && s.Sum(v => v.CrossShopper3) > 0 ? s.Sum(v => v.CrossShopper3) : 0,
                    TotalCrossShopper = s.Sum(v => v.OutsideTraffic) <= 0 ? 0 : s.Sum(v => v.CrossShopper1) + s.Sum(v => v.CrossShopper2) + s.Sum(v => v.CrossShopper3) <= 0 ? 0 : s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.NewCustomer) + s.Sum(v => v.MonthlyCustomer) <= 0 ? 0 : s.Sum(v => v.ValueIn) * Convert.ToInt64(s.Sum(v => v.CrossShopper1) + s.Sum(v => v.CrossShopper2) + s.Sum(v => v.CrossShopper3)) * 100 / Convert.ToInt64(s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.NewCustomer) + s.Sum(v => v.MonthlyCustomer)) / 100,
                    NonCrossShopper = s.Sum(v => v.OutsideTraffic) <= 0 ? 0 : s.Sum(v => v.CrossShopper1) + s.Sum(v => v.CrossShopper2) + s.Sum(v => v.CrossShopper3) <= 0 ? 0 : s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.NewCustomer) + s.Sum(v => v.MonthlyCustomer) <= 0 ? 0 : s.Sum(v => v.ValueIn) - s.Sum(v => v.ValueIn) * Convert.ToInt64(s.Sum(v => v.CrossShopper1) + s.Sum(v => v.CrossShopper2) + s.Sum(v => v.CrossShopper3)) * 100 / Convert.ToInt64(s.Sum(v => v.WeeklyCustomer) + s.Sum(v => v.NewCustomer) + s.Sum(v => v.MonthlyCustomer)) / 100
                };
            }).OrderBy(o => o.Date).ToList();
            // A zero row is added only when no report's timestamp exactly equals the converted d.
            // The time of day of startDate therefore has to match the grouped dates.
            for (DateTime d = startDate; d <= endDate; d = d.AddDays(1))
            {
                if (reports.Find(r => r.Date == Utility.ConvertToTimestamp(d)) == null)
                {
                    reports.Add(new CrossShopVM()
                    {
                        Date = Utility.ConvertToTimestamp(d),
                        DateString = d.ToString("dd/MM/yyyy HH:mm (ddd)"),
                        ValueIn = 0,
                        CrossShopper1 = 0,
                        CrossShopper2 = 0,
                        CrossShopper3 = 0,
                        TotalCrossShopper = 0
                    });
                }
            }

            // The filler rows were appended after the sorted data, so the list is sorted again.
            reports = reports.OrderBy(o => o.Date).ToList();
            return reports;
        }
    }
}
