/*
 * Serves report pages and JSON endpoints for area counts, queue timings, washroom and smart-bin
 * status, floor-plan layouts, area settings, custom reports and PDF export. Before any action
 * runs, OnActionExecuting makes sure page access is loaded into session, redirects users who lack
 * access to a page they can reach, and writes a culture cookie. View actions fill ViewBag from the
 * composite and company services, scoped by the role and company code that MyHelper supplies for
 * the current request. JSON actions use one of two shapes: an anonymous object with a success flag
 * and error text, or an APIRequestResponse whose statusCode is set to 500 when the work throws.
 * All services arrive through the constructor and are shared by every action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Models;
using Pages = TormeTo.Models.Pages;
using Newtonsoft.Json;
using TormeTo.ViewModel;
using TormeTo.Helper;
using System.IO;
using System.Data;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Services.DataService;
using TormeTo.Services.AggregatedDataService;
using TormeTo.Databases;
using System.Text;
using Newtonsoft.Json.Linq;
using Microsoft.Ajax.Utilities;
using System.Web.Configuration;
using System.Threading.Tasks;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using System.Configuration;
using System.Web.Routing;
using System.Data.Entity;
using TormeTo.Enums;
using System.Globalization;
using System.Data.Entity.SqlServer;
using System.Web.UI;
using Ionic.Zip;
using TormeTo.Services.SpecificService;
using System.Transactions;
using LinqKit;

namespace TormeTo.Controllers
{
	/// <summary>
	/// Each action reads the current user, role and company from MyHelper, so results depend on who
	/// is signed in, not only on the action's parameters.
	/// </summary>
	public class ReportController : Controller
	{
		private readonly IFFBranchService branchService;
		private readonly IFFBranchSummaryHourlyReportService branchHourlyService;
		private readonly IFFCameraService cameraService;
		private readonly IFFCompositeService compositeService;
		private readonly IUserService userService;
		private readonly IServerIdentificationService serverIdentificationService;
		private readonly IAccountService accountService;
        private readonly IZoneService zoneService;
        private readonly IAreaService areaService;
        private readonly IFFCameraHourlyValueService hourlyValueService;
        private readonly ICameraLineSettingService cameraLineSettingService;
        private readonly IAreaConfigurationService areaConfigService;
        private readonly IAreaProfileService areaProfileService;
        private readonly ICompanyService companyService;
        /// <summary>
        /// Has the same interface type as branchService, but is a separate field set from its own
        /// constructor parameter; the custom-report and experience-centre actions use this one.
        /// </summary>
        private readonly IFFBranchService ffBranchService;
        private readonly IQueueAggregatedDataService queueAggregatedDataService;
        private readonly IWashroomManagementDataService washroomManagementDataService;
        private readonly ISmartBinDataService smartBinDataService;
        private readonly IFFCameraZoneService ffCameraZoneService;
        private readonly IFFBranchFloorService ffBranchFloorService;
        private readonly ICustomReportService customReportService;
        private readonly ICounterHealthCheckService counterHealthCheckService;
        private readonly IPageControlService pageControlService;
        private readonly IMagicMirrorCompanyLinkService magicMirrorCompanyLinkService;
        private readonly IUserCPIService userCPIService;

        /// <summary>
        /// Read from appSettings once per controller instance, and null when the key is missing.
        /// </summary>
        private string TormeToURLPDF = ConfigurationManager.AppSettings["TormeToURLPDF"];

        /// <summary>
        /// Only stores the injected services; it does no lookups, so a missing registration shows
        /// up when the controller is built rather than partway through an action.
        /// </summary>
        public ReportController(IFFBranchService branchService, IFFBranchSummaryHourlyReportService branchHourlyService, IFFCameraService cameraService, 
            IFFCompositeService compositeService, IZoneService zoneService, IAreaService areaService, IFFCameraHourlyValueService hourlyValueService,
            ICameraLineSettingService cameraLineSettingService, IAreaConfigurationService areaConfigService, IAreaProfileService areaProfileService,
            ICompanyService companyService, IUserCPIService userCPIService,
            IFFBranchService ffBranchService, IQueueAggregatedDataService queueAggregatedDataService, IWashroomManagementDataService washroomManagementDataService,
            ISmartBinDataService smartBinDataService, IFFCameraZoneService ffCameraZoneService, IFFBranchFloorService ffBranchFloorService, ICounterHealthCheckService counterHealthCheckService,
            IPageControlService pageControlService, ICustomReportService customReportService, IServerIdentificationService serverIdentificationService,
            IUserService userService, IAccountService accountService, IMagicMirrorCompanyLinkService magicMirrorCompanyLinkService)
		{
            this.branchService = branchService;
            this.branchHourlyService = branchHourlyService;
            this.cameraService = cameraService;
            this.compositeService = compositeService;
            this.zoneService = zoneService;
            this.areaService = areaService;
            this.cameraLineSettingService = cameraLineSettingService;
            this.hourlyValueService = hourlyValueService;
            this.areaConfigService = areaConfigService;
            this.areaProfileService = areaProfileService;
            this.companyService = companyService;
			this.userCPIService = userCPIService;
            this.ffBranchService = ffBranchService;
            this.queueAggregatedDataService = queueAggregatedDataService;
            this.washroomManagementDataService = washroomManagementDataService;
            this.smartBinDataService = smartBinDataService;
            this.counterHealthCheckService = counterHealthCheckService;
            this.ffCameraZoneService = ffCameraZoneService;
            this.ffBranchFloorService = ffBranchFloorService;
            this.customReportService = customReportService;
            this.pageControlService = pageControlService;
            this.serverIdentificationService = serverIdentificationService;
            this.userService = userService;
            this.accountService = accountService;
            this.magicMirrorCompanyLinkService = magicMirrorCompanyLinkService;
        }

        /// <summary>
        /// Runs before every action on this controller. It fills page access if the session lacks
        /// it, checks the current page against that access, and redirects when access is denied.
        /// After access passes, it sets a culture cookie for logged-in users on non-AJAX requests.
        /// base.OnActionExecuting is reached only when none of these steps throws.
        /// </summary>
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // The session value is read before the session ID is regenerated, and later only
            // decides whether page access has to be loaded again.
            object PageAccess = System.Web.HttpContext.Current.Session["PageAccess"];

            Utility.regenerateSID();

            bool accessVerified = false;

            try
            {
                // Both null and an empty string count as "not loaded", so the user is fetched and
                // GetAndSetPageAccess fills the session before the access check below runs.
                if (PageAccess == null || PageAccess.ToString() == "") //get session if there is none in Parentcontroller
                {
                    User user = userService.GetUser(MyHelper.UserName);
                    pageControlService.GetAndSetPageAccess(user);
                }

                // The page list comes from the PageAccess JSON of the first server identification
                // record. The redirect happens only when all three conditions hold: access is
                // denied, the query string has no "allowall" value, and the role is not
                // superadmin. A superadmin, or any request carrying a non-empty allowall
                // parameter, goes through even when authenticate.authentication is false.
                pageAuthentication authenticate = Utility.PageAccesible(JsonConvert.DeserializeObject<List<Pages>>(serverIdentificationService.GetAllServerIdentifications().FirstOrDefault().PageAccess));

                //first is indicator if current login user can access the page or not
                //second is the accessible page of the login user
                if (!authenticate.authentication && string.IsNullOrEmpty(Request.QueryString["allowall"]) && MyHelper.Role != "superadmin") Response.Redirect(authenticate.accessiblePage);

                // From here on, an exception no longer turns the request into 401, because the
                // catch block checks this flag.
                accessVerified = true;

                if (!string.IsNullOrEmpty(MyHelper.UserName))
                {
                    // AJAX calls skip the cookie write, so the user lookup happens only on full
                    // page requests.
                    if (!Request.IsAjaxRequest())
                    {
                        User user = accountService.GetUser(MyHelper.UserName);
                        string culture = user.Language; 

                        // The cookie holds the user's stored Language value, which later requests
                        // can use to pick a culture.
                        HttpCookie httpCookie = new HttpCookie("_culture", culture);
                        filterContext.HttpContext.Response.Cookies.Add(httpCookie);
                    }
                }

                // This line is skipped if anything above throws, so the base filter logic does not
                // run for requests that end in the catch block.
                base.OnActionExecuting(filterContext);
            }
            catch (Exception ex)
            {
                // A failure before access was verified becomes 401, unless the action or its
                // controller is marked AllowAnonymous. A failure after verification, such as in
                // the cookie step, is swallowed and the action still runs.
                if (!accessVerified &&
                    !filterContext.ActionDescriptor.IsDefined(typeof(AllowAnonymousAttribute), true) &&
                    !filterContext.ActionDescriptor.ControllerDescriptor.IsDefined(typeof(AllowAnonymousAttribute), true))
                {
                    filterContext.Result = new HttpUnauthorizedResult();
                }
            }
        }

        #region "Area Report"
        /// <summary>
        /// Lists the current company's branches that are not deleted, as a flat view model for the
        /// branch picker on the area daily page.
        /// </summary>
        public ActionResult AreaDailyReport()
        {
            // The filter compares against MyHelper.CompanyCode, so users only ever see their own
            // company's branches here.
            List<FFBranchViewModel> branchList = branchService.GetBranches(w => w.Company.CompanyCode == MyHelper.CompanyCode && w.IsDeleted == false)
                .Select(s => new FFBranchViewModel
                {
                    BranchCode = s.BranchCode,
                    BranchName = s.BranchName,
                    ID = s.ID,
                    CompanyCode = s.Company.CompanyCode
                }).ToList();

            ViewBag.branchList = branchList;
            return View();
        }

        /// <summary>
        /// Returns every area of the given branch by id and name. Unlike GetAreaSettings, this
        /// query does not filter out deleted areas.
        /// </summary>
        [HttpGet]
        public JsonResult GetAreaList(long branch)
        {
            bool isSuccess = false;
            string errorMessage = "";
            List<AreaViewModel> areaList = new List<AreaViewModel>();
            try
            {
                areaList = areaService.GetMany(g => g.BranchId == branch).Select(s => new AreaViewModel
                {
                    Name = s.Name,
                    Id = s.Id
                }).ToList();
                isSuccess = true;
            }
            catch (Exception ex)
            {
                // On failure the client receives the stack trace as errorMessage, with isSuccess
                // false and an empty areaList.
                errorMessage = ex.StackTrace;
            }

            var data = new
            {
                areaList,
                isSuccess,
                errorMessage
            };

            var jsonData = new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return jsonData;
        }

        /// <summary>
        /// Builds a one-branch area report for the chosen day. It returns hourly rows for that day,
        /// a list of distinct hours, per-day totals for the comparison days, and the five busiest
        /// and five quietest areas.
        /// </summary>
        [HttpGet]
        public JsonResult GetAreaDailyCounting(string dateString, long branch)
        {
            // The date must be exactly dd/MM/yyyy. Parsing happens before the try block, so a
            // badly formed string raises an exception instead of coming back in ErrorMessage.
            DateTime selectedDate = DateTime.ParseExact(dateString, "dd/MM/yyyy", null);
            DateTime tomorrow = selectedDate.AddDays(1);
            DateTime yesterday = selectedDate.AddDays(-1);
            // For a selected day D, the three windows are D, D-1 and D-6, each running from
            // midnight up to, but not including, the next midnight.
            DateTime lastWeekToday = selectedDate.AddDays(-6);
            DateTime lastWeekTmr = lastWeekToday.AddDays(1);

            TaskAreaViewModel model = new TaskAreaViewModel()
            {
                AreaConfigHourlyList = new List<AreaConfigurationHourlyReportViewModel>()
            };

            List<AreaConfigurationHourlyReportViewModel> areaHourlyList = new List<AreaConfigurationHourlyReportViewModel>();

            // One query fetches camera hourly values for all three windows together.
            // FilterAreaHourlyData then maps those camera values onto the branch's configured
            // areas as hourly rows.
            try
            {
                //Get camera hourly values for the selected day, the day before and last week
                List<FFCameraHourlyValue> camHourlyList = hourlyValueService.GetMany(w => w.Camera.BranchId == branch &&
                    ((w.ValueDateTime >= selectedDate && w.ValueDateTime < tomorrow) ||
                    (w.ValueDateTime >= yesterday && w.ValueDateTime < selectedDate) ||
                    (w.ValueDateTime >= lastWeekToday && w.ValueDateTime < lastWeekTmr))).ToList();

                //Get all hourly and daily results
                areaHourlyList = compositeService.FilterAreaHourlyData(camHourlyList, branch);

                // An empty result is treated as "no areas configured" and returned at once, with
                // IsSuccessful false and the lists left empty.
                if (areaHourlyList.Count == 0)
                {
                    model.IsSuccessful = false;
                    model.ErrorMessage = "No Area Configured Yet";

                    var failEmptyData = new JsonResult()
                    {
                        Data = model,
                        JsonRequestBehavior = JsonRequestBehavior.AllowGet
                    };
                    return failEmptyData;
                }

                // Only rows for the selected day go into the hourly list. They are sorted by area,
                // then by name, then by time, so each area's hours stay together in order.
                model.AreaConfigHourlyList = areaHourlyList.Where(w => w.ValueDateTime.Date == selectedDate)
                    .OrderBy(o => o.AreaId).ThenBy(o => o.AreaName).ThenBy(o => o.ValueDateTime).ToList();

                // The hours are distinct and kept in the order they first appear across all three
                // days, because GroupBy keeps first-occurrence order.
                model.HourList = areaHourlyList.GroupBy(g => g.Hour).Select(s => s.Key).ToList();

                // Totals are grouped per area and calendar day, with the newest day first inside
                // each area. For example, area 3 gives rows for D, D-1 and D-6 in that order, each
                // with the sum of ValueIn and ValueOut over that day's hours.
                List<AreaConfigurationDailyReportViewModel> areaDailyList = areaHourlyList.GroupBy(g => new { g.AreaId, g.ValueDateTime.Date, g.AreaName })
                    .OrderBy(o => o.Key.AreaId).ThenBy(o => o.Key.AreaName).ThenByDescending(x => x.Key.Date)
                    .Select(s => new AreaConfigurationDailyReportViewModel
                    {
                        AreaId = s.Key.AreaId,
                        AreaName = s.Key.AreaName,
                        ValueDateTime = s.Key.Date,
                        ValueIn = s.Sum(x => x.ValueIn),
                        ValueOut = s.Sum(x => x.ValueOut)
                    }).ToList();

                // The popularity lists below use only the selected day's totals, sorted by
                // ValueIn. With fewer than ten areas the two lists overlap; with three areas, both
                // contain all three in opposite orders.
                model.AreaConfigDailyList = areaDailyList;

				//Get Most Popular Areas	
				model.MostPopular = areaDailyList.Where(w => w.ValueDateTime == selectedDate).OrderByDescending(o => o.ValueIn)
                    .Take(5).ToList();

				//Get Least Popular Areas
				model.LeastPopular = areaDailyList.Where(w => w.ValueDateTime == selectedDate).OrderBy(o => o.ValueIn)
                    .Take(5).ToList();

                model.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                // On error IsSuccessful keeps its default, and whatever lists were already
                // assigned are still serialized with the message.
                model.ErrorMessage = Utility.ProcessExceptionDetails(ex);
            }

            var successData = new JsonResult()
            {
                Data = model,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return successData;
        }

        /// <summary>
        /// Ignores both parameters and always answers with an empty errorMessage.
        /// </summary>
        public JsonResult GetAreaDailyWifi(string dateString, string branch)
        {
            var data = new
            {
                errorMessage = ""
            };
            return new JsonResult()
            {
                Data = data,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        
        /// <summary>
        /// Builds an FFAreaProfile from the posted branch, date and comment and returns that object
        /// as JSON. On an exception it returns result false with the message and stack trace joined
        /// by " | ".
        /// </summary>
        [HttpPost]
        public JsonResult GenerateAreaWifiProfile(AreaProfileViewModel newAreaProfile)
        {
            try
            {
                FFAreaProfile profile = new FFAreaProfile()
                {
                    BranchId = newAreaProfile.BranchId,
                    Date = newAreaProfile.Date,
                    Comment = newAreaProfile.Comment
                };

                var success = new { result = true };
                return new JsonResult()
                {
                    Data = profile,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            catch(Exception ex)
            {
                var fail = new { result = false, error = (ex.Message + " | " + ex.StackTrace) };
                return new JsonResult()
                {
                    Data = fail,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }
        #endregion

        #region "Queue Report"

        /// <summary>
        /// Superadmin and meta users get the company selector, and everyone else gets the site list
        /// of their own company. The view receives exactly one of the two ViewBag entries.
        /// </summary>
        public ActionResult QueueDailyReport()
        {
            ServerCompanySiteCounterSelector serverCompanySiteCounter =
                compositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, false, false, "");

            if (MyHelper.Role == "superadmin" || MyHelper.Role == "meta")
            {
                ViewBag.CompanyList = serverCompanySiteCounter.CompanyList;
            }
            else
            {
                ViewBag.BranchList = serverCompanySiteCounter.SiteList;
            }

            return View();
        }

        #endregion

        #region "Test Report Dealy"
        /// <summary>
        /// Runs its body on a task from Task.Factory.StartNew and awaits it. An exception inside
        /// the body is turned into ErrorMessage instead of faulting the task.
        /// </summary>
        public async Task<AsyncServiceResponse> TemplateAsyncServiceMethod()
        {
            var task = Task.Factory.StartNew(() =>
            {
                AsyncServiceResponse asyncServiceResponse = new AsyncServiceResponse();
                try
                {
                    asyncServiceResponse.IsSuccessful = true;
                }
                catch (Exception ex)
                {
                    asyncServiceResponse.ErrorMessage = Utility.ProcessExceptionDetails(ex);
                }
                return asyncServiceResponse;
            });

            return await task;
        }
        #endregion

        #region "For CS Use"
        /// <summary>
        /// Renders the experience-centre report, in either interactive or PDF mode. The pdf flag
        /// controls usage tracking and whether the day name is computed. The company list is scoped
        /// by role.
        /// </summary>
        public ActionResult ExperienceCentreReportViewer(string date = "-1", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            ViewBag.IsPrintPDF = pdf;

            // A usage record is written only for interactive views, so rendering a PDF does not
            // count as a page visit.
            if(!pdf)
            {
                //<<<<========= User CPI
                UserCPI userCPI = new UserCPI();
                userCPI.PageName = "ExperienceCentreReport";
                userCPIService.Create(userCPI);
                //========= User CPI
            }

            var date1stOf1MonthBefore = DateTime.Now;
            // Always the first day of the month before the current one; any day in March gives the
            // 1st of February.
            ViewBag.date = new DateTime(date1stOf1MonthBefore.Year, date1stOf1MonthBefore.Month, 1).AddMonths(-1);
            
            if (pdf)
            {
                // In PDF mode the date must parse as dd/MM/yyyy, because the default "-1" would
                // throw. The view receives the weekday name in the current culture.
                ViewBag.day = DateTime.ParseExact(date, "dd/MM/yyyy", null).ToString("dddd");
            }
            
            ViewBag.pdf = pdf;

            // First() takes the first server from the selector and throws if the list is empty.
            ServerCompanySiteCounterGroup thisServer = compositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, true, false, "")
                .ServerList.First();

            // A superadmin sees every company on this server. Other roles get a one-item list
            // holding their own company, built only when it is not deleted.
            List<ServerCompanySiteCounterGroup> companyList = MyHelper.Role == "superadmin" ? compositeService.GetServerCompany(thisServer.ServerGUID, "", false) :
                companyService.GetMany(w => w.IsDeleted == false && w.CompanyCode == MyHelper.CompanyCode)
                .Select(s => new ServerCompanySiteCounterGroup { CompanyID = s.ID, CompanyCode = s.CompanyCode, CompanyName = s.CompanyName }).ToList();

            // This branch query does not filter on IsDeleted, so deleted branches of the company
            // are passed to the view too.
            List<FFBranch> branches = ffBranchService.GetBranches(w => w.Company.CompanyCode == MyHelper.CompanyCode).ToList();

            string culture = System.Globalization.CultureInfo.CurrentCulture.Name;

            ViewBag.CompanyList = companyList;
            ViewBag.ThisServer = thisServer.ServerGUID;
            ViewBag.branches = branches;
            ViewBag.culture = culture;

            return View();
        }

        /// <summary>
        /// Runs exactly the same steps as ExperienceCentreReportViewer. The only difference is that
        /// View() resolves to the view named after this action. The usage record uses the same page
        /// name, so the two versions are not told apart in it.
        /// </summary>
        public ActionResult ExperienceCentreReportViewer_v2(string date = "-1", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            ViewBag.IsPrintPDF = pdf;

            if (!pdf)
            {
                //<<<<========= User CPI
                UserCPI userCPI = new UserCPI();
                userCPI.PageName = "ExperienceCentreReport";
                userCPIService.Create(userCPI);
                //========= User CPI
            }

            var date1stOf1MonthBefore = DateTime.Now;
            ViewBag.date = new DateTime(date1stOf1MonthBefore.Year, date1stOf1MonthBefore.Month, 1).AddMonths(-1);

            if (pdf)
            {
                ViewBag.day = DateTime.ParseExact(date, "dd/MM/yyyy", null).ToString("dddd");
            }

            ViewBag.pdf = pdf;

            ServerCompanySiteCounterGroup thisServer = compositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, true, false, "")
                .ServerList.First();

            List<ServerCompanySiteCounterGroup> companyList = MyHelper.Role == "superadmin" ? compositeService.GetServerCompany(thisServer.ServerGUID, "", false) :
                companyService.GetMany(w => w.IsDeleted == false && w.CompanyCode == MyHelper.CompanyCode)
                .Select(s => new ServerCompanySiteCounterGroup { CompanyID = s.ID, CompanyCode = s.CompanyCode, CompanyName = s.CompanyName }).ToList();

            List<FFBranch> branches = ffBranchService.GetBranches(w => w.Company.CompanyCode == MyHelper.CompanyCode).ToList();

            string culture = System.Globalization.CultureInfo.CurrentCulture.Name;

            ViewBag.CompanyList = companyList;
            ViewBag.ThisServer = thisServer.ServerGUID;
            ViewBag.branches = branches;
            ViewBag.culture = culture;

            return View();
        }

        #region DataT=Integrity report V2

        /// <summary>
        /// Fills only the company list and server GUID for the data-integrity viewer, using the
        /// same role rule as the experience-centre actions.
        /// </summary>
        public ActionResult DataIntegrityReportV2Viewer()
        {
            ServerCompanySiteCounterGroup thisServer = compositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, true, false, "")
                .ServerList.First();

            List<ServerCompanySiteCounterGroup> companyList = MyHelper.Role == "superadmin" ? compositeService.GetServerCompany(thisServer.ServerGUID, "", false) :
                companyService.GetMany(w => w.IsDeleted == false && w.CompanyCode == MyHelper.CompanyCode)
                .Select(s => new ServerCompanySiteCounterGroup { CompanyID = s.ID, CompanyCode = s.CompanyCode, CompanyName = s.CompanyName }).ToList();

            ViewBag.CompanyList = companyList;

            ViewBag.ThisServer = thisServer.ServerGUID;

            return View();
        }

        /// <summary>
        /// Returns selectable ids for the requested level of detail within the current company. A
        /// Branch request gives a flat id/name list, and an Area request gives areas grouped under
        /// their branch.
        /// </summary>
        [HttpPost]
        public JsonResult GetDataIDList(DataRetrievalGranularity dataIDType)
        {
            APIRequestResponse apiRequestResponse = new APIRequestResponse();
            // Any level of detail other than Branch or Area leaves this as an empty object, which
            // is then returned as Data.
            dynamic dataList = new object();

            try
            {
                long CompanyID = companyService.GetCompany(MyHelper.CompanyCode).ID;

                switch (dataIDType)
                {
                    case DataRetrievalGranularity.Branch:
                        // Only branches whose company id matches the current user's company are
                        // listed.
                        dataList = branchService.GetBranchesByCompanyId(CompanyID).Select(s => new { id = s.ID, name = s.BranchName });
                        break;
                    case DataRetrievalGranularity.Area:
                        IEnumerable<long> branchIDList = branchService.GetBranchesByCompanyId(CompanyID).Select(s => s.ID);

                        // Areas are grouped by BranchId. The branch name is taken from the first
                        // area's Branch navigation, so each group is one branch with its areas
                        // nested as id/name pairs.
                        dataList = areaService.GetMany(w => branchIDList.Contains(w.BranchId)).GroupBy(g => g.BranchId)
                            .Select(s => new { branchID = s.Key, branchName = s.First().Branch.BranchName, areaList = s.Select(a => new { id = a.Id, name = a.Name }).ToList() });
                        break;
                }

                apiRequestResponse.Data = dataList;
            }
            catch (Exception ex)
            {
                apiRequestResponse.statusCode = 500;
                apiRequestResponse.errorMessage = ex.GetExceptionDetails();
            }

            return apiRequestResponse.ToJsonResult();
        }

        /// <summary>
        /// Resolves a single id to its display name. Only Area is handled, and any other level of
        /// detail returns an empty string.
        /// </summary>
        [HttpPost]
        public JsonResult GetDataID(DataRetrievalGranularity dataIDType, long dataID)
        {
            APIRequestResponse apiRequestResponse = new APIRequestResponse();
            string dataRetrievalGranularity = "";

            try
            {
                switch (dataIDType)
                {
                    case DataRetrievalGranularity.Area:
                        dataRetrievalGranularity = areaService.Get(w => w.Id == dataID).Name;
                        break;
                }
                apiRequestResponse.Data = dataRetrievalGranularity;
            }
            catch (Exception ex)
            {
                apiRequestResponse.statusCode = 500;
                apiRequestResponse.errorMessage = ex.GetExceptionDetails();
            }

            return apiRequestResponse.ToJsonResult();
        }

        #region Area Setting

        /// <summary>
        /// Returns a branch's areas that are not deleted, split into child areas (those with a
        /// parent id) and parent areas. Each list is sorted by name and carries the dwell-time
        /// limits and target visitor count.
        /// </summary>
        [HttpGet]
        public JsonResult GetAreaSettings(long branchId)
        {
            string errorMessage = "";
            bool result = true;
            FFAreaParentAndChildVMs data = new FFAreaParentAndChildVMs();
            try
            {
                // The areas are loaded once into memory, and both lists below are filtered from
                // this copy.
                List<FFArea> allAreas = areaService.GetMany(w => w.BranchId == branchId && !w.IsDeleted).ToList();

                List<FFAreasViewModel> childAreas = allAreas.Where(w => !w.ParentAreaId.IsNull()).Select(s => new FFAreasViewModel
                {
                    ID = s.Id,
                    BranchId = s.BranchId,
                    Name = s.Name,
                    ParentAreaId = s.ParentAreaId,
                    MinDwellExclude = s.MinDwellExclude,
                    MaxDwellExclude = s.MaxDwellExclude,
                    MinDwellThreshold = s.MinDwellThreshold,
                    MaxDwellThreshold = s.MaxDwellThreshold,
                    TargetVisitorCount = s.TargetVisitorCount
                }).OrderBy(o => o.Name).ToList();

                List<FFAreasViewModel> parentAreas = allAreas.Where(w => w.ParentAreaId.IsNull() && allAreas.Any(a => a.ParentAreaId == w.ParentAreaId)).Select(s => new FFAreasViewModel
                {
                    ID = s.Id,
                    BranchId = s.BranchId,
                    Name = s.Name,
                    ParentAreaId = s.ParentAreaId,
                    MinDwellExclude = s.MinDwellExclude,
                    MaxDwellExclude = s.MaxDwellExclude,
                    MinDwellThreshold = s.MinDwellThreshold,
                    MaxDwellThreshold = s.MaxDwellThreshold,
                    TargetVisitorCount = s.TargetVisitorCount
                }).OrderBy(o => o.Name).ToList();

                // The result replaces the empty default only on success. If an exception occurs,
                // the client gets an empty container with result false.
                data = new FFAreaParentAndChildVMs()
                {
                    ChildAreas = childAreas,
                    ParentAreas = parentAreas
                };
            }
            catch (Exception ex)
            {
                errorMessage += (Utility.ProcessExceptionDetails(ex));
                result = false;
            }

            var dataWeneed = new
            {
                data = data,
                result = result,
                errorMessage = errorMessage
            };
            return new JsonResult()
            {
                Data = dataWeneed,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Returns two averages of queue time at branch level: "today" covers the 15 minutes before
        /// currentTime and "past24" the 60 minutes before it. For currentTime 14:00, these are
        /// 13:45–14:00 and 13:00–14:00.
        /// </summary>
        [HttpPost]
        public JsonResult GetLiveAvgQueueTime(long branchId, DateTime currentTime)
        {
            APIRequestResponse apiRequestResponse = new APIRequestResponse();

            try
            {
                double today = queueAggregatedDataService.GetAvgQueueTime(DataRetrievalLevel.Branch, new List<long> { branchId }, currentTime.AddMinutes(-15), currentTime);
                double past24 = queueAggregatedDataService.GetAvgQueueTime(DataRetrievalLevel.Branch, new List<long> { branchId }, currentTime.AddMinutes(-60), currentTime);
                apiRequestResponse.Data = new { today = today, past24 = past24 };
            }
            catch (Exception ex)
            {
                apiRequestResponse.statusCode = 500;
                apiRequestResponse.errorMessage = ex.GetExceptionDetails();
            }

            return apiRequestResponse.ToJsonResult();
        }

        /// <summary>
        /// Uses the same two windows as GetLiveAvgQueueTime, 15 and 60 minutes ending at
        /// currentTime, but averages ordering time.
        /// </summary>
        [HttpPost]
        public JsonResult GetLiveAvgOrderingTime(long branchId, DateTime currentTime)
        {
            APIRequestResponse apiRequestResponse = new APIRequestResponse();

            try
            {
                double today = queueAggregatedDataService.GetAvgOrderingTimeData(DataRetrievalLevel.Branch, new List<long> { branchId }, currentTime.AddMinutes(-15), currentTime);
                double past24 = queueAggregatedDataService.GetAvgOrderingTimeData(DataRetrievalLevel.Branch, new List<long> { branchId }, currentTime.AddMinutes(-60), currentTime);
                apiRequestResponse.Data = new { today = today, past24 = past24 };
            }
            catch (Exception ex)
            {
                apiRequestResponse.statusCode = 500;
                apiRequestResponse.errorMessage = ex.GetExceptionDetails();
            }

            return apiRequestResponse.ToJsonResult();
        }

        /// <summary>
        /// Uses the same 15- and 60-minute windows, applied to pickup time.
        /// </summary>
        [HttpPost]
        public JsonResult GetLiveAvgPickupTime(long branchId, DateTime currentTime)
        {
            APIRequestResponse apiRequestResponse = new APIRequestResponse();

            try
            {
                double today = queueAggregatedDataService.GetAvgPickupTime(DataRetrievalLevel.Branch, new List<long> { branchId }, currentTime.AddMinutes(-15), currentTime);
                double past24 = queueAggregatedDataService.GetAvgPickupTime(DataRetrievalLevel.Branch, new List<long> { branchId }, currentTime.AddMinutes(-60), currentTime);
                apiRequestResponse.Data = new { today = today, past24 = past24 };
            }
            catch (Exception ex)
            {
                apiRequestResponse.statusCode = 500;
                apiRequestResponse.errorMessage = ex.GetExceptionDetails();
            }

            return apiRequestResponse.ToJsonResult();
        }

        /// <summary>
        /// Combines a busy indicator with the time of the latest cleaning event for one washroom
        /// counter.
        /// </summary>
        [HttpPost]
        public JsonResult GetWashroomManagement(long cameraId)
        {
            //`cameraId` MUST BE THE ID OT THE WASHROOM COUNTER, SENSOR IS THE BTC/OCH COUNTER THAT HAS BO SENSOR
            APIRequestResponse apiRequestResponse = new APIRequestResponse();

            try
            {
                int isBusy = washroomManagementDataService.WM03(cameraId);
                long cleanestTimestamp = washroomManagementDataService.WM01(cameraId);
                // The elapsed value is the current UTC time minus the event timestamp, in whatever
                // unit ConvertToTimestamp returns. WM01 must return the same unit for the
                // difference to make sense.
                long timeAgo = Utility.ConvertToTimestamp(DateTime.UtcNow) - cleanestTimestamp;
                apiRequestResponse.Data = new { isBusy = isBusy, cleanestTimestamp = cleanestTimestamp, timeAgo = timeAgo };
            }
            catch (Exception ex)
            {
                apiRequestResponse.statusCode = 500;
                apiRequestResponse.errorMessage = ex.GetExceptionDetails();
            }

            return apiRequestResponse.ToJsonResult();
        }

        /// <summary>
        /// Reports a smart bin's fill level, converted to int, together with the time of its last
        /// reading and how long ago that was.
        /// </summary>
        [HttpPost]
        public JsonResult GetLiveDustbinUsagePercentage(string sensorID)
        {
            APIRequestResponse apiRequestResponse = new APIRequestResponse();

            try
            {
                int usageValue = Convert.ToInt32(smartBinDataService.SB02(sensorID));
                long lastDateTime = smartBinDataService.SB03(sensorID);
                // The elapsed time is worked out the same way as in GetWashroomManagement, so SB03
                // has to return timestamps in ConvertToTimestamp's unit.
                long timeAgo = Utility.ConvertToTimestamp(DateTime.UtcNow) - lastDateTime;
                apiRequestResponse.Data = new { usageValue = usageValue, lastDateTime = lastDateTime, timeAgo = timeAgo };
            }
            catch (Exception ex)
            {
                apiRequestResponse.statusCode = 500;
                apiRequestResponse.errorMessage = ex.GetExceptionDetails();
            }

            return apiRequestResponse.ToJsonResult();
        }

        /// <summary>
        /// Builds the floor-plan view for a branch. It picks cameras whose health-check usage type
        /// matches the requested heatmap or corridor flags, then attaches each camera's layout and
        /// zone details, and finally groups cameras under the branch floors whose order and plan
        /// name match.
        /// </summary>
        [HttpPost]
        public JsonResult GetBranchFloorPlan(long branchId, CounterUsageList usageList)
        {
            APIRequestResponse apiRequestResponse = new APIRequestResponse();
            SiteFloorDataListViewModel result = new SiteFloorDataListViewModel();
            List<FFCamera> allCameras = new List<FFCamera>();
            List<long> camIDList = new List<long>();
            List<FFCameraZoneViewModel> CounterZoneList = new List<FFCameraZoneViewModel>();
            List<HeatmapCounterHourly> res = new List<HeatmapCounterHourly>();

            try
            {
                // Both 0 and -1 mean no specific branch. On that path, camera ids come from the
                // whole company, but allCameras stays empty, so no counter details are built from
                // them.
                if (branchId != 0 && branchId != -1)
                {
                    allCameras = cameraService.GetCameras(w => w.BranchId == branchId).ToList();
                    List<string> serialList = allCameras.Select(s => s.Serial).ToList();
                    List<CounterHealthCheck> chcList = counterHealthCheckService.GetCounterHealthChecks(w => serialList.Contains(w.Serial)).ToList();

                    // The predicate starts with no condition, and each flag adds an OR. If neither
                    // flag is set, LinqKit's unstarted predicate evaluates to false, so no camera
                    // is kept.
                    var predicate1 = PredicateBuilder.New<CounterHealthCheck>();
                    if (usageList.IsHeatmap)
                    {
                        // UsageType is coalesced to an empty string before ToLower, so a null
                        // usage type simply fails to match instead of throwing. A usage type such
                        // as "Heatmap-Corridor" matches either flag.
                        predicate1 = predicate1.Or(w => (w.UsageType ?? "").ToLower().Contains("heatmap"));
                    }
                    if (usageList.IsCorridor)
                    {
                        predicate1 = predicate1.Or(w => (w.UsageType ?? "").ToLower().Contains("corridor"));
                    }

                    // This is a deferred sequence. The Where on the next line evaluates it again
                    // for each camera, and ToList there fixes the filtered camera list.
                    IEnumerable<string> matchedUsageTypeChcList = chcList.Where(predicate1).Select(s => s.Serial);
                    allCameras = allCameras.Where(w => matchedUsageTypeChcList.Contains(w.Serial)).ToList();
                    // The ids are ordered by floor order, with zone representatives first. Later,
                    // the details are sorted by camera name, which replaces this order in the
                    // output.
                    camIDList = allCameras.OrderBy(o => o.SiteFloorOrder).ThenByDescending(o => o.IsZoneRep).Select(s => s.ID).ToList();
                }
                else
                {
                    camIDList = cameraService.GetCameraListByCompanyCode(MyHelper.CompanyCode).Select(s => s.ID).ToList();
                }

                // Floors are sorted by Order, highest first. Relative "./" prefixes in layout URLs
                // become "/", so "./img/f1.png" turns into "/img/f1.png".
                List<FFBranchFloor> siteFloorList = ffBranchFloorService.GetMany(w => w.BranchId == branchId)
                                                    .Select(s => new FFBranchFloor { Name = s.Name, SiteFloorPlanName = s.SiteFloorPlanName, BranchId = s.BranchId, Order = s.Order, LayoutURL = s.LayoutURL.Replace("./", "/"), ID = s.ID, Ratio = s.Ratio })
                                                    .OrderByDescending(o => o.Order).ToList();

                // Only cameras that have a manual zone id are kept. The distinct zone ids then
                // fetch zone coordinates in one call instead of one call per camera.
                List<FFCamera> counterWithManualZoneIdList = allCameras.Where(w => !string.IsNullOrEmpty(w.ManualZoneID))
                    .Select(s => new FFCamera { ID = s.ID, ManualZoneID = s.ManualZoneID }).ToList();

                List<string> manualZoneIdList = counterWithManualZoneIdList.Select(s => s.ManualZoneID).Distinct().ToList();
                CounterZoneList = ffCameraZoneService.GetFFCameraZoneByManualZoneID(manualZoneIdList);

                HeatmapCounterHourly data = new HeatmapCounterHourly();
                data.CounterDetails = new List<FFCameraViewModel>();

                foreach (var camID in camIDList)
                {
                    // The month number has no leading zero, so a March request checks a file named
                    // like SERIAL_heatmap_3.jpg.
                    string thisMonthString = DateTime.UtcNow.Month.ToString();

                    // Zone X and Y are filled only for zone representatives whose zone was found,
                    // and are 0 otherwise. The live-view flag checks for the current month's
                    // heatmap image under the CounterLiveView folder of the application root.
                    IEnumerable<FFCameraViewModel> dataAdderList = allCameras.Where(f => f.ID == camID).Select(s => new FFCameraViewModel
                    {
                        ID = camID,
                        SiteFloorOrder = s.SiteFloorOrder,
                        SiteFloorPlanName = s.SiteFloorPlanName,
                        FloorX = s.FloorX,
                        FloorY = s.FloorY,
                        CameraName = s.CameraName,
                        ZoomPercentage = s.ZoomPercentage,
                        RotateValue = s.RotateValue,
                        CounterEditedX = s.CounterEditedX,
                        CounterEditedY = s.CounterEditedY,
                        EditingToolX = s.EditingToolX,
                        EditingToolY = s.EditingToolY,
                        ManualZoneID = s.ManualZoneID,
                        IsZoneRep = s.IsZoneRep,
                        Serial = s.Serial,
                        ZoneX = (s.IsZoneRep && CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID) != null) ? CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID).X : 0,
                        ZoneY = (s.IsZoneRep && CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID) != null) ? CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID).Y : 0,
                        CounterZoneName = "",
                        IsCounterLiveviewFileInServer = System.IO.File.Exists(Utility.Root() + @"CounterLiveView\" + s.Serial + "_heatmap_" + thisMonthString + ".jpg"),

                        ShowCounterLiveviewScreenshot = s.ShowHeatmapLiveViewScreenshot
                    });

                    // Each id matches at most one camera in allCameras, so this adds zero or one
                    // detail per id.
                    data.CounterDetails.AddRange(dataAdderList);
                }

                data.CounterDetails = data.CounterDetails.OrderBy(o => o.CameraName).ToList();

                // Each counter is wrapped in its own HeatmapCounterHourly with a single detail,
                // because the floor matching below reads each wrapper's first detail.
                foreach (FFCameraViewModel counterDetails in data.CounterDetails)
                {
                    HeatmapCounterHourly count = new HeatmapCounterHourly();
                    count.CounterDetails = new List<FFCameraViewModel>();
                    count.CounterDetails.Add(counterDetails);
                    res.Add(count);
                }

                // A floor collects every counter whose floor order and plan name both equal its
                // own. A counter that matches no floor appears in none of them. If two floors
                // share an order and plan name, the same counter appears in both.
                result.siteFloorPlan = new List<SiteFloorPlanViewModel>();
                foreach (FFBranchFloor siteFloorParent in siteFloorList)
                {
                    SiteFloorPlanViewModel newSiteFloor = new SiteFloorPlanViewModel();
                    newSiteFloor.SiteFloorPlanCounter = new List<HeatmapCounterHourly>();
                    foreach (HeatmapCounterHourly siteFloorCounter in res)
                    {
                        if (siteFloorCounter.CounterDetails.FirstOrDefault().SiteFloorOrder == siteFloorParent.Order &&
                            siteFloorCounter.CounterDetails.FirstOrDefault().SiteFloorPlanName == siteFloorParent.SiteFloorPlanName)
                        {
                            newSiteFloor.SiteFloorPlanCounter.Add(siteFloorCounter);
                        }
                    }

                    newSiteFloor.floorPlanOrder = siteFloorParent.Order;
                    newSiteFloor.floorPlanName = siteFloorParent.SiteFloorPlanName;
                    newSiteFloor.floorPlanURL = siteFloorParent.LayoutURL;
                    result.siteFloorPlan.Add(newSiteFloor);
                }

                // Counts every counter that has a floor plan name, even if no floor in the list
                // matched it.
                result.numberOfCounter = data.CounterDetails.Where(w => !w.SiteFloorPlanName.IsNullOrEmpty()).ToList().Count;

                apiRequestResponse.Data = new { result = result };
            }
            catch (Exception ex)
            {
                apiRequestResponse.statusCode = 500;
                apiRequestResponse.errorMessage = ex.GetExceptionDetails();
            }

            return apiRequestResponse.ToJsonResult();
        }

        /// <summary>
        /// Uses the same queue-time calls and the same 15- and 60-minute windows as
        /// GetLiveAvgQueueTime, so it returns the same figures for the same inputs.
        /// </summary>
        [HttpPost]
        public JsonResult GetHeatmapDaily(long branchId, DateTime currentTime)
        {
            APIRequestResponse apiRequestResponse = new APIRequestResponse();

            try
            {
                double today = queueAggregatedDataService.GetAvgQueueTime(DataRetrievalLevel.Branch, new List<long> { branchId }, currentTime.AddMinutes(-15), currentTime);
                double past24 = queueAggregatedDataService.GetAvgQueueTime(DataRetrievalLevel.Branch, new List<long> { branchId }, currentTime.AddMinutes(-60), currentTime);
                apiRequestResponse.Data = new { today = today, past24 = past24 };
            }
            catch (Exception ex)
            {
                apiRequestResponse.statusCode = 500;
                apiRequestResponse.errorMessage = ex.GetExceptionDetails();
            }

            return apiRequestResponse.ToJsonResult();
        }
    

        /// <summary>
        /// Reads the raw request body again and deserializes it with Json.NET, then passes the
        /// resulting parent and child area lists to UpdateAreaSettings.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateAreaSettings(FFAreaParentAndChildVMs data)
        {
            System.IO.Stream req = Request.InputStream;
            // Model binding has already read the input stream to its end, so it has to be rewound
            // before ReadToEnd can return the JSON again.
            req.Seek(0, System.IO.SeekOrigin.Begin);
            string json = new StreamReader(req, Encoding.UTF8, true).ReadToEnd();

            FFAreaParentAndChildVMs obj = JsonConvert.DeserializeObject<FFAreaParentAndChildVMs>(json);

            string errorMessage = "";
            bool result = true;

            try
            {
                // If the update throws, result becomes false and the processed exception text is
                // returned. Nothing here undoes partial changes.
                areaService.UpdateAreaSettings(obj);
            }
            catch (Exception ex)
            {
                errorMessage += (Utility.ProcessExceptionDetails(ex));
                result = false;
            }

            var dataWeneed = new
            {
                result = result,
                errorMessage = errorMessage
            };

            return new JsonResult()
            {
                Data = dataWeneed,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
        #endregion

        #region CustomeReport

        /// <summary>
        /// Opens a saved custom report in viewer mode. The report must belong to the current
        /// company, or the user is sent back to the builder. Server, company, site and magic-mirror
        /// lists, plus the date range, are filled for the shared CustomReportBuilder view.
        /// </summary>
        public ActionResult Custom(long reportID, string RightSideBarString = "")
        {
            // An empty sidebar string gives default settings; any other value must be valid JSON
            // for the sidebar model.
            CustomReportRightSideBarVM result = RightSideBarString == "" ? new CustomReportRightSideBarVM() : JsonConvert.DeserializeObject<CustomReportRightSideBarVM>(RightSideBarString);

            if (reportID.IsNull())
            {
                return Redirect("/Report/Builder");
            }

            // The report is looked up by id before its company is compared with the caller's
            // company.
            CustomReport newReport = customReportService.GetCustomReport(w => w.ID == reportID);
            Company curCompany = companyService.ThisCompany(null);

            // Reports owned by another company redirect to the builder instead of rendering.
            if (newReport.CompanyId != curCompany.ID)
            {
                return Redirect("/Report/Builder");
            }

            ServerCompanySiteCounterGroup thisServer = compositeService.GetServerCompanySiteCounterList(curCompany.CompanyCode, MyHelper.UserName, MyHelper.Role, true, false, "")
                .ServerList.First();

            ServerCompanySiteCounterSelector thisCompanyList = new ServerCompanySiteCounterSelector();
            // This second selector call, with the first flag false, supplies the company, server
            // and site lists. The first call is used only for this server's GUID.
            thisCompanyList = compositeService.GetServerCompanySiteCounterList(curCompany.CompanyCode, MyHelper.UserName, MyHelper.Role, false, false, "");

            ParentCompanyViewModel checkParentCompanyResponse = companyService.CheckParentCompanyResponse(curCompany);
            ViewBag.CheckParentCompanyResponse = checkParentCompanyResponse;
            ViewBag.isParentCompany = checkParentCompanyResponse.IsParentCompany;

            // A parent company sees its child companies, mapped into the selector shape; any other
            // company gets the selector's company list.
            if (checkParentCompanyResponse != null && checkParentCompanyResponse.IsParentCompany)
            {
                ViewBag.CompanyList = checkParentCompanyResponse.ChildCompanyList;

                List<Company> checkParentCompanyResponseChildCompanyList = checkParentCompanyResponse.ChildCompanyList;

                ViewBag.CompanyList = checkParentCompanyResponseChildCompanyList.Select(s => new ServerCompanySiteCounterGroup { CompanyID = s.ID, CompanyCode = s.CompanyCode, CompanyName = s.CompanyName }).ToList();
            }
            else
            {
                ViewBag.CompanyList = thisCompanyList.CompanyList;
            }

            // The current company's id, as a string, is the only key used to look up linked mirror
            // ids.
            List<string> compList = new List<string>();
            compList.Add(curCompany.ID.ToString());
            List<string> magicMirrorOfThisCompany = new List<string>();
            magicMirrorOfThisCompany = magicMirrorCompanyLinkService.getMirrorIDsByCompanyIds(compList);
            List<string> magicMirrorListWithName = new List<string>();
            // Mirror names are loaded only when this server's GUID equals the fixed value. On any
            // other server the name list stays empty.
            if (serverIdentificationService.ThisServer().GUID.Equals("36E75A14-4908-439B-ACE0-1658BE480864"))
            {
                using (MagicMirrorControlPanelv2Entities db = new MagicMirrorControlPanelv2Entities())
                {
                    if (!magicMirrorOfThisCompany.IsNull())
                    {
                        List<MagicMirrorDevice> mirrorNameList = db.MagicMirrorDevices.Where(w => magicMirrorOfThisCompany.Contains(w.Id.ToString().ToUpper())).ToList();

                        // Each id becomes "Name__id", using the id as it was stored. A mirror with
                        // no matching device gets an empty name, so id "x1" becomes "__x1".
                        magicMirrorOfThisCompany.ForEach(m => {
                            var temp = mirrorNameList.Where(x => x.Id.ToString().ToUpper() == m.ToString().ToUpper()).Select(z => z.Name).FirstOrDefault();
                            magicMirrorListWithName.Add(temp + "__" + m);
                            });
                        
                    }

                }
            }

                // The view gets the name-tagged list built above, or the bare id list as a
                // fallback.
                ViewBag.MagicMirrorList = !magicMirrorListWithName.IsNull() ? magicMirrorListWithName : (!magicMirrorOfThisCompany.IsNull()) ? magicMirrorOfThisCompany : null;
            ViewBag.ThisServer = thisServer.ServerGUID;
            ViewBag.ServerList = thisCompanyList.ServerList;
            ViewBag.SiteList = thisCompanyList.SiteList;
            
            // Empty start or end dates from the sidebar default to yesterday's UTC date formatted
            // as dd/MM/yyyy, so a fresh report opens on a one-day range.
            ViewBag.rangeEndDate = result.EndDate == "" ? DateTime.UtcNow.AddDays(-1).ToString("dd/MM/yyyy") : result.EndDate;
            ViewBag.rangeStartDate= result.StartDate == "" ? DateTime.UtcNow.AddDays(-1).ToString("dd/MM/yyyy") : result.StartDate;
            ViewBag.SelectedSite = result.SelectedSite == "" ? "" : result.SelectedSite;
            ViewBag.IsBuilder = false;
            // The report type enum is passed as its integer value, and a null report name is shown
            // as "Custom Report".
            ViewBag.ReportType = (int)newReport.ReportType;
            ViewBag.CustomReportName = newReport.ReportName ?? "Custom Report";
            ViewBag.CompanyID = curCompany.ID;
            ViewBag.CompanyName = MyHelper.CompanyName;
            ViewBag.reportID = reportID;

            return View("CustomReportBuilder");
        }

        /// <summary>
        /// Renders the same view as Custom in builder mode, with only the company id and name
        /// filled, and none of the lists Custom provides.
        /// </summary>
        public ActionResult Builder()
        {
            ViewBag.IsBuilder = true;

            Company curCompany = companyService.ThisCompany(null);
            ViewBag.CompanyID = curCompany.ID;
            ViewBag.CompanyName = MyHelper.CompanyName;
            ViewBag.IsBuilder = true;

            return View("CustomReportBuilder");
        }

        /// <summary>
        /// Returns the builder's sidebar markup by its full view path, so the caller can load it
        /// apart from the main page.
        /// </summary>
        public ActionResult BuilderRightSideBar()
        {            
            return View("~/Views/RightSidebar/CustomReportBuilder.cshtml");
        }

        /// <summary>
        /// Renders the page at URL into a PDF under the custom-report export folder. It returns the
        /// generated file name, or the string "Failed" when the generator returns nothing.
        /// AllowAnonymous lets a request through even if the access filter above throws before
        /// verification.
        /// </summary>
        [AllowAnonymous]
        [HttpGet]
        public ActionResult GenerateCustomReportPDF(string URL="", string RightSidebarString="")
        {
            // The timestamp in the file name is shifted back one day. A run at 09:30:00 on day D
            // gives day D-1 with time 093000.
            DateTime now2 = DateTime.Now.AddDays(-1);
            string date = now2.ToString("yyyy-MM-dd_HHmmss");
            string TormeToCompanyCode = MyHelper.CompanyName;
            // Despite its name, the variable holds the company name; spaces are removed, so "A B"
            // gives "AB-<stamp>.pdf".
            string name = TormeToCompanyCode.Replace(" ", "").ToString() + "-" + date + ".pdf";
            string directoryLocation = Utility.GetDirectoryLocation("ExportPDF", "Custom Report", "");
            // The sidebar string is passed through to the generator with the URL. An empty return
            // value is how a failed generation is detected below.
            string complete = Utility.generatePDFSlimerjs(directoryLocation, name, URL, RightSidebarString, 1);

            if (!string.IsNullOrEmpty(complete))
            {
                var data = new
                {
                    result = "",
                    fileName = complete,
                    msg = "",
                    errorMessage = ""
                };
                return new JsonResult()
                {
                    Data = data,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            else
            {               
                // On failure the JSON body is just the string "Failed", with none of the fields
                // the success payload has.
                return new JsonResult()
                {
                    Data = "Failed",
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }

        #endregion

        #endregion

        #endregion
    }
}
