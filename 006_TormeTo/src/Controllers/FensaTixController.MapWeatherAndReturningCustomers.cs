/*
 * Controller actions that turn camera in/out counts from the composite service into chart data:
 * weekly totals, one 14-day total per camera for a map, daily and hourly series for a weather
 * page, and returning-customer figures. Each action fetches raw countings, groups them by week,
 * date or date-and-hour with LINQ, sums ValueIn and ValueOut per group, and returns the rows as
 * JSON or a view model. Several actions are open to anonymous users. The returning-customer action
 * also writes its rows to a CSV file and an Excel file under Utility.Root() on every call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System.Data;
using System.IO;
using OfficeOpenXml;
using CsvHelper;
using System.Linq.Expressions;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region Reports

        /// <summary>
        /// Answers a week-report request for one camera and a date range. It returns one row per
        /// week with summed in/out counts, plus a link built from the camera, branch and dates.
        /// </summary>
        [HttpPost]
        public ActionResult ReportByWeek(DayViewModel model)
        {
            var model1 = ffCompositeService.GetCountingWeek(model);
            // The file name comes from the camera's branch and camera names and the request dates,
            // with "/" turned into "-" so the dates can sit in a file name.
            var relativeFilePath = @"Fensatix\csv\" + model1.Camera.BranchName + "_" + model1.Camera.CameraName + "_" + model.dateFrom.Replace("/", "-") + "_" + model.dateTo.Replace("/", "-") + "day.csv";
            var path = Utility.Root() + relativeFilePath;


            IEnumerable<IGrouping<int, FFCameraCountingValueViewModel>> groupResult;
            // Week numbering depends on the company: for one company name, dates go through
            // Utility.CustomWeek with argument 6. Otherwise they use the controller's calendar,
            // weekRule and firstWeekDay. Either way the group key is an int week number.
            if (MyHelper.CompanyName == "Valraro")
                groupResult = model1.Countings.GroupBy(g => Utility.CustomWeek(g.ValueDateTime.Date, 6));
            else
                groupResult = model1.Countings.GroupBy(g => calendar.GetWeekOfYear(g.ValueDateTime.Date, weekRule, firstWeekDay));

            FFCountingWeekViewModel model2 = new FFCountingWeekViewModel();
            model2.Camera = model1.Camera;
            model2.Countings = new List<FFCameraCountingValueWeekViewModel>();
            model2.Link = "/" + relativeFilePath;
            foreach (var sub in groupResult)
            {
                var valuein = sub.Sum(g => g.ValueIn);
                var valueout = sub.Sum(g => g.ValueOut);
                // Each row's Date is the date of the first counting in its week group, so it
                // follows the order in which the service returned the countings.
                model2.Countings.Add(new FFCameraCountingValueWeekViewModel()
                {
                    Date = sub.FirstOrDefault().ValueDateTime.ToString("dd/MM/yyyy"),
                    ValueIn = valuein,
                    ValueOut = valueout,
                    Week = sub.Key
                });
            }

            var jsonResult = new JsonResult()
            {
                Data = model2,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return jsonResult;
        }

        /// <summary>
        /// Finds the camera by exact camera and branch name and maps it to the view model for the
        /// weekly report page.
        /// </summary>
        public ActionResult ReportWeekly(string branchName, string cameraName)
        {
            var camera = ffCompositeService.GetCamera(w => w.CameraName == cameraName && w.BranchName == branchName);

            FFWeeklyReportVM viewModel = new FFWeeklyReportVM();
            viewModel.Camera = Mapper.Map<FFCameraViewModel>(camera);

            return View(viewModel);
        }

        #endregion

        #region MapView

        /// <summary>
        /// Builds the map page. For each camera it adds one row holding that camera's total in/out
        /// count over the last 14 days.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public ActionResult MapView()
        {
            IEnumerable<FFCamera> model1 = null;
            // Cameras are loaded only when the company code is "1". Otherwise model1 stays null,
            // the loop below sees an empty sequence, and the view gets a model with no rows and no
            // Camera.
            if (MyHelper.CompanyCode == "1")
            {
                model1 = ffCameraService.GetAllCameras();
            }
            List<FFCountingQuarterHourViewModel> countingsList = new List<FFCountingQuarterHourViewModel>();
            // Today minus 13 days through today gives 14 calendar days, counting both ends.
            string startDate = DateTime.Now.AddDays(-13).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            string endDate = DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

            foreach (var camera in model1 ?? Enumerable.Empty<FFCamera>())
            {
                var dmodel = new DayViewModel();
                dmodel.BranchName = camera.BranchName;
                dmodel.CameraName = camera.CameraName;
                dmodel.dateFrom = startDate;
                dmodel.dateTo = endDate;
                countingsList.Add(ffCompositeService.GetCountingDay(dmodel));
            }

            FFCountingDayViewModel model2 = new FFCountingDayViewModel();
            model2.Countings = new List<FFCameraCountingValueDayViewModel>();
            
            // Display codes are taken by position. cm % camcodes.Length wraps the index, so with
            // 40 entries the 41st camera gets the first code again.
            string[] camcodes = { "AY", "WL", "LU", "MW", "SF", "DG", "CW", "CO", "HL", "CI", "LD", "SM", "EL", "AG", "AA", "AA", "AA", "AA", "AA", "AA", "AY", "WL", "LU", "MW", "SF", "DG", "CW", "CO", "HL", "CI", "LD", "SM", "EL", "AG", "AA", "AA", "AA", "AA", "AA", "AA" };
            int cm = 0;
            foreach (var countings in countingsList)
            {
                var relativeFilePath = @"Fensatix\csv\" + countings.Camera.BranchName + "_" + countings.Camera.CameraName + "_" + startDate.Replace("/", "-") + "_" + endDate.Replace("/", "-") + "day";
                
                // Grouping by date and then adding up each group gives the same totals as summing
                // every counting for the camera. The result is one total for the whole range.
                var groupResult = countings.Countings.GroupBy(g => new { Date = g.ValueDateTime.Date });

                // Camera and Link are overwritten on each pass, so after the loop they belong to
                // the last camera in the list.
                model2.Camera = countings.Camera;
                model2.Link = "/" + relativeFilePath;
                int valuein = 0, valueout = 0;
                foreach (var sub in groupResult)
                {
                    var vin = sub.Sum(g => g.ValueIn);
                    var vout = sub.Sum(g => g.ValueOut);
                    valuein += vin;
                    valueout += vout;
                }
                // Date is today rather than a counting date, and Day is fixed at 0, because each
                // row stands for the whole 14-day range.
                model2.Countings.Add(new FFCameraCountingValueDayViewModel()
                {
                    Date = DateTime.Now.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                    ValueIn = valuein,
                    ValueOut = valueout,
                    Day = 0,
                    Code = camcodes[cm % camcodes.Length],
                    Color = "black",
                    StartDate = startDate,
                    EndDate = endDate,
                    BranchName=countings.Camera.BranchName,
                    CameraName=countings.Camera.CameraName
                });
                cm++;
            }
            return View(model2);
        }

        /// <summary>
        /// Sends the posted Countings back unchanged as JSON.
        /// </summary>
        [HttpPost]
        public ActionResult MapView(FFCountingDayViewModel model)
        {
            var jsonResult = new JsonResult()
            {
                Data = model.Countings,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return jsonResult;
        }

        #endregion

        #region WeatherView

        /// <summary>
        /// Lists all cameras for company code "1". For any other company the view receives a null
        /// model.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public ActionResult WeatherView()
        {
            IEnumerable<FFCamera> model = null;
            if (MyHelper.CompanyCode == "1")
            {
                model = ffCameraService.GetAllCameras();
            }
            return View(model);
        }

        /// <summary>
        /// Returns one row per calendar day for the posted camera and date range. Each row holds
        /// that day's summed in/out counts and the Day value of the day's first counting.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public ActionResult WeatherView(DayViewModel camera)
        {
            List<FFCountingQuarterHourViewModel> countingsList = new List<FFCountingQuarterHourViewModel>();
            countingsList.Add(ffCompositeService.GetCountingDay(camera));

            List<FFCameraCountingValueDayViewModel> countingsList1 = new List<FFCameraCountingValueDayViewModel>();

            foreach (var countings in countingsList)
            {
                var relativeFilePath = @"Fensatix\csv\" + countings.Camera.BranchName + "_" + countings.Camera.CameraName + "_" + camera.dateFrom.Replace("/", "-") + "_" + camera.dateTo.Replace("/", "-") + "day.csv";
                
                var groupResult = countings.Countings.GroupBy(g => new { Date = g.ValueDateTime.Date });

                foreach (var sub in groupResult)
                {
                    var valuein = sub.Sum(g => g.ValueIn);
                    var valueout = sub.Sum(g => g.ValueOut);
                    // Each row also repeats the requested range as StartDate and EndDate.
                    countingsList1.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = sub.Key.Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                        ValueIn = valuein,
                        ValueOut = valueout,
                        Day = sub.FirstOrDefault().Day,
                        StartDate = camera.dateFrom,
                        EndDate = camera.dateTo
                    });
                }
            }

            var jsonResult = new JsonResult()
            {
                Data = countingsList1,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return jsonResult;
        }

        /// <summary>
        /// Returns hourly in/out totals for a camera. First it looks at the daily counts to find
        /// which dates have data, then it fetches quarter-hour counts for each of those dates.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public JsonResult WeatherHourlyView(QuaterHourViewModel camera)
        {
            List<FFCountingQuarterHourViewModel> countingsListDay = new List<FFCountingQuarterHourViewModel>();
            List<FFCountingQuarterHourViewModel> countingsList = new List<FFCountingQuarterHourViewModel>();

            DayViewModel dayViewModel = new DayViewModel()
            {
                BranchName = camera.BranchName,
                CameraName = camera.CameraName,
                dateFrom = camera.dateFrom,
                dateTo = camera.dateTo
            };
            countingsListDay.Add(ffCompositeService.GetCountingDay(dayViewModel));
            List<FFCameraCountingValueHourViewModel> countingsList1 = new List<FFCameraCountingValueHourViewModel>();
            foreach (var days in countingsListDay)
            {
                var groupResultDay = days.Countings.GroupBy(g => new { Date = g.ValueDateTime.Date });
                foreach (var sub in groupResultDay)
                {
                    // The posted camera object is changed in place: its Date is set to each found
                    // date before the quarter-hour call. After the loop it keeps the last date.
                    camera.Date = sub.Key.Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                    countingsList.Add(ffCompositeService.GetCountingQuarterHour(camera));
                }
            }
            foreach (var countings in countingsList)
            {
                var relativeFilePath = @"Fensatix\csv\" + countings.Camera.BranchName + "_" + countings.Camera.CameraName + "_" + camera.Date.Replace("/", "-") + "hour.csv";

                // Quarter-hour rows are combined by date and hour. For example, counts of 3, 5, 0
                // and 2 at 10:00, 10:15, 10:30 and 10:45 become one row with Hour 10 and ValueIn
                // 10.
                var groupResult = countings.Countings.GroupBy(g => new { Date = g.ValueDateTime.Date, g.ValueDateTime.Hour });

                foreach (var sub in groupResult)
                {
                    var valuein = sub.Sum(g => g.ValueIn);
                    var valueout = sub.Sum(g => g.ValueOut);
                    countingsList1.Add(new FFCameraCountingValueHourViewModel()
                    {
                        Date = sub.Key.Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture),
                        Hour = sub.Key.Hour,
                        ValueIn = valuein,
                        ValueOut = valueout,
                        Day = sub.FirstOrDefault().Day
                    });
                }
            }

            var jsonResult = new JsonResult()
            {
                Data = countingsList1,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };

            return jsonResult;
        }
        #endregion


        /// <summary>
        /// Fills the branch picker by role. A superadmin sees all branches, a demo user sees the
        /// "demo" set, and everyone else sees their company's branches.
        /// </summary>
        [HttpGet]
        public ActionResult ReturningCustomers()
        {
            List<FFBranch> model;
            if (MyHelper.Role == "superadmin")
                model = ffCompositeService.GetAllBranches();
            else if (MyHelper.Role == "demo")
                model = ffCompositeService.GetAllBranches("demo");
            else
                model = ffCompositeService.GetAllBranches(MyHelper.CompanyCode);

            List<String> dataList = new List<string>();
            foreach (var item in model)
            {
                // Each entry reads "ID - BranchName", for example "7 - Central".
                dataList.Add(item.ID + " - " + item.BranchName);
            }

            ViewBag.Branches = dataList.ToArray();
            ViewBag.DatePicker = true;
            return View();
        }

        /// <summary>
        /// Builds returning-customer chart data for a single branch (branchId &gt; 0), for every
        /// branch of the company (branchId == -1) or for one camera (cameraId &gt; 0). It then
        /// writes the rows to CSV and Excel files.
        /// </summary>
        [HttpGet]
        public JsonResult ReturningCustomersDataNew(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            // ParseExact throws a FormatException if either date is not in dd/MM/yyyy form.
            var dateFrom = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            var dateTo = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            // The CSV and Excel files share this base name, made from the branch id and both dates
            // as yyyyMMdd. A later request with the same branch and dates writes over the same
            // files.
            var relativeFilePath = @"Fensatix\csv\" + branchId.ToString() + "_" + dateFrom.ToString("yyyyMMdd") + "_" + dateTo.ToString("yyyyMMdd") + "_ReturningCustomer";
            var csvFilePath = Utility.Root() + relativeFilePath + ".csv";
            var excelFilePath = Utility.Root() + relativeFilePath + ".xlsx";
            ReturningCustomerViewModel model = new ReturningCustomerViewModel();
            model.Countings = new List<ReturningCustomerData3>();
            model.ChartData = new ChartViewModel();
            // The link has no file extension and points at the shared base name of both files.
            model.Link = "/" + relativeFilePath;
            if (branchId>0)
                model.Countings = ffCompositeService.GetReturningCustomerData(branchId, dateFrom, dateTo).OrderBy(o => o.Date).ToList();
            
            // For all branches
            if (branchId==-1)
            {
                // Each branch's rows are sorted by date on their own and then added in branch-ID
                // order, so the combined list is grouped by branch rather than sorted by date
                // overall.
                var branches = ffCompositeService.GetAllBranchesOrderByID(MyHelper.CompanyCode);
                var countings = new List<ReturningCustomerData3>();
                foreach (var item in branches)
                {
                    countings = ffCompositeService.GetReturningCustomerData(item.ID, dateFrom, dateTo).OrderBy(o => o.Date).ToList();
                    foreach (var item2 in countings)
                        model.Countings.Add(item2);
                }
            }

            // A camera id replaces any rows loaded for a branch. If both ids are 0, Countings
            // stays empty and the chart and files have no data rows.
            if (cameraId > 0)
                model.Countings = ffCompositeService.GetReturningCustomerDataByCam(cameraId, dateFrom, dateTo).OrderBy(o => o.Date).ToList();

            model.ChartData.categories = model.Countings.Select(s => s.DateString).ToList();
            model.ChartData.date = model.Countings.Select(s => s.Date.ToString()).ToList();

            SeriesVM<int> sNew = new SeriesVM<int>()
            {
                data = model.Countings.Select(s => s.New).ToList(),
                name = "New Customer",
                color = "#FACCD1"
            };
            model.ChartData.series.Add(sNew);
            SeriesVM<int> sReturning = new SeriesVM<int>()
            {
                data = model.Countings.Select(s => s.VisitedLastMonth + s.VisitedLastWeek).ToList(),
                name = "Returning Customer",
                color = "#E57372"
            };
            model.ChartData.series.Add(sReturning);

            // StreamWriter on a path creates the CSV file or replaces an existing one.
            using (var writer = new StreamWriter(csvFilePath))
            {
                var csv = new CsvWriter(writer);
                csv.WriteRecords(model.Countings);
            }

            var excelFile = new FileInfo(excelFilePath);
            using (var package = new ExcelPackage(excelFile))
            {
                // If the workbook file already exists it is opened, and its "Countings" sheet is
                // reused when present.
                var worksheet = package.Workbook.Worksheets["Countings"] ?? package.Workbook.Worksheets.Add("Countings");
                // Blanking A1:Z2000 removes the previous run's values in that range before the new
                // rows load. Cells outside it are kept.
                worksheet.Cells["A1:Z2000"].Value = "";
                // The true argument writes a header row from the property names, so the data rows
                // start at row 2.
                worksheet.Cells["A1"].LoadFromCollection(model.Countings, true);
                package.Save();
            }

            var jsonResult = new JsonResult()
            {
                Data = model,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return jsonResult;
        }
    }
}
