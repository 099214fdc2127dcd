/*
 * Builds a company-wide daily footfall report comparing each branch's counts on a chosen day with
 * the same day one week earlier. The user's role picks which cameras and branch map locations are
 * in scope. Each camera's branch gets one row in each of two lists, one for the current day and
 * one for the earlier day, filled from daily summaries read for both dates. Totals and averages go
 * to the ViewBag for the view, and both lists are stored in session under "data" and
 * "dataLastYear".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using System.Data.Entity;
using System.Globalization;
using System.Collections;
using System.Data.OleDb;
using Newtonsoft.Json;
using Telerik.Reporting;
using System.Drawing.Imaging;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        [HttpGet]
        public ActionResult NewCompanyWideFootfallReport(string date, string selectedRegionID = "")
        {
            // A non-empty date must parse, or DateTime.Parse throws before anything else runs;
            // without a date the recent view is recorded against today.
            if (!string.IsNullOrEmpty(date))
                CacheRecentView("Company Daily Report", -1, DateTime.Parse(date));
            else CacheRecentView("Company Daily Report", -1, DateTime.Now.Date);

            IEnumerable<FFCamera> ffCameras = null; string BranchList = "";

            Company defaultCompany = new Company();

            List<BranchMapDataViewModel> locations = new List<BranchMapDataViewModel>();
            ViewBag.countryAbbr = "gb";
            // Superadmin sees every camera and all branch locations; demo sees fixed lists of
            // camera and branch IDs; any other role sees its own company's cameras, with locations
            // only when a region tag is given.
            if (MyHelper.Role == "superadmin")
            {
                ffCameras = ffCameraService.GetAllCameras();
                locations = ffCompositeService.GetBranchLocationInfo(out BranchList, defaultCompany);
                ViewBag.CountryAbbr = "gb";
            }
            else if (MyHelper.Role == "demo")
            {
                List<long> cids = new List<long>();
                cids.Add(303);
                cids.Add(410);
                cids.Add(397);
                cids.Add(398);
                cids.Add(395);
                cids.Add(407);

                ffCameras = ffCameraService.GetCameras(c => cids.Contains(c.ID)).ToList();

                List<long> bids = new List<long>();
                bids.Add(29);
                bids.Add(37);
                bids.Add(32);
                bids.Add(31);

                locations = ffCompositeService.GetBranchLocationInfo(bids, out BranchList);
                ViewBag.CountryAbbr = BranchList;
            }
            else
            {
                ffCameras = ffCameraService.GetAllCameras(MyHelper.CompanyCode);
                var siteTag = siteTagService.GetSiteTag(w => w.tagName == selectedRegionID);
                // Locations are filled only when a tag with this name exists and its branch has
                // one of the company's cameras; otherwise locations stays empty and no branch gets
                // map values.
                if (siteTag != null && ffCameras.Any(c => c.BranchId == siteTag.branchID))
                {
                    long branchID = siteTag.branchID;
                    var branch = ffBranchService.GetBranch(w => w.ID == branchID);
                    long tmpCompanyID = branch.CompanyId;
                    defaultCompany = companyService.GetCompanyWhere(w => w.ID == tmpCompanyID);
                    locations = ffCompositeService.GetBranchLocationInfo(out BranchList, defaultCompany);
                    ViewBag.CountryAbbr = BranchList;
                }
            }
            ViewBag.BranchLocationDetails = locations;
            DateTime chosenDate = DateTime.Now;
            DateTime DateNow;
            DateTime DateLastYear;
            // With no date the displayed date is yesterday, while counts are read for today and
            // seven days before today; with a date, counts are read for that day and seven days
            // earlier.
            if (date == null)
            {
                chosenDate = DateTime.Now.AddDays(-1);
                DateNow = DateTime.Now.AddDays(0);
                DateLastYear = DateTime.Now.AddDays(-7);
            }
            else
            {
                chosenDate = Convert.ToDateTime(date);
                DateNow = chosenDate.AddDays(0);
                DateLastYear = chosenDate.AddDays(-7);
            }

            ViewBag.chosenDate = chosenDate.ToShortDateString();

            List<long> AllCompanyWideCameras = new List<long>();
            List<FFCameraCountingValueDifferenceWeekViewModel> DataModel = new List<FFCameraCountingValueDifferenceWeekViewModel>();
            List<FFCameraCountingValueDifferenceWeekViewModel> DataModelLastYear = new List<FFCameraCountingValueDifferenceWeekViewModel>();
            foreach (var ff in ffCameras)
            {
                // Cameras marked "New" are left out of both the camera ID list and the branch
                // rows.
                if (ff.CompanyCode == "New")//If is New Branch
                    continue;
                AllCompanyWideCameras.Add(ff.ID);
                // Rows are keyed by branch name, so several cameras on one branch share a single
                // row in each list.
                if (DataModel.Find(f => f.Branch == ff.BranchName) == null)
                {
                    DataModel.Add(new FFCameraCountingValueDifferenceWeekViewModel
                    {
                        Branch = ff.BranchName
                    });
                }

                if (DataModelLastYear.Find(f => f.Branch == ff.BranchName) == null)
                {
                    DataModelLastYear.Add(new FFCameraCountingValueDifferenceWeekViewModel
                    {
                        Branch = ff.BranchName
                    });
                }
            }

            // Summaries are read only for the collected camera IDs and compared on the date part
            // alone.
            List<FFReportSummaryDaily> propsNow = ffReportSummaryDailyService.GetBranchCounting(AllCompanyWideCameras, DateNow.Date);

            List<FFReportSummaryDaily> propsLastYear = ffReportSummaryDailyService.GetBranchCounting(AllCompanyWideCameras, DateLastYear.Date);
            foreach (FFReportSummaryDaily data in propsNow)
            {
                int divValueIn = 0;
                float perValueIn = 0;
                double perTurnInRate = 0;
                // The earlier day's summary is matched by branch ID, not by camera.
                FFReportSummaryDaily LastWeek = propsLastYear.Find(f => f.BranchId == data.BranchId);
                if (LastWeek != null)
                {
                    divValueIn = data.ValueIn - LastWeek.ValueIn;
                    // Both operands are integers, so the percentage is truncated: 130 now against
                    // 120 before gives a difference of 10 and 1000 / 120 = 8.
                    perValueIn = LastWeek.ValueIn > 0 ? (divValueIn * 100) / (LastWeek.ValueIn) : 0;
                    // This is the current rate as a percentage of the earlier one, not a change:
                    // 30 against 25 gives 120.
                    perTurnInRate = LastWeek.TurnInRate > 0 ? (data.TurnInRate * 100) / (LastWeek.TurnInRate) : 0;
                }
                // With no earlier summary the whole current count is taken as the difference, so
                // the earlier footfall recovered in the totals below comes out as 0.
                if (LastWeek == null)
                {
                    divValueIn = data.ValueIn;
                    perValueIn = 0;
                    perTurnInRate = 0;

                }
                // The row's camera must be among ffCameras, or First throws; when several
                // summaries map to one branch, the last one's values remain on the row.
                FFCameraCountingValueDifferenceWeekViewModel atempt = DataModel.Find(f => f.Branch == ffCameras.First(c => c.ID == data.CameraId).BranchName);
                BranchMapDataViewModel bmap = locations.Find(f => f.BranchName == ffCameras.First(c => c.ID == data.CameraId).BranchName);
                atempt.Date = Utility.ConvertToDateTime(data.Date).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                atempt.ValueIn = data.ValueIn;
                atempt.ValueOut = data.ValueOut;
                atempt.BranchId = data.BranchId;
                atempt.NewCustomer = data.NewCustomer;

                if (bmap != null)
                {
                    bmap.ValueIn = data.ValueIn;
                    bmap.ValueOut = data.ValueOut;
                    bmap.BranchId = data.BranchId;
                }


                atempt.DifferenceCount = divValueIn;
                atempt.Difference = perValueIn;
                atempt.TurnInRate = (float)(data.TurnInRate);
                atempt.DifferenceTurnInRate = (float)(perTurnInRate);
                atempt.DwellTime = 0;
                // Returning share is monthly plus weekly customers as a percentage of all three
                // kinds: 30 new, 10 monthly and 10 weekly give 20 * 100 / 50 = 40.
                atempt.ReturningCustomer = (data.NewCustomer + data.MonthlyCustomer + data.WeeklyCustomer) > 0
                                                                             ? ((data.MonthlyCustomer + data.WeeklyCustomer) * 100) / (data.NewCustomer + data.MonthlyCustomer + data.WeeklyCustomer)
                                                                             : 0;

            }

            // The earlier day's rows get raw values only, with no difference fields set.
            foreach (FFReportSummaryDaily data in propsLastYear)
            {

                FFCameraCountingValueDifferenceWeekViewModel atempt = DataModelLastYear.Find(f => f.Branch == ffCameras.First(c => c.ID == data.CameraId).BranchName);

                if (propsLastYear != null)
                {
                    BranchMapDataViewModel bmap = locations.Find(f => f.BranchName == ffCameras.First(c => c.ID == data.CameraId).BranchName);

                    atempt.Date = Utility.ConvertToDateTime(data.Date).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                    atempt.ValueIn = data.ValueIn;
                    atempt.ValueOut = data.ValueOut;
                    atempt.BranchId = data.BranchId;
                    atempt.NewCustomer = data.NewCustomer;

                    if (bmap != null)
                    {
                        // This loop runs after the current-day loop, so a branch present on both
                        // days ends with the earlier day's counts on its map entry.
                        bmap.ValueIn = data.ValueIn;
                        bmap.ValueOut = data.ValueOut;
                        bmap.BranchId = data.BranchId;
                    }

                    atempt.TurnInRate = (float)(data.TurnInRate);
                    atempt.DwellTime = 0;
                    atempt.ReturningCustomer = (data.NewCustomer + data.MonthlyCustomer + data.WeeklyCustomer) > 0
                                                                             ? ((data.MonthlyCustomer + data.WeeklyCustomer) * 100) / (data.NewCustomer + data.MonthlyCustomer + data.WeeklyCustomer)
                                                                             : 0;
                }
                else
                {
                    atempt.TurnInRate = 0;
                    atempt.DwellTime = 0;
                    atempt.ReturningCustomer = 0;
                }



            }
            if (DataModel.Count > 0)
            {
                ViewBag.AverageFootFall = DataModel.Sum(a => a.ValueIn);
                // ValueIn minus DifferenceCount recovers each branch's earlier-day count, which is
                // 0 where no earlier summary matched.
                ViewBag.AverageLastYearFootfall = DataModel.Sum(a => (a.ValueIn - a.DifferenceCount));
                ViewBag.AverageTurnInRate = DataModel.Average(a => a.TurnInRate);
                // This averages the ratio percentages from the current-day loop, not the earlier
                // day's turn-in rates.
                ViewBag.AverageLastYearTurnInRate = DataModel.Average(a => a.DifferenceTurnInRate);
                ViewBag.ReturningCustomer = DataModel.Sum(a => a.ReturningCustomer);
            }
            else
            {
                ViewBag.AverageFootFall = 0;
                ViewBag.AverageLastYearFootfall = 0;
                ViewBag.AverageTurnInRate = 0;
                ViewBag.AverageLastYearTurnInRate = 0;
            }
            Session["data"] = DataModel;
            Session["dataLastYear"] = DataModelLastYear;

            return View();
        }
    }
}
