/*
 * Sets up an MVC controller that requires a signed-in user: folder paths, configuration values,
 * week-numbering settings and a database context are created as fields for each controller
 * instance, and the constructor stores the many injected services for the actions to use. Before
 * each action, OnActionExecuting loads the user's page permissions into session when they are
 * missing, redirects when the page check fails, and writes a culture cookie from the user's
 * language on full-page requests. OnException marks every exception as handled and passes only
 * non-Ajax errors to the base handler. The class-level Authorize filter runs before action
 * filters, so these checks only see authenticated requests. OnActionExecuting depends on the user,
 * page control, server identification and account services that the constructor assigns, and the
 * constructor always runs first.
 */
using FluentFTP;
using iTextSharp.text;
using iTextSharp.text.pdf;
using log4net;
using MongoDB.Bson;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TormeTo.Databases;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.CompositeService;
using TormeTo.Services.MongoService;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Threading;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using static TormeTo.Helper.Utility;
using Array = System.Array;
using Timer = System.Threading.Timer;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Both folder paths are built by plain string concatenation onto Utility.Root(). The
        /// trailing backslash lets a file name be appended directly.
        /// </summary>
        string FensaTix = Utility.Root() + "Fensatix\\";

        private string ContentFolder = Utility.Root() + "Content\\";

        /// <summary>
        /// Each value is read from AppSettings whenever a controller instance is created. A missing
        /// key leaves the field null instead of throwing.
        /// </summary>
        string RetailCam = ConfigurationManager.AppSettings["RetailCam"];
        string tormeToURL = ConfigurationManager.AppSettings["TormeToURL"];
        string centralServerURL = ConfigurationManager.AppSettings["CentralServerURL"];

        /// <summary>
        /// The mail settings are kept as raw strings. MailPort is text too, so it has to be parsed
        /// before it can be used as a port number.
        /// </summary>
        string MailServer = ConfigurationManager.AppSettings["MailServer"];
        string MailAddress = ConfigurationManager.AppSettings["MailAddress"];
        string MailPassword = ConfigurationManager.AppSettings["MailPassword"];
        string MailPort = ConfigurationManager.AppSettings["MailPort"];
        string TormeToURLPDF = ConfigurationManager.AppSettings["TormeToURLPDF"];

        /// <summary>
        /// Together with firstWeekDay this is the ISO 8601 style week rule: weeks start on Monday,
        /// and week one of a year is the first week that holds at least four of that year's days.
        /// Example: if a year begins on a Friday, its first three days count as part of the
        /// previous year's last week.
        /// </summary>
        System.Globalization.CalendarWeekRule weekRule = System.Globalization.CalendarWeekRule.FirstFourDayWeek;
        DayOfWeek firstWeekDay = DayOfWeek.Monday;
        /// <summary>
        /// This is taken from the thread's culture when the controller instance is built. If the
        /// culture changes later in the request, this calendar reference stays the same.
        /// </summary>
        System.Globalization.Calendar calendar = System.Threading.Thread.CurrentThread.CurrentCulture.Calendar;

        /// <summary>
        /// One context per controller instance. It is created with the other field initialisers,
        /// before the constructor body runs.
        /// </summary>
        private TormeToContext db = new TormeToContext();

        /// <summary>
        /// Runs before every action of this controller, in this order: make sure page permissions
        /// are loaded, check page access and redirect if needed, then refresh the culture cookie
        /// for full-page requests.
        /// </summary>
        protected override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // Session state is read through HttpContext.Current. A null or empty value means page
            // permissions have not been loaded for this session yet.
            var pageAccess = System.Web.HttpContext.Current.Session["PageAccess"];
            // Any exception raised inside this block is caught by the empty catch below. The
            // remaining steps are then skipped and the action still runs.
            try
            {
                if (pageAccess == null || pageAccess.ToString() == "")
                {
                    // Looks up the user by the current user name and passes the result to
                    // PageControlService.GetAndSetPageAccess. This method does not read the
                    // session value again afterwards.
                    Models.User authorizedUser = userService.GetUser(MyHelper.UserName);
                    PageControlService.GetAndSetPageAccess(authorizedUser);
                }
                // The page list for the access check comes from the PageAccess JSON of the first
                // server identification record, not from the session value above. If there is no
                // record, FirstOrDefault returns null, and reading PageAccess throws into the
                // catch, so neither the redirect nor the cookie step happens.
                pageAuthentication authorization = TormeTo.Helper.Utility.PageAccesible(JsonConvert.DeserializeObject<List<Models.Pages>>(serverIdentificationService.GetAllServerIdentifications().FirstOrDefault().PageAccess));
                // A redirect needs all three conditions: the check failed, the query string has no
                // non-empty allowall value, and the role is not "superadmin". Example: a denied
                // user who opens the page with allowall=1 in the query string stays on it, and a
                // superadmin is never redirected by this check.
                if (!authorization.authentication && string.IsNullOrEmpty(Request.QueryString["allowall"]) && MyHelper.Role != "superadmin")
                    Response.Redirect(authorization.accessiblePage);

                // The culture cookie is written only when a user name is present.
                if (!String.IsNullOrEmpty(MyHelper.UserName))
                {
                    // Ajax requests skip this step, so only full page loads refresh the cookie
                    // from the stored language.
                    if (!Request.IsAjaxRequest())
                    {
                        // The language comes from accountService.GetUser, which is a different
                        // service from the userService lookup used for page permissions.
                        var users = accountService.GetUser(MyHelper.UserName);
                        string cultureCode = users.Language;
                        // The cookie is named "_culture" and has no expiry set, so the browser
                        // treats it as a session cookie.
                        HttpCookie cultureCookie = new HttpCookie("_culture", cultureCode);
                        filterContext.HttpContext.Response.Cookies.Add(cultureCookie);
                    }
                }


                // The base call sits inside the try, after every check has finished.
                base.OnActionExecuting(filterContext);
            }
            catch { }
        }

        /// <summary>
        /// Exception hook for this controller's actions. The base handler runs only for ordinary
        /// page requests.
        /// </summary>
        protected override void OnException(ExceptionContext filterContext)
        {
            // For Ajax requests the base handler is skipped entirely.
            if (!filterContext.HttpContext.Request.IsAjaxRequest())
            {
                base.OnException(filterContext);
            }
            // This is set on both branches. Later exception filters that check ExceptionHandled
            // will treat the error as already dealt with.
            filterContext.ExceptionHandled = true;
        }

        /// <summary>
        /// Returns the view that matches the action name by MVC convention. SiteList below works
        /// the same way.
        /// </summary>
        public ActionResult TroubleTicketing()
        {
            return View();
        }

        public ActionResult SiteList()
        {
            return View();
        }

        /// <summary>
        /// Returns the right-panel trouble-ticketing template through its full view path, so the
        /// lookup does not depend on this controller's own view folder.
        /// </summary>
        public ActionResult TemplateTroubleTicketing(long companyID = 0, long branchID = 0, bool fastAllocate = false)
        {
            return PartialView("~/Views/RightPanel/TemplateTroubleTicketing.cshtml");
        }

        /// <summary>
        /// A public instance field with a fixed default of 100. Every new controller instance
        /// starts with this value.
        /// </summary>
        public int NumberOfCounterPerCounterHealthCheckAnalyticPage = 100;

        /// <summary>
        /// The dependency resolver supplies every argument when it creates the controller.
        /// EmailHelper, EslTrackerService and CrossServerCheckingService are concrete classes
        /// rather than interfaces, so the container must be able to build those types directly.
        /// Some interfaces are requested twice under different names, and whether both fields then
        /// share one instance depends on how the container registers that type.
        /// </summary>
        public FensaTixController(
            IAccountService accountService,
            IApiActionService apiActionService,
            IAutoExportSettingService AutoExportSettingService,
            IAutoExportFileCustomisationService AutoExportFileCustomisationService,
            IActivityTrackerService activityTrackerService,
            IAllServerBranchService AllServerBranchService,
            IAutoImportSettingService AutoImportSettingService,
            IAllServerCompanyService allServerCompanyService,
            IAreaService areaService,
            IAreaDailyService areaDailyService,
            IAreaConfigurationService areaConfigService,
            IAutoExportLogService AutoExportLogService,
            IAreaHourlyService areaHourlyService,
            IAutoImportLogService AutoImportLogService,
            ICustomReportService customReportService,
            ICompanyService companyService,
            ICounterAllocationHistoryService counterAllocationHistoryService,
            ICompanySettingService companySettingService,
            ICountryService countryService,
            ICompanyCounterSettingService companyCounterSettingService,
            ICommissionVersionService commissionVersion,
            ICustomDashboardService customDashboardService,
            ICompanyCreationRequestService companyCreationRequestService,
            ICounterManagementService CounterManagementService,
            ICameraLineSettingService cameraLineSettingService,

            ICompositeOperatingHourService CompositeOperatingHourService,
            ICustomDashboardWidgetService customDashboardWidgetService,
            ICounterHealthCheckService counterHealthCheckService,

            IDatabaseUsageService databaseUsageService,
            IDataPatchLogService dataPatchLogService,
            IDataManipulationService dataManipulationService,

            EmailHelper emailHelperService,

            EslTrackerService eslTrackerService,
            IEslTagService eslTagService,
            IExportDataService exportDataService,

            IFFRemoteAccessService ffRemoteAccessService,
            IFFPageAccessCompanyService ffPageAccessCompanyService,
            IFFAppRecoveryService ffAppRecoveryService,
            IFFReportService ffReportService,
            IFFBranchSummaryHourlyReportService ffbranchSummaryHourlyReportService,
            IFFCameraVersionService FFCameraVersionService,
            IFFBranchOperatingHourService ffBranchOperatingHourService,
            IFFZoneDailyService ffZoneDailyService,
            IFFDashboardDetailService ffDashboardDetailService,
            IFFDashboardService ffDashboardService,
            IFFCorridorService fFCorridorService,
            IFFCompositeService ffCompositeService,
            IFFVideoScheduleService ffVideoScheduleService,
            IFFVerificationStudyReportService ffVideoStudyReportService,
            IFFVerificationStudyReportVideoService ffVideoStudyReportVideoService,
            IFFCameraService ffCameraService,
            IFFVideoScheduleLogRemarkService ffVideoScheduleLogRemarkService,
            IFFVerificationStudyReportService ffVerificationStudyReportService,
            IFFCameraPhotoService ffCameraPhotoService,
            IFFCameraInstallationService ffCameraInstallationService,
            IFFCameraSettingService ffCamerasettingservice,
            IFFCameraCheckLogService ffCamerachecklogservice,
            IFFCameraWifiValueService ffCameraWifiValueService,
            IFFCameraWifiThresValueService ffCameraWifiThresValueService,
            IFFCameraCustomerValueService ffCameraCustomerValueService,
            IFFEPosTransactionDataService ffEPosTransactionDataService,
            IFFReportSummaryDailyService ffReportSummaryDailyService,
            IFFWifiFootfallCountingService ffWifiFootfallCountingService,
            IFFBranchService ffBranchService,
            IFFCrossShopperService ffCrossShopperService,
            IFFEmailReportService ffEmailReportService,
            IFFCameraZoneService ffCameraZoneService,
            IFFBranchFloorService ffBranchFloorService,
            IFFUserAccessService ffUserAccessService,
            IStaffHoursService ffStaffHourService,
            IFFBranchDailyPredictionService ffBranchDailyPredictionService,
            IFFDailyPredictionService ffDailyPredictionService,
            IFFServerService ffServerService,
            IFFBranchSpecialOperatingHourService ffBranchSpecialOperatingHourService,
            IFFPageAccessService ffPageAccessService,
            IFFZoneRelationService ffZoneRelationService,
            IFFCameraHeatValueService ffCameraHeatValueService,
            IFFCameraHourlyValueService ffCameraHourlyValueService,
            IFFCCPUpdateZIPDetailService ffccpUpdateZIPDetailService,
            IFFBranchSummaryDailyReportService ffbranchSummaryDailyReportService,
            IFFCommissionService ffCommissionService,
            IFFZoneHourlyService ffZoneHourlyService,
            IFFBranchCrossShopService ffBranchCrossShopService,
            IFFCameraRepository ffCameraRepository,
            IFFCameraMinuteValueService ffCameraMinuteValueService,

            IProductDailySalesService productDailySalesService,
            IProjectTrackerService projectTrackerService,
            IProductLineManagementService productLineManagementService,

            IPageControlService PageControlService,
            IPagesService pagesService,

            IReturnMerchandiseAuthorisationService returnMerchandiseAuthorisationService,
            IResellerService resellerService,
            IStaffHoursService staffHoursService,
            ISalesLeadService salesLeadService,
            ISiteTagService siteTagService,
            IScheduledEmailService scheduledEmailService,
            IFFZoneSankeyService sankeyService,
            ISoftPatchService SoftPatchService,
            IScheduledNotificationsService scheduledNotificationsService,
            IServerIdentificationService serverIdentificationService,

            IUserCPIService userCPIService,
            IUserGroupsService userGroupsService,
            IUserGroupsEmailService userGroupsEmailService,

            IUpdateControlService updateControlService,

            IVisitorCapacityService visitorCapacityService,
            IVerificationReviewerService verificationReviewerService,
            IVerificationTunerService verificationTunerService,
            IVerificationReportService verificationReportService,
            IUserService userService,
            IMiscellaneousService miscellaneousService,
            IITSettingService itSettingService,
            IFFCcHealthChecksService heartBeatCheckingService,

            InotificationModuleService notificationModuleService,

            IMarketingTrackerReportService marketingTrackerReportService,

            IMessageQueueCompositeService messageQueueCompositeService,
            IZoneService zoneService,
            IPatchStageService patchStageService,

            IFirmwareStageService firmwareStageService,
            CrossServerCheckingService xServerCheckSvc,
            ISystemSettingsService systemSettingService
        )
        {
            // Each assignment needs this. because the parameter and field names are the same.
            // Without it the parameter would be assigned to itself and the field would keep its
            // default null. The order of the assignments has no effect.
            this.ffPageAccessCompanyService = ffPageAccessCompanyService;
            this.CounterManagementService = CounterManagementService;

            this.emailHelperService = emailHelperService;
            this.ffCompositeService = ffCompositeService;
            this.ffVideoScheduleService = ffVideoScheduleService;

            this.miscellaneousService = miscellaneousService;
            this.apiActionService = apiActionService;
            // This field and ffVerificationStudyReportService both come from
            // IFFVerificationStudyReportService parameters.
            this.ffVideoStudyReportService = ffVideoStudyReportService;
            this.ffVideoStudyReportVideoService = ffVideoStudyReportVideoService;
            this.counterAllocationHistoryService = counterAllocationHistoryService;
            this.ffCameraService = ffCameraService;
            this.ffVideoScheduleLogRemarkService = ffVideoScheduleLogRemarkService;
            this.ffVerificationStudyReportService = ffVerificationStudyReportService;

            this.ffCameraPhotoService = ffCameraPhotoService;
            this.ffCameraInstallationService = ffCameraInstallationService;
            this.ffCamerasettingservice = ffCamerasettingservice;
            // heartBeatCheckingService is declared as IFFCcHealthChecksService. The field name and
            // the interface name differ.
            this.heartBeatCheckingService = heartBeatCheckingService;
            this.ffCamerachecklogservice = ffCamerachecklogservice;
            this.ffCameraWifiValueService = ffCameraWifiValueService;
            // Unlike most fields here, this one holds the IFFCameraRepository passed in directly,
            // not a service wrapper.
            this.ffCameraRepository = ffCameraRepository;
            this.ffCameraWifiThresValueService = ffCameraWifiThresValueService;
            this.ffCameraCustomerValueService = ffCameraCustomerValueService;
            this.ffEPosTransactionDataService = ffEPosTransactionDataService;
            this.ffReportSummaryDailyService = ffReportSummaryDailyService;
            this.ffWifiFootfallCountingService = ffWifiFootfallCountingService;
            this.ffBranchService = ffBranchService;
            this.ffCrossShopperService = ffCrossShopperService;
            this.ffEmailReportService = ffEmailReportService;
            this.userService = userService;
            this.ffCameraHourlyValueService = ffCameraHourlyValueService;
            this.ffCameraMinuteValueService = ffCameraMinuteValueService;

            this.companyService = companyService;
            this.companySettingService = companySettingService;
            this.customReportService = customReportService;
            this.companyCounterSettingService = companyCounterSettingService;
            // staffHoursService and ffStaffHourService are both IStaffHoursService parameters.
            this.staffHoursService = staffHoursService;
            this.ffCameraZoneService = ffCameraZoneService;
            this.ffBranchFloorService = ffBranchFloorService;
            this.ffUserAccessService = ffUserAccessService;

            // eslTrackerService is the concrete EslTrackerService type, while eslTagService below
            // comes through an interface.
            this.eslTrackerService = eslTrackerService;
            this.eslTagService = eslTagService;

            this.productDailySalesService = productDailySalesService;

            this.ffZoneDailyService = ffZoneDailyService;
            // This is the second IStaffHoursService field. It comes from the ffStaffHourService
            // parameter, not from staffHoursService.
            this.ffStaffHourService = ffStaffHourService;
            this.customDashboardWidgetService = customDashboardWidgetService;
            this.ffDashboardService = ffDashboardService;
            this.ffDashboardDetailService = ffDashboardDetailService;
            this.databaseUsageService = databaseUsageService;
            this.ffBranchDailyPredictionService = ffBranchDailyPredictionService;
            this.ffDailyPredictionService = ffDailyPredictionService;
            this.ffServerService = ffServerService;
            this.ffBranchOperatingHourService = ffBranchOperatingHourService;
            this.ffBranchSpecialOperatingHourService = ffBranchSpecialOperatingHourService;
            // accountService provides the user language read in OnActionExecuting.
            this.accountService = accountService;
            this.ffReportService = ffReportService;
            this.siteTagService = siteTagService;
            this.productLineManagementService = productLineManagementService;
            this.salesLeadService = salesLeadService;
            this.returnMerchandiseAuthorisationService = returnMerchandiseAuthorisationService;
            this.projectTrackerService = projectTrackerService;
            this.countryService = countryService;
            this.ffPageAccessService = ffPageAccessService;
            this.ffZoneRelationService = ffZoneRelationService;
            this.ffCameraHeatValueService = ffCameraHeatValueService;
            this.ffRemoteAccessService = ffRemoteAccessService;
            this.counterHealthCheckService = counterHealthCheckService;
            this.updateControlService = updateControlService;
            this.verificationReviewerService = verificationReviewerService;
            this.verificationTunerService = verificationTunerService;
            this.itSettingService = itSettingService;
            this.ffccpUpdateZIPDetailService = ffccpUpdateZIPDetailService;
            this.ffbranchSummaryDailyReportService = ffbranchSummaryDailyReportService;
            this.ffCommissionService = ffCommissionService;
            this.ffbranchSummaryHourlyReportService = ffbranchSummaryHourlyReportService;
            this.scheduledEmailService = scheduledEmailService;
            this.userGroupsEmailService = userGroupsEmailService;
            this.userGroupsService = userGroupsService;
            this.FFCameraVersionService = FFCameraVersionService;
            this.AllServerBranchService = AllServerBranchService;
            // serverIdentificationService supplies the PageAccess JSON that drives the redirect
            // check in OnActionExecuting.
            this.serverIdentificationService = serverIdentificationService;
            this.AutoImportSettingService = AutoImportSettingService;
            this.AutoImportLogService = AutoImportLogService;

            this.AutoExportSettingService = AutoExportSettingService;
            this.AutoExportFileCustomisationService = AutoExportFileCustomisationService;
            this.AutoExportLogService = AutoExportLogService;
            this.verificationReportService = verificationReportService;
            this.pagesService = pagesService;
            this.userCPIService = userCPIService;
            this.fFCorridorService = fFCorridorService;
            this.resellerService = resellerService;
            this.zoneService = zoneService;

            this.ffZoneHourlyService = ffZoneHourlyService;
            // sankeyService is declared as IFFZoneSankeyService, so the field name does not follow
            // the ff prefix its interface uses.
            this.sankeyService = sankeyService;
            this.ffBranchCrossShopService = ffBranchCrossShopService;
            this.notificationModuleService = notificationModuleService;
            this.scheduledNotificationsService = scheduledNotificationsService;
            this.marketingTrackerReportService = marketingTrackerReportService;
            this.ffAppRecoveryService = ffAppRecoveryService;

            this.areaConfigService = areaConfigService;
            this.cameraLineSettingService = cameraLineSettingService;
            this.areaService = areaService;
            this.areaDailyService = areaDailyService;
            this.areaHourlyService = areaHourlyService;
            this.allServerCompanyService = allServerCompanyService;

            this.companyCreationRequestService = companyCreationRequestService;
            this.dataPatchLogService = dataPatchLogService;
            this.SoftPatchService = SoftPatchService;

            this.commissionVersion = commissionVersion;
            this.CompositeOperatingHourService = CompositeOperatingHourService;
            this.customDashboardService = customDashboardService;
            this.activityTrackerService = activityTrackerService;
            this.exportDataService = exportDataService;

            // PageControlService is assigned here and is used in OnActionExecuting whenever the
            // session holds no page permissions.
            this.PageControlService = PageControlService;

            this.dataManipulationService = dataManipulationService;
            // xServerCheckSvc holds the concrete CrossServerCheckingService passed in, under a
            // shortened name.
            this.xServerCheckSvc = xServerCheckSvc;
            this.visitorCapacityService = visitorCapacityService;
            this.messageQueueCompositeService = messageQueueCompositeService;
            this.patchStageService = patchStageService;
            this.firmwareStageService = firmwareStageService;
            // After this last assignment, every service that OnActionExecuting and the actions
            // rely on has been set for this instance.
            this.systemSettingService = systemSettingService;
        }

    }

}
