/*
 * Turns daily counting summaries into two reports: a per-day cross-shopper breakdown for one
 * camera, and a ranking of one branch's turn-in rate among all branches of its company. Both
 * methods find camera IDs through ffCameraService and pass them with the date range to
 * ffReportSummaryDailyService.GetCounting. They then group the returned rows in memory, by date
 * for the breakdown and by branch for the ranking.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver.GeoJsonObjectModel;
using Newtonsoft.Json;
using NReco.VideoInfo;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing.Imaging;
using System.Linq;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// The camera must exist. If no camera matches, FirstOrDefault returns null and reading
        /// BranchId throws.
        /// </summary>
        public List<CrossShopVM> GetCrossShopperDataByCam(long cameraId, DateTime startDate, DateTime endDate, out long branchId)
        {

            var cameras = ffCameraService.GetCameras(c => c.ID == cameraId).ToList();
            branchId = cameras.FirstOrDefault().BranchId;

            List<long> CameraIds = new List<long>();
            foreach (var item in cameras)
            {
                CameraIds.Add(item.ID);
            }

            // Rows are grouped by their Date timestamp. Cross-shopper counts stay zero unless the
            // day had outside traffic. TotalCrossShopper scales ValueIn by the cross-shopper share
            // of weekly, new and monthly customers. For example, ValueIn 200 with 30 cross
            // shoppers among 120 customers gives 30*100/120 = 25, so the total is 200*25/100 = 50
            // and NonCrossShopper is 150.
            List<CrossShopVM> CrossShopperDataList = ffReportSummaryDailyService.GetCounting(CameraIds, startDate, endDate).GroupBy(g => g.Date)
                .Select(s => new CrossShopVM
                {
                    Date = s.First().Date,
                    DateString = Utility.ConvertToDateTime(s.First().Date).ToString("dd/MM/yyyy HH:mm"),
                    ValueIn = s.Sum(v => v.ValueIn),
                    CrossShopper1 = s.Sum(v => v.OutsideTraffic) > 0 ? 
                        s.Sum(v => v.CrossShopper1) > 0 ? s.Sum(v => v.CrossShopper1) : 0 : 0,
                    CrossShopper2 = s.Sum(v => v.OutsideTraffic) > 0 ?
                        s.Sum(v => v.CrossShopper2) > 0 ? s.Sum(v => v.CrossShopper2) : 0 : 0,
                    CrossShopper3 = s.Sum(v => v.OutsideTraffic) > 0 ?
                        s.Sum(v => v.CrossShopper3) > 0 ? s.Sum(v => v.CrossShopper3) : 0 : 0,
                    TotalCrossShopper = s.Sum(v => v.OutsideTraffic) <= 0 ? 0 :
                        s.Sum(v => v.CrossShopper1 + v.CrossShopper2 +
                                  v.CrossShopper3) <= 0 ? 0 :
                                  s.Sum(v => v.WeeklyCustomer + v.NewCustomer + v.MonthlyCustomer) <= 0 ? 0 :  s.Sum(v => v.ValueIn) * 
                        Convert.ToInt64(s.Sum(v => v.CrossShopper1 + v.CrossShopper2 + v.CrossShopper3)
                        * 100 / (long)s.Sum(v => v.WeeklyCustomer + v.NewCustomer + v.MonthlyCustomer)) / 100,

                    NonCrossShopper = s.Sum(v => v.OutsideTraffic) <= 0 ? 0 : 
                        s.Sum(v => v.CrossShopper1 + v.CrossShopper2 +
                                  v.CrossShopper3) <= 0 ? 0 :
                                  s.Sum(v => v.WeeklyCustomer + v.NewCustomer + v.MonthlyCustomer) <= 0 ? 0 :
                        s.Sum(v => v.ValueIn) -
                        s.Sum(v => v.ValueIn) *
                        Convert.ToInt64(s.Sum(v => v.CrossShopper1 + v.CrossShopper2 + v.CrossShopper3)
                        * 100 / (long)s.Sum(v => v.WeeklyCustomer + v.NewCustomer + v.MonthlyCustomer)) / 100
                })
                .OrderBy(o => o.Date)
                .ToList();

            // Walks every day from startDate to endDate inclusive. It adds a zero row for any day
            // whose timestamp has no grouped entry, so the result has no gaps. A day only counts
            // as present when its stored Date equals ConvertToTimestamp of the same clock time.
            for (DateTime dates = startDate; dates <= endDate; dates = dates.AddDays(1))
            {
                var Found = CrossShopperDataList.Find(r => r.Date == Utility.ConvertToTimestamp(dates));
                if (Found == null)
                {
                    CrossShopperDataList.Add(new CrossShopVM
                    {
                        Date = Utility.ConvertToTimestamp(dates),
                        DateString = dates.ToString("dd/MM/yyyy HH:mm"),
                        ValueIn = 0,
                        CrossShopper1 = 0,
                        CrossShopper2 = 0,
                        CrossShopper3 = 0,
                        TotalCrossShopper = 0
                    });
                }
            }

            // Filler rows were appended at the end, so the list is sorted again by Date.
            CrossShopperDataList = CrossShopperDataList.OrderBy(o => o.Date).ToList();

            return CrossShopperDataList;
        }

        public StoreFrontConvertionDataRanking GetWeeklyStandardTableRanking(long branchId, DateTime startDate, DateTime endDate)
        {
            StoreFrontConvertionDataRanking data = new StoreFrontConvertionDataRanking();

            var Branch = ffBranchService.GetBranch(branchId);

            // Cameras from the whole company are counted, which lets the branch be compared with
            // its sibling branches.
            var Cameras = ffCameraService.GetAllCameras(Branch.Company.CompanyCode, null).ToList();

            List<long> CameraIds = new List<long>();
            foreach (var item in Cameras)
            {
                CameraIds.Add(item.ID);
            }

            var Counting = ffReportSummaryDailyService.GetCounting(CameraIds, startDate, endDate);
            // TurnInRate is the percentage of outside traffic that entered, and it is 0 when there
            // was no outside traffic. For example, ValueIn 30 over OutsideTraffic 200 gives 15.
            // Sorting descending makes the list index the rank.
            var BranchList1 = Counting.GroupBy(g => new { g.BranchId }).Select(s => new FFReportSummaryDaily
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                TurnInRate = s.Sum(d => d.OutsideTraffic) > 0 ? 100d * s.Sum(o => o.ValueIn) / s.Sum(o => o.OutsideTraffic) : 0,
            }).OrderByDescending(o => o.TurnInRate).ToList();
            var currentBranch = BranchList1.Find(f => f.BranchId == branchId);

            // If the branch has no counting rows in the range, every field of data keeps its
            // default value.
            if (currentBranch != null)
            {
                data.thisStore = (float)currentBranch.TurnInRate;
                data.highest = (float)BranchList1.Max(m => m.TurnInRate);
                data.lowest = (float)BranchList1.Min(m => m.TurnInRate);
                data.totalBranch = BranchList1.Count();
                // Index 0 holds the highest rate, so ranking 1 means the best branch.
                data.ranking = BranchList1.IndexOf(currentBranch) + 1;
                data.average = (float)BranchList1.Average(a => a.TurnInRate);
            }


            return data;
        }


    }
}
