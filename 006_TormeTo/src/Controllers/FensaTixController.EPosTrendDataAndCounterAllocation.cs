/*
 * Serves JSON sales-conversion figures for one branch, made by matching point-of-sale transaction
 * counts against people-counter entry totals from the branch's cameras. Conversion is always
 * transactions divided by entries as a percentage, capped at 100 and 0 when nobody entered. The
 * seven-day action fills weekday slots with a current and a previous week's daily figures, while
 * the thirty-day action works on hourly matches and reports what share fell below, above or on a
 * target. A third action only prepares a view for a branch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using TormeTo.Services.SingularService;
using dm = TormeTo.Models;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpGet]
        [Authorize]
        public JsonResult EPostTransactionDataLast7Days(long branchId, DateTime date)
        {
            var branch = ffBranchService.GetBranch(branchId);

            // Entries are summed over every camera of the branch, so conversion is measured per
            // branch rather than per camera.
            var cameraIds = ffCameraService.GetCameras(c => c.BranchId == branchId).Select(c => c.ID).ToList();
            var transactionDatas = ffEPosTransactionDataService.GetEPosTransactionData(branchId, date.AddDays(-6), date);
            // Several cameras report for the same date, so their ValueIn values are added into one
            // daily entry total.
            var countingLites = ffReportSummaryDailyService.GetCountingLite(cameraIds, date.AddDays(-6), date)
                .GroupBy(c => c.Date).Select(g => new { Date = g.Key, ValueIn = g.Sum(c => c.ValueIn) });


            // Transactions are grouped by calendar day so that several records on one day add up
            // to that day's count.
            var transactionGroups = transactionDatas.GroupBy(t => new { TimeOnly = t.Timestamp.ConvertToDateTime().Date });

            var transDataLast7 = new List<EPosTransactionDataLast7>();

            // Labels come from seven consecutive days, date+1 to date+7, so every weekday name
            // appears exactly once and any row's weekday finds a slot below.
            for (int i = 1; i <= 7; i++)
            {
                transDataLast7.Add(new EPosTransactionDataLast7()
                {
                    Day = date.AddDays(i).ToString("ddd")
                });
            }

            var transData = new List<EPosTransactionData>();
            // Only days that have both counting and transaction data produce a row; a day missing
            // either leaves its slot's value unset.
            foreach (var summary in countingLites.Join(transactionGroups, d => d.Date.ConvertToDateTime().Date, t => t.First().Timestamp.ConvertToDateTime().Date, (d, t) => new { d, t }).OrderByDescending(o => o.t.First().Timestamp))
            {
                EPosTransactionData obj = new EPosTransactionData();
                obj.DateTime = summary.t.First().Timestamp;
                obj.ValueIn = summary.d.ValueIn;
                // For example, 45 transactions against 150 entries gives 30, and 200 transactions
                // against 150 entries is capped at 100.
                obj.SalesConversion = obj.ValueIn == 0 ? 0 : (summary.t.Sum(t => t.TransactionCount) > obj.ValueIn ? 100 : ((double)summary.t.Sum(t => t.TransactionCount) / (double)obj.ValueIn) * 100);
                transData.Add(obj);

                var tempDay = obj.DateTime.ConvertToDateTime().ToString("ddd");
                // Slots are keyed by weekday name only, so the date inside the window decides
                // which slot receives the value.
                var temp = transDataLast7.Find(d => d.Day == tempDay);
                temp.SalesConversion = obj.SalesConversion;
            }

            // Repeats the same computation for the week before, date-13 to date-7, so each weekday
            // slot can hold both weeks side by side.
            var transactionDatasV7days = ffEPosTransactionDataService.GetEPosTransactionData(branchId, date.AddDays(-13), date.AddDays(-7));
            var countingLitesV7days = ffReportSummaryDailyService.GetCountingLite(cameraIds, date.AddDays(-13), date.AddDays(-7))
                .GroupBy(c => c.Date).Select(g => new { Date = g.Key, ValueIn = g.Sum(c => c.ValueIn) });
            var transactionGroupsV7days = transactionDatasV7days.GroupBy(t => new { TimeOnly = t.Timestamp.ConvertToDateTime().Date });

            var transDataV7days = new List<EPosTransactionData>();
            foreach (var summary in countingLitesV7days.Join(transactionGroupsV7days, d => d.Date.ConvertToDateTime().Date, t => t.First().Timestamp.ConvertToDateTime().Date, (d, t) => new { d, t }).OrderByDescending(o => o.t.First().Timestamp))
            {
                EPosTransactionData obj = new EPosTransactionData();
                obj.DateTime = summary.t.First().Timestamp;
                obj.ValueIn = summary.d.ValueIn;
                obj.SalesConversion = obj.ValueIn == 0 ? 0 : (summary.t.Sum(t => t.TransactionCount) > obj.ValueIn ? 100 : ((double)summary.t.Sum(t => t.TransactionCount) / (double)obj.ValueIn) * 100);
                transDataV7days.Add(obj);

                var tempDay = obj.DateTime.ConvertToDateTime().ToString("ddd");
                var temp = transDataLast7.Find(d => d.Day == tempDay);
                // Writes to Last7SalesConversion, leaving the current week's SalesConversion in
                // the same slot untouched.
                temp.Last7SalesConversion = obj.SalesConversion;
            }

            return new JsonResult
            {
                Data = transDataLast7,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [HttpGet]
        [Authorize]
        public JsonResult EPosTransactionDataLast30(int target, long branchId, DateTime startDate)
        {
            // The hourly filter below keeps values after the lower bound and up to this shifted
            // end, so the day after the requested date is also inside the window.
            startDate = startDate.AddDays(1);
            var branch = ffBranchService.GetBranch(branchId);

            var ids = ffCameraService.GetCameras(c => c.BranchId == branchId).Select(c => c.ID).ToList();

            var transactionDatas = ffEPosTransactionDataService.GetEPosTransactionData(branchId,startDate.AddMonths(-1), startDate);
            var date = startDate.AddMonths(-1);
            // Hourly entries are summed across the branch's cameras per Timestamp, giving one
            // total per hour.
            var counting = ffCameraHourlyValueService.GetCameraHourlyValues(c => ids.Contains(c.CameraId) && c.ValueDateTime > date && c.ValueDateTime <= startDate)
                .GroupBy(c => c.Timestamp).Select(g => new { Timestamp = g.Key, ValueIn = g.Sum(c => c.ValueIn) });

            var transData = new List<EPosTransactionData>();
            // Joins on the exact Timestamp, so each transaction record pairs only with the
            // counting total of the same hour.
            foreach (var dataOut in counting.Join(transactionDatas, d => d.Timestamp, t => t.Timestamp, (d, t) => new { d, t }))
            {
                EPosTransactionData obj = new EPosTransactionData();
                obj.DateTime = dataOut.t.Timestamp;
                obj.ValueIn = dataOut.d.ValueIn;
               obj.SalesConversion = obj.ValueIn == 0 ? 0 : (dataOut.t.TransactionCount > obj.ValueIn ? 100 : ((double)dataOut.t.TransactionCount / (double)obj.ValueIn) * 100);
                transData.Add(obj);
            }

            // Sorting makes First() below the earliest matched hour.
            transData = transData.OrderBy(d => d.DateTime).ToList();

            var count = transData.Count();
            var transDataLast30 = new EPosTransactionDataLast30();
            // With no matched hours, an empty result object is returned, which also avoids
            // dividing by zero.
            if (count > 0)
            {

                // Each share is truncated to two decimals: 7 of 24 hours below target gives 7/24 ×
                // 10000 = 2916.66, truncated to 2916, then 29.16.
                transDataLast30 = new EPosTransactionDataLast30()
                {
                    DateTime = transData.First().DateTime,
                    BelowTarget = Math.Truncate(((double)transData.Where(d => d.SalesConversion < target).Count() / count) * 10000) / 100,
                    AboveTarget = Math.Truncate(((double)transData.Where(d => d.SalesConversion > target).Count() / count) * 10000) / 100,
                    OnTarget = Math.Truncate(((double)transData.Where(d => d.SalesConversion == target).Count() / count) * 10000) / 100,
                };
            }

            return new JsonResult
            {
                Data = transDataLast30,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        [HttpGet]
        public ActionResult AllocateCounter(long branchID)
        {
            var branch = ffBranchService.GetBranch(branchID);
            // The view gets the branch's name and ID through ViewBag; no model is passed.
            ViewBag.branchName = branch.BranchName;
            ViewBag.branchID = branch.ID;
            return View();
        }
    }
}
