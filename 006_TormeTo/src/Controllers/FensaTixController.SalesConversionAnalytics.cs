/*
 * Serves JSON analytics for a people-counting dashboard and saves some camera settings. Three
 * sales-conversion actions add up EPOS transaction counts into hour-of-day, day or week buckets,
 * then divide each bucket by the matching camera "In" count from the composite service and scale
 * it to a percentage. The returning-customer action gathers per-date counters for all branches,
 * one branch or one camera, builds two chart series, and also writes the rows to a CSV file and an
 * Excel sheet under Utility.Root(). The other actions list a company's branches with a camera's
 * verification accuracy, update a camera and its setting from one comma-separated string, and look
 * up the current user's ID.
 */
using OfficeOpenXml;
using TormeTo.Helper;
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CsvHelper;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Enums;
using System.Web.Compilation;
using System.Globalization;
using MongoDB.Driver.Linq;
using TormeTo.ViewModel;
using SimpleInjector;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {

        /// <summary>
        /// Returns 24 hour-of-day buckets for the whole range: a transaction from any day in the
        /// range lands in the bucket for its hour. If branchId is positive, it sets the scope.
        /// Otherwise cameraId does. With both at zero, no transactions are read and the camera list
        /// is empty.
        /// </summary>
        public JsonResult analyticSalesConversionByHour(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            // The exact "dd/MM/yyyy" format with the invariant culture means any other shape, such
            // as "1/3/2024", throws FormatException. The end date is moved one day forward so the
            // span covers the whole last day.
            DateTime sDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime eDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            // The HHmmss time plus a GUID makes the path unique for each call, so concurrent
            // requests for the same range get different names.
            string time = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
            string relativeDirectory = @"Fensatix\csv\" + sDate.ToString("yyyyMMdd") + "_" + eDate.ToString("yyyyMMdd") + "_" + time + "_TurnInRate";
            string text = Utility.Root() + relativeDirectory + ".csv";
            string excel = Utility.Root() + relativeDirectory + ".xlsx";
            var countingDayViewModel = new FFCountingHourViewModel();
            countingDayViewModel.Countings = new List<FFCameraCountingValueHourViewModel>();
            countingDayViewModel.ChartData = new ChartViewModel();
            countingDayViewModel.Link = "/" + relativeDirectory;

            int totalDays = (eDate - sDate).Days;


            List<FFEPosTransactionData> eposDatas = new List<FFEPosTransactionData>();
            double[] totalHour = new double[24];

            // Transactions are fetched with the end date as parsed, without the extra day added
            // above.
            if (branchId > 0)
            {
                eposDatas = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(sDate, eDate.AddDays(-1), branchId).ToList();
            }
            else
            {
                if (cameraId > 0)
                {
                    // With only a camera given, transactions come from the whole branch that owns
                    // the camera, while visitor counts below come from that one camera.
                    FFCamera camera = ffCameraService.GetCameraById(cameraId);
                    eposDatas = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(sDate, eDate.AddDays(-1), camera.BranchId).ToList();
                }
            }


            // Only the Hour of each entry is used. It gives labels "00:00:00" through "23:00:00"
            // and the bucket key for matching.
            DateTime[] datas = new DateTime[24];
            for (int i = 0; i < datas.Length; i++)
            {
                datas[i] = sDate.AddHours(i);

            }

            string[] dates = new string[24];
            for (int i = 0; i < dates.Length; i++)
            {
                dates[i] = datas[i].ToString("HH:mm:ss");
            }
            double[] totalSales = new double[24];
            for (int j = 0; j < totalSales.Length; j++)
            {
                totalSales[j] = 0;
            }

            // Each transaction is checked against all 24 buckets, and its TransactionCount is
            // added where its converted Timestamp has the same hour. Two decimal rounding runs on
            // every pass, so it costs transactions × 24 steps.
            for (int i = 0; i < eposDatas.Count; i++)
            {
                for (int j = 0; j < datas.Length; j++)
                {
                    if (Utility.ConvertToDateTime(eposDatas[i].Timestamp).Hour == datas[j].Hour)
                    {
                        totalSales[j] = totalSales[j] + eposDatas[i].TransactionCount;
                    }
                    totalSales[j] = Math.Round(totalSales[j], 2);
                }
            }

            // When branchId is positive, every camera of the branch goes in. A positive cameraId
            // is appended as well, so giving both adds that camera's ID after the branch's
            // cameras.
            List<long> cams = new List<long>();
            if (branchId > 0)
            {
                List<FFCamera> camList = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (FFCamera cam in camList)
                {
                    cams.Add(cam.ID);
                }

            }
            if (cameraId > 0)
            {
                cams.Add(cameraId);
            }

            // Position j of the In series is paired with bucket j, so the hourly report must give
            // at least 24 rows in hour order. ValueIn is cast to int before division.
            List<FFCameraCountingValueHourViewModel> dateTimeCountings = ffCompositeService.AnalyticReportDataByHour(cams, sDate, eDate);
            countingDayViewModel.ChartData.categories = dateTimeCountings.Select(s => s.ValueDateTime.ToString("HH:00:00")).ToList();
            SeriesVM<int> series2 = new SeriesVM<int>
            {
                data = dateTimeCountings.Select(s => (int)s.ValueIn).ToList(),
                name = "In",
                type = ChartType.COLUMN
            };

            // Conversion is transactions divided by In times 100. For example, 15 transactions and
            // 60 visitors in one hour give 25. When In is 0, the division is skipped and the
            // bucket keeps its raw transaction count.
            for (int j = 0; j < totalSales.Length; j++)
            {
                if (series2.data[j] != 0)
                    totalSales[j] = (totalSales[j] / series2.data[j] * 100);
                if (totalSales[j] != 0)
                    totalSales[j] = Math.Round(totalSales[j], 2);
            }

            // Labels and values go out as parallel arrays, with index j of DailyDate naming
            // DailySales[j]. Range tells the client which bucket size was used.
            FFEposData eposData = new FFEposData
            {
                DailyDate = dates,
                DailySales = totalSales,
                pName = "Sales Conversion",
                Range = "Hour"
            };

            // AllowGet lets a GET request receive this JSON; without it MVC refuses JSON on GET.
            JsonResult jsonResult = new JsonResult
            {
                Data = eposData,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return jsonResult;
        }

        /// <summary>
        /// Same flow as the hourly action, but with one bucket per calendar day from the start date
        /// through the parsed end date.
        /// </summary>
        public JsonResult analyticSalesConversionByDay(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            DateTime sDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime eDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            string time = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
            string relativeDirectory = @"Fensatix\csv\" + sDate.ToString("yyyyMMdd") + "_" + eDate.ToString("yyyyMMdd") + "_" + time + "_TurnInRate";
            string text = Utility.Root() + relativeDirectory + ".csv";
            string excel = Utility.Root() + relativeDirectory + ".xlsx";
            var countingDayViewModel = new FFCountingDayViewModel();
            countingDayViewModel.Countings = new List<FFCameraCountingValueDayViewModel>();
            countingDayViewModel.ChartData = new ChartViewModel();
            countingDayViewModel.Link = "/" + relativeDirectory;

            int totalDays = (eDate - sDate).Days;


            List<FFEPosTransactionData> eposDatas = new List<FFEPosTransactionData>();
            double[] totalHour = new double[24];

            if (branchId > 0)
            {
                eposDatas = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(sDate, eDate.AddDays(-1), branchId).ToList();
            }
            else
            {
                if (cameraId > 0)
                {
                    FFCamera camera = ffCameraService.GetCameraById(cameraId);
                    eposDatas = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(sDate, eDate.AddDays(-1), camera.BranchId).ToList();
                }
            }


            // The count includes both ends because eDate was moved forward a day. A start and end
            // on the same day give 1 bucket, and a start on the 1st with an end on the 7th give 7.
            int no_of_date_ranges = (eDate - sDate).Days;
            DateTime[] datas = new DateTime[no_of_date_ranges];
            for (int i = 0; i < datas.Length; i++)
            {
                datas[i] = sDate.AddDays(i);

            }

            string[] dates = new string[no_of_date_ranges];
            for (int i = 0; i < dates.Length; i++)
            {
                dates[i] = datas[i].ToString("dd/MM/yyyy");
            }
            double[] totalSales = new double[no_of_date_ranges];
            for (int j = 0; j < totalSales.Length; j++)
            {
                totalSales[j] = 0;
            }

            for (int i = 0; i < eposDatas.Count; i++)
            {
                for (int j = 0; j < datas.Length; j++)
                {
                    // Matching compares only the DayOfYear number of the transaction time and the
                    // bucket date.
                    if (Utility.ConvertToDateTime(eposDatas[i].Timestamp).DayOfYear == datas[j].DayOfYear)
                    {
                        totalSales[j] = totalSales[j] + eposDatas[i].TransactionCount;
                    }
                    totalSales[j] = Math.Round(totalSales[j], 2);
                }
            }

            List<long> cams = new List<long>();
            if (branchId > 0)
            {
                List<FFCamera> camList = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (FFCamera cam in camList)
                {
                    cams.Add(cam.ID);
                }

            }
            if (cameraId > 0)
            {
                cams.Add(cameraId);
            }

            List<FFCameraCountingValueDayViewModel> dateTimeCountings = ffCompositeService.AnalyticReportDataByDay(cams, sDate, eDate);
            // The day report is read by index like the hourly one, so it needs one row per bucket
            // in date order.
            countingDayViewModel.ChartData.categories = dateTimeCountings.Select(s => s.ValueDateTime.ToString("ddd dd/MM",CultureInfo.InvariantCulture)).ToList();
            SeriesVM<int> series2 = new SeriesVM<int>
            {
                data = dateTimeCountings.Select(s => (int)s.ValueIn).ToList(),
                name = "In",
                type = ChartType.COLUMN
            };

            // The per-day ratio works as in the hourly action. For example, 40 transactions on a
            // day with 200 "In" counts give 20.
            for (int j = 0; j < totalSales.Length; j++)
            {
                if (series2.data[j] != 0)
                    totalSales[j] = (totalSales[j] / series2.data[j] * 100);
                if (totalSales[j] != 0)
                    totalSales[j] = Math.Round(totalSales[j], 2);
            }

            FFEposData eposData = new FFEposData
            {
                DailyDate = dates,
                DailySales = totalSales,
                pName = "Sales Conversion",
                Range = "Day"
            };

            JsonResult jsonResult = new JsonResult
            {
                Data = eposData,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return jsonResult;
        }
        /// <summary>
        /// Groups the range into weeks using Utility.GetWeekOfYear. Both the transaction buckets
        /// and the labels are week numbers held as strings.
        /// </summary>
        public JsonResult analyticSalesConversionByWeek(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            DateTime sDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime eDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            string time = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
            string relativeDirectory = @"Fensatix\csv\" + sDate.ToString("yyyyMMdd") + "_" + eDate.ToString("yyyyMMdd") + "_" + time + "_TurnInRate";
            string text = Utility.Root() + relativeDirectory + ".csv";
            string excel = Utility.Root() + relativeDirectory + ".xlsx";
            var countingDayViewModel = new FFCountingWeekViewModel();
            countingDayViewModel.Countings = new List<FFCameraCountingValueWeekViewModel>();
            countingDayViewModel.ChartData = new ChartViewModel();
            countingDayViewModel.Link = "/" + relativeDirectory;

            int totalDays = (eDate - sDate).Days;


            List<FFEPosTransactionData> eposDatas = new List<FFEPosTransactionData>();

            if (branchId > 0)
            {
                eposDatas = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(sDate, eDate.AddDays(-1), branchId).ToList();
            }
            else
            {
                if (cameraId > 0)
                {
                    FFCamera camera = ffCameraService.GetCameraById(cameraId);
                    eposDatas = ffEPosTransactionDataService.GetEPosTransactionDataByDateAndBranchID(sDate, eDate.AddDays(-1), camera.BranchId).ToList();
                }
            }


            int no_of_date_ranges = (eDate - sDate).Days;
            DateTime[] datas = new DateTime[no_of_date_ranges];
            for (int i = 0; i < datas.Length; i++)
            {
                datas[i] = sDate.AddDays(i);

            }

            string[] dates = new string[no_of_date_ranges];
            for (int i = 0; i < dates.Length; i++)
            {
                // Each day in the span maps to its week number. For example, ten days that cross
                // one week boundary give two distinct numbers.
                dates[i] = Utility.GetWeekOfYear(datas[i]).ToString();
            }
            // Distinct keeps the first occurrence of each week in day order, so the buckets follow
            // the order in which weeks first appear in the range.
            dates = dates.Distinct().ToArray();
            double[] totalSales = new double[dates.Length];
            for (int j = 0; j < totalSales.Length; j++)
            {
                totalSales[j] = 0;
            }

            for (int i = 0; i < eposDatas.Count; i++)
            {
                for (int j = 0; j < dates.Length; j++)
                {
                    // Each label is parsed back to an int for every comparison. A transaction
                    // counts toward the bucket whose week number equals the week of its converted
                    // Timestamp.
                    if (Utility.GetWeekOfYear(Utility.ConvertToDateTime(eposDatas[i].Timestamp)) == int.Parse(dates[j]))
                    {
                        totalSales[j] = totalSales[j] + eposDatas[i].TransactionCount;
                    }
                    totalSales[j] = Math.Round(totalSales[j], 2);
                }
            }

            List<long> cams = new List<long>();
            if (branchId > 0)
            {
                List<FFCamera> camList = ffCompositeService.GetAllCamerasByBranchId(branchId);
                foreach (FFCamera cam in camList)
                {
                    cams.Add(cam.ID);
                }

            }
            if (cameraId > 0)
            {
                cams.Add(cameraId);
            }

            // Rows from AnalyticReportDataByWeek1 are paired with week buckets by position, so the
            // report must list weeks in the same first-seen order and be at least as long as
            // dates.
            List<FFCameraCountingValueWeekViewModel> dateTimeCountings = ffCompositeService.AnalyticReportDataByWeek1(cams, sDate, eDate);
            countingDayViewModel.ChartData.categories = dateTimeCountings.Select(s => s.Week.ToString()).ToList();
            SeriesVM<int> series2 = new SeriesVM<int>
            {
                data = dateTimeCountings.Select(s => (int)s.ValueIn).ToList(),
                name = "Visitor",
                type = ChartType.COLUMN
            };

            for (int j = 0; j < totalSales.Length; j++)
            {
                if (series2.data[j] != 0)
                    totalSales[j] = (totalSales[j] / series2.data[j] * 100);
                if (totalSales[j] != 0)
                    totalSales[j] = Math.Round(totalSales[j], 2);
            }

            FFEposData eposData = new FFEposData
            {
                DailyDate = dates,
                DailySales = totalSales,
                pName = "Sales Conversion",
                Range = "Week"
            };

            JsonResult jsonResult = new JsonResult
            {
                Data = eposData,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return jsonResult;
        }

        /// <summary>
        /// Unlike the sales actions, the end date is not moved forward here. A branchId of -1
        /// merges all branches of MyHelper.CompanyCode. A positive branchId or cameraId replaces
        /// the rows, and cameraId wins when both are set because it is applied last.
        /// </summary>
        [HttpGet]
        public JsonResult ReturningCustomerRatesDataNew(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            DateTime sDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime eDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            // The path depends only on branch and range, so repeated calls for the same request
            // reuse the same CSV and Excel names.
            string relativeDirectory = @"Fensatix\csv\" + branchId.ToString() + "_" + sDate.ToString("yyyyMMdd") + "_" + eDate.ToString("yyyyMMdd") + "_ReturningCustomer";
            string text = Utility.Root() + relativeDirectory + ".csv";
            string excel = Utility.Root() + relativeDirectory + ".xlsx";
            var returningCustomerViewModel = new ReturningCustomerViewModel();
            returningCustomerViewModel.Countings = new List<ReturningCustomerData3>();
            returningCustomerViewModel.ChartData = new ChartViewModel();
            returningCustomerViewModel.Link = "/" + relativeDirectory;
            if (branchId == -1)
            {
                List<FFBranch> branch_list = ffCompositeService.GetAllBranchesOrderByID(MyHelper.CompanyCode, false);
                List<ReturningCustomerData3> data = new List<ReturningCustomerData3>();
                // Rows from every branch are appended in branch ID order, so the list holds each
                // branch's rows one block after another.
                foreach (FFBranch branch in branch_list)
                {

                    data = ffCompositeService.GetReturningCustomerData(branch.ID, sDate, eDate);
                    foreach (ReturningCustomerData3 countingDate in data)
                    {
                        returningCustomerViewModel.Countings.Add(countingDate);
                    }
                }
                // For each row i, every row j with the same Date, i itself included, has its four
                // counters added into row i. Rows change in place, so a row already enlarged adds
                // its enlarged values when it later serves as j.
                for (int i = 0; i < returningCustomerViewModel.Countings.Count; i++)
                {
                    for (int j = 0; j < returningCustomerViewModel.Countings.Count; j++)
                    {
                        // k is declared inside the inner loop, so it is 0 or 1 at the check below,
                        // and dividing by 1 keeps the value.
                        int k = 0;
                        if (returningCustomerViewModel.Countings[i].Date == returningCustomerViewModel.Countings[j].Date)
                        {
                            returningCustomerViewModel.Countings[i].OutsideTraffic += returningCustomerViewModel.Countings[j].OutsideTraffic;
                            returningCustomerViewModel.Countings[i].TotalCount += returningCustomerViewModel.Countings[j].TotalCount;
                            returningCustomerViewModel.Countings[i].VisitedLastMonth += returningCustomerViewModel.Countings[j].VisitedLastMonth;
                            returningCustomerViewModel.Countings[i].VisitedLastWeek += returningCustomerViewModel.Countings[j].VisitedLastWeek;
                            k++;
                        }
                        if (k > 0)
                        {
                            returningCustomerViewModel.Countings[i].OutsideTraffic /= k;
                            returningCustomerViewModel.Countings[i].TotalCount /= k;
                            returningCustomerViewModel.Countings[i].VisitedLastMonth /= k;
                            returningCustomerViewModel.Countings[i].VisitedLastWeek /= k;
                        }
                    }
                }
                // Only the first Count / branches rows are kept. For example, 3 branches with 7
                // dates each give 21 rows, and rows 0 to 6 (the first branch's block) stay. This
                // assumes every branch returned the same number of rows.
                if (branch_list.Count > 0)
                    returningCustomerViewModel.Countings.RemoveRange(returningCustomerViewModel.Countings.Count / branch_list.Count, returningCustomerViewModel.Countings.Count - returningCustomerViewModel.Countings.Count / branch_list.Count);
            }

            if (branchId > 0)
                returningCustomerViewModel.Countings = ffCompositeService.GetReturningCustomerData(branchId, sDate, eDate).OrderBy(o => o.Date).ToList();

            if (cameraId > 0)
                returningCustomerViewModel.Countings = ffCompositeService.GetReturningCustomerDataByCam(cameraId, sDate, eDate).OrderBy(o => o.Date).ToList();


            returningCustomerViewModel.ChartData.categories = returningCustomerViewModel.Countings.Select(s => s.DateString).ToList();
            returningCustomerViewModel.ChartData.date = returningCustomerViewModel.Countings.Select(s => s.Date.ToString()).ToList();
            // New customers are TotalCount minus VisitedLastWeek minus VisitedLastMonth, but only
            // when OutsideTraffic is positive. Otherwise the value is 0.
            var series = new SeriesVM<int>
            {
                data = returningCustomerViewModel.Countings.Select(s => s.OutsideTraffic > 0 ? s.TotalCount - s.VisitedLastWeek - s.VisitedLastMonth : 0).ToList(),
                name = "New Customer",
                color = "#FACCD1"
            };

            returningCustomerViewModel.ChartData.series.Add(series);

            // The rate is (last month + last week) / TotalCount × 100, rounded to a whole number.
            // For example, 12 and 8 returning out of 80 give 25. A zero TotalCount gives 0 instead
            // of dividing.
            var series2 = new SeriesVM<double>
            {
                data = returningCustomerViewModel.Countings.Select(s => s.TotalCount > 0 ? Math.Round(((double)s.VisitedLastMonth + (double)s.VisitedLastWeek) / s.TotalCount * 100, 0) : 0).ToList(),
                name = "Returning Customer Rate (%)",
                color = "#E57372"
            };

            returningCustomerViewModel.ChartData.series.Add(series2);
            // StreamWriter with a path creates or overwrites the file. CsvHelper writes a header
            // row from the record properties and then one line per counting row.
            using (var writer = new StreamWriter(text))
            {
                var csvWriter = new CsvWriter(writer);
                csvWriter.WriteRecords(returningCustomerViewModel.Countings);
            }

            var file = new FileInfo(excel);
            // ExcelPackage opens the existing workbook at that path if there is one, so the
            // "Countings" sheet is reused rather than added twice.
            using (var package = new ExcelPackage(file))
            {
                var worksheet = package.Workbook.Worksheets["Countings"];
                if (worksheet == null)
                    worksheet = package.Workbook.Worksheets.Add("Countings");
                // Blanking A1:Z2000 first clears leftovers from an earlier, longer export within
                // that area. LoadFromCollection with true then writes headers in row 1 and the
                // data below.
                worksheet.Cells["A1:Z2000"].Value = "";
                worksheet.Cells["A1"].LoadFromCollection(returningCustomerViewModel.Countings, true);
                package.Save();
            }


            JsonResult jsonResult = new JsonResult
            {
                Data = returningCustomerViewModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return jsonResult;
        }


        /// <summary>
        /// branchName and branchID are parallel arrays over all branches of companyCode, so index n
        /// in one matches index n in the other. Accuracy and report ID are filled only when the
        /// camera has a verification study report.
        /// </summary>
        public JsonResult getBranch(string companyCode ,string CameraName, long cameraId)
        {
            List<FFBranch> branchDetails = ffCompositeService.GetAllBranches(companyCode, false);
            string[] branchNames = branchDetails.Select(s => s.BranchName).ToArray();
            long[] branchIDs = branchDetails.Select(s => s.ID).ToArray();

            FFVerificationStudyReport Report = ffVerificationStudyReportService.GetVerificationStudyReportByCameraId(cameraId);
            CounterDetails counter = new CounterDetails();
            if (Report != null)
            {
                counter = new CounterDetails()
                {
                    acc = Report.OverallAccuracyIn,
                    report = Report.ID,
                    branchName = branchNames,
                    branchID = branchIDs
                };

            }
            else
            {
                counter = new CounterDetails()
                {
                    branchName = branchNames,
                    branchID = branchIDs
                };
            }

            return new JsonResult
            {
                Data = counter,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// data[0] is read as comma-separated fields by position: 0 camera name, 1 branch name, 3
        /// NTP flag, 4 local NTP, 5 time zone, 7 branch ID. Fields 2 and 6 are not read, and fewer
        /// than eight fields throw IndexOutOfRangeException.
        /// </summary>
        public void saveBranchDetails(string[] data, long CameraId,string branchCode)
        {
            FFCamera camera = ffCameraService.GetCamera(w => w.ID == CameraId);
            FFCameraSetting setting = ffCamerasettingservice.GetCameraSetting(w => w.CameraId == CameraId);
            string[] val = data[0].Split(',');
            camera.CameraName = val[0];
            camera.BranchName = val[1];
            camera.BranchCode = branchCode;
            // Convert.ToInt64 throws FormatException if field 7 is not a whole number, and that
            // happens before any save call.
            camera.BranchId = Convert.ToInt64(val[7]);
            setting.NtpFlag = val[3];
            setting.LocalNtp = val[4];
            setting.TimeZone = val[5];
            // A time zone containing "tmz" is already in offset form and is stored as it is. Any
            // other value is treated as an Olson zone name, turned into a TimeZoneInfo and then
            // into an offset string by Utility.ToTmzOffset.
            if (val[5].Contains("tmz"))
            {
                setting.Offset = val[5];
            }
            else
            {
                TimeZoneInfo InformService = Utility.OlsonTimeZoneToTimeZoneInfo(val[5]);
                setting.Offset = Utility.ToTmzOffset(InformService);

            }
            // Neither save call takes an argument. The edits above are made on the entities
            // fetched at the top of the method before these calls run.
            ffCameraService.SaveFFCamera();
            ffCamerasettingservice.SaveFFCameraSetting();
        }

        /// <summary>
        /// The current user is resolved from MyHelper.UserName through the user service, and only
        /// the ID is returned.
        /// </summary>
        public long GetUserId()
        {
            var username = MyHelper.UserName;
            long myId = this.userService.GetUser(username).ID;

            return myId;
        }

    }
}
