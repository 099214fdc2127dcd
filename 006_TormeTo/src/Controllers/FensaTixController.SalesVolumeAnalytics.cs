/*
 * Six JSON chart endpoints turn point-of-sale transaction records for a date range into a sales
 * series, either summed or averaged per transaction. The buckets are hour of day, calendar day or
 * week number. Each action parses the dd/MM/yyyy range and settles on one branch, preferring
 * branchId and otherwise using the branch of cameraId. It loads that branch's transactions through
 * ffEPosTransactionDataService, adds them into fixed bucket arrays and returns parallel label and
 * value arrays in an FFEposData object. The actions share no state beyond the controller's service
 * fields and can be called in any order.
 */
using NReco.VideoInfo;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using CsvHelper;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Globalization;
using System.Linq;
using OfficeOpenXml;
using System.ServiceProcess;
using OfficeOpenXml.Drawing.Chart;
using System.Drawing.Imaging;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Returns total sales per hour of day across the whole range, so every day's 09:xx
        /// transactions land in the same 09:00:00 bucket. If neither id is positive, no
        /// transactions are loaded and all 24 values are zero.
        /// </summary>
        public JsonResult analyticTotalSalesVolumeByHour(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            // ParseExact accepts only the exact dd/MM/yyyy form, for example 05/03/2024, and
            // throws FormatException for anything else. The result is midnight of that date.
            var selectedFromDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // One day is added so the end works as an exclusive bound: an end of 03/03/2024
            // becomes midnight of 04/03/2024.
            var selectedEndDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            string fileSuffix = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
            string link = "Fensatix\\csv\\" + selectedFromDate.ToString("yyyyMMdd") + "_" + selectedEndDate.ToString("yyyyMMdd") + "_" + fileSuffix + "_TotalSalesVolume";
            string path = Utility.Root() + link + ".csv";
            string path2 = Utility.Root() + link + ".xlsx";
            FFCountingHourViewModel hourCountingModel = new FFCountingHourViewModel();
            hourCountingModel.Countings = new List<FFCameraCountingValueHourViewModel>();
            hourCountingModel.ChartData = new ChartViewModel();
            hourCountingModel.Link = "/" + link;
            List<long> cameraIds = new List<long>();
            if (branchId > 0)
            {
                var cameras = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (var item in cameras)
                {
                    cameraIds.Add(item.ID);
                }
            }
            if (cameraId > 0)
                cameraIds.Add(cameraId);
            var differenceDate = (selectedEndDate - selectedFromDate).Days;
            var ePOsData = new List<FFEPosTransactionData>();
            double[] salesList = new double[24];
            // branchId takes precedence. cameraId is only used, through its camera's branch, when
            // no branch is given.
            if (branchId > 0)
            {
                // AddDays(-1) undoes the earlier extra day, so the service receives midnight of
                // the end date exactly as the user typed it.
                ePOsData = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(selectedFromDate, selectedEndDate.AddDays(-1), branchId).ToList();
            }
            else if (cameraId > 0)
            {
                // Sales data is kept per branch, so a camera selection is widened to the whole
                // branch that the camera belongs to.
                var cameraData = ffCameraService.GetCameraById(cameraId);
                ePOsData = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(selectedFromDate, selectedEndDate.AddDays(-1), cameraData.BranchId).ToList();
            }
            // selectedFromDate is midnight, so adding cnt hours gives one DateTime for each hour 0
            // to 23. Only their Hour values are used for matching.
            DateTime[] dtValue = new DateTime[24];
            string[] dateValue = new string[24];
            for (int cnt = 0; cnt < dtValue.Length; cnt++)
            {
                dtValue[cnt] = selectedFromDate.AddHours(cnt);
            }
            for (int cnt = 0; cnt < dateValue.Length; cnt++)
            {
                // Labels read 00:00:00, 01:00:00 through 23:00:00, in the same order as the
                // totals.
                dateValue[cnt] = dtValue[cnt].ToString("HH:mm:ss");
            }
            double[] totalSales = new double[24];
            for (int cnt = 0; cnt < totalSales.Length; cnt++)
            {
                totalSales[cnt] = 0;
            }
            // Every transaction is compared with all 24 buckets and adds to the one whose hour
            // equals its timestamp's hour. A sale at 14:37 on any day in the range adds to index
            // 14.
            for (int cnt = 0; cnt < ePOsData.Count; cnt++)
            {
                for (int cnt2 = 0; cnt2 < dtValue.Length; cnt2++)
                {
                    if (Utility.ConvertToDateTime(ePOsData[cnt].Timestamp).Hour == dtValue[cnt2].Hour)
                    {
                        totalSales[cnt2] += ePOsData[cnt].SalesAmount;
                    }
                    // Rounding runs on every bucket after each transaction, so each running total
                    // stays at two decimals, for example 10.005 plus 0.1 is kept as 10.11.
                    totalSales[cnt2] = Math.Round(totalSales[cnt2], 2);
                }
            }
            // DailyDate and DailySales are index-aligned: label i describes value i. Range tells
            // the client which kind of bucket the labels are.
            FFEposData cnxn = new FFEposData()
            {
                DailyDate = dateValue,
                DailySales = totalSales,
                pName = "Total Sales Volume",
                Range = "Time"
            };
            // AllowGet is needed because ASP.NET MVC otherwise refuses to send a JsonResult in
            // reply to an HTTP GET.
            return new JsonResult
            {
                Data = cnxn,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        /// <summary>
        /// Returns total sales for each calendar day from the start date through the end date
        /// inclusive, with one bucket per day even when a day has no sales.
        /// </summary>
        public JsonResult analyticTotalSalesVolumeByDay(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            var selectedFromDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            var selectedEndDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            string fileSuffix = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
            string link = "Fensatix\\csv\\" + selectedFromDate.ToString("yyyyMMdd") + "_" + selectedEndDate.ToString("yyyyMMdd") + "_" + fileSuffix + "_TotalSalesVol";
            string path = Utility.Root() + link + ".csv";
            string path2 = Utility.Root() + link + ".xlsx";
            FFCountingHourViewModel hourCountingModel = new FFCountingHourViewModel();
            hourCountingModel.Countings = new List<FFCameraCountingValueHourViewModel>();
            hourCountingModel.ChartData = new ChartViewModel();
            hourCountingModel.Link = "/" + link;
            List<long> cameraIds = new List<long>();
            if (branchId > 0)
            {
                var cameras = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (var item in cameras)
                {
                    cameraIds.Add(item.ID);
                }
            }
            if (cameraId > 0)
                cameraIds.Add(cameraId);
            var differenceDate = (selectedEndDate - selectedFromDate).Days;
            var ePOsData = new List<FFEPosTransactionData>();
            if (branchId > 0)
            {
                ePOsData = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(selectedFromDate, selectedEndDate.AddDays(-1), branchId).ToList();
            }
            else if (cameraId > 0)
            {
                var cameraData = ffCameraService.GetCameraById(cameraId);
                ePOsData = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(selectedFromDate, selectedEndDate.AddDays(-1), cameraData.BranchId).ToList();
            }
            // dayDiff counts the days in the inclusive range. For 01/03/2024 to 03/03/2024 the
            // exclusive end is 04/03, so dayDiff is 3, and equal start and end dates give 1.
            var dayDiff = (selectedEndDate - selectedFromDate).Days;
            // If the end date is before the start date, dayDiff is negative and allocating the
            // array throws OverflowException.
            DateTime[] dtValue = new DateTime[dayDiff];
            string[] dateValue = new string[dayDiff];
            double[] totalSales = new double[dayDiff];
            for (int cnt = 0; cnt < dtValue.Length; cnt++)
            {
                dtValue[cnt] = selectedFromDate.AddDays(cnt);
            }
            for (int cnt = 0; cnt < dateValue.Length; cnt++)
            {
                // Day labels reuse the input format, for example 02/03/2024, one per bucket.
                dateValue[cnt] = dtValue[cnt].ToString("dd/MM/yyyy");
            }
            for (int cnt = 0; cnt < totalSales.Length; cnt++)
            {
                totalSales[cnt] = 0;
            }
            for (int cnt1 = 0; cnt1 < ePOsData.Count; cnt1++)
            {
                for (int cnt2 = 0; cnt2 < dtValue.Length; cnt2++)
                {
                    // A transaction goes into the bucket whose DayOfYear equals that of its
                    // timestamp. With the range above, a sale stamped 02/03/2024 18:20 has
                    // DayOfYear 62 and lands in index 1.
                    if (Utility.ConvertToDateTime(ePOsData[cnt1].Timestamp).DayOfYear == dtValue[cnt2].DayOfYear)
                    {
                        totalSales[cnt2] += ePOsData[cnt1].SalesAmount;
                    }
                    // Zero buckets skip rounding. Non-zero ones are rounded to two decimals after
                    // each transaction is considered.
                    if (totalSales[cnt2] != 0)
                        totalSales[cnt2] = Math.Round(totalSales[cnt2], 2);
                }
            }
            // Range "Day" marks these labels as dates. The series name matches the hourly action,
            // so only Range tells them apart.
            FFEposData cnxn = new FFEposData()
            {
                DailyDate = dateValue,
                DailySales = totalSales,
                pName = "Total Sales Volume",
                Range = "Day"
            };
            return new JsonResult
            {
                Data = cnxn,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        /// <summary>
        /// Returns total sales per week number. There is one bucket for each distinct week that
        /// occurs among the days of the range, taken in the order they first appear.
        /// </summary>
        public JsonResult analyticTotalSalesVolumeByWeek(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            var selectedFromDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            var selectedEndDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            string fileSuffix = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
            string link = "Fensatix\\csv\\" + selectedFromDate.ToString("yyyyMMdd") + "_" + selectedEndDate.ToString("yyyyMMdd") + "_" + fileSuffix + "_TurnInRate";
            string path = Utility.Root() + link + ".csv";
            string path2 = Utility.Root() + link + ".xlsx";
            FFCountingHourViewModel hourCountingModel = new FFCountingHourViewModel();
            hourCountingModel.Countings = new List<FFCameraCountingValueHourViewModel>();
            hourCountingModel.ChartData = new ChartViewModel();
            hourCountingModel.Link = "/" + link;
            List<long> cameraIds = new List<long>();
            if (branchId > 0)
            {
                var cameras = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (var item in cameras)
                {
                    cameraIds.Add(item.ID);
                }
            }
            if (cameraId > 0)
                cameraIds.Add(cameraId);
            var differenceDate = (selectedEndDate - selectedFromDate).Days; var ePOsData = new List<FFEPosTransactionData>();
            if (branchId > 0)
            {
                ePOsData = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(selectedFromDate, selectedEndDate.AddDays(-1), branchId).ToList();
            }
            else if (cameraId > 0)
            {
                var cameraData = ffCameraService.GetCameraById(cameraId);
                ePOsData = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(selectedFromDate, selectedEndDate.AddDays(-1), cameraData.BranchId).ToList();
            }
            var dayDiff = (selectedEndDate - selectedFromDate).Days;
            DateTime[] dtValue = new DateTime[dayDiff];
            string[] dateValue = new string[dayDiff];
            double[] totalSales = new double[dayDiff];
            for (int cnt = 0; cnt < dtValue.Length; cnt++)
            {
                dtValue[cnt] = selectedFromDate.AddDays(cnt);
            }
            for (int cnt = 0; cnt < dateValue.Length; cnt++)
            {
                // Each day in the range is first mapped to its week number from
                // Utility.GetWeekOfYear, stored as a string so it can serve as a label.
                dateValue[cnt] = Utility.GetWeekOfYear(dtValue[cnt]).ToString();
            }
            // Distinct keeps the first occurrence of each week in its original order. Ten days
            // that cross a week boundary on day 4 collapse to two labels, for example "9" and
            // "10".
            dateValue = dateValue.Distinct().ToArray();
            // The totals array is rebuilt to the number of distinct weeks, so index i lines up
            // with week label i.
            totalSales = new double[dateValue.Length];
            for (int cnt = 0; cnt < totalSales.Length; cnt++)
            {
                totalSales[cnt] = 0;
            }
            for (int cnt1 = 0; cnt1 < ePOsData.Count; cnt1++)
            {
                for (int cnt2 = 0; cnt2 < dateValue.Length; cnt2++)
                {
                    // The label is parsed back to an int and compared with the week number of the
                    // transaction's timestamp. Any transaction in that week adds to the bucket.
                    if (Utility.GetWeekOfYear(Utility.ConvertToDateTime(ePOsData[cnt1].Timestamp)) == Convert.ToInt32(dateValue[cnt2]))
                    {
                        totalSales[cnt2] += ePOsData[cnt1].SalesAmount;
                    }
                    // Each weekly total is rounded to two decimals after every transaction pass.
                    totalSales[cnt2] = Math.Round(totalSales[cnt2], 2);
                }
            }
            FFEposData cnxn = new FFEposData()
            {
                DailyDate = dateValue,
                DailySales = totalSales,
                pName = "Total Sales Volume",
                Range = "Week"
            };
            return new JsonResult
            {
                Data = cnxn,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Returns average sales per transaction for each hour of day across the range. Each hour's
        /// summed SalesAmount is divided by its summed TransactionCount.
        /// </summary>
        public JsonResult analyticAvgSalesVolumeByHour(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            var selectedFromDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            var selectedEndDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            string fileSuffix = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
            string link = "Fensatix\\csv\\" + selectedFromDate.ToString("yyyyMMdd") + "_" + selectedEndDate.ToString("yyyyMMdd") + "_" + fileSuffix + "_TurnInRate";
            string path = Utility.Root() + link + ".csv";
            string path2 = Utility.Root() + link + ".xlsx";
            FFCountingHourViewModel hourCountingModel = new FFCountingHourViewModel();
            hourCountingModel.Countings = new List<FFCameraCountingValueHourViewModel>();
            hourCountingModel.ChartData = new ChartViewModel();
            hourCountingModel.Link = "/" + link;
            List<long> cameraIds = new List<long>();
            if (branchId > 0)
            {
                var cameras = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (var item in cameras)
                {
                    cameraIds.Add(item.ID);
                }
            }
            if (cameraId > 0)
                cameraIds.Add(cameraId);
            var differenceDate = (selectedEndDate - selectedFromDate).Days;
            var ePOsData = new List<FFEPosTransactionData>();
            double[] salesList = new double[24];
            if (branchId > 0)
            {
                ePOsData = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(selectedFromDate, selectedEndDate.AddDays(-1), branchId).ToList();
            }
            else if (cameraId > 0)
            {
                var cameraData = ffCameraService.GetCameraById(cameraId);
                ePOsData = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(selectedFromDate, selectedEndDate.AddDays(-1), cameraData.BranchId).ToList();
            }
            DateTime[] dtValue = new DateTime[24];
            string[] dateValue = new string[24];
            double[] totalSales = new double[24];
            // Transaction counts are kept as doubles beside the sales sums, one slot per hour, and
            // start at zero.
            double[] totalTxns = new double[24];
            for (int cnt = 0; cnt < dtValue.Length; cnt++)
            {
                dtValue[cnt] = selectedFromDate.AddHours(cnt);
            }
            for (int cnt = 0; cnt < dateValue.Length; cnt++)
            {
                dateValue[cnt] = dtValue[cnt].ToString("HH:mm:ss");
            }
            for (int cntt = 0; cntt < totalSales.Length; cntt++)
            {
                totalSales[cntt] = 0;
            }
            for (int cnt1 = 0; cnt1 < ePOsData.Count; cnt1++)
            {
                for (int cnt2 = 0; cnt2 < dtValue.Length; cnt2++)
                {
                    if (Utility.ConvertToDateTime(ePOsData[cnt1].Timestamp).Hour == dtValue[cnt2].Hour)
                    {
                        totalSales[cnt2] += ePOsData[cnt1].SalesAmount;
                        // Each record can stand for several transactions, so its TransactionCount
                        // is added rather than counting records one by one.
                        totalTxns[cnt2] += ePOsData[cnt1].TransactionCount;
                    }
                }
            }
            // Averages are taken only after every record is added. For example, 150.50 in sales
            // across 3 transactions at hour 11 gives 50.17.
            for (int cnt = 0; cnt < totalSales.Length; cnt++)
            {
                // Hours whose summed sales are not positive keep their summed value unchanged, so
                // they do not go through the division.
                if (totalSales[cnt] > 0)
                {
                    totalSales[cnt] = (totalSales[cnt] / totalTxns[cnt]);
                    totalSales[cnt] = Math.Round(totalSales[cnt], 2);
                }
            }
            FFEposData cnxn = new FFEposData()
            {
                DailyDate = dateValue,
                DailySales = totalSales,
                pName = "Average Sales Volume",
                Range = "Time"
            };
            return new JsonResult
            {
                Data = cnxn,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        /// <summary>
        /// Returns average sales per transaction for each calendar day in the inclusive range. The
        /// body sits inside an extra block, which does not change behaviour.
        /// </summary>
        public JsonResult analyticAvgSalesVolumeByDay(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            {
                var selectedFromDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                var selectedEndDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
                string fileSuffix = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
                string link = "Fensatix\\csv\\" + selectedFromDate.ToString("yyyyMMdd") + "_" + selectedEndDate.ToString("yyyyMMdd") + "_" + fileSuffix + "_TurnInRate";
                string path = Utility.Root() + link + ".csv";
                string path2 = Utility.Root() + link + ".xlsx";
                FFCountingHourViewModel hourCountingModel = new FFCountingHourViewModel();
                hourCountingModel.Countings = new List<FFCameraCountingValueHourViewModel>();
                hourCountingModel.ChartData = new ChartViewModel();
                hourCountingModel.Link = "/" + link;
                List<long> cameraIds = new List<long>();
                if (branchId > 0)
                {
                    var cameras = ffCompositeService.GetAllCamerasByBranchId(branchId);
                    foreach (var item in cameras)
                    {
                        cameraIds.Add(item.ID);
                    }
                }
                if (cameraId > 0)
                    cameraIds.Add(cameraId);
                var differenceDate = (selectedEndDate - selectedFromDate).Days; var ePOsData = new List<FFEPosTransactionData>();
                if (branchId > 0)
                {
                    ePOsData = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(selectedFromDate, selectedEndDate.AddDays(-1), branchId).ToList();
                }
                else if (cameraId > 0)
                {
                    var cameraData = ffCameraService.GetCameraById(cameraId);
                    ePOsData = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(selectedFromDate, selectedEndDate.AddDays(-1), cameraData.BranchId).ToList();
                }
                var dayDiff = (selectedEndDate - selectedFromDate).Days;
                DateTime[] dtValue = new DateTime[dayDiff];
                string[] dateValue = new string[dayDiff];
                double[] totalSales = new double[dayDiff];
                // Counts are ints here, so the later division is double divided by int. That is
                // still floating-point division and gives a fractional average.
                int[] totalTxns = new int[dayDiff];
                for (int cnt = 0; cnt < dtValue.Length; cnt++)
                {
                    dtValue[cnt] = selectedFromDate.AddDays(cnt);
                }
                for (int cnt = 0; cnt < dateValue.Length; cnt++)
                {
                    dateValue[cnt] = dtValue[cnt].ToString("dd/MM/yyyy");
                }
                for (int cnt = 0; cnt < totalSales.Length; cnt++)
                {
                    totalSales[cnt] = 0;
                }
                for (int cnt1 = 0; cnt1 < ePOsData.Count; cnt1++)
                {
                    for (int cnt2 = 0; cnt2 < dtValue.Length; cnt2++)
                    {
                        // Records are matched to days by DayOfYear, as in the daily total. Each
                        // match adds both the sales amount and the transaction count to that day.
                        if (Utility.ConvertToDateTime(ePOsData[cnt1].Timestamp).DayOfYear == dtValue[cnt2].DayOfYear)
                        {
                            totalSales[cnt2] += ePOsData[cnt1].SalesAmount;
                            totalTxns[cnt2] += ePOsData[cnt1].TransactionCount;
                        }
                        // The running sales sum is rounded to two decimals before it is averaged,
                        // and the average is rounded again later.
                        if (totalSales[cnt2] != 0)
                            totalSales[cnt2] = Math.Round(totalSales[cnt2], 2);
                    }
                }
                for (int cnt = 0; cnt < totalSales.Length; cnt++)
                {
                    // Days with non-zero sales become sum divided by count. For example, 99.90
                    // over 4 transactions gives 24.975, which rounds to 24.98 with Math.Round's
                    // default midpoint-to-even rule.
                    if (totalSales[cnt] != 0)
                        totalSales[cnt] = Math.Round(totalSales[cnt] / totalTxns[cnt], 2);
                }
                FFEposData cnxn = new FFEposData()
                {
                    DailyDate = dateValue,
                    DailySales = totalSales,
                    pName = "Average Sales Volume",
                    Range = "Day"
                };
                return new JsonResult
                {
                    Data = cnxn,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }
        /// <summary>
        /// Returns average sales per transaction for each distinct week number found in the range,
        /// with labels built the same way as in the weekly total.
        /// </summary>
        public JsonResult analyticAvgSalesVolumeByWeek(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            var selectedFromDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            var selectedEndDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            string fileSuffix = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
            string link = "Fensatix\\csv\\" + selectedFromDate.ToString("yyyyMMdd") + "_" + selectedEndDate.ToString("yyyyMMdd") + "_" + fileSuffix + "_TurnInRate";
            string path = Utility.Root() + link + ".csv";
            string path2 = Utility.Root() + link + ".xlsx";
            FFCountingHourViewModel hourCountingModel = new FFCountingHourViewModel();
            hourCountingModel.Countings = new List<FFCameraCountingValueHourViewModel>();
            hourCountingModel.ChartData = new ChartViewModel();
            hourCountingModel.Link = "/" + link;
            List<long> cameraIds = new List<long>();
            if (branchId > 0)
            {
                var cameras = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (var item in cameras)
                {
                    cameraIds.Add(item.ID);
                }
            }
            if (cameraId > 0)
                cameraIds.Add(cameraId);
            var differenceDate = (selectedEndDate - selectedFromDate).Days; var ePOsData = new List<FFEPosTransactionData>();
            if (branchId > 0)
            {
                ePOsData = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(selectedFromDate, selectedEndDate.AddDays(-1), branchId).ToList();
            }
            else if (cameraId > 0)
            {
                var cameraData = ffCameraService.GetCameraById(cameraId);
                ePOsData = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(selectedFromDate, selectedEndDate.AddDays(-1), cameraData.BranchId).ToList();
            }
            var dayDiff = (selectedEndDate - selectedFromDate).Days;
            DateTime[] dtValue = new DateTime[dayDiff];
            string[] dateValue = new string[dayDiff];
            double[] totalSales = new double[dayDiff];
            int[] totalTxns = new int[dayDiff];
            for (int cnt = 0; cnt < dtValue.Length; cnt++)
            {
                dtValue[cnt] = selectedFromDate.AddDays(cnt);
            }
            for (int cnt = 0; cnt < dateValue.Length; cnt++)
            {
                dateValue[cnt] = Utility.GetWeekOfYear(dtValue[cnt]).ToString();
            }
            // After Distinct collapses the day-by-day week labels, both accumulators are
            // reallocated to the number of weeks so all three arrays line up.
            dateValue = dateValue.Distinct().ToArray();
            totalSales = new double[dateValue.Length];
            totalTxns = new int[dateValue.Length];
            for (int cnt = 0; cnt < totalSales.Length; cnt++)
            {
                totalSales[cnt] = 0;
            }
            for (int cnt1 = 0; cnt1 < ePOsData.Count; cnt1++)
            {
                for (int cnt2 = 0; cnt2 < dateValue.Length; cnt2++)
                {
                    // A transaction adds its amount and count to the week whose label parses to
                    // the same week number as its timestamp.
                    if (Utility.GetWeekOfYear(Utility.ConvertToDateTime(ePOsData[cnt1].Timestamp)) == Convert.ToInt32(dateValue[cnt2]))
                    {
                        totalSales[cnt2] += ePOsData[cnt1].SalesAmount;
                        totalTxns[cnt2] += ePOsData[cnt1].TransactionCount;
                    }
                    // Weekly sales sums are rounded to two decimals while they are being added up.
                    // The transaction counts stay exact integers.
                    totalSales[cnt2] = Math.Round(totalSales[cnt2], 2);
                }
            }
            for (int cnt = 0; cnt < totalSales.Length; cnt++)
            {
                // Weeks with non-zero sales are divided by their summed transaction count and
                // rounded. For example, 300 over 8 transactions gives 37.5.
                if (totalSales[cnt] != 0)
                    totalSales[cnt] = Math.Round(totalSales[cnt] / totalTxns[cnt], 2);
            }
            // Range "Week" tells the client that the DailyDate entries hold week numbers, not
            // dates.
            FFEposData cnxn = new FFEposData()
            {
                DailyDate = dateValue,
                DailySales = totalSales,
                pName = "Average Sales Volume",
                Range = "Week"
            };
            return new JsonResult
            {
                Data = cnxn,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

    }
}
