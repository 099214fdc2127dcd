/*
 * Serves dwell-time, store-front conversion and cross-shopping pages as GET actions on an
 * authorized MVC controller. Data actions check the caller's branch access, pull counts from the
 * composite, camera and threshold services, and reshape them into view models returned as JSON.
 * Most data actions also write the same rows to a CSV (and, for dwell time, an .xlsx) under
 * Fensatix\csv beneath Utility.Root(), and put the matching relative path in Link so the client
 * can download it. Page actions fill ViewBag lists chosen by MyHelper.Role and
 * MyHelper.CompanyCode.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using AutoMapper;
using CsvHelper;
using CsvHelper.Configuration;
using OfficeOpenXml;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {


        #region DwellTimeData
        /// <summary>
        /// Returns dwell-time buckets per date for one branch (branchId &gt; 0), every branch of
        /// the caller's company averaged by date (branchId == -1), or one camera (cameraId &gt; 0,
        /// which replaces the branch result). It then converts the percentage buckets to visitor
        /// counts, builds chart series labelled with the company's threshold minutes, and writes
        /// CSV and Excel exports before returning the model.
        /// </summary>
        [HttpGet]
        public JsonResult DwellTimeDataNew(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            // ParseExact throws FormatException on any other shape; "dd" needs two day digits
            // while "M" takes one or two month digits, so "05/3/2024" parses but "5/3/2024" does
            // not.
            var start = DateTime.ParseExact(startDate, "dd/M/yyyy", CultureInfo.InvariantCulture);
            var end = DateTime.ParseExact(endDate, "dd/M/yyyy", CultureInfo.InvariantCulture);
            // Access is demanded before any data is read; for a camera, every camera matching the
            // id has its branch checked.
            if (branchId > 0)
                DemandBranchAccess(branchId);
            if (cameraId > 0)
                foreach (var cam in ffCameraService.GetCameras(c => c.ID == cameraId))
                    DemandBranchAccess(cam.BranchId);

            // The export name is built from the incoming branchId, before a camera request
            // overwrites branchId below, so camera exports are named with whatever branchId was
            // passed (0 if none). Repeating a request overwrites the same files.
            var str = @"Fensatix\csv\" + branchId + "_" + start.ToString("yyyyMMdd") + "_" + end.ToString("yyyyMMdd") + "_VisitorDuration";
            var pathCsv = Utility.Root() + str + ".csv";
            var pathExcel = Utility.Root() + str + ".xlsx";

            var model = new DwellTimeViewModel();
            model.Countings = new List<DwellTimeData3>();
            model.ChartData = new ChartViewModel();
            model.Link = "/" + str;

            if (branchId > 0)
                model.Countings = ffCompositeService.GetDwellTimeData(branchId, start, end).OrderBy(o => o.Date).ToList();
            else if (branchId == -1) //tambah kalo -1 pilih semua cabang
            {
                // Gathers each branch's date-sorted rows one after another into Countings, so the
                // list holds branch blocks in branch-ID order.
                var item = ffCompositeService.GetAllBranchesOrderByID(MyHelper.CompanyCode, false);

                List<DwellTimeData3> mItem = new List<DwellTimeData3>();
                foreach (var row in item)
                {
                    mItem = ffCompositeService.GetDwellTimeData(row.ID, start, end).OrderBy(o => o.Date).ToList();
                    foreach (var row1 in mItem)
                    {
                        model.Countings.Add(row1);
                    }
                }

                // Folds every other row with the same Date into row i and divides by the number of
                // rows added plus itself. Example: two branches with LessThan15mins 40 and 60 on
                // one date give row 0 (40 + 60) / 2 = 50. Rows are changed in place, so later rows
                // see earlier rows' new values.
                for (int i = 0; i < model.Countings.Count; i++)
                {
                    // Starts at 1 to count row i itself, so the division below never uses zero.
                    var tot = 1;

                    for (int j = 0; j < model.Countings.Count; j++)
                    {
                        if (i != j && model.Countings[i].Date == model.Countings[j].Date)
                        {
                            model.Countings[i].Between15Till30mins = model.Countings[i].Between15Till30mins + model.Countings[j].Between15Till30mins;
                            model.Countings[i].AverageDwellTime = model.Countings[i].AverageDwellTime + model.Countings[j].AverageDwellTime;
                            model.Countings[i].LessThan15mins = model.Countings[i].LessThan15mins + model.Countings[j].LessThan15mins;
                            model.Countings[i].LargerThan30mins = model.Countings[i].LargerThan30mins + model.Countings[j].LargerThan30mins;

                            tot++;
                        }
                    }

                    if (tot > 0)
                    {
                        // Bucket fields are integers here, so the average truncates;
                        // AverageDwellTime is a double and keeps its fraction.
                        model.Countings[i].Between15Till30mins = model.Countings[i].Between15Till30mins / tot;
                        model.Countings[i].AverageDwellTime = model.Countings[i].AverageDwellTime / tot;
                        model.Countings[i].LessThan15mins = model.Countings[i].LessThan15mins / tot;
                        model.Countings[i].LargerThan30mins = model.Countings[i].LargerThan30mins / tot;
                    }
                }

                // Keeps only the first Count / branchCount rows, i.e. the first branch's block of
                // averaged dates, which matches one row per date only when every branch returned
                // the same number of rows. Example: 3 branches × 7 days = 21 rows, the first 7 are
                // kept.
                model.Countings.RemoveRange((model.Countings.Count / item.Count), model.Countings.Count - (model.Countings.Count / item.Count));
            }

            // The out parameter sets branchId to the camera's branch, which the company lookup
            // below then uses.
            if (cameraId > 0)
                model.Countings = ffCompositeService.GetDwellTimeDataByCam(cameraId, start, end, out branchId).OrderBy(o => o.Date).ToList();

            foreach (var item in model.Countings)
            {
                // Rows without positive OutsideTraffic get all buckets and subTotal zeroed.
                if (!(item.OutsideTraffic > 0))
                {
                    item.LessThan15mins = 0;
                    item.Between15Till30mins = 0;
                    item.LargerThan30mins = 0;
                    item.subTotal = 0;
                }
                else
                {
                    // The middle and long buckets arrive as percentages of TotalCount; this line
                    // must run before they are overwritten below. The short bucket takes the
                    // remainder, so truncation losses land there. Example: TotalCount 200, 25% and
                    // 10% give 50 and 20, leaving 130, subTotal 200.
                    item.LessThan15mins = item.TotalCount - ((item.TotalCount * item.Between15Till30mins) / 100) - ((item.TotalCount * item.LargerThan30mins) / 100);
                    item.Between15Till30mins = (item.TotalCount * item.Between15Till30mins) / 100;
                    item.LargerThan30mins = (item.TotalCount * item.LargerThan30mins) / 100;
                    item.subTotal = item.LessThan15mins + item.Between15Till30mins + item.LargerThan30mins;
                }

            }

            // For -1 the company comes from the caller's CompanyCode; otherwise from branchId,
            // which may now be the camera's branch.
            var d = new Company();
            if (branchId == -1)
            {
                d = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode);
            }
            else
            {
                d = ffCompositeService.GetCompanyByBranch(branchId);
            }
            var setting = d.Setting;
            // Default threshold minutes, replaced by nonzero company settings; they only change
            // labels and headers, not how rows are bucketed.
            var d1 = 15;
            var d2 = 30;
            // One category per row in the same order as every series, so the chart's x-axis lines
            // up with the data.
            model.ChartData.categories = model.Countings.Select(s => Utility.ConvertToDateTime(s.Date).ToString("ddd dd/MM", CultureInfo.InvariantCulture)).ToList();
            if (setting != null)
            {
                d1 = setting.DwellTimeCategoriesMin != 0 ? setting.DwellTimeCategoriesMin : 15;
                d2 = setting.DwellTimeCategoriesMax != 0 ? setting.DwellTimeCategoriesMax : 30;
            }
            var series1 = new SeriesVM<int>
            {
                data = model.Countings.Select(s => s.LessThan15mins).ToList(),
                name = "< " + d1 + " mins",
                color = "#b5dbe8"
            };
            model.ChartData.series.Add(series1);
            var series2 = new SeriesVM<int>
            {
                data = model.Countings.Select(s => s.Between15Till30mins).ToList(),
                name = d1 + " - " + d2 + " mins",
                color = "#6fb5cd"
            };
            model.ChartData.series.Add(series2);
            var series3 = new SeriesVM<int>
            {
                data = model.Countings.Select(s => s.LargerThan30mins).ToList(),
                name = "> " + d2 + " mins",
                color = "#207eaf"
            };
            model.ChartData.series.Add(series3);

            var series4 = new SeriesVM<int>
            {
                data = model.Countings.Select(s => s.subTotal).ToList(),
                name = "Sub-Total",
                color = "#207eaf"
            };
            model.ChartData.series.Add(series4);
            // The average is rounded to two decimals for the chart only; the exports keep the full
            // value.
            var series5 = new SeriesVM<double>
            {
                data = model.Countings.Select(s => Math.Round(s.AverageDwellTime, 2)).ToList(),
                name = "Average Dwell Time (Mins)",
                color = "#207eaf"
            };
            model.ChartData.series.Add(series5);

            // Overwrites any earlier CSV at the same path; the class map is given the threshold
            // minutes in use.
            using (var writer = new StreamWriter(pathCsv))
            {
                var csv = new CsvWriter(writer);
                var map = new DwellTimeCSV(d1, d2);
                csv.Configuration.RegisterClassMap(map);
                csv.WriteRecords(model.Countings);
            }

            var fi = new FileInfo(pathExcel);
            // ExcelPackage opens the workbook at this path if it exists, so an earlier export's
            // "Countings" sheet is reused.
            using (var p = new ExcelPackage(fi))
            {
                var sheet = p.Workbook.Worksheets["Countings"];
                if (sheet == null)
                    sheet = p.Workbook.Worksheets.Add("Countings");

                // Blanks A1:Z2000 so rows from an earlier, longer export don't survive beneath the
                // new data.
                sheet.Cells["A1:Z2000"].Value = ""; // clear cells
                // Row 1 gets headers from DwellTimeData3 property names; D1–F1 are then
                // relabelled, which relies on the three bucket properties falling in columns D to
                // F.
                sheet.Cells["A1"].LoadFromCollection(model.Countings, true);
                sheet.Cells["D1"].Value = "< " + d1 + " mins";
                sheet.Cells["E1"].Value = d1 + " - " + d2 + " mins";
                sheet.Cells["F1"].Value = "> " + d2 + " mins";
                p.Save();
            }

            // AllowGet is needed because MVC refuses to serialize JSON for GET requests by
            // default.
            return new JsonResult
            {
                Data = model,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }


        /// <summary>
        /// Returns threshold-based dwell rows for one camera. Dates must be strict "dd/MM/yyyy",
        /// and the camera id text is converted with Convert.ToInt64, which throws on non-numeric
        /// input. Access is checked on the camera's branch before anything else is read.
        /// </summary>
        [HttpGet]
        public JsonResult DwellTimeData(string camera, string startDate, string endDate)
        {
            var start = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            var end = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            var camId = Convert.ToInt64(camera);
            var cameraObj = ffCameraService.GetCamera(c=>c.ID==camId);
            DemandBranchAccess(cameraObj.BranchId);
            // The link name uses the branch and camera names rather than ids.
            var str = @"Fensatix\csv\" + cameraObj.BranchName + "_" + cameraObj.CameraName + "_" + start.ToString("yyyyMMdd") + "_" + end.ToString("yyyyMMdd") + "_DwellTime";
            var pathCsv = Utility.Root() + str + ".csv";

            var model = new DwellTimeViewModel();
            model.Camera = Mapper.Map<FFCameraViewModel>(cameraObj);
            model.Countings = new List<DwellTimeData3>();
            model.Link = "/" + str;
            // Only non-demo roles get rows from the threshold service; for demo, Countings stays
            // the empty list set above.
            if (MyHelper.Role != "demo")
                model.Countings = ffCameraWifiThresValueService.GetWifiThres(cameraObj.ID, start, end);
            else
            {
                var lines = System.IO.File.ReadAllLines(Utility.Root() + "/Scripts/modules/DwellTime.js");
                foreach (var line in lines)
                {
                    var trimmedLine = line.Replace("[", "").Replace("]", "");

                    if (trimmedLine.LastIndexOf(',') == trimmedLine.Length - 1)
                        trimmedLine = trimmedLine.Substring(0, trimmedLine.Length - 1);
                }
            }

            return new JsonResult
            {
                Data = model,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        #endregion

        #region StoreFrontConversion
        /// <summary>
        /// Builds the store selector: cameras are listed under a "Branch: name" header entry whose
        /// id is the BranchCode, and each camera entry uses CameraName as id. Superadmin sees all
        /// cameras, demo a fixed set of camera IDs, others their company's cameras.
        /// </summary>
        [HttpGet]
        public ActionResult StoreFrontConversion()
        {
            List<FFCamera> cameras = null;

            if (MyHelper.Role == "superadmin")
                cameras = ffCompositeService.GetAllCameras().ToList();
            else if (MyHelper.Role == "demo")
            {
                var ids = new List<long>
                {
                    303,
                    410,
                    397,
                    398,
                    395,
                    407
                };
                cameras = ffCameraService.GetCameras(c=> ids.Contains(c.ID)).ToList();
            }
            else
            {
                cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            var cam = new List<object>();
            var branch = new List<string>();
            // A header is emitted whenever BranchName differs from the previous camera's, so
            // grouping depends on cameras arriving grouped by branch. Example: A(B1), B(B1), C(B2)
            // gives "Branch: B1", " - A", " - B", "Branch: B2", " - C". Cameras with no branch are
            // added unindented and reset no grouping.
            string currentBranch = "";
            for (int i = 0; i < cameras.Count; i++)
            {
                if (cameras[i].BranchName == null)
                {
                    cam.Add(new StoreFrontConversionStoreViewModel()
                    {
                        id = cameras[i].CameraName,
                        Name = cameras[i].CameraName
                    });
                }
                else if (cameras[i].BranchName == currentBranch)
                {
                    cam.Add(new StoreFrontConversionStoreViewModel() {
                        id = cameras[i].CameraName,
                        Name = " - " + cameras[i].CameraName
                    });
                }
                else
                {
                    currentBranch = cameras[i].BranchName;
                    cam.Add(new StoreFrontConversionStoreViewModel() {
                        id = cameras[i].BranchCode.ToString(),
                        Name = "Branch: " + currentBranch
                    });
                    cam.Add(new StoreFrontConversionStoreViewModel() {
                        id = cameras[i].CameraName,
                        Name = " - " + cameras[i].CameraName
                    });
                }
            }

            ViewBag.Stores = cam;
            ViewBag.DatePicker = true;

            return View();
        }

        /// <summary>
        /// Returns per-interval in/out counts for one camera found by name, restricted to the
        /// caller's accessible branches unless the role is superadmin or demo (demo matched
        /// case-insensitively, superadmin exactly). An unmatched or inaccessible name yields 403.
        /// </summary>
        [HttpGet]
        public JsonResult StoreFrontConversionData(string camera, DateTime startDate, DateTime endDate)
        {
            DateTime start = startDate, end = endDate;
            bool anyBranch = MyHelper.Role == "superadmin" || MyHelper.Role.ToLower() == "demo";
            var accessibleBranchIds = anyBranch ? new List<long>() : AccessibleBranches().Select(b => b.ID).ToList();
            var cam = ffCompositeService.GetCamera(c=>c.CameraName==camera && (anyBranch || accessibleBranchIds.Contains(c.BranchId)));
            if (cam == null)
            {
                throw new HttpException(403, "Counter not accessible.");
            }
            var str = @"Fensatix\csv\" + cam.BranchId + "_" + cam.CameraName + "_" + start.ToString("yyyyMMdd") + "_" + end.ToString("yyyyMMdd") + "_StoreFrontConversion";
            var template = Utility.Root() + @"FensaTix\Template.xlsx";
            var pathCsv = Utility.Root() + str + ".csv";
            var pathExcel = Utility.Root() + str + ".xlsx";
            var model = new StoreFrontConversionViewModel();
            model.Camera = Mapper.Map<FFCameraViewModel>(cam);
            model.Countings = new List<StoreFrontConversionData3>();
            model.Link = "/" + str;

            // Rows are stamped with the camera name and serial so the CSV class maps can output
            // them.
            model.Countings = ffCompositeService.GetBranchStoreFrontConversionData2(cam.ID, start, end);
            foreach (var cnt in model.Countings)
            {
                cnt.CameraName = cam.CameraName;
                cnt.CameraSerial = cam.Serial;
            }

            using (var writer = new StreamWriter(pathCsv))
            {
                var csv = new CsvWriter(writer);

                // For this one company code, each row is split into four consecutive 15-minute
                // rows for the CSV only; the JSON model keeps the original rows. In and out counts
                // are divided by 4 and the remainder goes to the last slot, so totals are
                // preserved. Example: ValueIn 10 becomes 2, 2, 2, 4.
                if (cam.CompanyCode == "northwindtrading")
                {
                    List<StoreFrontConversionData3> newCounting = new List<StoreFrontConversionData3>();
                    csv.Configuration.RegisterClassMap<StoreFrontConversionMercuryCSV>();
                    foreach (var row in model.Countings)
                    {
                        var valueIn = row.ValueIn / 4;
                        var valueIn_ = row.ValueIn % 4;
                        var valueOut = row.ValueOut / 4;
                        var valueOut_ = row.ValueOut % 4;
                        

                        DateTime tmpDateTime = Utility.ConvertToDateTime(row.DateTime);
                        StoreFrontConversionData3 x = new StoreFrontConversionData3 {
                            DateTime = Utility.ConvertToTimestamp(tmpDateTime),
                            DateTimeStartString = tmpDateTime.ToString("dd/MM/yyyy HH:mm"),
                            DateTimeEndString = tmpDateTime.AddMinutes(15).ToString("dd/MM/yyyy HH:mm"),
                            CameraName = cam.CameraName,
                            CameraSerial = cam.Serial,
                            ValueIn = valueIn,
                            ValueOut = valueOut
                        };
                        // Each slot starts where the previous one ended, so the four rows span one
                        // hour from the original time.
                        tmpDateTime = tmpDateTime.AddMinutes(15);
                        StoreFrontConversionData3 x1 = new StoreFrontConversionData3 {
                            DateTime = Utility.ConvertToTimestamp(tmpDateTime),
                            DateTimeStartString = tmpDateTime.ToString("dd/MM/yyyy HH:mm"),
                            DateTimeEndString = tmpDateTime.AddMinutes(15).ToString("dd/MM/yyyy HH:mm"),
                            CameraName = cam.CameraName,
                            CameraSerial = cam.Serial,
                            ValueIn = valueIn,
                            ValueOut = valueOut
                        };
                        tmpDateTime = tmpDateTime.AddMinutes(15);
                        StoreFrontConversionData3 x2 = new StoreFrontConversionData3 {
                            DateTime = Utility.ConvertToTimestamp(tmpDateTime),
                            DateTimeStartString = tmpDateTime.ToString("dd/MM/yyyy HH:mm"),
                            DateTimeEndString = tmpDateTime.AddMinutes(15).ToString("dd/MM/yyyy HH:mm"),
                            CameraName = cam.CameraName,
                            CameraSerial = cam.Serial,
                            ValueIn = valueIn,
                            ValueOut = valueOut
                        };
                        tmpDateTime = tmpDateTime.AddMinutes(15);
                        StoreFrontConversionData3 x3 = new StoreFrontConversionData3 {
                            DateTime = Utility.ConvertToTimestamp(tmpDateTime),
                            DateTimeStartString = tmpDateTime.ToString("dd/MM/yyyy HH:mm"),
                            DateTimeEndString = tmpDateTime.AddMinutes(15).ToString("dd/MM/yyyy HH:mm"),
                            CameraName = cam.CameraName,
                            CameraSerial = cam.Serial,
                            ValueIn = valueIn + valueIn_,
                            ValueOut = valueOut + valueOut_
                        };
                        newCounting.Add(x);
                        newCounting.Add(x1);
                        newCounting.Add(x2);
                        newCounting.Add(x3);
                    }
                    csv.WriteRecords(newCounting);
                }
                else
                {
                    // Other companies export the rows unchanged with the standard map.
                    csv.Configuration.RegisterClassMap<StoreFrontConversionCSV>();
                    csv.WriteRecords(model.Countings);
                }
            }

            return new JsonResult
            {
                Data = model,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Returns conversion rows for a branch given by name and writes them to a CSV named after
        /// that name.
        /// </summary>
        [HttpGet]
        public JsonResult BranchFrontConversionData(string branch, DateTime startDate, DateTime endDate)
        {
            DateTime start = startDate;
            DateTime end = endDate;
            var str = @"Fensatix\csv\" + branch + "_" + start.ToString("yyyyMMdd") + "_" + end.ToString("yyyyMMdd") + "_StoreFrontConversion.csv";
            var pathCsv = Utility.Root() + str;
            // The branch text goes into a file path, so a name that resolves outside the csv
            // folder, such as one with "..\", is rejected with 400 before anything is read or
            // written.
            if (!IsWithinFolder(pathCsv, Utility.Root() + @"Fensatix\csv\"))
                throw new HttpException(400, "Invalid branch");
            // A branch name with no match is checked as ID 0.
            DemandBranchAccess(ffBranchService.GetBranch(branch)?.ID ?? 0);
            var model = new StoreFrontConversionViewModel();
            model.Countings = new List<StoreFrontConversionData3>();
            model.Link = "/" + str;

            model.Countings = ffCompositeService.GetBranchStoreFrontConversionData2(branch, start, end);
            using (var writer = new StreamWriter(pathCsv))
            {
                var csv = new CsvWriter(writer);

                // One specific branch name gets the alternate CSV map; unlike the camera version,
                // its rows are not split into 15-minute slots.
                if (branch == "Harbour Street Outlet")
                    csv.Configuration.RegisterClassMap<StoreFrontConversionMercuryCSV>();
                else
                    csv.Configuration.RegisterClassMap<StoreFrontConversionCSV>();

                csv.WriteRecords((System.Collections.IEnumerable)model.Countings);
            }

            return new JsonResult
            {
                Data = model,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Resolves both paths with GetFullPath so "..\" segments are collapsed, and forces exactly
        /// one trailing separator on the folder so a sibling such as "csvOld" doesn't match the
        /// "csv" prefix. Example: "C:\r\Fensatix\csv\..\x.csv" resolves to "C:\r\Fensatix\x.csv",
        /// which is outside, giving false. Comparison ignores case, matching Windows paths.
        /// </summary>
        private static bool IsWithinFolder(string path, string folder)
        {
            var fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

        #region CrossShoppingData
        /// <summary>
        /// Supplies the cross-shopping page with branches as "ID - BranchName" strings: all
        /// branches for superadmin, the "demo" company's branches for demo, and the caller's
        /// company branches otherwise.
        /// </summary>
        [HttpGet]
        public ActionResult CrossShopping()
        {
            List<FFBranch> branches = null;
            if (MyHelper.Role == "superadmin")
            {
                branches = ffCompositeService.GetAllBranches();
            }
            else if (MyHelper.Role == "demo")
            {
                branches = ffCompositeService.GetAllBranches("demo", false);
            }
            else
            {
                branches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false);
            }

            var brCodes = new List<string>();
            foreach (var br in branches)
            {
                brCodes.Add(br.ID + " - " + br.BranchName);
            }
            ViewBag.Branches = brCodes.ToArray();

            return View();
        }

        /// <summary>
        /// Renders the map view with no data; anything it shows is loaded by the view itself.
        /// </summary>
        [HttpGet]
        public ActionResult CrossShoppingMap()
        {
            return View();
        }

        /// <summary>
        /// Renders the report view with no data.
        /// </summary>
        [HttpGet]
        public ActionResult CrossShoppingReport()
        {
            return View();
        }
        #endregion

        #region TrafficReport
        /// <summary>
        /// Renders the traffic report view with no data.
        /// </summary>
        [HttpGet]
        public ActionResult TrafficReport()
        {
            return View();
        }
        #endregion

        #region SalesConversionReport
        /// <summary>
        /// AllowAnonymous overrides the controller's Authorize, so this view is served without a
        /// login.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public ActionResult SalesConversionReport()
        {
            return View();
        }
        #endregion
    }
}
