/*
 * Serves authenticated MVC pages for company overviews, keeping a large set of service, repository
 * and helper dependencies as read-only fields. Each action reads the current user's context from
 * MyHelper, asks a service for data, passes it to the view through ViewBag and returns the view
 * chosen by MVC naming conventions. CompanyOverview sends meta users to the IssueTracker page
 * before any company lookup runs. The class attributes make every action require a signed-in user
 * and keep responses out of shared and browser caches.
 */
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.CompositeService;
using TormeTo.Services.MongoService;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
namespace TormeTo.Controllers
{
    [Authorize]
    [OutputCache(NoStore = true, Duration = 1, VaryByHeader = "Cookie")]
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Being readonly, each of these fields can be set only in a field initializer or a
        /// constructor, so an action always sees the same service instance for the life of the
        /// controller.
        /// </summary>
        private readonly IFFVideoScheduleService ffVideoScheduleService;
        private readonly IFFCompositeService ffCompositeService;
        private readonly IApiActionService apiActionService;
        private readonly IFFVerificationStudyReportService ffVideoStudyReportService;
        private readonly IFFVerificationStudyReportVideoService ffVideoStudyReportVideoService;
        /// <summary>
        /// The camera fields split one area into separate services for settings, photos,
        /// installation, health checks, logs, Wi-Fi values and customer values, so camera data is
        /// read through whichever service owns that slice.
        /// </summary>
        private readonly IFFCameraService ffCameraService;
        private readonly IFFVideoScheduleLogRemarkService ffVideoScheduleLogRemarkService;
        private readonly IFFVerificationStudyReportService ffVerificationStudyReportService;
        private readonly IFFCameraPhotoService ffCameraPhotoService;
        private readonly IFFCameraInstallationService ffCameraInstallationService;





        private readonly IFFCameraSettingService ffCamerasettingservice;

        private readonly IFFCcHealthChecksService heartBeatCheckingService;

        private readonly IFFCameraCheckLogService ffCamerachecklogservice;

        private readonly IFFEPosTransactionDataService ffEPosTransactionDataService;

        private readonly IStaffHoursService staffHoursService;

        private readonly IDatabaseUsageService databaseUsageService;

        private readonly IFFPageAccessCompanyService ffPageAccessCompanyService;

        private readonly IFFPageAccessService ffPageAccessService;

        private readonly IFFZoneRelationService ffZoneRelationService;

        private readonly IFFCameraWifiValueService ffCameraWifiValueService;

        private readonly IFFCameraWifiThresValueService ffCameraWifiThresValueService;

        private readonly IFFCameraCustomerValueService ffCameraCustomerValueService;

        /// <summary>
        /// Unlike most fields here, this one is named in PascalCase; code elsewhere in the class
        /// must use this exact casing to reach it.
        /// </summary>
        private readonly ICounterManagementService CounterManagementService;

        private readonly ICompanyService companyService;

        private readonly ICompanySettingService companySettingService;

        private readonly ICompanyCounterSettingService companyCounterSettingService;

        private readonly IFFReportSummaryDailyService ffReportSummaryDailyService;

        private readonly IFFZoneDailyService ffZoneDailyService;

        private readonly ICounterAllocationHistoryService counterAllocationHistoryService;

        private readonly IFFWifiFootfallCountingService ffWifiFootfallCountingService;

        private readonly IFFBranchService ffBranchService;

        private readonly IFFCrossShopperService ffCrossShopperService;

        private readonly IFFEmailReportService ffEmailReportService;

        private readonly IUserService userService;

        private readonly IFFCameraHourlyValueService ffCameraHourlyValueService;
        private readonly IFFCameraMinuteValueService ffCameraMinuteValueService;

        private readonly IFFCameraZoneService ffCameraZoneService;

        private readonly IFFBranchFloorService ffBranchFloorService;

        private readonly IFFUserAccessService ffUserAccessService;

        private readonly IStaffHoursService ffStaffHourService;

        private readonly IFFDashboardService ffDashboardService;

