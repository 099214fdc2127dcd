/*
 * Builds a weekly JSON report for one counter camera in a branch. It covers the camera's heat
 * values over the requested days, one busiest-hour entry per day, and per-product dwell figures
 * joined to daily sales. The method parses the dates, loads the camera and the branch operating
 * hours, and reads the raw heat rows once. The day loop filters those rows by each weekday's
 * operating hours and takes the busiest pass-by hour from the hourly summary. The product part
 * groups ESL dwell rows by tag and day and adds sales figures from the composite service, and
 * everything ends up in one HeatmapSingleCounterHourly object serialized as the response.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.MongoModels;
using System.Web.Script.Serialization;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region Weekly Footfall Analytics v3
        /// <summary>
        /// Needs both branchId and counterID, since the camera is looked up by both. The range
        /// covers both end days: a start and end on the same day give one day of data.
        /// </summary>
        [HttpGet]
        public ContentResult GetCounterProductSalesConversionWeeklyAnalytic(string sDate, string eDate, string selectedRegionID = "", long branchId = 0, long counterID = 0)
        {
            DateTime startDate = new DateTime();
            DateTime endDate = new DateTime();

            HeatmapSingleCounterHourly RegenerateData = new HeatmapSingleCounterHourly();

            string strSDate = sDate;
            string strEDate = eDate;

            try
            {
                // Day-first parsing is tried first, and any failure falls back to month-first. A
                // string whose first two parts are both 12 or less is therefore always read
                // day-first. If both formats fail, the second ParseExact throws out of the method.
                startDate = DateTime.ParseExact(strSDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                // AddDays(1) makes endDate exclusive, so the last requested day counts up to the
                // following midnight and every query below compares with < endDate.
                endDate = DateTime.ParseExact(eDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }
            catch
            {
                startDate = DateTime.ParseExact(strSDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                endDate = DateTime.ParseExact(eDate, "MM/dd/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }

            JsonResult results = new JsonResult();
            FFCamera Counters = new FFCamera();
            long thisCounterId = 0;
            List<FFBranchOperatingHourViewModel> listBranchOpHr = new List<FFBranchOperatingHourViewModel>();
            // The list holds operating hours per weekday, matched by comparing Day with
            // (int)DayOfWeek, where Sunday is 0.
            listBranchOpHr = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchId);

            string add = "";
            FFBranchOperatingHourViewModel optDay = listBranchOpHr.Find(w => w.Day == (int)startDate.DayOfWeek);

            List<FFCamera> ListCounters = new List<FFCamera>();
            List<long> listCounterIDs = new List<long>();
            List<FFBranch> StoreListWithCounters = new List<FFBranch>();
            List<FFBranch> StoreListWOCounters = new List<FFBranch>();

            Company tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
            var setting = companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
            if (setting != null)
            {
                // Maps the stored text to a DayOfWeek. Any value other than Sunday, Saturday or
                // Friday gives Monday.
                firstDayOfWeek = setting.FirstDayOfWeek == "Sunday" ? System.DayOfWeek.Sunday : setting.FirstDayOfWeek == "Saturday" ? System.DayOfWeek.Saturday : setting.FirstDayOfWeek == "Friday" ? System.DayOfWeek.Friday : System.DayOfWeek.Monday;
            }
            else
            {
                firstDayOfWeek = DayOfWeek.Monday;
            }
            FinancialYearVM model = GetFinancialWeekList(startDate, setting);

            listBranchOpHr = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchId);

            // The camera must belong to branchId. Its Serial links it to the live-view image and
            // to the ESL dwell rows further down.
            Counters = ffCameraService.GetCamera(w => w.BranchId == branchId && w.ID == counterID);
            add = "(" + Counters.BranchName + ")";

            HeatmapSingleCounterHourly HeatMapDataForCounter = new HeatmapSingleCounterHourly();
            HeatMapDataForCounter.CounterDetails = new FFCamera();
            HeatMapDataForCounter.CounterData = new List<HeatmapDataHourly>();
            HeatMapDataForCounter.CounterRasterData = new List<HeatmapDataHourly>();
            HeatMapDataForCounter.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();
            thisCounterId = Counters.ID;
            HeatMapDataForCounter.CounterDetails.ID = Counters.ID;
            HeatMapDataForCounter.CounterDetails.SiteFloorOrder = Counters.SiteFloorOrder;
            HeatMapDataForCounter.CounterDetails.SiteFloorPlanName = Counters.SiteFloorPlanName;
            HeatMapDataForCounter.CounterDetails.FloorX = Counters.FloorX;
            HeatMapDataForCounter.CounterDetails.FloorY = Counters.FloorY;
            HeatMapDataForCounter.CounterDetails.CameraName = Counters.CameraName;
            HeatMapDataForCounter.CounterDetails.ZoomPercentage = Counters.ZoomPercentage;
            HeatMapDataForCounter.CounterDetails.RotateValue = Counters.RotateValue;
            HeatMapDataForCounter.CounterDetails.CounterEditedX = Counters.CounterEditedX;
            HeatMapDataForCounter.CounterDetails.CounterEditedY = Counters.CounterEditedY;
            HeatMapDataForCounter.CounterDetails.EditingToolX = Counters.EditingToolX;
            HeatMapDataForCounter.CounterDetails.EditingToolY = Counters.EditingToolY;

            string currMonth = DateTime.UtcNow.Month.ToString();

            // A URL is set only when a JPEG named serial + "_heatmap_" + current UTC month exists
            // under CounterLiveView. The month is not zero-padded, so March looks for
            // "_heatmap_3.jpg". Otherwise the URL is an empty string.
            string LiveviewUrl = System.IO.File.Exists(Utility.Root() + "CounterLiveView\\" + Counters.Serial + "_heatmap_" + currMonth + ".jpg") ? ("/CounterLiveView/" + Counters.Serial) + "_heatmap_" + currMonth + ".jpg" : "";
            HeatMapDataForCounter.CounterDetails.CounterLiveviewURL = LiveviewUrl;

            // Raw heat rows for this camera within [startDate, endDate), each given a "ddd dd/MM"
            // day label and an "HH:mm:ss" time, sorted by timestamp. Value is passed through as
            // stored.
            List<HeatmapDataHourly> HeatmapRawData = ffCameraHeatValueService.GetMany(h => h.CameraId == Counters.ID && h.ValueDateTime >= startDate && h.ValueDateTime < endDate)
            .Select(s => new HeatmapDataHourly
            {
                CameraID = s.CameraId,
                date = s.ValueDateTime.ToString("ddd dd/MM"),
                ValueDateTimeDT = s.ValueDateTime,
                ValueDateTime = s.ValueDateTime.ToString("HH:mm:ss"),
                Value = s.Value,
                ResolutionScale = s.ResolutionScale,
                ESLPosition = s.ESLPosition
            }).OrderBy(o => o.ValueDateTimeDT).ToList();

            HeatMapDataForCounter.CounterRasterData.AddRange(HeatmapRawData);


            var AllMaxValue = HeatMapDataForCounter.CounterRasterData.Select(s => s.Value).ToList();
            // The largest value over all raw rows in the range, returned to the client as
            // thisCounterDailyMaxHeatValue.
            int thisCounterDailyMaxHeatValue = ffCameraHeatValueService.GetMaxValueFromRawHeatDataList(AllMaxValue);

            //############ Retrieved All OperationHour Heatmap Data Summarize in List ############
            List<SummaryHourlyVM> getAllOperationHourHeatmapData = ffCameraHeatValueService.GetCounterHeatmapHourlyData(Counters.ID, startDate, endDate).OrderBy(o => o.CameraId).ThenBy(o => o.ValueDateTime).ToList();

            //################# Heatmap Summary Data #################
            //########## HOURLY DATA #########
            HeatmapSingleCounterHourly tmpSumVMHourlyItem = new HeatmapSingleCounterHourly();
            tmpSumVMHourlyItem.CounterDetails = new FFCamera();
            // Shares the CounterDetails instance built above, so the live-view URL and floor
            // layout fields reach the output.
            tmpSumVMHourlyItem.CounterDetails = HeatMapDataForCounter.CounterDetails;
            tmpSumVMHourlyItem.CounterRasterData = new List<HeatmapDataHourly>();
            tmpSumVMHourlyItem.CounterData = new List<HeatmapDataHourly>();
            tmpSumVMHourlyItem.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();
            tmpSumVMHourlyItem.CounterRasterData = new List<HeatmapDataHourly>();
            tmpSumVMHourlyItem.DailyTotalHeatmapCounting = 0;
            tmpSumVMHourlyItem.HighestDailyTrafficHeatmapCount = new List<SummaryHourlyVM>();
            tmpSumVMHourlyItem.CounterDailyRasterData = new List<HeatmapDataHourly>();

            double countDailyHeatmapCounting = 0;

            //############ Get Weekly Highest Daily Traffic in SummaryHourlyVM ############
            List<HeatmapDataHourly> HeatmapListPerDay_FromRawData = new List<HeatmapDataHourly>();

            // One pass per calendar day. Each pass adds exactly one CounterDailyRasterData entry,
            // so a seven-day range yields seven. It also adds one HighestDailyTrafficHeatmapCount
            // entry, except when raw rows exist but the hourly summary has none for that day.
            for (DateTime tmpReportStart = startDate; tmpReportStart < endDate; tmpReportStart = tmpReportStart.AddDays(1))
            {

                // The next line reads this entry's times, so the branch needs an operating-hour
                // entry for every weekday in the range.
                optDay = listBranchOpHr.Find(f => f.Day == (int)tmpReportStart.DayOfWeek);

                // Start and end both at midnight mean the branch is open all day, so every hour
                // from 0 to 23 is kept.
                if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
                {
                    HeatmapListPerDay_FromRawData = HeatMapDataForCounter.CounterRasterData.Where(w => (w.ValueDateTimeDT.DayOfWeek == tmpReportStart.DayOfWeek
                    && w.ValueDateTimeDT.Hour >= 0 && w.ValueDateTimeDT.Hour <= 23) && w.CameraID == counterID).ToList();
                }
                else
                {
                    // Raw rows are matched on weekday and time of day, inclusive at both ends.
                    // With 09:00 to 21:00, a row stamped exactly 21:00:00 is kept and one at
                    // 21:00:01 is not.
                    HeatmapListPerDay_FromRawData = HeatMapDataForCounter.CounterRasterData.Where(w => ((int)w.ValueDateTimeDT.DayOfWeek == (optDay.Day)
                    && w.ValueDateTimeDT.TimeOfDay >= optDay.StartTime.TimeOfDay
                    && w.ValueDateTimeDT.TimeOfDay <= optDay.EndTime.TimeOfDay) && w.CameraID == counterID).ToList();
                }

                // A zero summary used when the day has no raw rows, so the client still gets one
                // entry per day.
                SummaryHourlyVM tmpSummaryVMEmptyItem = new SummaryHourlyVM();
                tmpSummaryVMEmptyItem.CameraId = counterID;
                tmpSummaryVMEmptyItem.ValueDateTime = tmpReportStart;
                tmpSummaryVMEmptyItem.ValueDateTimeString = tmpReportStart.ToString("ddd dd/MM");
                tmpSummaryVMEmptyItem.HeatMapAvgDwell = 0;
                tmpSummaryVMEmptyItem.HeatMapAvgDwellMin = 0;
                tmpSummaryVMEmptyItem.HeatMapPassBy = 0;
                tmpSummaryVMEmptyItem.HeatMapStay = 0;
                tmpSummaryVMEmptyItem.ROIHeatMapAvgDwell = 0;
                tmpSummaryVMEmptyItem.ROIHeatMapAvgDwellMin = 0;
                tmpSummaryVMEmptyItem.ROIHeatMapPassBy = 0;
                tmpSummaryVMEmptyItem.ROIHeatMapStay = 0;

                HeatmapDataHourly tmpDailyEmptyItem = new HeatmapDataHourly();
                tmpDailyEmptyItem.CameraID = counterID;
                // Value holds a single zero point, a string in the same shape the raw rows carry
                // in Value.
                tmpDailyEmptyItem.x = 0; tmpDailyEmptyItem.y = 0; tmpDailyEmptyItem.Value = "[{'y': 0, 'x': 0, 'value': 0}]";
                tmpDailyEmptyItem.ESLPosition = "";
                tmpDailyEmptyItem.ValueDateTimeDT = tmpReportStart; tmpDailyEmptyItem.date = tmpReportStart.ToString("ddd dd/MM");
                tmpDailyEmptyItem.ValueDateTime = tmpReportStart.ToString("HH:mm:ss");

                if (HeatmapListPerDay_FromRawData.Count > 0)
                {
                    List<HeatmapDataHourly> tmpDailyItem = new List<HeatmapDataHourly>();
                    foreach (var tmpPerHeatmap in HeatmapListPerDay_FromRawData)
                    {
                        // Copies each matching row with CameraID set to counterID, so the Find
                        // below can match on it.
                        tmpDailyItem.Add(new HeatmapDataHourly
                        {
                            CameraID = counterID,
                            date = tmpPerHeatmap.ValueDateTimeDT.ToString("ddd dd/MM"),
                            ValueDateTimeDT = tmpPerHeatmap.ValueDateTimeDT,
                            ValueDateTime = tmpPerHeatmap.ValueDateTimeDT.ToString("HH:mm:ss"),
                            Value = tmpPerHeatmap.Value,
                            ESLPosition = tmpPerHeatmap.ESLPosition,
                        });
                    }

                    //######### CALCULATE AND GET SUMMARY DATA #########
                    //######### Highest Daily Traffic #########
                    List<SummaryHourlyVM> highestTrafficHour = new List<SummaryHourlyVM>();
                    DateTime tmpReportStartNextDay = tmpReportStart.AddDays(1);
                    // Hourly summary rows of this calendar day, sorted by pass-by count with the
                    // highest first. Because the input is sorted by time and OrderByDescending is
                    // stable, a tie keeps the earlier hour first.
                    highestTrafficHour = getAllOperationHourHeatmapData.Where(w => w.CameraId == counterID && w.ValueDateTime >= tmpReportStart && w.ValueDateTime < tmpReportStartNextDay).OrderByDescending(m => m.HeatMapPassBy).ToList();

                    HeatmapDataHourly tmpminDT = new HeatmapDataHourly();
                    if (highestTrafficHour.Count != 0)
                    {
                        tmpSumVMHourlyItem.HighestDailyTrafficHeatmapCount.Add(highestTrafficHour.First());
                        // Looks for the raw row whose timestamp exactly equals that busiest hour.
                        // A raw row stamped even a minute off is not found, and the placeholder is
                        // used instead.
                        tmpminDT = tmpDailyItem.Find(f => f.CameraID == counterID && f.ValueDateTimeDT == highestTrafficHour.First().ValueDateTime);
                        if (tmpminDT != null)
                        {
                            tmpSumVMHourlyItem.CounterDailyRasterData.Add(tmpminDT);
                        }
                        else
                        {
                            tmpSumVMHourlyItem.CounterDailyRasterData.Add(tmpDailyEmptyItem);
                        }
                    }
                    else
                    {
                        // The hourly summary has no row for this day, so only the raster
                        // placeholder is added and no peak entry.
                        tmpSumVMHourlyItem.CounterDailyRasterData.Add(tmpDailyEmptyItem);
                    }
                }
                else
                {
                    tmpSumVMHourlyItem.HighestDailyTrafficHeatmapCount.Add(tmpSummaryVMEmptyItem);
                    tmpSumVMHourlyItem.CounterDailyRasterData.Add(tmpDailyEmptyItem);
                }
            }

            tmpSumVMHourlyItem.DailyTotalHeatmapCounting = (int)countDailyHeatmapCounting;

            //########## Get Counter Data - Range From Start Period To End Period########## 
            tmpSumVMHourlyItem.CounterData = tmpSumVMHourlyItem.CounterData.OrderBy(o => o.ValueDateTimeDT).ToList();
            tmpSumVMHourlyItem.CounterRasterData = tmpSumVMHourlyItem.CounterRasterData.OrderBy(o => o.CameraID).ThenBy(o => o.ValueDateTimeDT.TimeOfDay).ToList();
            // RegenerateData now refers to the same object, so the assignments below fill the
            // returned result.
            RegenerateData = tmpSumVMHourlyItem;

            // optDay still holds the entry from the loop's last pass, so the reported hours are
            // those of the final day in the range. An all-day branch reports "23:00:00" as its
            // last hourly slot.
            RegenerateData.siteOperatingStartTime = optDay.StartTime.TimeOfDay.ToString();
            RegenerateData.siteOperatingEndTime = (optDay.StartTime.TimeOfDay.ToString() == "00:00:00" && optDay.EndTime.TimeOfDay.ToString() == "00:00:00") ? "23:00:00" : optDay.EndTime.TimeOfDay.ToString();

            List<string> SiteOperationHourList = new List<string>();
            // One "yyyy-MM-dd" label per day in the range, in order.
            for (DateTime tmpReportStart = startDate; tmpReportStart < endDate; tmpReportStart = tmpReportStart.AddDays(1))
            {
                SiteOperationHourList.Add(tmpReportStart.ToString("yyyy-MM-dd"));
            }
            RegenerateData.siteOperatingHourList = SiteOperationHourList;
            RegenerateData.thisCounterDailyMaxHeatValue = thisCounterDailyMaxHeatValue;

            /*Product Dwell Calculation*/
            DateTime viewStartDate = startDate;
            // Turns the exclusive endDate back into the last requested day for the dwell and sales
            // queries.
            DateTime viewEndDate = endDate.AddDays(-1);
            var dwellTimeData = eslTrackerService.GetEslDailyDwellTime(1, viewStartDate, viewEndDate, 0, Counters.Serial).OrderBy(o => o.DateTime);
            // Distinct tag serials seen in the dwell rows, used to fetch only the products on
            // those tags.
            var ESLSerialList = dwellTimeData.Select(s => s.TagSerial).Distinct();

            // Tags found here supply product names and ids. A tag with no match gets an empty Name
            // and zero sales figures.
            var ProductList = eslTagService.GetMany(w => ESLSerialList.Contains(w.Serial));
            // Branch sales over the same days, matched below by ProductId and an exact DateTime
            // equal to the dwell row's date.
            var ProductDailySalesData = productDailySalesService.GetProductDailySales(branchId, viewStartDate, viewEndDate);

            // Yields one row per tag per day. AvgDwell, Engagement and PasserBy are summed within
            // the group, and AvgDwell is rounded to 2 decimals. The three sales fields are filled
            // only when the tag maps to a product with sales rows on that exact date; otherwise
            // they are 0. They call CalculateProductWeeklyTotalSales with second argument 0, 1 and
            // 2, and the percentage call also passes the summed Engagement. Quantity and sales are
            // rounded to whole numbers, where Math.Round sends 2.5 to 2. Rows sort by Name, so
            // tags without a product come first.
            List<ProductDwellTimeViewModel> tmpUniqueDwellTime = dwellTimeData.GroupBy(g => new
            {
                g.TagSerial, g.DateTime
            }).Select(s => new ProductDwellTimeViewModel
            {
                Name = (!ProductList.IsNull() && ProductList.Count > 0 && !ProductList.Find(f => f.Serial == s.FirstOrDefault().TagSerial).IsNull() ? ProductList.Find(f => f.Serial == s.FirstOrDefault().TagSerial).ProductName : ""),
                TagSerial = s.FirstOrDefault().TagSerial,
                AvgDwell = Math.Round(s.Sum(v => v.AvgDwell),2),
                DateTime = s.FirstOrDefault().DateTime,
                DateTimeString = s.FirstOrDefault().DateTime.ToString("yyyy-MM-dd"), 
                Engagement = s.Sum(v => v.Engagement), 
                PasserBy = s.Sum(v => v.PasserBy),
                TotalQuantity = !ProductList.IsNull() && ProductList.Count > 0 && !ProductList.Find(p => p.Serial == s.FirstOrDefault().TagSerial).IsNull() && !ProductDailySalesData.IsNull() && ProductDailySalesData.Count > 0 && ProductDailySalesData.Where(sales => sales.ProductId == ProductList.Find(p => p.Serial == s.FirstOrDefault().TagSerial).ProductId && sales.DateTime == s.FirstOrDefault().DateTime).Count() > 0 ? Convert.ToInt32(Math.Round(ffCompositeService.CalculateProductWeeklyTotalSales(ProductDailySalesData.Where(sales => sales.ProductId == ProductList.Find(p => p.Serial == s.FirstOrDefault().TagSerial).ProductId && sales.DateTime == s.FirstOrDefault().DateTime).ToList(), 0,0))) : 0,
                TotalSales = !ProductList.IsNull() && ProductList.Count > 0 && !ProductList.Find(p => p.Serial == s.FirstOrDefault().TagSerial).IsNull() && !ProductDailySalesData.IsNull() && ProductDailySalesData.Count > 0 && ProductDailySalesData.Where(sales => sales.ProductId == ProductList.Find(p => p.Serial == s.FirstOrDefault().TagSerial).ProductId && sales.DateTime == s.FirstOrDefault().DateTime).Count() > 0 ? Convert.ToInt32(Math.Round(ffCompositeService.CalculateProductWeeklyTotalSales(ProductDailySalesData.Where(sales => sales.ProductId == ProductList.Find(p => p.Serial == s.FirstOrDefault().TagSerial).ProductId && sales.DateTime == s.FirstOrDefault().DateTime).ToList(), 1, 0))) : 0,
                SalesConversionPercentage = !ProductList.IsNull() && ProductList.Count > 0 && !ProductList.Find(p => p.Serial == s.FirstOrDefault().TagSerial).IsNull() && !ProductDailySalesData.IsNull() && ProductDailySalesData.Count > 0 && ProductDailySalesData.Where(sales => sales.ProductId == ProductList.Find(p => p.Serial == s.FirstOrDefault().TagSerial).ProductId && sales.DateTime == s.FirstOrDefault().DateTime).Count() > 0 ? Math.Round(ffCompositeService.CalculateProductWeeklyTotalSales(ProductDailySalesData.Where(sales => sales.ProductId == ProductList.Find(p => p.Serial == s.FirstOrDefault().TagSerial).ProductId && sales.DateTime == s.FirstOrDefault().DateTime).ToList(), 2, s.Sum(v => v.Engagement)), 2) : 0.00,
            }).OrderBy(o => o.Name).ThenBy(o => o.TagSerial).ThenBy(o => o.DateTime).ToList();
            // The matched products are returned alongside the dwell rows so the client can show
            // product details.
            RegenerateData.ProductList = ProductList;
            RegenerateData.ProductDwellDataOutput = tmpUniqueDwellTime;

            var javaScriptSerializer = new JavaScriptSerializer();
            // JavaScriptSerializer's default length limit is about two million characters, and
            // Serialize throws beyond it. Raising the limit lets long ranges of raw heat rows
            // through.
            javaScriptSerializer.MaxJsonLength = Int32.MaxValue;
            // Holds the empty JsonResult created at the start.
            RegenerateData.BranchFootfallData = results;
            // Returning the serialized string as application/json sends the full payload under the
            // raised limit for this GET request.
            return new ContentResult
            {
                Content = javaScriptSerializer.Serialize(RegenerateData),
                ContentType = "application/json"
            };
        }
        #endregion
    }
}
