/*
 * Builds hourly and daily visitor-count reports for a branch, a camera or a whole company, and
 * returns them as JSON chart data together with a link to matching CSV and Excel files written on
 * disk. Each action parses the dd/MM/yyyy range, picks the company whose ShowOutValue flag goes
 * into the result, and gathers camera IDs from the branch, camera or company selection. It then
 * asks the composite service for the counts and feeds the same rows to the chart series, the CSV
 * writer and the worksheet. The CSV and Excel files share one base path under Utility.Root(), and
 * the view model's Link points at that path. The export action first calls IsAnotherCompanyCode,
 * so a request naming another company fails with 403 before any work is done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using log4net;
using TormeTo.Helper;
using TormeTo.Services;
using TormeTo.ViewModel;
using CsvHelper;
using System.IO;
using TormeTo.Enums;
using System.Globalization;
using OfficeOpenXml;
using TormeTo.Models;
using AutoMapper;
using TormeTo.Services.SingularService;
using TormeTo.Services.CompositeService;

namespace TormeTo.Controllers
{
    [System.Web.Mvc.Authorize]
    public partial class FensaTixController : System.Web.Mvc.Controller
    {



        /// <summary>
        /// Hourly report for one branch (branchId &gt; 0), every branch of the signed-in company
        /// (branchId == -1), or one camera (branchId == 0 with cameraId set). Beside the counts it
        /// returns the opening and closing hour of the start date's weekday.
        /// </summary>
        [HttpGet]
        public JsonResult AnalyticReportDataByHour(string startDate, string endDate, bool visitedCount = true, long branchId = 0, long cameraId = 0)
        {
            // ParseExact throws a FormatException on any other layout, so "5/3/2024" fails where
            // "05/03/2024" parses.
            DateTime start = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime end = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            // Stamping the name with the time and a 32-hex-digit GUID keeps file names apart when
            // requests run at the same time.
            string name = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");

            List<int> getOperatingHours = new List<int>();

            long getForOperatingHour;
            // A nonzero branchId is used as is, so -1 passes through and selects the all-branches
            // path below; only branchId 0 resolves the branch through the camera.
            if (branchId != 0)
            {
                getForOperatingHour = branchId;
            }
            else
            {
                getForOperatingHour = ffCameraService.GetCameraById(cameraId).BranchId;
            }

            DateTime input = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // DayOfWeek counts Sunday as 0, so subtracting one and sending -1 to 6 gives a
            // Monday-first index: Monday 0 through Sunday 6.
            int day = (int)input.DayOfWeek - 1;

            if (day == -1)
            {
                day = 6;
            }

            List<FFBranchOperatingHourViewModel> lists = new List<FFBranchOperatingHourViewModel>();

            // For the whole company, the operating-hour rows of all branches are joined in branch
            // ID order, so lists[day] below reads from the first branch's rows.
            if (getForOperatingHour == -1)
            {
                List<Models.FFBranch> allBranches = ffCompositeService.GetAllBranchesOrderByID(MyHelper.CompanyCode, false);
                List<FFBranchOperatingHourViewModel> getoperatingHour = new List<FFBranchOperatingHourViewModel>();

                foreach (var item in allBranches)
                {
                    getoperatingHour = ffBranchOperatingHourService.GetStoreOperatingHour(item.ID);
                    foreach (var k in getoperatingHour)
                    {
                        lists.Add(k);
                    }
                }
            }
            else
            {
                lists = ffBranchOperatingHourService.GetStoreOperatingHour(getForOperatingHour);
            }

            int startTime = 0;
            int endTime = 0;

            // Indexing by day expects the rows in Monday-first order. A day off is sent as the
            // pair -1, -1 rather than as hours.
            if (lists[day].isDayOff)
            {
                startTime = -1;
                endTime = -1;
            }
            else
            {
                // Only the hour part is kept, so an opening time of 09:30 and a closing time of
                // 21:45 give the pair 9, 21.
                startTime = lists[day].StartTime.Hour;
                endTime = lists[day].EndTime.Hour;
            }

            getOperatingHours.Add(startTime);
            getOperatingHours.Add(endTime);

            // Moving the end to midnight after the last requested day makes that day part of the
            // range.
            end = end.AddDays(1);

            // The second date in the name is taken after the shift, so it is one day later than
            // the requested end date.
            string p = "Fensatix\\csv\\" + start.ToString("yyyyMMdd") + "_" + end.ToString("yyyyMMdd") + "_" + name + "_ReportByHour";
            string format = FensaTix + "Template.xlsx";
            var CSVFilePath = Utility.Root() + p + ".csv";
            var ExcelFilePath = Utility.Root() + p + ".xlsx";


            bool show = false;

            // The ShowOutValue flag comes from the branch's company, the signed-in company for -1,
            // or the camera's company otherwise.
            if (branchId > 0)
            {
                var company = ffCompositeService.GetCompanyByBranch(branchId);
                show = company.ShowOutValue;
            }
            else if (branchId == -1)
            {
                var company = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode);
                show = company.ShowOutValue;
            }
            else
            {
                var camera = ffCompositeService.GetCompanyByCamId(cameraId);
                show = companyService.GetCompany(camera).ShowOutValue;
            }


            FFCountingHourViewModel vm = new FFCountingHourViewModel();
            vm.Countings = new List<FFCameraCountingValueHourViewModel>();
            vm.ChartData = new ChartViewModel();
            vm.Link = "/" + p;

            vm.ShowOutValue = show;

            var camerIds = new List<long>();

            if (branchId > 0)
            {

                var cams = ffCompositeService.GetAllCamerasByBranchId(branchId);

                foreach (var cam in cams)
                {
                    camerIds.Add(cam.ID);
                }
            }

            // For the whole company, cameras are collected branch by branch in branch ID order,
            // then their IDs are copied into camerIds.
            if (branchId == -1)
            {
                var cams = new List<Models.FFCamera>();
                var branches = ffCompositeService.GetAllBranchesOrderByID(MyHelper.CompanyCode, false);
                foreach (var branch in branches)
                {
                    var allCam = ffCompositeService.GetAllCamerasByBranchId(branch.ID);
                    foreach (var cam in allCam)
                    {
                        cams.Add(cam);
                    }
                }
                foreach (var cam in cams)
                {
                    camerIds.Add(cam.ID);
                }
            }


            // A camera ID is added on top of any IDs collected for the branch; with branchId 0, it
            // is the only ID.
            if (cameraId > 0) camerIds.Add(cameraId);
            var data = ffCompositeService.AnalyticReportDataByHour(camerIds, start, end);

            #region Chart

            // Categories and both series are projected from the same rows in the same order, so
            // position i in each refers to the same hour.
            vm.ChartData.categories = data.Select(s => s.ValueDateTime.ToString("HH:00:00")).ToList();
            var series1 = new SeriesVM<int>()
            {
                data = data.Select(s => s.ValueIn).ToList(),
                name = "In",
                type = ChartType.COLUMN,
                getOperatingHours = getOperatingHours,
                Range = "Time",
            };
            var series2 = new SeriesVM<int>()
            {
                data = data.Select(s => s.ValueOut).ToList(),
                name = "Out",
                type = ChartType.COLUMN,
                getOperatingHours = getOperatingHours,
            };
            vm.ChartData.series.Add(series1);
            vm.ChartData.series.Add(series2);
            #endregion
            vm.Countings = data;
            using (var sw = new StreamWriter(CSVFilePath))
            {
                var csv = new CsvWriter(sw);

                // The visitedCount flag goes into the class map registered below, so the CSV
                // columns come from that map rather than from the view model's properties.
                var record = new ExportHourVCCSV(visitedCount);
                csv.Configuration.RegisterClassMap(record);
                csv.WriteRecords(vm.Countings);

            }

            var fileExcel = new FileInfo(ExcelFilePath);

            // The file name is new for each request, so the package normally starts empty and the
            // lookup below falls through to adding the sheet.
            using (var package = new ExcelPackage(fileExcel))
            {
                var worksheet = package.Workbook.Worksheets["Countings"];
                if (worksheet == null)
                    worksheet = package.Workbook.Worksheets.Add("Countings");

                worksheet.Cells["A1:Z2000"].Value = "";

                // LoadFromCollection writes a header row and then one column per public property
                // of the row type, in property order, so the column numbers below follow that
                // order.
                worksheet.Cells["A1"].LoadFromCollection(vm.Countings, true);

                // All of the first 12 columns are hidden, and then only the date, In and Out
                // columns are shown again and given readable headers.
                for (var i = 0; i < 12; i++)
                {
                    worksheet.Column(i + 1).Hidden = true;
                }

                worksheet.Column(2).Hidden = false;
                // Column 2 gets a day-month-year hour:minute display format and the header "Date
                // ".
                worksheet.Column(2).Style.Numberformat.Format = "d-mm-yyyy h:mm";
                worksheet.Cells["B1"].Value = "Date ";
                worksheet.Column(2).AutoFit();

                worksheet.Column(4).Hidden = false;
                worksheet.Cells["D1"].Value = "In ";
                worksheet.Column(4).AutoFit();

                worksheet.Column(5).Hidden = false;
                worksheet.Cells["E1"].Value = "Out ";
                worksheet.Column(5).AutoFit();


                package.Save();
            }


            // AllowGet is required because MVC refuses to return JSON to a GET request by default.
            return new JsonResult { Data = vm, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }


        /// <summary>Whether a requested company code names a company other than the signed-in user's
        /// (a demo user's is "demo"); a superadmin reads every company, and no code means the user's own.</summary>
        private bool IsAnotherCompanyCode(string companyCode)
        {
            // A superadmin or a null code always gets false. A demo user is compared with "demo"
            // without regard to case, so "Demo" counts as the user's own company.
            return companyCode != null && MyHelper.Role != "superadmin" && !string.Equals(companyCode, MyHelper.Role == "demo" ? "demo" : MyHelper.CompanyCode, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Hourly export for a branch, a camera and/or a whole company code. The three flags choose
        /// which of the In, Out and Outside Traffic columns appear in the CSV and the worksheet,
        /// and every row carries its branch code.
        /// </summary>
        [HttpGet]
        public JsonResult AnalyticReportDataByHourinExport(string startDate, string endDate, bool inonly, bool outonly, bool outsidetrafficonly, long branchId = 0, long cameraId = 0, string companyCode = null)
        {
            // This check runs before any parsing, so a forbidden request touches no data and
            // writes no file.
            if (IsAnotherCompanyCode(companyCode))
            {
                throw new HttpException(403, "Forbidden");
            }

            DateTime start = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime end = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            string name = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");

            #region FileName

            // The shifted end date makes the requested end date part of the range, just as in the
            // hourly report.
            end = end.AddDays(1);

            // The file name here has only the shifted end date, not the start date.
            string p = "Fensatix\\csv\\" + end.ToString("yyyyMMdd") + "_" + name + "_ReportByHour";
            string format = FensaTix + "Template.xlsx";
            var CSVFilePath = Utility.Root() + p + ".csv";
            var ExcelFilePath = Utility.Root() + p + ".xlsx";
            #endregion

            bool show = false;

            // Branch takes precedence over camera, and camera over company code, when choosing
            // whose ShowOutValue flag to return.
            if (branchId > 0)
            {
                var company = ffCompositeService.GetCompanyByBranch(branchId);
                show = company.ShowOutValue;
            }
            else if (cameraId > 0)
            {
                var camera = ffCompositeService.GetCompanyByCamId(cameraId);
                show = companyService.GetCompany(camera).ShowOutValue;
            }
            else
            {
                var company = ffCompositeService.GetCompanyByCompanyCode(companyCode);
                show = company.ShowOutValue;
            }


            
            FFCountingHourViewModel vm = new FFCountingHourViewModel();
            vm.Countings = new List<FFCameraCountingValueHourViewModel>();
            vm.ChartData = new ChartViewModel();
            vm.Link = "/" + p;

            vm.ShowOutValue = show;
            vm.Url = this.tormeToURL;

           // IDs from the branch, the single camera and the company code are all added to one
           // list, so a request may combine them.
           var camerIds = new List<long>();

            if (branchId > 0)
            {

                var cams = ffCompositeService.GetAllCamerasByBranchId(branchId);

                foreach (var cam in cams)
                {
                    camerIds.Add(cam.ID);
                }
            }

            if (cameraId > 0)
            {
                camerIds.Add(cameraId);
            }


            if (companyCode != null)
            {
                var cams = ffCompositeService.GetAllCamerasWithBranch(companyCode);

                foreach (var cam in cams)
                {
                    camerIds.Add(cam.ID);
                }
            }

          

            // Each row is rebuilt with its timestamp as "yyyy-MM-dd HH:mm:ss" text, and
            // GetBranchCodebyCamIdinExport is called once per row to fill in the branch code.
            var data = ffCompositeService.AnalyticReportDataByHour(camerIds, start, end).Select(s => new FFCameraCountingValueHourViewModel()
                  {
                      CameraId = s.CameraId,

                      ValueIn = s.ValueIn,
                      ValueOut = s.ValueOut,
                      OutsideTraffic = s.OutsideTraffic,
                      ValueDateTime = s.ValueDateTime,
                      ValueDateTimeString = s.ValueDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                      Day = s.Day,
                      BranchCode = ffCompositeService.GetBranchCodebyCamIdinExport(s.CameraId)
                  }).ToList();

            #region Chart

            // Three series (In, Out and Outside Traffic) share the categories, with no operating
            // hours and no Range.
            vm.ChartData.categories = data.Select(s => s.ValueDateTime.ToString("HH:00:00")).ToList();
            var series1 = new SeriesVM<int>()
            {
                data = data.Select(s => s.ValueIn).ToList(),
                name = "In",
                type = ChartType.COLUMN,

            };
            var series2 = new SeriesVM<int>()
            {
                data = data.Select(s => s.ValueOut).ToList(),
                name = "Out",
                type = ChartType.COLUMN,
            };
            var series3 = new SeriesVM<int>()
            {
                data = data.Select(s => s.OutsideTraffic).ToList(),
                name = "Outside Traffic",
                type = ChartType.COLUMN,
            };
            vm.ChartData.series.Add(series1);
            vm.ChartData.series.Add(series2);
            vm.ChartData.series.Add(series3);
            #endregion
            // Countings is filled through AutoMapper from the projected rows, and these rows feed
            // both the CSV and the sheet.
            vm.Countings = Mapper.Map<List<FFCameraCountingValueHourViewModel>>(data);
            using (var sw = new StreamWriter(CSVFilePath))
            {
                var csv = new CsvWriter(sw);

                // The three flags go into the CSV class map, so that map decides which count
                // columns the CSV gets.
                var record = new ExportHourCSV(inonly, outonly, outsidetrafficonly);
                csv.Configuration.RegisterClassMap(record);
                csv.WriteRecords(vm.Countings);

            }

            var fileExcel = new FileInfo(ExcelFilePath);

            using (var package = new ExcelPackage(fileExcel))
            {
                var worksheet = package.Workbook.Worksheets["Countings"];
                if (worksheet == null)
                    worksheet = package.Workbook.Worksheets.Add("Countings");

                worksheet.Cells["A1:Z2000"].Value = "";

                worksheet.Cells["A1"].LoadFromCollection(vm.Countings, true);

                // The first 19 columns are hidden, and then only column 3, the date, is shown and
                // renamed "Date".
                for (var i = 0; i < 19; i++)
                {
                    worksheet.Column(i + 1).Hidden = true;
                }
                worksheet.Column(3).Hidden = false;
                worksheet.Column(3).Style.Numberformat.Format = "d-mm-yyyy h:mm";
                worksheet.Cells["C1"].Value = "Date";
                worksheet.Column(3).AutoFit();

                // Columns 5, 6 and 7 are shown one by one according to their flags. They keep the
                // headers written by LoadFromCollection, because only C1 is overwritten.
                if (inonly)
                {
                    worksheet.Column(5).Hidden = false;
                    worksheet.Column(5).AutoFit();
                }
                if (outonly)
                {
                    worksheet.Column(6).Hidden = false;
                    worksheet.Column(6).AutoFit();
                }
                if (outsidetrafficonly)
                {
                    worksheet.Column(7).Hidden = false;
                    worksheet.Column(7).AutoFit();
                }


                package.Save();
            }


            return new JsonResult { Data = vm, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Daily report with the same branch, camera and company selection as the hourly report.
        /// Instead of a single hour pair, it hands the chart the branch's full operating-hour list.
        /// </summary>
        [HttpGet]
        public JsonResult AnalyticReportDataByDay(string startDate, string endDate, bool visitedCount = true, long branchId = 0, long cameraId = 0)
        {
            DateTime start = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // Here the end date is shifted by one day as soon as it is parsed. The date in the
            // file name is therefore also one day past the requested end.
            DateTime end = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);

            string name = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");

            long getOperatingHours;

            // Only branchId 0 resolves the branch through the camera; any other value, including
            // -1, is passed straight to GetStoreOperatingHour.
            if (branchId == 0)
            {
                getOperatingHours = ffCameraService.GetCameraById(cameraId).BranchId;
            }
            else
            {
                getOperatingHours = branchId;
            }


            List<FFBranchOperatingHourViewModel> operatingHours = new List<FFBranchOperatingHourViewModel>();

            operatingHours = ffBranchOperatingHourService.GetStoreOperatingHour(getOperatingHours);

            bool show = false;

            if (branchId > 0)
            {
                var company = ffCompositeService.GetCompanyByBranch(branchId);
                show = company.ShowOutValue;
            }
            else if (branchId == -1)
            {
                var companyCode = MyHelper.CompanyCode;
                var company = companyService.GetCompany(companyCode);
                show = company.ShowOutValue;
            }
            else
            {
                var camera = ffCompositeService.GetCompanyByCamId(cameraId);
                show = companyService.GetCompany(camera).ShowOutValue;
            }

            string p = "Fensatix\\csv\\" + start.ToString("yyyyMMdd") + "_" + end.ToString("yyyyMMdd") + "_" + name + "_ReportByDay";
            var CSVFilePath = Utility.Root() + p + ".csv";
            var ExcelFilePath = Utility.Root() + p + ".xlsx";
            FFCountingDayViewModel vm = new FFCountingDayViewModel();
            vm.Countings = new List<FFCameraCountingValueDayViewModel>();
            vm.ChartData = new ChartViewModel();
            vm.Link = "/" + p;

            vm.ShowOutValue = show;

            var camerIds = new List<long>();

            if (branchId > 0)
            {

                var cams = ffCompositeService.GetAllCamerasByBranchId(branchId);

                foreach (var cam in cams)
                {
                    camerIds.Add(cam.ID);
                }
            }

            if (branchId == -1)
            {
                var cams = new List<Models.FFCamera>();
                var branches = ffCompositeService.GetAllBranchesOrderByID(MyHelper.CompanyCode, false);
                foreach (var branch in branches)
                {
                    var allCam = ffCompositeService.GetAllCamerasByBranchId(branch.ID);
                    foreach (var cam in allCam)
                    {
                        cams.Add(cam);
                    }
                }
                foreach (var cam in cams)
                {
                    camerIds.Add(cam.ID);
                }
            }


            if (cameraId > 0) camerIds.Add(cameraId);
            var data = ffCompositeService.AnalyticReportDataByDay(camerIds, start, end);

            #region Chart
            // Each category is an abbreviated weekday followed by day/month. The invariant culture
            // keeps the weekday names in English whatever the server's culture.
            vm.ChartData.categories = data.Select(s => s.ValueDateTime.ToString("ddd dd/MM", CultureInfo.InvariantCulture)).ToList();
            var series1 = new SeriesVM<int>()
            {
                data = data.Select(s => s.ValueIn).ToList(),
                name = "In",
                type = ChartType.COLUMN,
                operatingHours = operatingHours,
                Range = "Date",
            };
            var series2 = new SeriesVM<int>()
            {
                data = data.Select(s => s.ValueOut).ToList(),
                name = "Out",
                type = ChartType.COLUMN,
                operatingHours = operatingHours,
                Range = "Date",
            };
            vm.ChartData.series.Add(series1);
            vm.ChartData.series.Add(series2);
            #endregion
            // Rows are mapped to the day view model, whose property order decides the worksheet
            // columns below.
            vm.Countings = Mapper.Map<List<FFCameraCountingValueDayViewModel>>(data);
            using (var sw = new StreamWriter(CSVFilePath))
            {
                var csv = new CsvWriter(sw);

                // The visitedCount flag goes into the daily CSV class map registered on the
                // writer.
                var record = new ExportDayVCCSV(visitedCount);
                csv.Configuration.RegisterClassMap(record);
                csv.WriteRecords(vm.Countings);

            }

            var fileExcel = new FileInfo(ExcelFilePath);

            using (var package = new ExcelPackage(fileExcel))
            {
                var worksheet = package.Workbook.Worksheets["Countings"];
                if (worksheet == null)
                    worksheet = package.Workbook.Worksheets.Add("Countings");

                worksheet.Cells["A1:Z2000"].Value = "";

                worksheet.Cells["A1"].LoadFromCollection(vm.Countings, true);

                // Twenty columns are hidden, and then only columns 3 and 4 (In and Out) and column
                // 17 (the date) are shown again.
                for (var i = 0; i < 20; i++)
                {
                    worksheet.Column(i + 1).Hidden = true;
                }

                worksheet.Column(3).Hidden = false;
                worksheet.Column(3).AutoFit();

                worksheet.Column(4).Hidden = false;
                worksheet.Column(4).AutoFit();


                worksheet.Column(17).Hidden = false;
                // Column 17 shows dates only, as year-month-day, and its header becomes "Date ".
                worksheet.Column(17).Style.Numberformat.Format = "yyyy-mm-dd";
                worksheet.Column(17).AutoFit();

                worksheet.Cells["C1"].Value = "In";
                worksheet.Cells["D1"].Value = "Out";



                worksheet.Cells["Q1"].Value = "Date ";

                package.Save();
            }

            return new JsonResult { Data = vm, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }




        
    }
}
