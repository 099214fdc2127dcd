/*
 * Runs a step-by-step report wizard for signed-in users. It picks a branch, lists cameras with
 * their floor-plan data, checks access to one camera and its report types, and then previews links
 * to branch-level reports. The steps pass state through Session: Summary stores the branch, and
 * SelectTypeOfReport stores the camera, branch and branch country. Query-string actions wrap their
 * parameters into QueryStringParameters for comparison views. GetGraphData validates a date range
 * and branch access, then builds monthly, weekly, daily and hourly series. The period builders sum
 * hourly ValueIn through two query helpers, one by branch and one by camera.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using QueryStringParameters = TormeTo.ViewModel.QueryStringParameters;
using ReportType = TormeTo.Enums.ReportType;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Copies one camera's placement fields into a view model and adds derived values. camID is
        /// passed in separately from s, so the ID comes from the caller. thisMonthString must be
        /// set before this is called, because it is part of the heatmap file name; Summary sets it
        /// right before mapping its camera list.
        /// </summary>
        private FFCameraViewModel AssignValues(FFCamera s, long camID)
        {
            FFCameraViewModel ce = new FFCameraViewModel();
            ce.ID = camID;
            ce.SiteFloorOrder = s.SiteFloorOrder;
            ce.SiteFloorPlanName = s.SiteFloorPlanName;
            ce.FloorX = s.FloorX;
            ce.FloorY = s.FloorY;
            ce.CameraName = s.CameraName;
            ce.ZoomPercentage = s.ZoomPercentage;
            ce.RotateValue = s.RotateValue;
            ce.CounterEditedX = s.CounterEditedX;
            ce.CounterEditedY = s.CounterEditedY;
            ce.EditingToolX = s.EditingToolX;
            ce.EditingToolY = s.EditingToolY;
            ce.ManualZoneID = s.ManualZoneID;
            ce.IsZoneRep = s.IsZoneRep;
            // Zone coordinates apply only to zone-representative cameras with a matching
            // ManualZoneID in CounterZoneList; otherwise both stay 0. The lookup runs twice per
            // coordinate, so the existence check and the read use the same first match.
            ce.ZoneX = s.IsZoneRep && CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID) != null ? CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID).X : 0;
            ce.ZoneY = s.IsZoneRep && CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID) != null ? CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID).Y : 0;            
            ce.CounterZoneName = "";
            ce.Serial = s.Serial;          
            // The flag is true only when a file exists whose path is the root plus
            // "CounterLiveView\", the serial, "_heatmap_", thisMonthString and ".jpg".
            ce.IsCounterLiveviewFileInServer = System.IO.File.Exists(Utility.Root() + "CounterLiveView\\" + s.Serial + "_heatmap_" +  thisMonthString + ".jpg");
            ce.ShowCounterLiveviewScreenshot = s.ShowHeatmapLiveViewScreenshot;
            return ce;
        }

        //Step 1 : Select Branch
        public ActionResult SelectBranch()
        {
            // Step 1 resets the sub-menu flag and the stored customer name, then gates the page on
            // the signed-in customer's Type. User.Identity.Name holds the numeric customer ID, so
            // a non-numeric name fails at the conversion.
            Session["NoSubMenu"] = 0;
            HttpContext.Session["CustomerName"] = null;
            long customerId = Convert.ToInt64(User.Identity.Name);
            Customer custDb = dbConnection.CustomerList.Find(customerId);
            int? cusType = custDb.Type;
            // Customers whose Type is anything other than 15 are sent to the analysis page.
            // Response.Redirect with a single argument ends the response.
            if (cusType != 15)
            {
                Response.Redirect("/Home/Analysis");
            }
            // Lists every branch that is not soft-deleted; it does not filter by customer.
            List<FFBranchViewModel> branchList = dbConnection.ffBranch.Where(f => !f.IsDeleted).Select(b => new FFBranchViewModel()
            {
                ID = b.ID,
                ImageLink = b.ImageLink,
                ImageLinkForReport = b.ImageLinkForReport,
                Name = b.BranchName
            }).ToList();
            return View(branchList);
        }    
       
        
        /// <summary>
        /// Turns a route id into the branchID query parameter of Summary, so both URL forms reach
        /// the same step.
        /// </summary>
        public ActionResult GoToBranch(long id)
        {       
            string link = "FensaTix/Summary";    
            return Redirect("/" + link + "?branchID=" + id);
        }
        //Step 2 : List All Cam
        public ActionResult Summary(long? id, long? branchID)
        {
            // Step 2 shows the selected branch's operating hours and a camera list. A route id
            // wins over the branchID query value. Branch name and ID are saved in Session only for
            // a non-null, non-zero branch, and later steps read them back from there.
            Session["NoSubMenu"] = 0;
            if (id != null)
            {
                branchID = id;
            }
            if (branchID != null && branchID != 0)
            {               

                HttpContext.Session["BranchName"] = dbConnection.ffBranch.Find(branchID).BranchName;
                HttpContext.Session["branchID"] = branchID;
            }
            // A missing branchID converts to 0, which matches no operating-hour rows, so the hour
            // list comes back empty.
            long selectedBranchId = Convert.ToInt64(branchID);
            
            List<FFBranchOperatingHourViewModel> ffBranchOperatingHourList = dbConnection.ffBranchOperatingHour.Where(f => f.BranchId == selectedBranchId).Select(d => new FFBranchOperatingHourViewModel
            {
                BranchId = d.BranchId,
                StartTime = d.StartTime,
                EndTime = d.EndTime,
                Day = d.Day,
                isDayOff = d.isDayOff
            }).ToList();
            foreach (FFBranchOperatingHourViewModel fte in ffBranchOperatingHourList)
            {
                // Rows with no end time fall back to the current time. This way the formatted end
                // string always has a value.
                DateTime endTime = DateTime.Now;
                if (fte.EndTime != null)
                {
                    endTime = (DateTime)fte.EndTime;
                }
                // Each time is joined to a fixed calendar date so both strings parse as full
                // date-times with the same day part. Only the time of day differs between them.
                var tmpDate = "2017-01-01 " + String.Format(Utility.TimeFormat(), fte.StartTime);
                var tmpDate2 = "2017-01-01 " + String.Format(Utility.TimeFormat(), endTime);
                fte.StartTimeString = tmpDate;
                fte.EndTimeString = tmpDate2;
            }
            // Hours are handed to the view sorted by Day; the count comes from the unsorted list,
            // which has the same length.
            ViewBag.FFBranchOperatingHour = ffBranchOperatingHourList.OrderBy(o=>o.Day).ToList();
            ViewBag.FFBranchOperatingHourCount = ffBranchOperatingHourList.Count;
            ViewBag.IsArcgisMapDisplayed = 0;
            // Reads the map flag from the branch stored in Session; if no branch is found, the
            // flag stays 0.
            long branchId = Convert.ToInt64(HttpContext.Session["branchId"]);
            var thisBranch = dbConnection.ffBranch.Find(branchId);
            if (thisBranch != null)
            {
                ViewBag.IsArcgisMapDisplayed = Convert.ToInt32(thisBranch.IsArcgisMapDisplayed);
            }
            int customerType = Convert.ToInt32(HttpContext.Session["Type"]);
            List<long> allBranchIds = Utility.GetAllBranchIds();
            if (!Utility.isDemoAccount())
            {
                if (customerType == 15)
                {
                    ViewBag.NeedCheckCamOnlineStatus = 1;
                }
            }
            ViewBag.NeedCheckCamOnlineStatus = 1;
            // The camera list covers all non-archived cameras in the branch IDs returned by
            // Utility.GetAllBranchIds, not only the selected branch.
            List<FFCamera> CamList = dbConnection.ffCamera.Where(f => allBranchIds.Contains(f.BranchId) && !f.IsArchived).ToList();

            HttpContext.Session["Logout"] = "3";

            // Sets the month label used in heatmap file names to the previous month, formatted
            // like "February-" plus the four-digit year. This must happen before AssignValues runs
            // on the next line.
            thisMonthString = DateTime.Now.AddMonths(-1).ToString("MMMM-yyyy");
            List<FFCameraViewModel> camListV = CamList.Select(s => AssignValues(s, s.ID)).OrderBy(s => s.ID).ToList();
            ViewBag.FensaTixCount = camListV.Count;            
            return View(camListV);
        }

        public ActionResult PreviewPopup(long id, int loginTimeout)
        {
            // Builds a small view model with only the camera's ID, name and live-view flag. The
            // caller's loginTimeout goes to the view through ViewBag.
            Session["NoSubMenu"] = 0;
            FFCamera dbCo = dbConnection.ffCamera.Find((long)id);

            FFCameraViewModel ce = new FFCameraViewModel();
            ce.ID = id;            
            ce.CameraName = dbCo.CameraName;
            ce.CanGoToLiveView = dbCo.CanGoToLiveView;
       
            ViewBag.loginTimeout = loginTimeout;
            return View(ce);
        }


        //Step 3 : 
        public ActionResult SelectTypeOfReport(long id, long? branchID)
        {
            // Step 3 records the chosen camera in Session and runs a chain of access checks before
            // listing available report types. CameraName is cleared so a later page reloads it for
            // the new camera. BranchId and BranchCountryId are stored from the camera's branch.
            long loggedinCustId = Convert.ToInt64(User.Identity.Name);
            Customer tmpCust = dbConnection.CustomerList.Find(loggedinCustId);
            int isEmbed = Convert.ToInt32(tmpCust.IsEmbed);

            //id (camera id) alway set camera
            HttpContext.Session["CameraName"] = null; //remove so it will assign in data page
            HttpContext.Session["CameraId"] = id; // replace
            long customerId = Convert.ToInt64(User.Identity.Name);
            Customer custDb = dbConnection.CustomerList.Find(customerId);
            FFCamera cameraDB = dbConnection.ffCamera.Find(id);
            FFBranch branchtDB = dbConnection.ffBranch.Find(cameraDB.BranchId);
            CompanyGroup companyGroupDB = dbConnection.CompanyGroupList.Find(branchtDB.ISVGroupId);
            // Assignment rows linking this customer to this camera. Their BranchID values are
            // narrowed to branches in the camera branch's company group to decide access.
            List<Customer_Camera> custCamera = dbConnection.Customer_CameraList.Where(f => f.CustomerID == customerId && f.CameraID == id).ToList();
            HttpContext.Session["BranchId"] = cameraDB.BranchId.ToString();
            HttpContext.Session["BranchCountryId"] = Convert.ToInt32(branchtDB.ISVCountryId);
            // Each failed check writes a short message and calls Response.End, which stops the
            // request before the view is built.
            if (custDb == null)
            {
                Response.Write("No Customer Assigned");
                Response.End();
            }
            else
            {
                int isvCountryId = Convert.ToInt32(branchtDB.ISVCountryId);
                Country zalteroCountryDB = dbConnection.Country.Find((long)isvCountryId);
                List<long> branchIds = custCamera.Select(f => f.BranchID).ToList();
                List<FFBranch> branches = dbConnection.ffBranch.Where(f => branchIds.Contains(f.ID) && f.ISVGroupId == companyGroupDB.ID).ToList();
                // Demo accounts skip the whole chain. Every other account must pass each level in
                // order: an assigned branch in the group, a brand match, then either a provider
                // check or a serial-prefix check, and finally a report permission.
                if (!Utility.isDemoAccount())
                {
                    //Permission 1
                    if (branches.Count == 0)
                    {
                        Response.Write("" + cameraDB.Camera_Brand + " Camera No Access1 ");
                        Response.End();
                    }
                    else
                    {
                        //Permission 3
                        if (cameraDB.Camera_Brand.ToLower() != companyGroupDB.Name.ToLower())
                        {
                            Response.Write("" + cameraDB.Camera_Brand + " Camera No Access Brand ");
                            Response.End();
                        }
                        else
                        {
                            bool checkPermission = false;
                            //Permission 3a
                            if (companyGroupDB.Name.ToUpper() == "DORLARIO" && zalteroCountryDB.CountryName.ToUpper() == "AUSTRALIA")
                            {
                                if (cameraDB.CameraProvider.ToLower() != "dorlario")
                                {
                                    Response.Write("" + cameraDB.Camera_Brand + " Camera No Access3");
                                    Response.End();
                                }
                            }
                            //END of Permission 3a
                            else
                            {
                                // For every other group, the camera serial must begin with the
                                // group's CamSerialPrefix.
                                if (cameraDB.Serial.StartsWith(companyGroupDB.CamSerialPrefix))
                                {
                                    checkPermission = true;
                                }

                                if (checkPermission == false)
                                {
                                    Response.Write("" + cameraDB.Camera_Brand + " Camera No Access 5");
                                    Response.End();
                                }
                                //Permission 4.
                                else
                                {
                                    // Only non-superusers whose session Type is 1 are checked
                                    // further. They need the "reports" permission on at least one
                                    // of the assigned branches; the loop stops at the first branch
                                    // that grants it.
                                    if ((!Utility.isSuperUser()) && Convert.ToInt32(Session["Type"]) == 1)
                                    {
                                        var gotPermissionToAnalysis = 0;
                                        foreach (var thisBranch in branches)
                                        {
                                            if (Utility.getPermission(thisBranch.ID, "reports"))
                                            {
                                                gotPermissionToAnalysis = 1;
                                                break;
                                            }
                                        }
                                        if (gotPermissionToAnalysis == 0)
                                        {
                                            Response.Write("No Permission Access 03");
                                            Response.End();
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
            ViewBag.Permission = 0;
            // Counts reports of each type across all branches for the view. For transactions,
            // HasTransaction is 1 only when the first transaction report's branch is this camera's
            // branch and that branch has transaction data.
            List<FFReport> transactionReports = dbConnection.ffReport.Where(f => f.ReportType == (int)ReportType.EposTransaction).ToList();
            ViewBag.EposTransaction = transactionReports.Count();
            if (transactionReports.Count() > 0)
            {
                var branchIdOfTransaction = transactionReports.FirstOrDefault().BranchId;
                var branchIdsOfTransaction = dbConnection.ffEPosTransactionData.Where(f => f.BranchId == branchIdOfTransaction && f.BranchId == branchtDB.ID).Select(f => f.BranchId).ToList();
                ViewBag.EposTransactionBranchId = branchIdOfTransaction;
                // Convert.ToBoolean on an int is true for any non-zero count, so a count of 5
                // becomes true and then 1, and 0 becomes 0.
                ViewBag.HasTransaction = Convert.ToInt32(Convert.ToBoolean(branchIdsOfTransaction.Count));
            }
            List<FFReport> queueReports = dbConnection.ffReport.Where(f => f.ReportType == (int)ReportType.QueueMetrics).ToList();
            ViewBag.Queue = queueReports.Count();
            List<FFReport> cartReports = dbConnection.ffReport.Where(f => f.ReportType == (int)ReportType.Cart).ToList();
            ViewBag.Cart = cartReports.Count();
            ViewBag.IsEmbed = isEmbed;
            return View(cameraDB);
        }

        //Step 4 Display Report
        public ActionResult ExportReport(ExportReportParameters s) 
        {
            // Step 4 sets the download permission from the customer record, then builds the
            // preview list of report links. The branch comes from the first camera ID; with no
            // cameras it stays 0 and matches no report rows.
            long loggedinCustId = Convert.ToInt64(User.Identity.Name);
            Customer tmpCust = dbConnection.CustomerList.Find(loggedinCustId);           
            s.PermissionToDL = Convert.ToInt32(tmpCust.DownloadReport);

            #region Preview            

            long tmpBranchId = 0;
            if (s.CameraIds.Length >0)
            {
                long firstCounterId = (long)s.CameraIds[0];
                FFCamera tmpCam = dbConnection.ffCamera.Find(firstCounterId);
                tmpBranchId = tmpCam.BranchId;
            }

            string allCameraIds = "";
            // Rows are loaded first and then sorted by Name in memory. The two lists after it
            // follow the same pattern.
            List<CompanyLevelReport> clrList = dbConnection.CompanyLevelReportList.Where(d => d.BranchId == tmpBranchId).ToList().OrderBy(d => d.Name).ToList();
            List<ImpactWeatherReport> iwrList = dbConnection.ImpactWeatherReportList.Where(d => d.BranchId == tmpBranchId).ToList().OrderBy(d => d.Name).ToList();
            List<ImpactOtherReport> iorList = dbConnection.ImpactOtherReportList.Where(d => d.BranchId == tmpBranchId).ToList().OrderBy(d => d.Name).ToList();
            
            // Performance and weather each add at most one link, while every other-impact report
            // adds its own link with its ID in the query string. CameraIds is an empty string on
            // every entry.
            List<ReportListVM> newReports = new List<ReportListVM>();                 //header control

            if (clrList.Count > 0)
            {
                newReports.Add(new ReportListVM()
                {      
                    ReportID = (long)ReportType.Performance,     
                    Name = "Performance Dashboard",
                    CameraIds = allCameraIds,
                    Link = "/Report/PerformanceDashboard",
                    Desc = "",
                    ReportType = (int)ReportType.Performance
                   
                });
            }

            if (iwrList.Count > 0)
            {
                newReports.Add(new ReportListVM()
                {
                    ReportID = (long)ReportType.ImpactWeather,
                    Name = "Impact Of Weather Report",
                    CameraIds = allCameraIds,
                    Link = "/Report/ImpactOfWeather",
                    Desc = "",
                    ReportType = (int)ReportType.ImpactWeather
                });
            }
            if (iorList.Count > 0)
            {
                foreach (ImpactOtherReport iorObj in iorList)
                {
                    newReports.Add(new ReportListVM()
                    {
                        ReportID = (long)ReportType.ImpactOthers,
                        Name = "" + iorObj.Name,
                        CameraIds = allCameraIds,
                        Link = "/Report/ImpactFactors?OtherReportId=" + (long)iorObj.ID,
                        Desc = "",
                        ReportType = (int)ReportType.ImpactOthers
                    });
                }
            }         

            // When no branch-level report applies, the request ends with a message and no view is
            // rendered.
            if (newReports.Count == 0)
            {
                Response.Write("No Preview for this screen");
                Response.End();
            }
            else
            {
                //header control
                tmpCust = dbConnection.CustomerList.Find(loggedinCustId);                
                ViewBag.PreviewHtmlList = newReports;
                var Name = tmpCust.BrowseName.Trim();
                DateTime LastLogin = Convert.ToDateTime(tmpCust.LastLogin).Date;
                ViewBag.CustomerName = Name;
                // The countdown is the number of whole days from today to the last-login date. It
                // is negative for a past login, so a login three days ago gives -3.
                ViewBag.LoginTimeoutCountdown = (int)(LastLogin - DateTime.Now.Date).TotalDays;
                ViewBag.SetMinutes = tmpCust.LoginTokenExpireInMinute;
            }
            #endregion

            return View(s);
        }


        #region YearToYear Footfall Report
        /// <summary>
        /// Both dates are required, and a branch list takes priority over a camera list. The
        /// scenario is "1" when branch IDs are present (even if camera IDs are too), "2" when only
        /// camera IDs are present, and the request ends otherwise.
        /// </summary>
        [HttpGet]
        public ActionResult Compare(List<long> branchIds, List<long> cameraIds, DateTime? startDate, DateTime? endDate, string startDateName, string endDateName, string CompareType, string showRawData)
        {
            string scenario = "";
            if (branchIds != null)
            {
                scenario = "1";
            } else if (cameraIds != null)
            {
                scenario = "2";
            }    
            else
            {
                Response.Write("Either CameraId or BranchId");
                Response.End();
            }
            
            if (startDate == null || endDate == null)
            {
                Response.Write("Start date or end date cannot be empty.");
                Response.End();
            }
            QueryStringParameters tmpParam = new QueryStringParameters();
            tmpParam.IsUsingQueryString = 1;
            tmpParam.startDate = (DateTime)startDate;
            tmpParam.endDate = (DateTime)endDate;
            tmpParam.startDateName = (string)startDateName;
            tmpParam.endDateName = (string)endDateName;            
            tmpParam.CompareType = (string)CompareType;
            // Convert.ToInt32 turns a missing showRawData into 0, while a non-numeric string
            // throws a FormatException.
            tmpParam.ShowRawData = Convert.ToInt32(showRawData);
            tmpParam.scenario = scenario;
            tmpParam.branchIds = branchIds;
            tmpParam.cameraIds = cameraIds;            
            return View(tmpParam);
        }
        #endregion

        #region Conversion Metric
        /// <summary>
        /// Packs the same query values as Compare, but with an empty scenario and no
        /// branch-or-camera check. It renders the ConversionMetric view by name.
        /// </summary>
        [HttpGet]
        public ActionResult ConversionMetric(List<long> branchIds, List<long> cameraIds, DateTime? startDate, DateTime? endDate, string startDateName, string endDateName, string CompareType, string showRawData)
        {
            if (startDate == null || endDate == null)
            {
                Response.Write("Start date or end date cannot be empty.");
                Response.End();
            }
            QueryStringParameters tmpParam = new QueryStringParameters();
            tmpParam.IsUsingQueryString = 1;
            tmpParam.startDate = (DateTime)startDate;
            tmpParam.endDate = (DateTime)endDate;
            tmpParam.startDateName = (string)startDateName;
            tmpParam.endDateName = (string)endDateName;
            tmpParam.CompareType = (string)CompareType;
            tmpParam.ShowRawData = Convert.ToInt32(showRawData);
            tmpParam.branchIds = branchIds;
            tmpParam.cameraIds = cameraIds;
            tmpParam.scenario = "";
            return View("ConversionMetric", tmpParam);
        }
        #endregion
        #region Year to Year Inventory Report
        /// <summary>
        /// Dates arrive as strings and are parsed with DateTime.Parse under the current culture, so
        /// unparsable input throws. The scenario defaults to empty and is passed through unchanged.
        /// </summary>
        [HttpGet]
        public ActionResult Inventory(List<long> branchIds, List<long> cameraIds, string startDate, string endDate, string startDateName, string endDateName, string branchSessionId, string CompareType, string showRawData, string scenario = "")
        {
            if (startDate == null || endDate == null)
            {
                Response.Write("Start date or end date cannot be empty.");
                Response.End();
            }
            QueryStringParameters tmpParam = new QueryStringParameters();
            tmpParam.IsUsingQueryString = 1;
            tmpParam.startDate = DateTime.Parse(startDate);
            tmpParam.endDate = DateTime.Parse(endDate);
            tmpParam.startDateName = (string)startDateName;
            tmpParam.endDateName = (string)endDateName;
            tmpParam.CompareType = (string)CompareType;
            tmpParam.ShowRawData = Convert.ToInt32(showRawData);
            tmpParam.scenario = (string)scenario;
            tmpParam.branchIds = branchIds;
            tmpParam.cameraIds = cameraIds;
            return View(tmpParam);
        }

        /// <summary>
        /// Packs the parameters exactly as Inventory does and renders the view matching this
        /// action's name.
        /// </summary>
        [HttpGet]
        public ActionResult InventoryNew(List<long> branchIds, List<long> cameraIds, string startDate, string endDate, string startDateName, string endDateName, string branchSessionId, string CompareType, string showRawData, string scenario = "")
        {
            if (startDate == null || endDate == null)
            {
                Response.Write("Start date or end date cannot be empty.");
                Response.End();
            }
            QueryStringParameters tmpParam = new QueryStringParameters();
            tmpParam.IsUsingQueryString = 1;
            tmpParam.startDate = DateTime.Parse(startDate);
            tmpParam.endDate = DateTime.Parse(endDate);
            tmpParam.startDateName = (string)startDateName;
            tmpParam.endDateName = (string)endDateName;
            tmpParam.CompareType = (string)CompareType;
            tmpParam.ShowRawData = Convert.ToInt32(showRawData);
            tmpParam.scenario = (string)scenario;
            tmpParam.branchIds = branchIds;
            tmpParam.cameraIds = cameraIds;
            return View(tmpParam);
        }
        #endregion

        /// <summary>
        /// Validation failures come back as a bare JSON string, while success returns an object
        /// with success, data and message. Callers must handle both shapes.
        /// </summary>
        [HttpGet]
        public JsonResult GetGraphData(List<long> branchIds, List<long> cameraIds, DateTime? startDate, DateTime? endDate)
        {
            var customerRole = Session["Type"] as int?;
            if (customerRole != null || true)
            {
                if (branchIds == null && cameraIds == null)
                {
                    return Json("Invalid search", JsonRequestBehavior.AllowGet);
                }
               
                if (startDate == null)
                {
                    return Json("Invalid start date", JsonRequestBehavior.AllowGet);
                }

                if (endDate == null)
                {
                    return Json("Invalid end date", JsonRequestBehavior.AllowGet);
                }

                // Every requested branch, and the branch of every requested camera, must be among
                // the branches AccessibleBranches returns. If any is missing, the request fails
                // with HTTP 403.
                var accessibleBranchIds = AccessibleBranches().Select(b => b.ID).ToList();
                if ((branchIds != null && branchIds.Any(b => !accessibleBranchIds.Contains(b)))
                    || (cameraIds != null && ffCameraService.GetCameras(c => cameraIds.Contains(c.ID)).Any(c => !accessibleBranchIds.Contains(c.BranchId))))
                {
                    throw new HttpException(403, "Branch not accessible.");
                }

                // Each series gets the full requested range but applies its own window: at most
                // six months, three months back by week, and at most 28 days back by day.
                var monthlyData = GetMonthlyReport((DateTime)startDate, (DateTime)endDate, branchIds, cameraIds);
                var weeklyData = GetWeeklyReport((DateTime)startDate, (DateTime)endDate, branchIds, cameraIds);
                var dailyData = GetDailyReport((DateTime)startDate, (DateTime)endDate, branchIds, cameraIds);
                var hourlyData = GetHourlyReport((DateTime)startDate, (DateTime)endDate, branchIds, cameraIds);

                var graphData = new GraphDataViewModel()
                {
                    MonthlyData = monthlyData,
                    WeeklyData = weeklyData,
                    DailyData = dailyData,
                    HourlyData = hourlyData
                };

                return Json(new { success = true,  data = graphData, message = "" }, JsonRequestBehavior.AllowGet);
            }

            return Json(new { success = false, message = "No valid role" }, JsonRequestBehavior.AllowGet);
        }

        #region Generate KPI

        #region Monthly Data
        /// <summary>
        /// Builds one total per month-long window, keeping at most the last six months. With more
        /// than six months, the start moves to six months before the end date.
        /// </summary>
        private List<MonthlyData> GetMonthlyReport(DateTime startDate, DateTime endDate, List<long> branchIds, List<long> cameraIds)
        {
            var newStart = startDate;
            var newEnd = endDate;
            var totalMonths = GetMonthsBetweenDates(newStart, newEnd);

            if (totalMonths > 6)
            {
                newStart = endDate.AddMonths(-6);
                totalMonths = 6;
            }

            var monthlyData = new List<MonthlyData>();

            // Windows start on newStart's day of month, not the first of the month. A start on the
            // 15th gives a window from the 15th at midnight to one second before the 15th of the
            // next month, labelled with the starting month's short name.
            for (var i = 0.0; i < totalMonths; i++)
            {
                var dbFrom = newStart.Date;
                var dbTo = newStart.AddMonths(1).Date.AddSeconds(-1);

                var month = dbFrom.ToString("MMM");

                // A non-empty camera list takes priority over branch IDs, and the same rule
                // applies in the weekly and daily builders.
                if (cameraIds != null && cameraIds.Count > 0)
                {
                    monthlyData.Add(new MonthlyData()
                    {
                        Month = month,
                        Data = GetTotalPerformanceByCameraIds(cameraIds, dbFrom, dbTo)
                    });
                }
                else
                {
                    monthlyData.Add(new MonthlyData()
                    {
                        Month = month,
                        Data = GetTotalPerformanceByBranchIds(branchIds, dbFrom, dbTo)
                    });
                }


                newStart = newStart.AddMonths(1);
            }

            return monthlyData;
        }
        #endregion

        #region Weekly Data
        /// <summary>
        /// Starts three months before the end date and adds one total per seven-day step. A final
        /// entry covers only the end date itself.
        /// </summary>
        private List<WeeklyData> GetWeeklyReport(DateTime startDate, DateTime endDate, List<long> branchIds, List<long> cameraIds)
        {
            var newStart = endDate.AddMonths(-3);
            var newEnd = endDate;
            var weeklyData = new List<WeeklyData>();
            var weeklyDataTemp = new List<WeeklyData>();
            var totalWeeks = GetWeeksBetweenDates(newStart, newEnd);

            for (int i = 0; i < totalWeeks.Count; i++)
            {
                // Steps whose week-of-year is 1 add no entry. Because continue comes before the
                // advance at the loop's end, newStart is not moved forward on those steps.
                if (totalWeeks[i] == 1)
                    continue;

                // Week is the step index plus one, so skipped steps leave gaps in the numbering.
                var week = i+1;

                if (cameraIds != null && cameraIds.Count > 0)
                {
                    weeklyDataTemp.Add(new WeeklyData()
                    {
                        Week = week,
                        Date= newStart,
                        Data = GetTotalPerformanceByCameraIds(cameraIds, newStart.Date, newStart.AddDays(7).Date)
                    });
                }
                else
                {
                    weeklyDataTemp.Add(new WeeklyData()
                    {
                        Week = week,
                        Date = newStart,
                        Data = GetTotalPerformanceByBranchIds(branchIds, newStart.Date, newStart.AddDays(7).Date)
                    });
                }

                newStart = newStart.AddDays(7).Date;
            }

            //last day
            var weekLast = weeklyDataTemp.Count + 1;

            if (cameraIds != null && cameraIds.Count > 0)
            {
                weeklyDataTemp.Add(new WeeklyData()
                {
                    Week = weekLast,
                    Date = endDate,
                    Data = GetTotalPerformanceByCameraIds(cameraIds, endDate.Date, endDate.AddDays(1).Date.AddSeconds(-1))
                });
            }
            else
            {
                weeklyDataTemp.Add(new WeeklyData()
                {
                    Week = weekLast,
                    Date = endDate,
                    Data = GetTotalPerformanceByBranchIds(branchIds, endDate.Date, endDate.AddDays(1).Date.AddSeconds(-1))
                });
            }

            // Only entries whose start date falls in the end date's year are kept. With an end
            // date in February, the November and December entries from the three-month window are
            // dropped.
            weeklyData = weeklyDataTemp.Where(x => x.Date.Year == endDate.Year).ToList();

            return weeklyData;
        }
        #endregion

        #region Daily Data
        /// <summary>
        /// Builds one total per calendar day. With more than 28 days, it starts 28 days before the
        /// end date, giving 29 days including both ends.
        /// </summary>
        private List<DailyData> GetDailyReport(DateTime startDate, DateTime endDate, List<long> branchIds, List<long> cameraIds)
        {
            var newStart = startDate;
            var newEnd = endDate;
            var totalDays = GetDaysBetweenDates(newStart, newEnd);

            if (totalDays > 28)
            {
                newStart = endDate.AddDays(-28);
                totalDays = 28;
            }

            var dailyData = new List<DailyData>();
            // The loop uses <=, so both end days are included. A first-to-third range gives a day
            // count of 2 and entries for the 1st, 2nd and 3rd.
            for (var i = 0.0; i <= totalDays; i++)
            {
                var dbFrom = newStart.Date;
                var dbTo = newStart.AddDays(1).Date.AddSeconds(-1);

                var date = dbFrom.ToString("dd MMM");

                if (cameraIds != null && cameraIds.Count > 0)
                {
                    dailyData.Add(new DailyData()
                    {
                        Date = date,
                        Data = GetTotalPerformanceByCameraIds(cameraIds, dbFrom, dbTo)
                    });
                }
                else
                {
                    dailyData.Add(new DailyData()
                    {
                        Date = date,
                        Data = GetTotalPerformanceByBranchIds(branchIds, dbFrom, dbTo)
                    });
                }


                newStart = newStart.AddDays(1);
            }

            // tmpEnd is the end date's last second. When startDate is not later than that, the
            // middle condition holds and every built entry is kept.
            var tmpEnd = endDate.AddDays(1).Date.AddSeconds(-1);
            return dailyData.Where(x => x.Date == startDate.ToString("dd MMM") || (startDate <= tmpEnd) || x.Date == endDate.ToString("dd MMM")).ToList();
        }
        #endregion

        #region Hourly Data

        /// <summary>
        /// Returns a new empty list; the range and ID arguments are not read.
        /// </summary>
        private List<HourlyData> GetHourlyReport(DateTime startDate, DateTime endDate, List<long> branchIds, List<long> cameraIds)
        {            
            var dailyData = new List<HourlyData>();

            return dailyData;
        }
        #endregion

        #region Background Method
        /// <summary>
        /// Counts calendar months, including both end months. From November to February of the next
        /// year: 1*12 + 2 - 11 = 3, then 1 is added for 4; within one year from January to March: 2
        /// + 1 = 3.
        /// </summary>
        private int GetMonthsBetweenDates(DateTime startDate, DateTime endDate)
        {
            var totalMonths = (endDate.Year - startDate.Year) * 12 + endDate.Month - startDate.Month;

            if (endDate.Year - startDate.Year >= 0)
            {
                totalMonths += 1;
            }

            return totalMonths;
        }

        /// <summary>
        /// Records the week-of-year every 7 days from the start until it passes the end. Weeks are
        /// numbered so that week 1 is the first week with four or more days, starting on Monday.
        /// From the 5th to the 20th of a month, it samples the 5th, 12th and 19th, giving three
        /// entries.
        /// </summary>
        private List<int> GetWeeksBetweenDates(DateTime startDate, DateTime endDate)
        {
            List<int> totalWeeks = new List<int>();
            for (var i = 0; startDate <= endDate; i++)
            {
                int weekOfYear = CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(startDate, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                totalWeeks.Add(weekOfYear); 
                startDate = startDate.AddDays(7.0).Date;
            }
            return totalWeeks;
        }

        /// <summary>
        /// Uses only the date parts, so times of day do not affect the count. The same date twice
        /// gives 0, and a start after the end gives a negative value.
        /// </summary>
        private double GetDaysBetweenDates(DateTime startDate, DateTime endDate)
        {
            TimeSpan t = endDate.Date - startDate.Date;

            return t.TotalDays;
        }

        /// <summary>
        /// Sums hourly ValueIn for cameras in the given branches over an inclusive time range.
        /// Casting to double? makes an empty match give null, which becomes 0.
        /// </summary>
        private double GetTotalPerformanceByBranchIds(List<long> branchIds, DateTime fromDate, DateTime toDate)
        {
            return dbConnection.ffCameraHourlyValue.Where(f => f.ValueDateTime >= fromDate && f.ValueDateTime <= toDate && branchIds.Contains(f.Camera.BranchId)).Sum(x => (double?)x.ValueIn) ?? 0;
        }

        /// <summary>
        /// Works the same as the branch version, but matches on camera ID directly instead of the
        /// camera's branch.
        /// </summary>
        private double GetTotalPerformanceByCameraIds(List<long> cameraIds, DateTime fromDate, DateTime toDate)
        {
            return dbConnection.ffCameraHourlyValue.Where(f => f.ValueDateTime >= fromDate && f.ValueDateTime <= toDate && cameraIds.Contains(f.CameraId)).Sum(x => (double?)x.ValueIn) ?? 0;
        }
        #endregion

        #endregion


    }

}
