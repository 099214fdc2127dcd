/*
 * Two JSON chart endpoints serve one branch at a time. The first reads today's stored daily
 * prediction for the branch and pads it to 15 days. It then spreads the days into parallel series
 * and groups them into four charts: footfall and sales volume, each as totals and with percentage
 * change. The second takes a seven-day window of camera hourly counts and point-of-sale
 * transactions and pairs them by timestamp. For each matched hour it computes a sales conversion
 * percentage and returns the records sorted by time. If the caller cannot see the branch, either
 * endpoint returns an empty JSON list instead of an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Helper;
using TormeTo.Enums;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Web.UI.WebControls;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        [HttpGet]
        public JsonResult GetStorePredictiveAnalyticsFF(long branchId)
        {
            List<ChartViewModel> model = new List<ChartViewModel>();
            List<FFBranch> ffbranches = null;
            // Superadmins may query any branch; every other role sees only branches returned for
            // its own company code.
            if (MyHelper.Role == "superadmin")
                ffbranches = ffCompositeService.GetAllBranches().ToList();
            else
                ffbranches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false).ToList();

            // An unknown or unauthorized branch yields an empty array, so the client receives no
            // charts at all.
            if (!ffbranches.Any(b => b.ID == branchId))
                return new JsonResult { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };


            var today = DateTime.Today;
            // Only a prediction dated exactly today is used; an older record is never used in its
            // place.
            var bdp = ffBranchDailyPredictionService.GetBranchDailyPrediction(s => s.BranchId == branchId && s.PredictionDate == today);
            // With no stored prediction, an empty record is used, and the padding below turns it
            // into 15 all-zero placeholder days.
            if (bdp == null)
            {
                bdp = new FFBranchDailyPrediction();
                bdp.DailyPredictions = new List<FFDailyPrediction>();
            }

            var LastYearFFDataSeries = new SeriesVM<int>();
            LastYearFFDataSeries.name = "Last Year Daily Footfall";
            LastYearFFDataSeries.type = ChartType.COLUMN;
            LastYearFFDataSeries.data = new List<int>();

            var ThisYearFFDataSeries = new SeriesVM<int>();
            ThisYearFFDataSeries.name = "This Year Daily Footfall";
            ThisYearFFDataSeries.type = ChartType.COLUMN;
            ThisYearFFDataSeries.data = new List<int>();

            var LastYearQueueDataSeries = new SeriesVM<int>();
            LastYearQueueDataSeries.name = "Last Year Daily Sales Volume";
            LastYearQueueDataSeries.type = ChartType.COLUMN;
            LastYearQueueDataSeries.data = new List<int>();

            var ThisYearQueueDataSeries = new SeriesVM<int>();
            ThisYearQueueDataSeries.name = "This Year Daily Sales Volume";
            ThisYearQueueDataSeries.type = ChartType.COLUMN;
            ThisYearQueueDataSeries.data = new List<int>();

            var DateDataSeries = new SeriesVM<string>();
            DateDataSeries.name = "The Date Represented in dd/MM";
            DateDataSeries.type = ChartType.COLUMN;
            DateDataSeries.data = new List<string>();

            var PercentageChangeFFDataSeries = new SeriesVM<double>();
            PercentageChangeFFDataSeries.name = "Percentage change of Footfall";
            PercentageChangeFFDataSeries.type = ChartType.COLUMN;
            PercentageChangeFFDataSeries.data = new List<double>();

            var PercentageChangeQueueDataSeries = new SeriesVM<double>();
            PercentageChangeQueueDataSeries.name = "Percentage change of Sales Volume";
            PercentageChangeQueueDataSeries.type = ChartType.COLUMN;
            PercentageChangeQueueDataSeries.data = new List<double>();

            // When fewer than 15 days are stored, placeholders are appended until there are 15, so
            // every series has the same length.
            while (bdp.DailyPredictions.Count != 15)
            {
                // The MinValue date marks a placeholder and is rendered as "NoValue" in the date
                // series.
                bdp.DailyPredictions.Add(new FFDailyPrediction() { Date = DateTime.MinValue, Weather = "notAvailable", LastYearFF = 0, ThisYearFF = 0, LastYearTransactionCount = 0, ThisYearTransactionCount = 0, PercentageChangeFF = 0, PercentageChangeTransactionCount = 0 });
            }

            // Every series gets exactly one value per day in the same order, so index i refers to
            // the same day in all seven series.
            foreach (var item in bdp.DailyPredictions)
            {
                LastYearFFDataSeries.data.Add(item.LastYearFF);
                LastYearQueueDataSeries.data.Add(item.LastYearTransactionCount);
                ThisYearFFDataSeries.data.Add(item.ThisYearFF);
                ThisYearQueueDataSeries.data.Add(item.ThisYearTransactionCount);
                // A real date such as 5 March becomes "05/03".
                DateDataSeries.data.Add(item.Date == DateTime.MinValue ? "NoValue" : item.Date.ToString("dd/MM"));
                PercentageChangeFFDataSeries.data.Add(item.PercentageChangeFF);
                PercentageChangeQueueDataSeries.data.Add(item.PercentageChangeTransactionCount);
            }

            // The same series objects are shared by several charts, and the date series comes
            // first in each one.
            var FFTotal = new ChartViewModel()
            {
                series = new List<SeriesVM>() { DateDataSeries, LastYearFFDataSeries, ThisYearFFDataSeries }
            };
            var FFPercentage = new ChartViewModel()
            {
                series = new List<SeriesVM>() { DateDataSeries, LastYearFFDataSeries, ThisYearFFDataSeries, PercentageChangeFFDataSeries }
            };
            var EPosTotal = new ChartViewModel()
            {
                series = new List<SeriesVM>() { DateDataSeries, LastYearQueueDataSeries, ThisYearQueueDataSeries }
            };
            var EPosPercentage = new ChartViewModel()
            {
                series = new List<SeriesVM>() { DateDataSeries, LastYearQueueDataSeries, ThisYearQueueDataSeries, PercentageChangeQueueDataSeries }
            };
            // The response array always holds these four charts in this order: footfall totals,
            // footfall percentage, sales totals, sales percentage.
            model.Add(FFTotal);
            model.Add(FFPercentage);
            model.Add(EPosTotal);
            model.Add(EPosPercentage);

            JsonResult result = new JsonResult
            {
                Data = model,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet

            };
            return result;
        }

        [HttpGet]
        public JsonResult getStoreSalesConversionHourly(long branchId, DateTime date)
        {
            // Superadmins skip the per-branch access check.
            if (MyHelper.Role != "superadmin" && !CanAccessBranch(branchId))
                return new JsonResult { Data = new List<EPosTransactionData>(), JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            // The window is half-open: a date of 1 January at midnight covers values up to, but
            // not including, 8 January at midnight.
            DateTime endDate = date.AddDays(7);
            var ffbranch = ffBranchService.GetBranch(branchId);

            var ffcameraIDS = ffCameraService.GetCameras(c => c.BranchId == branchId).Select(c => c.ID).ToList();
            var ffEPosData = ffEPosTransactionDataService.GetEPosTransactionData(branchId, date, endDate);
            // Values from all of the branch's cameras are grouped by timestamp, so each group
            // holds the branch-wide readings for one hour.
            var ffcamera = ffCameraHourlyValueService.GetCameraHourlyValues(c => ffcameraIDS.Contains(c.CameraId) && c.ValueDateTime >= date && c.ValueDateTime < endDate).GroupBy(g => g.Timestamp);


            var records = new List<EPosTransactionData>();


            var series1 = new SeriesVM<int>();
            series1.name = "This Week Sales Conversion Hourly";
            series1.type = ChartType.LINE;
            series1.data = new List<int>();

            // This is an inner join, so an hour missing either camera values or transaction data
            // is dropped. The key is the group's own timestamp.
            var result = from d in ffcamera
                         join t in ffEPosData on d.FirstOrDefault().Timestamp equals t.Timestamp
                         select new { d, t };

            EPosTransactionData dataResult;
            foreach (var item in result)
            {
                dataResult = new EPosTransactionData();
                dataResult.DateTime = item.t.Timestamp;
                // Visitor count is the sum of incoming values across all cameras for that hour.
                dataResult.ValueIn = item.d.Sum(s => s.ValueIn);

                // Conversion is transactions divided by visitors, times 100, capped at 100, and 0
                // when there were no visitors. For example, 30 transactions and 120 visitors give
                // 25, while 150 transactions and 120 visitors give 100.
                dataResult.SalesConversion = dataResult.ValueIn == 0 ? 0 : item.t.TransactionCount > dataResult.ValueIn ? 100 : ((double)item.t.TransactionCount / (double)dataResult.ValueIn) * 100;
                dataResult.SalesAmount = item.t.SalesAmount;
                records.Add(dataResult);
            }

            // The join yields rows in group order, not time order, so records are sorted by
            // timestamp before they are returned.
            records = records.OrderBy(d => d.DateTime).ToList();


            JsonResult returnResult = new JsonResult
            {
                Data = records,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return returnResult;
        }
    }
}
