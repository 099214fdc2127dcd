using AutoMapper;
using CsvHelper;
using CsvHelper.Configuration;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    //Controller for all footfall related methods
    [Authorize]
    public partial class FensaTixController : Controller
    {
        #region Intialize Variables


#pragma warning disable CS0169 // The field 'FensaTixController.FensaTix' is never used
#pragma warning restore CS0169 // The field 'FensaTixController.FensaTix' is never used
#pragma warning disable CS0169 // The field 'FensaTixController.tormeToURL' is never used
#pragma warning restore CS0169 // The field 'FensaTixController.tormeToURL' is never used

        #endregion Intialize Variables


        #region Staff Hours Excel Export & Graph Render Json

        //Render staff hour data between dates in json file and create excel file
        [HttpGet]
        public JsonResult getStaffHourDatainExport(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            //Convert startDate and endDate strings to dates object
            var d1 = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture); //Convert startdate to datetime
            var d2 = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture); //Convert enddate to datetime

            //Create folder and file path to dwonloth the excel
            var postfix = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
            string folderBasePath = "Fensatix\\csv\\" + d2.ToString("yyyyMMdd") + "_" + postfix + "_" + "StaffDataReport";

            //Define the path of csv and xlxs files
            string templatePath = FensaTix + "Template.xlsx";
            string csvpath = Helper.Utility.Root() + folderBasePath + ".csv";
            string xlpath = Helper.Utility.Root() + folderBasePath + ".xlsx";

            //Get branch from camera Id 
            string BranchCode =  ffCompositeService.GetBranchCodebyCamId(cameraId);
            FFBranch b = ffBranchService.GetBranch(BranchCode);
            branchId = b.ID;

            //Get staffhour data between start and end dates
            List<StaffHoursViewModel> referencedCountings =   ffStaffHourService.GetStaffHoursData(BranchCode, d1, d2)
             .Select(s => new StaffHoursViewModel { ValueDateTime = Utility.ConvertToDateTime(s.Timestamp), ValueDateTimeString = Utility.ConvertToDateTime(s.Timestamp).ToString("yyyy-MM-dd HH:mm:ss"), BranchCode = s.BranchCode, StaffCount = s.StaffCount }).ToList();


            //Create a view model with results to write excel file
            FFStaffHoursDatainExportViewModel model = new FFStaffHoursDatainExportViewModel();

            //Mapping results to view model with Automapper library
            model.Countings = Mapper.Map<List<StaffHoursViewModel>>(referencedCountings);

            //Define download link
            model.Link = "/" + folderBasePath;

            //Generate Graph
            model.Url = tormeToURL;
            model.ChartData = new ChartViewModel();
            model.ChartData.categories = model.Countings
                .Select(s => s.ValueDateTime.ToString("ddd dd/MM HH:00:00", CultureInfo.InvariantCulture)).ToList();

            //Create CSV and XLxs file results to provide download option
            using (var writer = new System.IO.StreamWriter(csvpath))
            {
                var csv = new CsvWriter(writer);
                //Create csv class to customize column names
                var map = new StaffHoursDataCSV();

                //Register customized memebers
                csv.Configuration.RegisterClassMap(map);

                //Write records with customized column names
                csv.WriteRecords(model.Countings);
            }

            //Render Excel file
            var fileInfo = new System.IO.FileInfo(xlpath);
            using (var excelPackage = new OfficeOpenXml.ExcelPackage(fileInfo))
            {
                var excelWorkbook = excelPackage.Workbook;
                var worksheet = excelWorkbook.Worksheets["Staff Hours Data"];

                if (worksheet == null)
                    worksheet = excelWorkbook.Worksheets.Add("Staff Hours Data");

                worksheet.Cells["A1:Z2000"].Value = "";
                worksheet.Cells["A1"].LoadFromCollection(model.Countings, true);

                //Make Date Panel visible
                worksheet.Column(8).Hidden = false;
                worksheet.Column(8).Style.Numberformat.Format = "d-mm-yyyy h:mm";
                worksheet.Cells["H1"].Value = "Date ";
                worksheet.Column(8).AutoFit();


                //Hidden columns
                worksheet.Column(1).Hidden = true;
                worksheet.Column(3).Hidden = true;
                worksheet.Column(5).Hidden = true;
                worksheet.Column(8).Hidden = true;

                excelPackage.Save();
            }


            //Return Json result 
            var result = new JsonResult { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            return result;
        }
        #endregion

        #region WEEK REPORT
        //Calculate and render visitor in results between dates in json file and create excel file
        [HttpGet]
        public JsonResult AnalyticReportDataByWeek(string startDate, string endDate, bool visitedCount = true, long branchId = 0, long cameraId = 0)
        {
            //Convert startDate and endDate strings to dates object
            var d1 = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture); //Convert startdate to datetime
            var d2 = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1); //Convert endDate to datetime + 1



            //Create folder and file path to dwonloth the excel
            var postfix = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
            string folderBasePath = "Fensatix\\csv\\" + d1.ToString("yyyyMMdd") + "_" + d2.ToString("yyyyMMdd") + "_" + postfix + "_" + "ReportByWeek";
            string csvpath = Helper.Utility.Root() + folderBasePath + ".csv";
            string xlpath = Helper.Utility.Root() + folderBasePath + ".xlsx";

            //Define whether the camera has "OUT" function
            var ShowOutValue = false;
            if (branchId > 0)
            {
                //Results for branch
                var c = ffCompositeService.GetCompanyByBranch(branchId);
                ShowOutValue = c.ShowOutValue;
            }
            else if (branchId == -1)
            {
                // Results for company
                var c = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode);
                ShowOutValue = c.ShowOutValue;
            }
            else
            {
                //Results for individual camera
                string companyCode = ffCompositeService.GetCompanyByCamId(cameraId);
                Company c = companyService.GetCompany(companyCode);
                ShowOutValue = c.ShowOutValue;
            }



            //Create a view model with results to write excel file
            FFCountingWeekViewModel model = new FFCountingWeekViewModel();
            model.Countings = new List<FFCameraCountingValueWeekViewModel>();
            model.ChartData = new ChartViewModel();
            model.Link = "/" + folderBasePath;
            model.ShowOutValue = ShowOutValue;


            //Get camera ids for selected branch
            //If Camera Id is not 0 add Camera Id to ID Filter List
            var IDFilter = new List<long>(); //Define ID Filter
            if (branchId > 0)
            {
                //Results for selected branch..Pass Camera Ids
                List<FFCamera> cameras = ffCompositeService.GetAllCamerasByBranchId(branchId);

                foreach (FFCamera c in cameras)
                {
                    IDFilter.Add(c.ID);
                }
            }


            if (branchId == -1)
            {
                //Results for all company..Pass All company camera Ids
                List<FFCamera> cameras = new List<FFCamera>();
                List<FFBranch> branches = ffCompositeService.GetAllBranchesOrderByID(MyHelper.CompanyCode);
                foreach (FFBranch b in branches)
                {
                    List<FFCamera> c = ffCompositeService.GetAllCamerasByBranchId(b.ID);
                    foreach (FFCamera f in c)
                    {
                        cameras.Add(f);
                    }
                }


                foreach (FFCamera c in cameras)
                {
                    IDFilter.Add(c.ID);
                }
            }

            if (cameraId > 0)
                IDFilter.Add(cameraId);

            //Get weekly results
            List<FFCameraCountingValueWeekViewModel> referencedCountings = ffCompositeService.AnalyticReportDataByWeek(IDFilter, d1, d2);

            //Generate Chart
            model.ChartData.categories = referencedCountings
                    .Select(s => s.Week.ToString()).ToList();

            SeriesVM<int> series1 = new SeriesVM<int>
            {
                data = referencedCountings
                    .Select(s => s.ValueIn).ToList(),
                name = "Visitor",
                type = ChartType.COLUMN,
                Range = "Week"
            };

            SeriesVM<int> series2 = new SeriesVM<int>
            {
                data = referencedCountings
                        .Select(s => s.ValueOut).ToList(),
                name = "Out",
                type = ChartType.COLUMN
            };

            model.ChartData.series.Add(series1);
            model.ChartData.series.Add(series2);

            //Mapping results to view model with Automapper library
            model.Countings = Mapper.Map<List<FFCameraCountingValueWeekViewModel>>(referencedCountings);



            //Write results to csv file
            using (var writer = new System.IO.StreamWriter(csvpath))
            {
                var csv = new CsvWriter(writer);

                //Create csv class to customize column names
                var map = new ExportWeekVCCSV(visitedCount);

                //Register customized memebers
                csv.Configuration.RegisterClassMap(map);

                //Write records with customized column names
                csv.WriteRecords(model.Countings);
            }

            //Write Excel file
            var fileInfo = new System.IO.FileInfo(xlpath);
            using (var excelPackage = new OfficeOpenXml.ExcelPackage(fileInfo))
            {
                var excelWorkbook = excelPackage.Workbook;
                var worksheet = excelWorkbook.Worksheets["Countings"];

                if (worksheet == null)
                    worksheet = excelWorkbook.Worksheets.Add("Countings");

                worksheet.Cells["A1:Z2000"].Value = "";
                worksheet.Cells["A1"].LoadFromCollection(model.Countings, true);
                //Hidden columns
                worksheet.Column(1).Hidden = true;           
                worksheet.Column(5).Hidden = true;
               

                worksheet.Column(2).Style.Numberformat.Format = "yyyy-mm-dd";
                worksheet.Column(2).AutoFit();
                worksheet.Cells["B1"].Value = "Date";
                worksheet.Cells["C1"].Value = "In";
                worksheet.Cells["D1"].Value = "Out";

                excelPackage.Save();
            }


            //Return Json result
            var result = new JsonResult { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            return result;
        }
        #endregion

        #region HOUR
        //Calculate and render TurnInRate results between dates in json file and create excel file
        [HttpGet]
        public JsonResult AnalyticTurnInRateDataByHour(string startDate, string endDate, bool turnInRate = true, long branchId = 0, long cameraId = 0)
        {
            //Convert startDate and endDate strings to dates object
            var d1 = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture); //Convert startdate to datetime
            var d2 = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1); //Convert enddate to datetime + 1



            //Create folder and file path to dwonloth the excel
            var postfix = DateTime.Now.ToString("HHmmss") + "_" + System.Guid.NewGuid().ToString("N");
            string folderBasePath = "Fensatix\\csv\\" + d1.ToString("yyyyMMdd") + "_" + d2.ToString("yyyyMMdd") + "_" + postfix + "_" + "TurnInRate";
            string csvpath = Helper.Utility.Root() + folderBasePath + ".csv";
            string xlpath = Helper.Utility.Root() + folderBasePath + ".xlsx";


            //Create a view model with results to write excel file
            FFCountingHourViewModel model = new FFCountingHourViewModel();
            model.Countings = new List<FFCameraCountingValueHourViewModel>();
            model.ChartData = new ChartViewModel();
            model.Link = "/" + folderBasePath;

            //Get camera ids for selected branch
            //If Camera Id is not 0 add Camera Id to ID Filter List
            var IDFilter = new List<long>(); //Define ID Filter
            if (branchId > 0)
            {
                //Results for selected branch..Pass Camera Ids
                List<FFCamera> cameras = ffCompositeService.GetAllCamerasByBranchId(branchId);

                foreach (FFCamera c in cameras)
                {
                    IDFilter.Add(c.ID);
                }
            }


            if (branchId == -1)
            {
                //Results for all company..Pass All company camera Ids
                List<FFCamera> cameras = new List<FFCamera>();
                List<FFBranch> branches = ffCompositeService.GetAllBranchesOrderByID(MyHelper.CompanyCode);
                foreach (FFBranch b in branches)
                {
                    List<FFCamera> c = ffCompositeService.GetAllCamerasByBranchId(b.ID);
                    foreach (FFCamera f in c)
                    {
                        cameras.Add(f);
                    }
                }


                foreach (FFCamera c in cameras)
                {
                    IDFilter.Add(c.ID);
                }
            }

            if (cameraId > 0)
                IDFilter.Add(cameraId);

            //Get hourly results
            //referencedCountings already contains turn in rate values as its groupped by hourly
            List<FFCameraCountingValueHourViewModel> referencedCountings = ffCompositeService.AnalyticReportDataByHour(IDFilter, d1, d2);


            //Generate Chart
            //Date has to formatted according to begins and end date times. If the range is a single day tick interval should be 1
            if ((d2 - d1).TotalSeconds <= 86400)
            {
                model.ChartData.categories = referencedCountings
                   .GroupBy(g => g.ValueDateTime)
                   .Select(s => s.FirstOrDefault().ValueDateTime.ToString("HH:mm")).ToList();

                model.ChartData.tickInterval = 1;
            }
            else
            {
                model.ChartData.categories = referencedCountings
                   .GroupBy(g => g.ValueDateTime)
                   .Select(s => s.FirstOrDefault().ValueDateTime.ToString("dd/MM/yyyy HH:mm (ddd)")).ToList();
                model.ChartData.tickInterval = 24;
            }


            //Mean of turn in rates are taken for total results            
            SeriesVM<double> series1 = new SeriesVM<double>
            {
                data = referencedCountings
                    .GroupBy(g => g.ValueDateTime)
                    .Select(s => Math.Round(s.Sum(o => o.TurnInRate) / s.Count(), 2)).ToList(),
                name = "Turn In Rate",
                type = ChartType.LINE,
                color = ""
            };

 
            model.ChartData.series.Add(series1);
            model.Countings = referencedCountings;

            //Write results to csv file
            using (var writer = new System.IO.StreamWriter(csvpath))
            {
                var csv = new CsvWriter(writer);

                //Create csv class to customize column names
                var map = new ExportHourTRCSV(turnInRate);

                //Register customized memebers
                csv.Configuration.RegisterClassMap(map);

                //Write records with customized column names
                csv.WriteRecords(model.Countings);
            }

            //Write Excel file
            var fileInfo = new System.IO.FileInfo(xlpath);
            using (var excelPackage = new OfficeOpenXml.ExcelPackage(fileInfo))
            {
                var excelWorkbook = excelPackage.Workbook;
                var worksheet = excelWorkbook.Worksheets["Countings"];

                if (worksheet == null)
                    worksheet = excelWorkbook.Worksheets.Add("Countings");

                worksheet.Cells["A1:Z2000"].Value = "";
                worksheet.Cells["A1"].LoadFromCollection(model.Countings, true);

                //Hidden columns
                for (int i = 0; i < 12; i++)
                {
                    worksheet.Column(i + 1).Hidden = true;
                }


                //Make visible operational column B
                worksheet.Column(2).Hidden = false;
                worksheet.Column(2).Style.Numberformat.Format = "d-mm-yyyy h:mm";
                worksheet.Column(2).AutoFit();

                //Make visible Date Panel H
                worksheet.Column(8).Hidden = false;
                worksheet.Column(8).AutoFit();
                worksheet.Cells["B1"].Value = "Date";


                excelPackage.Save();
            }

            //Return Json result 
            var result = new JsonResult { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            return result;
        }
        #endregion
    }
}
