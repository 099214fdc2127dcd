/*
 * Serves JSON to a branch dashboard page. One GET action builds a two-chart company overview for a
 * date and region, and many POST actions each return one branch metric from
 * customDashboardService. The overview action pulls daily and hourly summary rows through
 * ffCompositeService and drops predicted daily rows. It then hands both sets to the daily and
 * hourly report services, which produce one summary, a per-hour list and a peak/lowest list. Every
 * branch action runs DemandBranchAccess first, parses the date if it takes one, calls one service
 * method and wraps the outcome in a Success/Errormessage/Result object. The two camera actions at
 * the end forward a bound model to dataManipulationService and return its result through
 * ToJsonResult.
 */
using TormeTo.Helper;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region BRANCH CUSTOM DASHBOARD
        /// <summary>
        /// Builds a two-element chart list for the overview of one day: element 0 carries daily
        /// totals and rates, and element 1 carries hour-by-hour series plus the peak and lowest
        /// hours. When the day has no actual daily rows, it returns the bare number 0 instead of a
        /// list, so callers must test for that before indexing.
        /// </summary>
        [HttpGet]
        public JsonResult GetCompanyOverviewReport2(string selectedDate, string selectedRegionID = "")
        {
            List<ChartViewModel> model = new List<ChartViewModel>();
            // The date must match dd/MM/yyyy exactly under the invariant culture, whatever the
            // user's language. A mismatch throws FormatException out of the action, since nothing
            // here catches it. The parsed value has a midnight time part, and the equality filter
            // below depends on that.
            DateTime startDate = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            // Fetches daily summary rows for the region from the chosen date; the remaining
            // arguments are fixed values for this view.
            List<BranchSummaryDailyReportViewModel> tempSummaryDailyVM = ffCompositeService.GetBranchSummaryReport(startDate, null, selectedRegionID, 0, false, false, "", "");
            // Keeps only rows stamped exactly at startDate whose PatchStatus is not "predict" in
            // any letter case, so forecast rows never feed the overview. A row whose time of day
            // is not midnight would fail the equality and be dropped.
            var newtempSummaryDailyVM = tempSummaryDailyVM.Where(w => w.ValueDateTime == startDate && w.PatchStatus.ToLower() != "predict").ToList();

            // Exits before the hourly query, so a day with no usable rows costs only the daily
            // fetch.
            if (newtempSummaryDailyVM.Count() == 0)
            {
                // Data is the integer 0, not an empty list, and the client tells "no data" apart
                // by this shape.
                return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            // Fetches hourly rows for the same date and region. Unlike the daily rows, these go to
            // the calculations below without the predict filter.
            List<BranchSummaryHourlyReportViewModel> tempHourlyVM = ffCompositeService.GetBranchHourlyReport(startDate, null, selectedRegionID, 0, null, true, string.Empty, string.Empty);

            // Collapses the filtered daily rows into one summary whose visitor total, durations
            // and customer rates fill the daily series.
            BranchSummaryDailyReportViewModel tempSummaryVM = ffbranchSummaryDailyReportService.CalculateCompanyOverview(newtempSummaryDailyVM, startDate, null);
            // Both hourly calculations read the same hourly rows: this one yields the per-hour
            // entries behind every list in the hourly chart.
            List<BranchSummaryHourlyReportViewModel> hourlyEntryList = ffbranchSummaryHourlyReportService.CalculateCompanyOverview(tempHourlyVM, startDate, null);
            // The first element of this list is read as the peak hour and the last as the lowest
            // hour, so its order decides which hours are reported.
            List<BranchSummaryHourlyReportViewModel> peakLowestList = ffbranchSummaryHourlyReportService.GetPeakAndLowestHoursData(tempHourlyVM, startDate, null);


            // Daily series. CompanyMinDwell and CompanyMaxDwell are fixed constants written into
            // every response, not values computed from the data.
            SeriesVM<double> series = new SeriesVM<double>
            {
                name = "Today Daily Overview Data",
                visitorTotal = tempSummaryVM.ValueIn,
                AverageVisitDuration = tempSummaryVM.AverageVisitDuration,
                NewCustomerRate = tempSummaryVM.NewCustomerRate,
                ReturnCustomerRate = tempSummaryVM.ReturningRate,
                FirstDuration = tempSummaryVM.FirstDuration,
                SecondDuration = tempSummaryVM.SecondDuration,
                ThirdDuration = tempSummaryVM.ThirdDuration,
                CompanyMinDwell = 10,
                CompanyMaxDwell = 30
            };

            // OutsideTrafficInt and ValueInInt are projected from hourlyEntryList in its own
            // order, so index i of each list refers to the same hour as categories[i] on chart2.
            // Peak values come from the first element of peakLowestList and lowest values from its
            // last. Times are formatted by ToShortTimeString, which follows the server's current
            // culture.
            SeriesVM<int> series2 = new SeriesVM<int>
            {
                name = "Today Hourly Overview Data",
                OutsideTrafficInt = hourlyEntryList.Select(s => s.OutsideTraffic).ToList(),
                ValueInInt = hourlyEntryList.Select(s => s.ValueIn).ToList(),
                TIR = new List<double>(),
                PeakHourString = peakLowestList.FirstOrDefault().ValueDateTime.ToShortTimeString(),
                PeakHourValueIn = peakLowestList.FirstOrDefault().ValueIn,
                LowestHourString = peakLowestList.LastOrDefault().ValueDateTime.ToShortTimeString(),
                LowestHourValueIn = peakLowestList.LastOrDefault().ValueIn,
                SalesConversion = new List<double>()
            };

            // TIR is filled from the same hourlyEntryList, keeping it index-aligned with the other
            // hourly lists and with the hour categories.
            series2.TIR = hourlyEntryList.Select(s => s.TurnInRate).ToList();

            // SalesConversion follows the same per-hour order, one value per entry of
            // hourlyEntryList.
            series2.SalesConversion = hourlyEntryList.Select(s => s.SalesConversion).ToList();

            // "series = { series }" is a collection initializer: it calls Add on the series list
            // that ChartViewModel already holds. The view model must create that list itself, or
            // this line throws NullReferenceException.
            ChartViewModel chart = new ChartViewModel
            {
                series = { series },
            };

            // Hour labels become the x-axis categories, and their order matches every list in
            // series2.
            ChartViewModel chart2 = new ChartViewModel
            {
                categories = hourlyEntryList.Select(s => s.Hour).ToList(),
                series = { series2 }
            };

            // Order matters to the client: index 0 is the daily chart and index 1 is the hourly
            // chart.
            model.Add(chart);
            model.Add(chart2);

            // Serialised as a JSON array of the two charts; AllowGet matches the HttpGet attribute
            // on this action.
            return new JsonResult { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        
        /// <summary>
        /// Returns the average visit duration for one branch on one day. Like the other branch
        /// actions here, a thrown service error yields Success false with the error text, and
        /// Result stays at 0.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchDailyVisitDuration(string selectedDate, string dateFormat, long branchId, Boolean IsExportExcelFlag = false, Double tmz = 0)
        {
            // Runs before the date is parsed or any service is touched, so each branch action
            // checks the branch id first.
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            Double result = 0d;

            // Parsed with the caller-supplied format in the culture chosen by MyHelper.Language,
            // so month or day names must match that language. The parse sits outside the try
            // block, so a string that does not fit the format throws from the action instead of
            // being reported in Errormessage.
            DateTime? getdate = DateTime.ParseExact(selectedDate, dateFormat, Utility.getCultureInfo(MyHelper.Language));
            // The cast to DateTime cannot fail here, because ParseExact either returned a value or
            // already threw.
            try
            {
                result = customDashboardService.GetAverageBranchDailyVisitDuration((DateTime)getdate, null, branchId);
                success = true;
            }
            catch (Exception e)
            {
                // Only one exception can reach this point, so Errormessage holds the processed
                // details of that single failure.
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            // Every branch action returns this same anonymous wrapper with Success, Errormessage
            // and Result, serialised with GET allowed.
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Returns the visitor-in count for a branch and date as an int Result, which stays 0 on
        /// failure.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchDailyVisitorIn_v2(string selectedDate, string dateFormat, long branchId, Boolean IsExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            int result = 0;

            DateTime? getdate = DateTime.ParseExact(selectedDate, dateFormat, Utility.getCultureInfo(MyHelper.Language));
            try
            {
                result = customDashboardService.GetBranchDailyVisitorIn_v2((DateTime)getdate, branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Returns hourly visitor versus order counts. On failure Result stays an empty list rather
        /// than null, so the client can iterate it either way.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchHourlyVisitorOrderCount(string selectedDate, string dateFormat, long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            List<HourlyVisitorOrderCountVMs> result = new List<HourlyVisitorOrderCountVMs>();

            DateTime? getdate = DateTime.ParseExact(selectedDate, dateFormat, Utility.getCultureInfo(MyHelper.Language));
            try
            {
                result = customDashboardService.GetBranchHourlyVisitorVsOrderCount((DateTime)getdate, branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Returns the daily average queue time for the branch and date, with the same wrapper and
        /// 0 default.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchDailyAverageQueueTime(string selectedDate, string dateFormat, long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            Double result = 0;

            DateTime? getdate = DateTime.ParseExact(selectedDate, dateFormat, Utility.getCultureInfo(MyHelper.Language));
            try
            {
                result = customDashboardService.GetBranchDailyAverageQueueTime((DateTime)getdate, null, branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Returns the daily average ordering time for the branch and date, with the same wrapper
        /// and 0 default.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchDailyAverageOrderTime(string selectedDate, string dateFormat, long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            Double result = 0;

            DateTime? getdate = DateTime.ParseExact(selectedDate, dateFormat, Utility.getCultureInfo(MyHelper.Language));

            try
            {
                result = customDashboardService.GetBranchDailyAverageOrderTime((DateTime)getdate, null, branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Returns the daily average pickup time for the branch and date, with the same wrapper and
        /// 0 default.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchDailyAveragePickupTime(string selectedDate, string dateFormat, long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            Double result = 0;

            DateTime? getdate = DateTime.ParseExact(selectedDate, dateFormat, Utility.getCultureInfo(MyHelper.Language));
            try
            {
                result = customDashboardService.GetBranchDailyAveragePickupTime((DateTime)getdate, null, branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Returns per-hour queue, ordering and pickup times for one date; Result is an empty list
        /// on failure.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchQueueOrderingPickupTimeGraph(string selectedDate, string dateFormat, long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            List<HourlyQueueOrderPickupTimeVMs> result = new List<HourlyQueueOrderPickupTimeVMs>();

            DateTime? getdate = DateTime.ParseExact(selectedDate, dateFormat, Utility.getCultureInfo(MyHelper.Language));
            try
            {
                result = customDashboardService.GetBranchQueueOrderingPickupTimeGraph((DateTime)getdate, branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Returns the customer journey time for the branch and date, with the same wrapper and 0
        /// default.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchQueueCustomerJourneyTime(string selectedDate, string dateFormat, long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            Double result = 0;

            DateTime? getdate = DateTime.ParseExact(selectedDate, dateFormat, Utility.getCultureInfo(MyHelper.Language));
            try
            {
                result = customDashboardService.GetBranchQueueCustomerJourneyTime((DateTime)getdate, null, branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// The Latest actions take no date: only the branch id goes to the service, which picks the
        /// period itself. The same access check, wrapper and failure defaults apply as in the dated
        /// actions.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchLatestHourQueueLength(long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            Double result = 0;

            try
            {
                result = customDashboardService.GetBranchLatestHourQueueLength(branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        /// <summary>
        /// Latest-period counterpart of the queue time metric, returning a double Result.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchLatestHourQueueTime(long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            Double result = 0;

            try
            {
                result = customDashboardService.GetBranchLatestHourQueueTime(branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        /// <summary>
        /// Latest-period counterpart of the ordering time metric, returning a double Result.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchLatestHourOrderTime(long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            Double result = 0;

            try
            {
                result = customDashboardService.GetBranchLatestHourOrderTime(branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        /// <summary>
        /// Latest-period counterpart of the pickup time metric, returning a double Result.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchLatestHourPickupTime(long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            Double result = 0;

            try
            {
                result = customDashboardService.GetBranchLatestHourPickupTime(branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        /// <summary>
        /// Latest-period counterpart of the journey time metric, returning a double Result.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchLatestHourJourneyTime(long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            Double result = 0;

            try
            {
                result = customDashboardService.GetBranchLatestHourJourneyTime(branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        /// <summary>
        /// Returns the visitor count for the latest day as an int Result, which stays 0 on failure.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchLatestDayVisitorCount(long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            int result = 0;

            try
            {
                result = customDashboardService.GetBranchLatestDayVisitorCount(branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        /// <summary>
        /// Returns hourly visitor versus order counts for the latest period; Result stays an empty
        /// list on failure.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchLatestHourlyVisitorVsOrderCount(long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            List<HourlyVisitorOrderCountVMs> result = new List<HourlyVisitorOrderCountVMs>();

            try
            {
                result = customDashboardService.GetBranchLatestHourlyVisitorVsOrderCount(branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        /// <summary>
        /// Returns per-hour queue, ordering and pickup times for the latest period; Result stays an
        /// empty list on failure.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchLatestQueueOrderingPickupTimeGraph(long branchId, Boolean IsaExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            List<HourlyQueueOrderPickupTimeVMs> result = new List<HourlyQueueOrderPickupTimeVMs>();

            try
            {
                result = customDashboardService.GetBranchLatestQueueOrderingPickupTimeGraph(branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Undated counterpart of GetBranchDailyVisitDuration; the service picks the period from
        /// the branch id alone.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchLatestVisitDuration(long branchId, Boolean IsExportExcelFlag = false, Double tmz = 0)
        {
            DemandBranchAccess(branchId);
            Boolean success = false;
            string errormessage = string.Empty;
            Double result = 0;

            try
            {
                result = customDashboardService.GetBranchLatestVisitDuration(branchId);
                success = true;
            }
            catch (Exception e)
            {
                errormessage += Utility.ProcessExceptionDetails(e);
            }
            var k = new
            {
                Success = success,
                Errormessage = errormessage,
                Result = result
            };

            return new JsonResult { Data = k, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        #endregion

        #region CAMERA PREVIEW AND PATCH
        /// <summary>
        /// The camera actions hand the bound model straight to dataManipulationService. The
        /// response shape is whatever ToJsonResult makes of the service result, not the
        /// Success/Errormessage/Result wrapper used above, and no try block here turns failures
        /// into that wrapper.
        /// </summary>
        [HttpPost]
        public JsonResult PreviewData(FFCameraPatchVM PreviewDataConfig)
        {
            return dataManipulationService.GetPreviewData(PreviewDataConfig).ToJsonResult();
        }

        /// <summary>
        /// Sends the patch configuration to the service. It binds the FFCameraPatch type, while
        /// PreviewData binds FFCameraPatchVM.
        /// </summary>
        [HttpPost]
        public JsonResult PatchCounterData(FFCameraPatch PatchConfig)
        {
            return dataManipulationService.PatchCounterData(PatchConfig).ToJsonResult();
        }
        #endregion
    }
}