        private readonly IFFDashboardDetailService ffDashboardDetailService;

        /// <summary>
        /// This field is typed as a repository rather than a service, so code using it reaches the
        /// camera data layer directly instead of going through a service.
        /// </summary>
        private readonly IFFCameraRepository ffCameraRepository;

        private readonly IFFBranchDailyPredictionService ffBranchDailyPredictionService;
        private readonly IFFDailyPredictionService ffDailyPredictionService;

        private readonly IFFServerService ffServerService;

        private readonly IFFBranchOperatingHourService ffBranchOperatingHourService;

        private readonly IFFBranchSpecialOperatingHourService ffBranchSpecialOperatingHourService;

        private readonly IAccountService accountService;

        private readonly IFFReportService ffReportService;

        private readonly ISiteTagService siteTagService;

        private readonly IProductLineManagementService productLineManagementService;

        private readonly ISalesLeadService salesLeadService;

        private readonly IReturnMerchandiseAuthorisationService returnMerchandiseAuthorisationService;

        private readonly IProjectTrackerService projectTrackerService;

        private readonly ICountryService countryService;

        /// <summary>
        /// EmailHelper is held as a concrete class rather than an interface, so swapping it in
        /// tests needs that class or a subclass, not a mock of an interface.
        /// </summary>
        private readonly EmailHelper emailHelperService;

        private readonly IFFCameraHeatValueService ffCameraHeatValueService;

        private readonly IFFRemoteAccessService ffRemoteAccessService;

        private readonly ICounterHealthCheckService counterHealthCheckService;

        private readonly IUpdateControlService updateControlService;

        private readonly IVerificationReviewerService verificationReviewerService;

        private readonly IVerificationTunerService verificationTunerService;

        private readonly IITSettingService itSettingService;

        private readonly IFFCCPUpdateZIPDetailService ffccpUpdateZIPDetailService;

        private readonly IFFBranchSummaryDailyReportService ffbranchSummaryDailyReportService;
        private readonly IFFCommissionService ffCommissionService;

        private readonly IFFBranchSummaryHourlyReportService ffbranchSummaryHourlyReportService;

        //private user groups
        private readonly IUserGroupsService userGroupsService;

        //Scheduledemail
        private readonly IUserGroupsEmailService userGroupsEmailService;
        /// <summary>
        /// Scheduled email works together with the user-group email service above, which sits next
        /// to it under the same heading.
        /// </summary>
        private readonly IScheduledEmailService scheduledEmailService;

        private readonly IFFCameraVersionService FFCameraVersionService;

        private readonly IAllServerBranchService AllServerBranchService;

        //customReport
        private readonly IServerIdentificationService serverIdentificationService;

        //Data Management
        private readonly IAutoImportSettingService AutoImportSettingService;

        /// <summary>
        /// The data management fields pair each auto-import and auto-export setting service with a
        /// matching log service, plus a service for customising export files.
        /// </summary>
        private readonly IAutoExportSettingService AutoExportSettingService;

        private readonly IAutoExportFileCustomisationService AutoExportFileCustomisationService;

        private readonly IAutoImportLogService AutoImportLogService;

        private readonly IAutoExportLogService AutoExportLogService;

        private readonly IVerificationReportService verificationReportService;

        private readonly ICustomReportService customReportService;

        private readonly IPagesService pagesService;

        private readonly ICustomDashboardWidgetService customDashboardWidgetService;

        private readonly IFFCorridorService fFCorridorService;
        private readonly IResellerService resellerService;

        private readonly IFFBranchCrossShopService ffBranchCrossShopService;
        private readonly InotificationModuleService notificationModuleService;

        #region Predictive Notification

        private readonly IScheduledNotificationsService scheduledNotificationsService;

        #endregion

        private readonly IMarketingTrackerReportService marketingTrackerReportService;
        private readonly IFFAppRecoveryService ffAppRecoveryService;

        private readonly IAllServerCompanyService allServerCompanyService;
        private readonly ICustomDashboardService customDashboardService;

        private readonly IActivityTrackerService activityTrackerService;

