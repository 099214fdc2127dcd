/*
 * Runs maintenance jobs on daily wifi statistics for a branch or company over a date range posted
 * from the page. The GET action lists the current company's branches for selection. The POST
 * action parses the range and branches on DataFunction: 0 runs an aggregation stored procedure, 1
 * runs a deletion procedure, and 2 fills zero-valued daily branch figures from the same weekday
 * one and two weeks earlier. Every outcome, including a thrown exception, is reported as a JSON
 * object with a success flag.
 */
using System;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Databases;
using TormeTo.Services.SingularService;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;


namespace TormeTo.Controllers
{
    [Authorize]
    public class DataAggregationController : Controller
    {
        private readonly IFFBranchService branchService;
        private readonly IFFBranchSummaryDailyReportService branchDailyService;

        public DataAggregationController(IFFBranchService branchService, IFFBranchSummaryDailyReportService branchDailyService)
        {
            this.branchService = branchService;
            this.branchDailyService = branchDailyService;
        }


        public ActionResult Index()
        {
            // Only branches whose company code matches MyHelper.CompanyCode are offered as
            // selectable sources.
            var viewmodel = branchService.GetBranches(w=>w.Company.CompanyCode == MyHelper.CompanyCode).ToList();
            return View(viewmodel);
        }

        [HttpPost]
        public JsonResult Index(DataAggregationViewModel viewModel)
        {
            try
            {
                int val = 0;
                // Dates must arrive exactly as day/month/year, e.g. "05/03/2024" is 5 March; any
                // other shape throws FormatException, which the catch below turns into a
                // success=false reply.
                var fromDate = DateTime.ParseExact(viewModel.FromDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                var toDate = DateTime.ParseExact(viewModel.ToDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                if (viewModel.DataFunction == 1 || viewModel.DataFunction == 0)
                {

                    using (TormeToContext db = new TormeToContext())
                    {
                        SqlParameter paramStartDat = new SqlParameter("@pStartdate", fromDate);
                        SqlParameter paramEndData = new SqlParameter("@pEndDate", toDate);
                        // SourceId is passed unchanged, and IsBranch alone picks the branch or
                        // company variant of the aggregation procedure.
                        if (viewModel.DataFunction == 0)
                        {
                            SqlParameter paramSourceId = new SqlParameter("@pSourceId", viewModel.SourceId);
                            if (viewModel.IsBranch)
                                val = db.Database.ExecuteSqlCommand("wifi_manual_aggregation_branch @pStartdate,@pEndDate,@pSourceId",
                                    paramStartDat, paramEndData, paramSourceId);
                            else
                                val = db.Database.ExecuteSqlCommand("wifi_manual_aggregation_company @pStartdate,@pEndDate,@pSourceId",
                                    paramStartDat, paramEndData, paramSourceId);
                        }
                        else if (viewModel.DataFunction == 1)
                        {
                            if (viewModel.IsBranch)
                            {
                                SqlParameter paramBranchId = new SqlParameter("@pBranchId", viewModel.SourceId);
                                // DataDeletion always takes both ids; the one not targeted is sent
                                // as a long zero, so deleting for a branch passes company 0 and
                                // vice versa.
                                SqlParameter paramCompanyId = new SqlParameter("@pCompanyId", Convert.ToInt64(0));
                                val = db.Database.ExecuteSqlCommand("DataDeletion @pStartdate,@pEndDate, @pCompanyId,@pBranchId",
                                    paramStartDat, paramEndData, paramCompanyId,paramBranchId);
                            }
                            else
                            {
                                SqlParameter paramBranchId = new SqlParameter("@pBranchId", Convert.ToInt64(0));
                                SqlParameter paramCompanyId = new SqlParameter("@pCompanyId", viewModel.SourceId);
                                val = db.Database.ExecuteSqlCommand("DataDeletion @pStartdate,@pEndDate, @pCompanyId,@pBranchId",
                                    paramStartDat, paramEndData,paramCompanyId,paramBranchId);
                            }
                        }
                    }
                }
                else
                if (viewModel.DataFunction == 2)
                {
                    // The query window starts 14 days before fromDate so the comparison rows for
                    // the earliest days in the range are loaded in the same fetch.
                    long FourteenDayLongDate = Utility.ConvertToTimestamp(fromDate.AddDays(-14));
                    long startLongDate = Utility.ConvertToTimestamp(fromDate);
                    long endLongDate = Utility.ConvertToTimestamp(toDate);
                    // Mode 2 only reads rows whose BranchId equals SourceId, so IsBranch has no
                    // effect here.
                    var dataList = branchDailyService.GetMany(w => w.BranchId == viewModel.SourceId && (w.Date >= FourteenDayLongDate && w.Date <= endLongDate)).ToList();
                    // Rows from fromDate onward are the ones to fill; the earlier rows serve only
                    // as the source of the averages.
                    var existingDatalist = dataList.Where(w => w.Date >= startLongDate).ToList();
                    var oldDatalist = dataList.Where(w => w.Date < startLongDate).ToList();

                    foreach (var item in existingDatalist)
                    {
                        // 1209600 and 604800 are 14 and 7 days counted in seconds, so these match
                        // rows on the same weekday two and one weeks back when the stored Date
                        // counts seconds.
                        long last2WeekDate = item.Date - 1209600;
                        long lastWeekDate = item.Date - 604800;

                        var avgList = oldDatalist.Where(w => w.Date == last2WeekDate || w.Date == lastWeekDate);
                        // Both earlier weeks must exist; with only one, or none, the row keeps its
                        // values but is still included in the bulk update.
                        if (avgList != null && avgList.Count() == 2)
                        {
                            // Only zero fields are replaced; integer averages are truncated, e.g.
                            // earlier counts 10 and 15 average 12.5 and become 12.
                            item.FifteenMinWifiCount = item.FifteenMinWifiCount == 0 ? (int)avgList.Average(a => a.FifteenMinWifiCount) : item.FifteenMinWifiCount;
                            item.ThirteenMinWifiCount = item.ThirteenMinWifiCount == 0 ? (int)avgList.Average(a => a.ThirteenMinWifiCount) : item.ThirteenMinWifiCount;
                            item.OverWifiCount = item.OverWifiCount == 0 ? (int)avgList.Average(a => a.OverWifiCount) : item.OverWifiCount;
                            // Dwell time keeps its fractional part, rounded to two decimals
                            // instead of truncated.
                            item.AverageDwellTime = item.AverageDwellTime == 0 ? Math.Round(avgList.Average(a => a.AverageDwellTime), 2) : item.AverageDwellTime;
                            item.NewCustomer = item.NewCustomer == 0 ? (int)avgList.Average(a => a.NewCustomer) : item.NewCustomer;
                            item.WeeklyCustomer = item.WeeklyCustomer == 0 ? (int)avgList.Average(a => a.WeeklyCustomer) : item.WeeklyCustomer;
                            item.MonthlyCustomer = item.MonthlyCustomer == 0 ? (int)avgList.Average(a => a.MonthlyCustomer) : item.MonthlyCustomer;
                            item.CrossOneCustomer = item.CrossOneCustomer == 0 ? (int)avgList.Average(a => a.CrossOneCustomer) : item.CrossOneCustomer;
                            item.CrossTwoCustomer = item.CrossTwoCustomer == 0 ? (int)avgList.Average(a => a.CrossTwoCustomer) : item.CrossTwoCustomer;
                            item.CrossThreeCustomer = item.CrossThreeCustomer == 0 ? (int)avgList.Average(a => a.CrossThreeCustomer) : item.CrossThreeCustomer;
                            item.CrossMoreCustomer = item.CrossMoreCustomer == 0 ? (int)avgList.Average(a => a.CrossMoreCustomer) : item.CrossMoreCustomer;

                        }

                    }

                    // Every row in the requested range is written back, whether or not any field
                    // changed.
                    branchDailyService.UpdateBranchDailyDataBulk(existingDatalist);
                }
                else if (viewModel.DataFunction == 3)
                {

                }
                // AllowGet lets the JSON result be served even though the action itself is bound
                // to POST.
                var obj = new { success = true };
                return new JsonResult { Data = obj, JsonRequestBehavior = JsonRequestBehavior.AllowGet };

            }
            catch (Exception ex)
            {
                // The client receives the exception message joined with its stack trace, separated
                // by " | ".
                var obj = new { success = false, message = ex.Message + " | " + ex.StackTrace };
                return new JsonResult { Data = obj, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
           
        }

       
    }
}
