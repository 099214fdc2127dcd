/*
 * Answers JSON and view requests for branch visitor metrics. One action compares summary figures
 * between two sets of dates. A zone editor loads camera zones on a branch floor plan, creating the
 * floor and zones when they are missing, and saves zones back. A further action uploads a
 * floor-plan image. Branch checks go through AccessibleBranches and CanAccessBranch, which choose
 * branches by the signed-in role. GetZone and SaveZone scale zone coordinates in opposite
 * directions, so their two conversions must stay exact inverses of each other.
 */
using System;
using System.Web.Mvc;  
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Globalization;
using System.Net.Mail;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel; 
 
using TormeTo.Services.CompositeService;
using System.Data.Entity;
 
using TormeTo.Services.SingularService;
using System.Data;
using System.Data.SqlClient;
using MongoDB.Bson;
using log4net;
using MongoDB.Driver;
using FluentFTP;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using Microsoft.Web.Administration;
using System.Xml.Serialization;
using System.Security.Cryptography;
 

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        #region "Store Time Comparison"
        /// <summary>
        /// Returns one ChartViewModel with three series: period one averages, period two averages,
        /// and the percent change of one against two. Both inputs are comma-separated lists of
        /// dd/MM/yyyy dates.
        /// </summary>
        [HttpGet]
        public JsonResult GetStoreTimeComparisonReport(string periodOneList, string periodTwoList, long branchId = 0)
        {
            List<ViewModel.ChartViewModel> result = new List<ViewModel.ChartViewModel>();
            List<FFBranch> listBranches = null;
            List<long> branchCodeList = new List<long>();
            List<string> branchNameList = new List<string>();
            // orderby holds the last branch name seen, and a branch is added only when its name
            // differs from the previous one. Adjacent branches with the same name are therefore
            // collapsed, but repeats that are not adjacent are kept. branchNameList is filled from
            // BranchCode.
            string orderby = "";

            // Any role not matched below leaves both lists empty, so the access check further down
            // then rests on CanAccessBranch alone.
            if (Helper.MyHelper.Role == "superadmin")
            {
                listBranches = ffCompositeService.GetAllBranches().ToList();
                for (int i = 0; i < listBranches.Count; i++)
                {
                    var branch = "";
                    branch = listBranches[i].BranchName;
                    if (orderby != branch)
                    {
                        orderby = listBranches[i].BranchName;
                        branchCodeList.Add(listBranches[i].ID);
                        branchNameList.Add(listBranches[i].BranchCode);
                    }
                }
            }
            else if (Helper.MyHelper.Role == "admin" || Helper.MyHelper.Role == "reseller")
            {
                listBranches = ffCompositeService.GetAllBranches(Helper.MyHelper.CompanyCode, false).ToList();
                for (int i = 0; i < listBranches.Count; i++)
                {
                    var branch = "";
                    branch = listBranches[i].BranchName;
                    if (orderby != branch)
                    {
                        orderby = listBranches[i].BranchName;
                        branchCodeList.Add(listBranches[i].ID);
                        branchNameList.Add(listBranches[i].BranchCode);
                    }
                }
            }
            else if (Helper.MyHelper.Role == "user")
            {
                var companyCode = Helper.MyHelper.CompanyCode;

                var company = companyService.GetCompany(companyCode);
                var user = userService.GetUser(Helper.MyHelper.UserName);

                // For the user role, branches come from the signed-in user's grants, with one
                // branch lookup per grant.
                var userAccessBranches = ffUserAccessService.GetAllUserGrantedList(user.ID);

                foreach (var branchAccess in userAccessBranches)
                {
                    var branch = ffBranchService.GetBranchByBranchId(branchAccess.BranchId);
                    var branchNam = "";
                    branchNam = branch.BranchName;
                    if (orderby != branchNam)
                    {
                        orderby = branch.BranchName;
                        branchCodeList.Add(branch.ID);
                        branchNameList.Add(branch.BranchCode);
                    }
                }
            }

            // A branchId of 0 skips this check and goes to the summary query unchanged. A nonzero
            // id passes when either the role list built above or AccessibleBranches contains it;
            // otherwise the request ends with 403.
            if (branchId != 0 && !branchCodeList.Contains(branchId) && !CanAccessBranch(branchId))
            {
                throw new HttpException(403, "Branch not accessible.");
            }

            // Split does not trim entries, and ParseExact throws on any entry that is not exactly
            // in the format. An empty string splits into one empty entry and also throws.
            string[] periodOne = periodOneList.Split(',');
            string[] periodTwo = periodTwoList.Split(',');

            List<DateTime> periodOneDateList = new List<DateTime>();
            List<DateTime> periodTwoDateList = new List<DateTime>();
            // periodDateList merges both periods so that its Min and Max span both of them for the
            // single query below.
            List<DateTime> periodDateList = new List<DateTime>();

            for (int i = 0; i < periodOne.Count(); i++)
            {
                DateTime itemDate = DateTime.ParseExact(periodOne[i], "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                periodOneDateList.Add(itemDate);
            }
            periodDateList.AddRange(periodOneDateList);

            for (int i = 0; i < periodTwo.Count(); i++)
            {
                DateTime itemDate = DateTime.ParseExact(periodTwo[i], "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                periodTwoDateList.Add(itemDate);
            }
            periodDateList.AddRange(periodTwoDateList);

            SeriesVM<int> periodOneCharts = new SeriesVM<int>();
            periodOneCharts.ValueIn = new List<long>();
            periodOneCharts.OutsideTraffic = new List<long>();
            periodOneCharts.TIR = new List<double>();
            periodOneCharts.VisitDuration = new List<double>();
            periodOneCharts.ReturningRate = new List<double>();
            periodOneCharts.SalesConversion = new List<double>();
            periodOneCharts.ReturnCust = new List<double>();
            periodOneCharts.NewCust = new List<double>();

            SeriesVM<int> periodTwoCharts = new SeriesVM<int>();
            periodTwoCharts.ValueIn = new List<long>();
            periodTwoCharts.OutsideTraffic = new List<long>();
            periodTwoCharts.TIR = new List<double>();
            periodTwoCharts.VisitDuration = new List<double>();
            periodTwoCharts.ReturningRate = new List<double>();
            periodTwoCharts.SalesConversion = new List<double>();
            periodTwoCharts.ReturnCust = new List<double>();
            periodTwoCharts.NewCust = new List<double>();

            SeriesVM<Double> periodDiffCharts = new SeriesVM<Double>();
            periodDiffCharts.DifferencesInFF = 0;
            periodDiffCharts.DifferencesInOT = 0;
            periodDiffCharts.TIR = new List<double>();
            periodDiffCharts.VisitDuration = new List<double>();
            periodDiffCharts.ReturningRate = new List<double>();
            periodDiffCharts.SalesConversion = new List<double>();

            // One query covers the earliest to the latest date of either period, and days falling
            // between the periods are dropped later by the Contains filters. ReturningRate is
            // turned into a count here: ValueIn × Weekly / (New + Weekly), rounded. For example,
            // ValueIn 200, Weekly 30 and New 70 give 60. It is 0 when New and Weekly are both
            // zero.
            var summaryReport = ffCompositeService.GetBranchSummaryReport(periodDateList.Min(), periodDateList.Max(), "", branchId, false, true, "", "").Select(s => new BranchSummaryDailyReportViewModel()
            {
                ValueIn = s.ValueIn,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = s.TurnInRate,
                ReturningRate = s.NewCustomer + s.WeeklyCustomer != 0 ? Math.Round(s.ValueIn * (Convert.ToDouble(s.WeeklyCustomer) / (s.NewCustomer + s.WeeklyCustomer))) : 0,
                SalesConversion = s.SalesConversion,
                AverageVisitDuration = s.AverageVisitDuration,
                ValueDateTime = s.ValueDateTime,
            });

            // Contains compares the full DateTime, time included, so a row matches only if its
            // ValueDateTime equals the parsed midnight date. DefaultIfEmpty adds one blank row
            // when nothing matches, so Average does not throw on an empty sequence and the
            // averages come from that blank row.
            var periodOneData = summaryReport.Where(w => periodOneDateList.Contains(w.ValueDateTime)).DefaultIfEmpty(new BranchSummaryDailyReportViewModel());
            var periodTwoData = summaryReport.Where(w => periodTwoDateList.Contains(w.ValueDateTime)).DefaultIfEmpty(new BranchSummaryDailyReportViewModel());

            // These are daily averages, and the cast to int truncates them: daily ValueIn values
            // of 10 and 11 average 10.5, which becomes 10.
            periodOneCharts.visitorTotal = (int)periodOneData.Average(a => a.ValueIn);
            periodOneCharts.OutsideTrafficTotal = (int)periodOneData.Average(a => a.OutsideTraffic);
            // Turn-in rate is recomputed from the truncated averages rather than averaged from
            // TurnInRate: visitors × 100 / (visitors + outside), rounded to two decimals. Visitors
            // 30 and outside 70 give 30. The result is 0 whenever the outside average is 0, even
            // if there were visitors.
            periodOneCharts.TurnInRateTotal = periodOneCharts.OutsideTrafficTotal != 0 ? (Math.Round(((periodOneCharts.visitorTotal * 1d) * 100) / (periodOneCharts.visitorTotal + periodOneCharts.OutsideTrafficTotal), 2)) : 0;
            // This averages the returning-customer counts derived in the query projection, so it
            // is a count, not a percentage.
            periodOneCharts.ReturnCustomerRate = periodOneData.Average(a => a.ReturningRate);
            periodOneCharts.VisitDurationTotal = periodOneData.Average(a => a.AverageVisitDuration);
            periodOneCharts.SalesConversionTotal = periodOneData.Average(a => a.SalesConversion);

            periodTwoCharts.visitorTotal = (int)periodTwoData.Average(a => a.ValueIn);
            periodTwoCharts.OutsideTrafficTotal = (int)periodTwoData.Average(a => a.OutsideTraffic);
            periodTwoCharts.TurnInRateTotal = periodTwoCharts.OutsideTrafficTotal != 0 ? (Math.Round(((periodTwoCharts.visitorTotal * 1d) * 100) / (periodTwoCharts.visitorTotal + periodTwoCharts.OutsideTrafficTotal), 2)) : 0;
            periodTwoCharts.ReturnCustomerRate = periodTwoData.Average(a => a.ReturningRate);
            periodTwoCharts.VisitDurationTotal = periodTwoData.Average(a => a.AverageVisitDuration);
            periodTwoCharts.SalesConversionTotal = periodTwoData.Average(a => a.SalesConversion);

            //Count Different
            periodDiffCharts.DifferencesInFF = periodTwoCharts.visitorTotal != 0 ? ((Convert.ToDouble(periodOneCharts.visitorTotal) - Convert.ToDouble(periodTwoCharts.visitorTotal)) / Convert.ToDouble(periodTwoCharts.visitorTotal)) * 100 : 0;
            // Each difference is (one − two) / two × 100, with 0 when period two's value is zero.
            // Period one at 120 and period two at 100 gives 20.
            periodDiffCharts.DifferencesInOT = periodTwoCharts.OutsideTrafficTotal != 0 ? ((Convert.ToDouble(periodOneCharts.OutsideTrafficTotal) - Convert.ToDouble(periodTwoCharts.OutsideTrafficTotal)) / Convert.ToDouble(periodTwoCharts.OutsideTrafficTotal)) * 100 : 0;
            // These four differences go into single-element lists rather than the Total fields.
            periodDiffCharts.TIR.Add(periodTwoCharts.TurnInRateTotal != 0 ? (((periodOneCharts.TurnInRateTotal - periodTwoCharts.TurnInRateTotal) / periodTwoCharts.TurnInRateTotal) * 100) : 0);
            periodDiffCharts.VisitDuration.Add(periodTwoCharts.VisitDurationTotal != 0 ? (((periodOneCharts.VisitDurationTotal - periodTwoCharts.VisitDurationTotal) / periodTwoCharts.VisitDurationTotal) * 100) : 0);
            periodDiffCharts.ReturningRate.Add(periodTwoCharts.ReturnCustomerRate != 0 ? (((periodOneCharts.ReturnCustomerRate - periodTwoCharts.ReturnCustomerRate) / periodTwoCharts.ReturnCustomerRate) * 100) : 0);
            periodDiffCharts.SalesConversion.Add(periodTwoCharts.SalesConversionTotal != 0 ? (((periodOneCharts.SalesConversionTotal - periodTwoCharts.SalesConversionTotal) / periodTwoCharts.SalesConversionTotal) * 100) : 0);

            // round the percent to 2 digits
            periodDiffCharts.DifferencesInFF = periodDiffCharts.DifferencesInFF > 100? 100: Math.Round(periodDiffCharts.DifferencesInFF, 2);
            // A value above 100 is set to 100, and anything else is rounded to two decimals. The
            // next block then raises values below −100 to −100. So 250 becomes 100, and −130.456
            // becomes −130.46 and then −100.
            periodDiffCharts.DifferencesInOT = periodDiffCharts.DifferencesInOT > 100? 100: Math.Round(periodDiffCharts.DifferencesInOT, 2);
            periodDiffCharts.TurnInRateTotal = periodDiffCharts.TurnInRateTotal > 100? 100: Math.Round(periodDiffCharts.TurnInRateTotal, 2);
            periodDiffCharts.VisitDurationTotal = periodDiffCharts.VisitDurationTotal > 100? 100: Math.Round(periodDiffCharts.VisitDurationTotal, 2);
            periodDiffCharts.ReturnCustomerRate = periodDiffCharts.ReturnCustomerRate > 100? 100: Math.Round(periodDiffCharts.ReturnCustomerRate, 2);
            periodDiffCharts.SalesConversionTotal = periodDiffCharts.SalesConversionTotal > 100? 100: Math.Round(periodDiffCharts.SalesConversionTotal, 2);

            // limit the percent to -100
            periodDiffCharts.DifferencesInFF = periodDiffCharts.DifferencesInFF < -100 ? -100 : periodDiffCharts.DifferencesInFF;
            periodDiffCharts.DifferencesInOT = periodDiffCharts.DifferencesInOT < -100 ? -100 : periodDiffCharts.DifferencesInOT;
            periodDiffCharts.TurnInRateTotal = periodDiffCharts.TurnInRateTotal < -100 ? -100 : periodDiffCharts.TurnInRateTotal;
            periodDiffCharts.VisitDurationTotal = periodDiffCharts.VisitDurationTotal < -100 ? -100 : periodDiffCharts.VisitDurationTotal;
            periodDiffCharts.ReturnCustomerRate = periodDiffCharts.ReturnCustomerRate < -100 ? -100 : periodDiffCharts.ReturnCustomerRate;
            periodDiffCharts.SalesConversionTotal = periodDiffCharts.SalesConversionTotal < -100 ? -100 : periodDiffCharts.SalesConversionTotal;

            // Series order is period one, period two, then the difference, and result holds this
            // single chart.
            ViewModel.ChartViewModel main = new ViewModel.ChartViewModel
            {
                series = new List<SeriesVM>()
                    {
                        periodOneCharts,
                        periodTwoCharts,
                        periodDiffCharts
                    }
            };


            result.Add(main);

            // Code to send JsonResult object
            JsonResult list = new JsonResult();
            list.Data = result;
            // MVC's JsonResult refuses GET requests unless AllowGet is set, and this action is
            // GET-only.
            list.JsonRequestBehavior = JsonRequestBehavior.AllowGet;

            return (list);
        } 
        #endregion

        /// <summary>
        /// Fills ViewBag with "ID - Name" strings for the accessible branches and with the camera
        /// names of the first branch in that list.
        /// </summary>
        public ActionResult SetZoneAnalytic() {
            List<Models.FFBranch> listBranches = AccessibleBranches();

            List<string> branches = new List<string>();
            foreach (var branch in listBranches)
            {
                branches.Add(branch.ID.ToString() + " - " + branch.BranchName);
            }

            ViewBag.Branches = branches.ToArray();
            // The first accessible branch supplies the initial camera list. An empty branch list
            // throws ArgumentOutOfRangeException here.
            long branchId = listBranches[0].ID;
            var cameras = ffCompositeService.GetAllCamerasByBranchId(branchId);
            List<string> cameraNames = new List<string>();
            foreach (var cam in cameras)
            {
                cameraNames.Add(cam.CameraName);
            }
            ViewBag.ZoneName = cameraNames.ToArray();
            return View();
        }

        /// <summary>
        /// Returns the zones, the floor layout URL and a slim camera list for the branch. Cameras
        /// are sorted by name and grouped by ZoneId: the first camera with a given zone creates the
        /// entry, and later ones append to its camId.
        /// </summary>
        [HttpGet]
        public JsonResult GetZone(long branchId)
        {
            if (!CanAccessBranch(branchId))
            {
                throw new HttpException(403, "Branch not accessible.");
            }
            //init result
            List<ViewModel.SummaryZoneVM> zones = new List<ViewModel.SummaryZoneVM>();

            List<Models.FFCamera> list = new List<Models.FFCamera>();

            //fetch all cameras
            var cameras = ffCompositeService.GetAllCamerasByBranchId(branchId).OrderBy(o => o.CameraName);

            //fetch floor plan
            var floor = ffBranchFloorService.GetFFBranchFloor(f => f.BranchId == branchId);
            // A branch with no floor gets one with Ratio 100 and an empty layout. Its ID is then
            // used as the FloorId of any zone created below, so this read action can also write.
            if (floor == null)
            {
                floor = new Models.FFBranchFloor()
                {
                    BranchId = branchId,
                    Ratio = 100, //percentage 100%
                    Order = 0,
                    LayoutURL = ""                    
                };
                ffBranchFloorService.CreateFFBranchFloor(floor);
            }
            var layoutUrl = floor.LayoutURL;

            foreach (var cam in cameras)
            {
                // zones only holds entries built earlier in this loop, so the lookup avoids
                // fetching the same zone again for a second camera.
                var zone = zones.Find(z => z.ZoneID == cam.ZoneId);

                // Only ID, CameraName and CounterCameraType are copied into the returned camera
                // list.
                list.Add(new FFCamera()
                {
                    ID = cam.ID,
                    CameraName = cam.CameraName,
                    CounterCameraType = cam.CounterCameraType                    
                });

                if (zone == null)
                {
                    // When the camera's zone record is missing, a zone is created at the origin
                    // with Radius 100, named after the camera and linked to it.
                    var z = ffCameraZoneService.GetById(cam.ZoneId);
                    if (z == null)
                    {
                        z = new FFCameraZone()
                        {
                            FloorId = floor.ID,
                            Radius = 100,
                            X = 0,
                            Y = 0,
                            ZoneName = cam.CameraName                            
                        };
                        ffCameraZoneService.CreateFFCameraZone(z, new List<long> { cam.ID });
                    }
                    // Stored values are scaled for the client: x = X × 7.4, y = (100 − Y) × 3.75
                    // (Y is flipped), z = √(Radius × 100) / 2. For example, X 50, Y 20 and Radius
                    // 100 give x 370, y 300 and z 50.
                    zones.Add(new ViewModel.SummaryZoneVM()
                    {
                        ZoneID = z.ID,
                        Name = z.ZoneName,
                        x = z.X * 7.4,
                        y = (100 - z.Y) * 3.75,
                        z = Math.Sqrt(z.Radius * 100) / 2,
                        camId = new List<long>() { cam.ID }
                    });
                }
                else
                {
                    zone.Name = zone.Name;
                    // A later camera in an already-listed zone only adds its ID to that zone's
                    // camId.
                    zone.camId.Add(cam.ID);
                }
            }
            
            JsonResult list1 = new JsonResult();
            list1.Data = new
            {
                zones,
                layoutUrl,
                cams = list
            };
            list1.JsonRequestBehavior = JsonRequestBehavior.AllowGet;

            return list1;
        }

        /// <summary>
        /// Creates or updates the branch floor with the posted layoutUrl and Ratio 100, then
        /// replaces every zone on that floor with the posted ones.
        /// </summary>
        [HttpPost]
        public JsonResult SaveZone(ViewModel.SummaryZoneVM[] param, long branchId, string layoutUrl)
        {
            if (!CanAccessBranch(branchId))
            {
                throw new HttpException(403, "Branch not accessible.");
            }
            var floor = ffBranchFloorService.GetFFBranchFloor(f=>f.BranchId== branchId);
            if (floor == null)
            {
                floor = new Models.FFBranchFloor()
                {
                    BranchId = branchId,
                    LayoutURL = layoutUrl,
                    Ratio = 100
                };
                ffBranchFloorService.CreateFFBranchFloor(floor);
            }else
            {
                floor.LayoutURL = layoutUrl;
                floor.Ratio = 100;
                ffBranchFloorService.UpdateFFBranchFloor(floor);
            }

            
            //delete all existing zone in this floor plan
            ffCameraZoneService.DeleteFFCameraZoneByFloor(floor.ID);

            // The delete above runs before this null check, so posting no zones leaves the floor
            // with none.
            if (param != null)
            {
                foreach (var custObj in param)
                {
                    // This inverts GetZone's scaling: Radius = (2z)² / 100, X = x / 7.4, Y = 100 −
                    // y / 3.75. Using z 50, x 370 and y 300 gives back Radius 100, X 50 and Y 20.
                    // camId links each new zone to its cameras.
                    ffCameraZoneService.CreateFFCameraZone(
                        new FFCameraZone()
                        {
                            FloorId = floor.ID,
                            Radius = custObj.z * 2 * custObj.z * 2 / 100,
                            ZoneName = custObj.Name,
                            X = custObj.x / 7.4,
                            Y = 100 - (custObj.y / 3.75)
                        }, custObj.camId
                        );
                }
            }

            // The response echoes the posted array as received, not the stored records.
            return new JsonResult
            {
                Data = param,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// The branches the signed-in role may pick: every branch for superadmin, the demo
        /// branches for demo, else the company's own.
        /// </summary>
        private List<Models.FFBranch> AccessibleBranches()
        {
            // Role is compared case-sensitively here. The superadmin branch takes no company
            // filter, and the demo branch filters by the literal "demo".
            if (Helper.MyHelper.Role == "superadmin")
                return ffCompositeService.GetAllBranches();
            else if (Helper.MyHelper.Role == "demo")
                return ffCompositeService.GetAllBranches("demo", false);
            else
                return ffCompositeService.GetAllBranches(Helper.MyHelper.CompanyCode, false);
        }

        /// <summary>
        /// Returns true only when the role's branch list contains the id, and false for a null
        /// list.
        /// </summary>
        private bool CanAccessBranch(long branchId)
        {
            List<Models.FFBranch> listBranches = AccessibleBranches();
            return listBranches != null && listBranches.Any(b => b.ID == branchId);
        }

        /// <summary>403 for a branch the signed-in user may not see; superadmin and demo pass.</summary>
        private void DemandBranchAccess(long branchId)
        {
            if (MyHelper.Role != "superadmin" && MyHelper.Role.ToLower() != "demo" && !CanAccessBranch(branchId))
                throw new HttpException(403, "Branch not accessible.");
        }

        /// <summary>
        /// Saves the upload as &lt;CompanyName&gt;_&lt;branchCode&gt;.png under the FloorPlan
        /// folder of Utility.Root() and returns a site-relative path to it. The extension is fixed
        /// whatever the uploaded content is.
        /// </summary>
        [HttpPost]
        public JsonResult UploadFloorPlan(HttpPostedFileBase logo, string branchCode)
        {
            var root = Helper.Utility.Root();  
            
            root += "FloorPlan\\";
            var filename = Helper.MyHelper.CompanyName+"_"+branchCode + ".png";

            // Both paths are normalised before the directory of the target is compared,
            // case-insensitively, with the FloorPlan folder. A branchCode containing a directory
            // separator or a ".." segment resolves to some other directory and gets a 400.
            var fullPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(root, filename));
            var folder = System.IO.Path.GetFullPath(root).TrimEnd(System.IO.Path.DirectorySeparatorChar);
            if (!string.Equals(System.IO.Path.GetDirectoryName(fullPath), folder, StringComparison.OrdinalIgnoreCase))
            {
                throw new HttpException(400, "Invalid branch code.");
            }

            root = fullPath;
            // A later upload for the same company and branch code uses the same file name.
            logo.SaveAs(root);

            return Json(new { fileName = "/FloorPlan/" + filename, status = Status.OK }, JsonRequestBehavior.AllowGet);
        }
    }
}