        private readonly IExportDataService exportDataService;

        /// <summary>
        /// Like EmailHelper, this tracker service is held as a concrete type, not an interface.
        /// </summary>
        private readonly EslTrackerService eslTrackerService;

        private readonly IEslTagService eslTagService;

        private readonly IProductDailySalesService productDailySalesService;

        //CPI

        private readonly IUserCPIService userCPIService;

        //sankey

        private readonly IZoneService zoneService;
        private readonly IFFZoneHourlyService ffZoneHourlyService;

        private readonly IFFZoneSankeyService sankeyService;
        private readonly IAreaConfigurationService areaConfigService;

        //camera line settings

        private readonly ICameraLineSettingService cameraLineSettingService;
        private readonly IAreaService areaService;
        private readonly IAreaDailyService areaDailyService;
        private readonly IAreaHourlyService areaHourlyService;
        private readonly IMiscellaneousService miscellaneousService;
        private readonly IDataPatchLogService dataPatchLogService;
        private readonly ISoftPatchService SoftPatchService;

        private readonly ICommissionVersionService commissionVersion;

        #region Company Creation
        private readonly ICompanyCreationRequestService companyCreationRequestService;
        #endregion

        #region Inventory Counting
        private readonly IVisitorCapacityService visitorCapacityService;
        #endregion

        #region Command Management
        /// <summary>
        /// Command management groups a composite message-queue service with separate stage services
        /// for patches and firmware.
        /// </summary>
        private readonly IMessageQueueCompositeService messageQueueCompositeService;
        private readonly IPatchStageService patchStageService;
        private readonly IFirmwareStageService firmwareStageService;
        #endregion

        #region System Settings

        private readonly ISystemSettingsService systemSettingService;
        #endregion

        private readonly ICompositeOperatingHourService CompositeOperatingHourService;
        private readonly IPageControlService PageControlService;
        private readonly IDataManipulationService dataManipulationService;
        /// <summary>
        /// The cross-server checking service is held as a concrete type, so any replacement must
        /// derive from that class.
        /// </summary>
        private readonly CrossServerCheckingService xServerCheckSvc;

        /// <summary>
        /// Returns the company overview page, or redirects meta users to the issue tracker instead.
        /// </summary>
        public ActionResult CompanyOverview()
        {
            // The redirect comes first, so meta users never trigger the company lookup or the
            // parent-company check below.
            if (MyHelper.IsMeta) return RedirectToAction("IssueTracker", "FensaTix");

            // The company is found by the code MyHelper gives for the current context, so the page
            // always shows the caller's own company and never one taken from the request.
            Company company = companyService.GetCompany(MyHelper.CompanyCode);

            // The parent-company result is built from the loaded company and handed to the view
            // through ViewBag; the view gets no strongly typed model.
            ParentCompanyViewModel checkParentCompanyResponse = companyService.CheckParentCompanyResponse(company);
            ViewBag.CheckParentCompanyResponse = checkParentCompanyResponse;

            // With no view name given, MVC resolves the view from the action name, here
            // CompanyOverview.
            return View();
        }

        /// <summary>
        /// Returns the sales overview view with no model and no ViewBag data, so anything the page
        /// shows must come from the view itself or from later requests it makes.
        /// </summary>
        public ActionResult CompanySalesOverview()
        {
            return View();
        }
        /// <summary>
        /// This expression-bodied property reads db on every access instead of keeping its own
        /// copy, so it always reflects the current value of that field.
        /// </summary>
        private Databases.TormeToContext dbConnection => db;
        /// <summary>
        /// Not assigned here, so it is null until some member of the class sets it.
        /// </summary>
        private string thisMonthString;
        /// <summary>
        /// The list starts empty for each controller instance; the default MVC controller factory
        /// creates a new controller per request, so entries added during one request do not carry
        /// over to the next.
        /// </summary>
        private System.Collections.Generic.List<FFCameraZoneViewModel> CounterZoneList = new System.Collections.Generic.List<FFCameraZoneViewModel>();
    }
}
