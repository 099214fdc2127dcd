/*
 * Two GET export actions build report files and return their data as JSON. The first collects
 * per-day counting rows for a branch, a camera or a whole company. It pads branches that have no
 * rows, builds chart series, writes a CSV and an XLSX under a timestamped name, optionally copies
 * both into a per-company report folder, and returns the view model. The second does the same for
 * point-of-sale transaction data, taking either every branch of a company (optionally narrowed by
 * a region tag) or a single branch. Both answer 403 when IsAnotherCompanyCode flags the requested
 * code, parse dates as dd/MM/yyyy, and name files with MyHelper.CompanyCode rather than the
 * requested code.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using AutoMapper;
using CsvHelper;
using CsvHelper.Configuration;

using TormeTo.Helper;
using TormeTo.Enums;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {




        /// <summary>
        /// The six boolean flags decide which metric columns stay visible, both in the CSV class
        /// map and in the XLSX sheet. Branch, camera and company filters can be combined.
        /// </summary>
        [HttpGet]
        public JsonResult AnalyticReportDataByDayinExport(string startDate, string endDate, bool inonly, bool outonly, bool outsidetrafficonly, bool turninrate, bool dwelltime, bool returningandnewcustomer, long branchId = 0, long cameraId = 0, string companyCode = "null", bool Schedule = false)
        {
            // companyCode defaults to the literal string "null", not to null, so the ownership
            // check is skipped only when no code is passed.
            if (companyCode != "null" && IsAnotherCompanyCode(companyCode))
            {
                throw new HttpException(403, "Forbidden");
            }
            // ParseExact throws FormatException for any text not in two-digit day, two-digit
            // month, four-digit year order, so a malformed query string fails the request here.
            DateTime Start = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime End = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            // The hour-minute-second stamp keeps repeated exports of the same range apart; two
            // requests in the same second reuse the same file names.
            string hh = DateTime.Now.ToString("HHmmss");

            bool ShowOutValue = false;

            // ShowOutValue is taken from the first source present, in this order: branch, then
            // camera, then company code. With none given, the literal "null" is passed to the
            // company lookup.
            if (branchId > 0)
            {
                Models.Company Company = ffCompositeService.GetCompanyByBranch(branchId);
                ShowOutValue = Company.ShowOutValue;
            }
            else if (cameraId > 0)
            {
                string companyCode1 = ffCompositeService.GetCompanyByCamId(cameraId);
                ShowOutValue = companyService.GetCompany(companyCode1).ShowOutValue;
            }
            else
            {
                Models.Company Company = ffCompositeService.GetCompanyByCompanyCode(companyCode);
                ShowOutValue = Company.ShowOutValue;
            }

            // Relative path, without extension, made of start and end as yyyyMMdd, the time stamp
            // and the session's company code. It is shared by the CSV, the XLSX and the returned
            // Link.
            string PathExport = "Fensatix\\csv\\" + Start.ToString("yyyyMMdd") + "_" + End.ToString("yyyyMMdd") + "_" + hh + "_ReportByDay_" + MyHelper.CompanyCode;
            string Filename = Utility.Root() + PathExport + ".csv";
            string FilenameXLSX = Utility.Root() + PathExport + ".xlsx";

            var ViewModel = new FFCountingDayinExportViewModel();
            ViewModel.Countings = new List<MultipleSiteExportVM>();
            ViewModel.ChartData = new ChartViewModel();
            ViewModel.Link = "/" + PathExport;
            ViewModel.ShowOutValue = ShowOutValue;
            ViewModel.Url = tormeToURL;



            // The branch, camera and company sources are not exclusive: every one that is given
            // adds its cameras, so a camera can appear more than once in this list.
            var CameraList = new List<long>();
            var Countings = new List<MultipleSiteExportVM>();
            List<FFBranch> BranchList = new List<FFBranch>();


            if (branchId > 0)
            {
                var Cameras = ffCompositeService.GetAllCamerasByBranchId(branchId);

                foreach (var cam in Cameras)
                {
                    CameraList.Add(cam.ID);
                }
            }
            if (cameraId > 0)
            {
                CameraList.Add(cameraId);
            }

            if (companyCode != "null")
            {
                BranchList = ffCompositeService.GetAllBranches(companyCode, false);

                var cameras = ffCompositeService.GetAllCamerasWithBranch(companyCode);
                foreach (var cam in cameras)
                {
                    CameraList.Add(cam.ID);
                }
            }

            // Each row does two service lookups, for branch code and branch name. RealNew and
            // RealReturning split ValueIn in proportion to new versus weekly-plus-monthly
            // visitors. For example, ValueIn 100, New 30, Weekly 10 and Monthly 10 give
            // round(100*30/50)=60 and round(100*20/50)=40. A zero denominator yields 0 for both.
            // Math.Round defaults to round-half-to-even, so 2.5 becomes 2.
            Countings = ffCompositeService.AnalyticReportDataByDayinExport(CameraList, Start, End)
                        .Select(s => new MultipleSiteExportVM
                        {
                            ValueDateTimeString = s.ValueDateTime.ToString("yyyy-MM-dd HH:mm:ss"),
                            ValueDateTime = s.ValueDateTime,
                            CameraId = s.CameraId,
                            ValueIn = s.ValueIn,
                            ValueOut = s.ValueOut,
                            OutsideTraffic = s.OutsideTraffic,
                            AverageVisitDuration = s.AverageVisitDuration,
                            NewCustomer = s.NewCustomer,
                            ReturningCustomer = s.ReturningCustomer,
                            TurnInRate = s.TurnInRate,
                            BranchCode = ffCompositeService.GetBranchCodebyCamIdinExport(s.CameraId),
                            BranchName = ffCompositeService.GetBranchNamebyCamIdinExport(s.CameraId),
                            WeeklyCustomer = s.WeeklyCustomer,
                            MonthlyCustomer = s.MonthlyCustomer,
                            RealNewCustomer = s.WeeklyCustomer + s.MonthlyCustomer + s.NewCustomer == 0 ? 0 : Math.Round(1.0 * s.ValueIn * s.NewCustomer / (s.WeeklyCustomer + s.MonthlyCustomer + s.NewCustomer), 0),
                            RealReturningCustomer = s.WeeklyCustomer + s.MonthlyCustomer + s.NewCustomer == 0 ? 0 : Math.Round(1.0 * s.ValueIn * (s.WeeklyCustomer + s.MonthlyCustomer) / (s.WeeklyCustomer + s.MonthlyCustomer + s.NewCustomer), 0)
                        }).ToList();

            // Used only to learn which branch names already have rows. The legend series is
            // rebuilt after padding so that it includes the added rows.
            var BranchNames = new SeriesVM<string>
            {
                data = Countings.Select(s => s.BranchName).ToList(),
                name = "Branch Name",
                type = ChartType.COLUMN
            };


            // Since companyCode is never null here, this block always runs. With no company code,
            // BranchList is empty and the loop adds nothing.
            if (companyCode != null)
            {
                var branch = BranchNames.data;
                // Adds one empty row, dated Start, for each company branch whose name appears in
                // no row, so every branch shows in the chart. With branches A, B and C and rows
                // only for A, rows for B and C are added.
                if (Countings.Count != BranchList.Count)
                {
                    foreach (var item in BranchList)
                    {
                        bool check = false;
                        for (int i = 0; i < branch.Count(); i++)
                        {
                            // Exact, case-sensitive name comparison; a branch whose stored name
                            // differs only in case or spacing gets a padding row.
                            if (item.BranchName == branch.ElementAt(i))
                            {
                                check = true;
                            }
                        }
                        if (!check)
                        {
                            var add = new MultipleSiteExportVM();
                            add.BranchName = ffCompositeService.GetBranchNamebyBranchIdinExport(item.ID); ;
                            add.ValueDateTime = Start;
                            Countings.Add(add);
                        }
                        // Stops early only when the row count exactly equals the branch count.
                        // When several days give more rows than branches, every missing branch is
                        // still padded.
                        if (Countings.Count == BranchList.Count)
                        {
                            break;
                        }
                    }
                }
            }




            // One category label per row, in row order, such as an abbreviated English weekday
            // followed by day/month. Every series below is index-aligned with these labels.
            ViewModel.ChartData.categories = Countings.Select(s => s.ValueDateTime.ToString("ddd dd/MM", CultureInfo.InvariantCulture)).ToList();

            var BranchNamesLegend = new SeriesVM<string>
            {
                data = Countings.Select(s => s.BranchName).ToList(),
                name = "Branch Name",
                type = ChartType.COLUMN
            };
            var ValueIn = new SeriesVM<int>
            {
                data = Countings.Select(s => s.ValueIn).ToList(),
                name = "In",
                type = ChartType.COLUMN
            };
            var ValueOut = new SeriesVM<int>
            {
                data = Countings.Select(s => s.ValueOut).ToList(),
                name = "Out",
                type = ChartType.COLUMN
            };
            var OutsideTraffic = new SeriesVM<int>
            {
                data = Countings.Select(s => s.OutsideTraffic).ToList(),
                name = "Outside Traffic",
                type = ChartType.COLUMN
            };
            var TurnInRate = new SeriesVM<double>
            {
                data = Countings.Select(s => s.TurnInRate).ToList(),
                name = "Turn In Rate",
                type = ChartType.COLUMN
            };
            var DwellTime = new SeriesVM<double>
            {
                data = Countings.Select(s => s.AverageVisitDuration).ToList(),
                name = "Dwell Time",
                type = ChartType.COLUMN
            };
            var NewCustomer = new SeriesVM<int>
            {
                data = Countings.Select(s => s.NewCustomer).ToList(),
                name = "New Customer",
                type = ChartType.COLUMN
            };
            var ReturningCustomer = new SeriesVM<int>
            {
                data = Countings.Select(s => s.ReturningCustomer).ToList(),
                name = "Returning Customer",
                type = ChartType.COLUMN
            };
            var WeeklyCustomer = new SeriesVM<int>
            {
                data = Countings.Select(s => s.WeeklyCustomer).ToList(),
                name = "Weekly Customer",
                type = ChartType.COLUMN
            };
            var MonthlyCustomer = new SeriesVM<int>
            {
                data = Countings.Select(s => s.MonthlyCustomer).ToList(),
                name = "Monthly Customer",
                type = ChartType.COLUMN
            };
            // Shares its display name with the raw New Customer series above, as the next one does
            // with Returning Customer. Only their position in the series list tells them apart.
            var RealNewCustomer = new SeriesVM<double>
            {
                data = Countings.Select(s => s.RealNewCustomer).ToList(),
                name = "New Customer",
                type = ChartType.COLUMN
            };
            var RealReturningCustomer = new SeriesVM<double>
            {
                data = Countings.Select(s => s.RealReturningCustomer).ToList(),
                name = "Returning Customer",
                type = ChartType.COLUMN
            };

            // The Add order fixes each series' index in the JSON, so reordering changes what a
            // client reading series by position receives.
            ViewModel.ChartData.series.Add(BranchNamesLegend);
            ViewModel.ChartData.series.Add(ValueIn);
            ViewModel.ChartData.series.Add(ValueOut);
            ViewModel.ChartData.series.Add(OutsideTraffic);
            ViewModel.ChartData.series.Add(TurnInRate);
            ViewModel.ChartData.series.Add(DwellTime);
            ViewModel.ChartData.series.Add(NewCustomer);
            ViewModel.ChartData.series.Add(ReturningCustomer);
            ViewModel.ChartData.series.Add(WeeklyCustomer);
            ViewModel.ChartData.series.Add(MonthlyCustomer);
            ViewModel.ChartData.series.Add(RealNewCustomer);
            ViewModel.ChartData.series.Add(RealReturningCustomer);


            // Both the CSV and the XLSX are written from this mapped list, not from Countings.
            ViewModel.Countings = Mapper.Map<List<MultipleSiteExportVM>>(Countings);

            using (var writer = new StreamWriter(Filename))
            using (var csv = new CsvWriter(writer))
            {
                // ExportDayCSV receives the same six flags and decides which columns the CSV gets.
                var Map = new ExportDayCSV(inonly, outonly, outsidetrafficonly, turninrate, dwelltime, returningandnewcustomer);
                csv.Configuration.RegisterClassMap(Map);
                csv.WriteRecords(ViewModel.Countings);
            }

            var file = new FileInfo(FilenameXLSX);
            // ExcelPackage on a FileInfo opens the file if it already exists. The Countings sheet
            // is then reused, which is why cells are blanked first.
            using (var package = new ExcelPackage(file))
            {
                var worksheet = package.Workbook.Worksheets["Countings"];
                if (worksheet == null)
                    worksheet = package.Workbook.Worksheets.Add("Countings");
                // Only A1:Z2000 is blanked; content of a reused sheet beyond row 2000 or column Z
                // would remain.
                worksheet.Cells["A1:Z2000"].Value = "";

                // The header row plus one row per item are written from the public properties of
                // MultipleSiteExportVM. The column numbers used below depend on that property
                // order.
                worksheet.Cells["A1"].LoadFromCollection(ViewModel.Countings, true);
                // All of the first 18 columns are hidden, then the ones wanted are shown again;
                // any column past 18 stays visible.
                for (int i = 0; i < 18; i++)
                {
                    worksheet.Column(i + 1).Hidden = true;
                }
                // Overwrites the generated headers of columns 17 and 18 with readable names; these
                // are the two columns unhidden by returningandnewcustomer.
                worksheet.Cells[1, 17].Value = "New Customer";
                worksheet.Cells[1, 18].Value = "Returning Customer";

                // Columns 4 and 5 are always shown. Column 4 gets a date-time format, and the
                // second AutoFit sizes it to the formatted text.
                worksheet.Column(4).Hidden = false;
                worksheet.Column(4).AutoFit();
                worksheet.Column(4).Style.Numberformat.Format = "d-mm-yyyy h:mm";
                worksheet.Column(4).AutoFit();
                worksheet.Column(5).Hidden = false;
                worksheet.Column(5).AutoFit();

                // Each flag unhides exactly one column, except returningandnewcustomer, which
                // unhides two.
                if (inonly)
                {
                    worksheet.Column(7).Hidden = false;
                    worksheet.Column(7).AutoFit();
                }
                if (outonly)
                {
                    worksheet.Column(8).Hidden = false;
                    worksheet.Column(8).AutoFit();
                }
                if (outsidetrafficonly)
                {
                    worksheet.Column(9).Hidden = false;
                    worksheet.Column(9).AutoFit();
                }
                if (turninrate)
                {
                    worksheet.Column(10).Hidden = false;
                    worksheet.Column(10).AutoFit();
                }
                if (dwelltime)
                {
                    worksheet.Column(13).Hidden = false;
                    worksheet.Column(13).AutoFit();
                }
                if (returningandnewcustomer)
                {
                    worksheet.Column(17).Hidden = false;
                    worksheet.Column(17).AutoFit();
                    worksheet.Column(18).Hidden = false;
                    worksheet.Column(18).AutoFit();
                }

                package.Save();
            }
            // Scheduled runs copy both files into a per-company folder named by the current day.
            // Overwrite is true, so a later run on the same day replaces the earlier copy.
            if (Schedule == true)
            {
                // CreateDirectory also succeeds when the folder exists; the Exists check only
                // skips the call.
                if (!Directory.Exists(FensaTix + "Report\\" + MyHelper.CompanyCode))
                    Directory.CreateDirectory(FensaTix + "Report\\" + MyHelper.CompanyCode);

                System.IO.File.Copy(Filename, FensaTix + "Report\\" + MyHelper.CompanyCode + "\\" + DateTime.Now.ToString("ddMMyyyy") + "_" + MyHelper.CompanyCode + ".csv", true);
                System.IO.File.Copy(FilenameXLSX, FensaTix + "Report\\" + MyHelper.CompanyCode + "\\" + DateTime.Now.ToString("ddMMyyyy") + "_" + MyHelper.CompanyCode + ".xlsx", true);
            }

            // AllowGet is needed because MVC's JsonResult refuses GET requests by default. The
            // full view model, including rows and chart data, is returned.
            JsonResult jsonResult = new JsonResult
            {
                Data = ViewModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return jsonResult;
        }

        /// <summary>
        /// Returns transaction rows and a chart view model, after writing a CSV and an XLSX of
        /// them. selectedRegionID narrows the company-wide query to a region's sites.
        /// </summary>
        [HttpGet]
        public JsonResult getSalesConversionDatainExport(string startDate, string endDate, long branchId = 0, long cameraId = 0, string companyCode = null, string selectedRegionID = "")
        {
            // Unlike the day export, companyCode defaults to null here, and the check runs even
            // when no code is given.
            if (IsAnotherCompanyCode(companyCode))
            {
                throw new HttpException(403, "Forbidden");
            }
            DateTime Start = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime End = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string hh = DateTime.Now.ToString("HHmmss");

            // The file name carries only the end date plus the time stamp, so exports with
            // different start dates but the same end date and second share a name.
            string PathExport = "Fensatix\\csv\\" + End.ToString("yyyyMMdd") + "_" + hh + "_SalesConversionReport_" + MyHelper.CompanyCode;
            string Template = Utility.Root() + "FensaTix\\" + "Template" + ".xlsx";
            string Filename = Utility.Root() + PathExport + ".csv";
            string FilenameXLSX = Utility.Root() + PathExport + ".xlsx";
            string branchCode = "temp";
            List<string> branchCodeList = new List<string>();
            List<long> branchIdList = new List<long>();

            var company = companyService.GetCompany(MyHelper.CompanyCode);
            RegionalSiteViewModel region = new RegionalSiteViewModel();
            List<long> siteIDList = new List<long>();
            bool hasTag = false;

            // An empty region id means no region filter. Otherwise, hasTag and the region's site
            // IDs are passed to the company-wide query.
            if (selectedRegionID != "")
            {
                hasTag = true;
                region = ffCompositeService.GetRegionalTagSiteIDList(company.ID, selectedRegionID);
                siteIDList = region.SiteIDList;
            }


            // branchId is overwritten with the ID of the branch found through its code. A camera
            // id resolves to its branch the same way.
            if (branchId > 0)
            {
                branchCode = ffCompositeService.GetBranchCodeByBranchId(branchId);
                FFBranch branch = ffBranchService.GetBranch(branchCode);
                branchId = branch.ID;

            }
            else if (cameraId > 0)
            {
                branchCode = ffCompositeService.GetBranchCodebyCamId(cameraId);
                FFBranch branch = ffBranchService.GetBranch(branchCode);
                branchId = branch.ID;
            }

            // Collects every branch of the company; these IDs drive the company-wide query below.
            if (companyCode != null)
            {
                var branches = ffCompositeService.GetAllBranches(companyCode, false).ToList();
                foreach (var item in branches)
                {
                    branchCodeList.Add(item.BranchCode);
                    branchIdList.Add(item.ID);
                }
            }

            List<FFEPosTransactionDataViewModel> Counting = ffEPosTransactionDataService.GetCompanyEPosTransactionData(branchIdList, Start, End, hasTag, siteIDList);

            if (companyCode != null)
            {
                // The company path uses the branch list and the region filter, while the else path
                // uses only the single branchId and ignores any region. Both convert Timestamp
                // through Utility.ConvertToDateTime.
                Counting = ffEPosTransactionDataService.GetCompanyEPosTransactionData(branchIdList, Start, End, hasTag, siteIDList)
                        .Select(s => new FFEPosTransactionDataViewModel
                        {
                            ValueDateTime = Utility.ConvertToDateTime(s.Timestamp),
                            ValueDateTimeString = Utility.ConvertToDateTime(s.Timestamp).ToString("yyyy-MM-dd HH:mm:ss"),
                            BranchCode = s.BranchCode,
                            TransactionCount = s.TransactionCount,
                            SalesAmount = s.SalesAmount,
                            AverageAmount = s.AverageAmount
                        }).ToList();
            }
            else
            {
                Counting = ffEPosTransactionDataService.GetEPosTransactionData(branchId, Start, End)
                        .Select(s => new FFEPosTransactionDataViewModel
                        {
                            ValueDateTime = Utility.ConvertToDateTime(s.Timestamp),
                            ValueDateTimeString = Utility.ConvertToDateTime(s.Timestamp).ToString("yyyy-MM-dd HH:mm:ss"),
                            BranchCode = s.BranchCode,
                            TransactionCount = s.TransactionCount,
                            SalesAmount = s.SalesAmount,
                            AverageAmount = s.AverageAmount
                        }).ToList();
            }


            var ViewModel = new FFSalesConversioninExportViewModel();
            ViewModel.Countings = Mapper.Map<List<FFEPosTransactionDataViewModel>>(Counting);
            ViewModel.Link = "/" + PathExport;
            ViewModel.Url = tormeToURL;


            ViewModel.ChartData = new ChartViewModel();
            // Hour-level labels, one per transaction row, in row order.
            ViewModel.ChartData.categories = ViewModel.Countings.Select(s => s.ValueDateTime.ToString("ddd dd/MM HH:00:00", CultureInfo.InvariantCulture)).ToList();




            using (var writer = new StreamWriter(Filename))
            using (var csv = new CsvWriter(writer))
            {
                // Unlike the day export, this class map takes no flags, so the CSV columns are
                // fixed.
                var Map = new SalesConversionCSV();
                csv.Configuration.RegisterClassMap(Map);
                csv.WriteRecords(ViewModel.Countings);
            }

            var file = new FileInfo(FilenameXLSX);
            using (var package = new ExcelPackage(file))
            {
                var worksheet = package.Workbook.Worksheets["Sales Conversion"];
                if (worksheet == null)
                    worksheet = package.Workbook.Worksheets.Add("Sales Conversion");
                // The same blanking as the day export: a reused Sales Conversion sheet is cleared
                // only within A1:Z2000.
                worksheet.Cells["A1:Z2000"].Value = "";
                // The column numbers below depend on the property order of
                // FFEPosTransactionDataViewModel.
                worksheet.Cells["A1"].LoadFromCollection(ViewModel.Countings, true);

                // Column 9 is shown as a date-time with a header of "Date " (with a trailing
                // space); columns 1, 3, 4 and 10 are hidden, and all others stay visible.
                worksheet.Column(9).Hidden = false;
                worksheet.Column(9).Style.Numberformat.Format = "d-mm-yyyy h:mm";
                worksheet.Cells["I1"].Value = "Date ";
                worksheet.Column(9).AutoFit();
                worksheet.Column(1).Hidden = true;
                worksheet.Column(3).Hidden = true;
                worksheet.Column(4).Hidden = true;
                worksheet.Column(10).Hidden = true;


                package.Save();
            }

            // AllowGet again lets the GET request receive the JSON view model.
            JsonResult jsonResult = new JsonResult
            {
                Data = ViewModel,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return jsonResult;
        }

    }
}
