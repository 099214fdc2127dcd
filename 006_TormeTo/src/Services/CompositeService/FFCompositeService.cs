/*
 * Builds branch summary reports, daily or weekly and hourly, on top of a large set of injected
 * services and repositories. Field initializers read connection, mail and path settings from
 * application configuration each time an instance is created. The constructor then stores the
 * injected dependencies in readonly fields. Both public async methods run the same way: they start
 * a synchronous report builder of this class on a task, await it and return its result. Whether
 * endDateTime has a value decides between the multi-day builder and the single-day builder.
 */
using AutoMapper;
using Newtonsoft.Json;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Each of these keys is read from the application's appSettings when the instance is
        /// constructed, before the constructor body runs. A missing key gives null rather than
        /// throwing. Nothing here validates or parses the values, so MailPort stays a string until
        /// some consumer converts it.
        /// </summary>
        private string FensaTix = ConfigurationManager.AppSettings["FensaTix"];
        private string tormeToURL = ConfigurationManager.AppSettings["TormeToURL"];
        private string centralServerURL = ConfigurationManager.AppSettings["CentralServerURL"];
        private string MailServer = ConfigurationManager.AppSettings["MailServer"];
        private string MailAddress = ConfigurationManager.AppSettings["MailAddress"];
        private string MailPassword = ConfigurationManager.AppSettings["MailPassword"];
        private string MailPort = ConfigurationManager.AppSettings["MailPort"];
        /// <summary>
        /// HttpRuntime.AppDomainAppPath is the physical root folder of the hosting web application.
        /// It is read once per instance, like the settings above.
        /// </summary>
        private string RCCPPATH = System.Web.HttpRuntime.AppDomainAppPath;
        /// <summary>
        /// The value comes from Utility.GetProjectURL() with "/Api/Action/" appended, worked out
        /// once at construction. Because the field is public and not readonly, callers can
        /// overwrite it after the instance is created.
        /// </summary>
        public string CentralServerActionController = Utility.GetProjectURL() + "/Api/Action/";
        


        /// <summary>
        /// These dependencies are set only in the constructor and cannot be reassigned afterwards.
        /// The constructor stores arguments without null checks, so a missing dependency shows up
        /// only when a method first uses it.
        /// </summary>
        private readonly IFFCameraService ffCameraService;
        private readonly ICompanyService companyService;
        private readonly IFFVideoScheduleService ffVideoScheduleService;
        private readonly IApiActionService apiActionService;
        private readonly IFFDvrHealthChecksService ffDvrHealthChecksService;
        /// <summary>
        /// The field name and its interface type do not match by name; the field holds the
        /// IFFCcHealthChecksService argument.
        /// </summary>
        private readonly IFFCcHealthChecksService peltaRaHealthChecksService;
        /// <summary>
        /// This field has the same interface type as ffVerificationStudyReportService, but the
        /// constructor fills it from its own separate parameter, ffVideoStudyReportService.
        /// </summary>
        private readonly IFFVerificationStudyReportService ffVideoStudyReportService;
        private readonly IFFVerificationStudyReportVideoService ffVideoStudyReportVideoService;
        private readonly IFFCameraSettingBackUpService ffCameraSettingBackupService;
        private readonly IFFCameraSettingService ffCameraSettingService;
        private readonly IFFCameraSimulatorSettingService ffCameraSimulatorSettingService;
        private readonly IFFCameraCountingValueService ffCameraCountingValueService;
        private readonly IFFCameraWifiValueService ffCameraWifiValueService;
        private readonly IFFCameraVersionService ffCameraVersionService;
        private readonly ISoftPatchService softPatchService;
        private readonly IFFCameraCheckLogService ffCameraCheckLogService;
        private readonly IFFCameraWifiThresValueService ffCameraWifiThresValueService;
        private readonly IFFCameraCustomerValueService ffCameraCustomerValueService;
        private readonly IFFBranchService ffBranchService;
        private readonly IAllServerBranchService allServerBranchService;
        private readonly IMiscellaneousService miscellaneousService;
        private readonly IUserService userService;
        private readonly IFFBranchOperatingHourService ffBranchOperatingHourService;
        private readonly IFFBranchSpecialOperatingHourService ffBranchSpecialOperatingHourService;
        private readonly IFFReportSummaryDailyRepository ffReportSummaryDailyRepository;
        private readonly IFFCameraHourlyValueRepository ffCameraHourlyValueRepository;
        private readonly IFFShopperHourlyValueService ffShopperHourlyValueService;
        private readonly IFFCameraValueService ffCameraValueService;
        private readonly IFFCorridorService corridorService;
        private readonly IFFBranchRepository ffBranchRepository;
        private readonly IFFCameraRepository ffCameraRepository;
        private readonly IFFCameraMinuteValueRepository ffCameraMinuteValueRepository;
        private readonly ISmartbinDataService smartbinDataService;
        private readonly IFFReportSummaryDailyService ffReportSummaryDailyService;
        private readonly IFFWifiFootfallCountingService ffWifiFootfallCountingService;
        private readonly IResellerService resellerService;
        private readonly ICounterAllocationHistoryService counterAllocationHistoryService;
        private readonly IVisitorCapacityService visitorCapacityService;
        private readonly IFFVideoScheduleRepository ffVideoScheduleRepository;
        private readonly IFFCameraCheckLogRepository ffCameraCheckLogRepository;
        private readonly IFFShopperHourlyValueRepository ffShopperHourlyValuesRepository;
        private readonly IFFVerificationStudyReportRepository ffVerificationStudyReportRepository;
        private readonly IFFCameraHourlyValueService ffCameraHourlyValueService;
        private readonly IFFEmailReportService ffEmailReportService;
        private readonly IFFUserAccessService ffUserAccessService;
        private readonly ICustomReportService customReportService;
        private readonly IFFCameraMinuteValueService ffCameraMinuteValueService;
        private readonly IFFEPosTransactionDataService ffEPosTransactionDataService;
        private readonly IFFDashboardService ffDashboardService;
        private readonly IFFDashboardDetailService ffDashboardDetailService;
        private readonly IFFRecentViewService ffRecentViewService;
        private readonly ICompanySettingService companySettingService;
        private readonly IFFServerService ffServerService;
        private readonly IFFOutsideTrafficService ffOutsideTrafficService;
        private readonly IFFZoneHourlyService ffZoneHourlyService;
        private readonly IFFCameraZoneService ffCameraZoneService;
        private readonly IFFCameraHeatValueService ffCameraHeatValueService;
        /// <summary>
        /// This dependency is typed as the concrete SiteTagService class rather than an interface,
        /// so any substitute must be that class or a subclass of it.
        /// </summary>
        private readonly SiteTagService siteTagService;
        private readonly ISerialCounterService serialCounterService;
        private readonly IFFCommissionService ffCommissionService;
        private readonly IFFCameraVerificationStatusService ffCameraVerificationStatusService;
        private readonly IServerIdentificationService serverIdentificationService;
        private readonly IVideoConversionService videoConversionService;
        private readonly IVerificationReportService verificationReportService;
        private readonly ICounterHealthCheckService counterHealthCheckService;
        private readonly IUpdateControlService updateControlService;
        private readonly IAllServerCompanyService allServerCompanyService;
        private readonly IVerificationReviewerService verificationReviewerService;
        private readonly IVerificationTunerService verificationTunerService;
        private readonly IOfflineSimSettingService offlineSimSettingService;
        /// <summary>
        /// It shares its type with ffVideoStudyReportService and is assigned from the parameter of
        /// the same name. The two fields can therefore refer to different instances.
        /// </summary>
        private readonly IFFVerificationStudyReportService ffVerificationStudyReportService;
        private readonly IFFVerificationStudyReportVideoService ffVerificationStudyReportVideoService;
        /// <summary>
        /// The leading underscore is part of both the field name and the parameter name, so the
        /// constructor must qualify the assignment with this.
        /// </summary>
        private readonly IFFBranchSummaryDailyReportService _branchSummaryDailyReportService;
        private readonly IFFBranchSummaryHourlyReportService _branchSummaryHourlyReportService;
        private readonly IITSettingService itSettingService;
        private readonly IPagesService pagesService;
        private readonly IFFPageAccessCompanyService pageAccessCompanyService;
        private readonly IFFPageAccessService pageAccessService;
        private readonly IFFBranchFloorService branchFloorService;
        private readonly IZoneService zoneService;
        /// <summary>
        /// This field has the same type as ffZoneHourlyService and is filled from the separate
        /// zoneHourlyService parameter.
        /// </summary>
        private readonly IFFZoneHourlyService zoneHourlyService;
        private readonly IFFZoneDailyService zoneDailyService;
        private readonly IAreaConfigurationService areaConfigService;
        private readonly ICameraLineSettingService cameraLineSettingService;
        private readonly IAreaService areaService;
        private readonly IAreaDailyService areaDailyService;
        private readonly IAreaHourlyService areaHourlyService;
        private readonly IqueueCountingService queueCountingService;
        private readonly ICompositeOperatingHourService CompositeOperatingHourService;
        private readonly IFFBranchDailyTargetService FFBranchDailyTargetService;
        private readonly InotificationModuleService notificationModuleService;
        private readonly IUserGroupsService userGroupsService;
        private readonly IScheduledEmailService scheduledEmailService;
        private readonly IUserGroupsEmailService userGroupsEmailService;
        private readonly IScheduledNotificationsService scheduledNotificationsService;


        /// <summary>
        /// Parameter order does not follow field order, and several types appear more than once.
        /// Matching is by parameter name, so a positional caller must keep each argument of a
        /// repeated type in its exact slot. If two instances of the same type are swapped, the code
        /// still compiles but the fields are wired the wrong way round.
        /// </summary>
        public FFCompositeService(IUserService userService, IFFCameraService ffCameraService, ICompanyService companyService, IFFVideoScheduleService ffVideoScheduleService, IApiActionService apiActionService, IFFDvrHealthChecksService ffDvrHealthChecksService, IFFCcHealthChecksService peltaRaHealthChecksService, IFFVerificationStudyReportService ffVideoStudyReportService, IFFVerificationStudyReportVideoService ffVideoStudyReportVideoService, IFFCameraSettingService ffCameraSettingService, IFFCameraSettingBackUpService ffCameraSettingBackupService, IFFCameraCountingValueService ffCameraCountingValueService, IFFCameraVersionService ffCameraVersionService, IFFCameraCheckLogService ffCameraCheckLogService, IFFCameraSimulatorSettingService ffCameraSimulatorSettingService, IFFCameraWifiValueService ffCameraWifiValueService, IFFCameraWifiThresValueService ffCameraWifiThresValueService, IFFCameraCustomerValueService ffCameraCustomerValueService, IFFBranchService ffBranchService, IAllServerBranchService allServerBranchService, ISoftPatchService softPatchService, IFFBranchOperatingHourService ffBranchOperatingHourService, IFFBranchRepository ffBranchRepository, IFFBranchSpecialOperatingHourService ffBranchSpecialOperatingHourService, IFFReportSummaryDailyService ffReportSummaryDailyService, ICustomReportService customReportService, IFFWifiFootfallCountingService ffWifiFootfallCountingService, IFFVideoScheduleRepository ffVideoScheduleRepository, IFFCameraCheckLogRepository ffCameraCheckLogRepository, IFFShopperHourlyValueRepository ffShopperHourlyValueRepository, IFFVerificationStudyReportRepository ffVerificationStudyReportRepository, IFFCameraRepository ffCameraRepository, IFFCameraHourlyValueService ffCameraHourlyValueService, IFFUserAccessService ffUserAccessService, IFFDashboardService ffDashboardService, IFFDashboardDetailService ffDashboardDetailService, IFFEmailReportService ffEmailReportService, ICompanySettingService companySettingService, IResellerService resellerService, IFFEPosTransactionDataService ffEPosTransactionDataService, IFFReportSummaryDailyRepository ffReportSummaryDailyRepository, IFFCameraHourlyValueRepository ffCameraHourlyValueRepository, IFFRecentViewService ffRecentViewService, IFFServerService ffServerService, IFFShopperHourlyValueService ffShopperHourlyValueService, IFFOutsideTrafficService ffOutsideTrafficService, IFFZoneHourlyService ffZoneHourlyService, IFFCameraZoneService ffCameraZoneService, SiteTagService siteTagService, IFFCameraValueService ffCameraValueService, IFFCameraHeatValueService ffCameraHeatValueService, ISerialCounterService serialCounterService, IFFCommissionService ffCommissionService, IFFCameraVerificationStatusService ffCameraVerificationStatusService, IServerIdentificationService serverIdentificationService, IVideoConversionService videoConversionService, IVerificationReportService verificationReportService, ICounterHealthCheckService counterHealthCheckService, IUpdateControlService updateControlService, IVerificationReviewerService verificationReviewerService, IVerificationTunerService verificationTunerService, IFFShopperHourlyValueRepository ffShopperHourlyValuesRepository, IOfflineSimSettingService offlineSimSettingService, IFFBranchSummaryDailyReportService _branchSummaryDailyReportService, IFFBranchSummaryHourlyReportService _branchSummaryHourlyReportService, IFFVerificationStudyReportService ffVerificationStudyReportService, IFFBranchFloorService branchFloorService, IZoneService zoneService, IFFZoneHourlyService zoneHourlyService, IITSettingService itSettingService, IPagesService pagesService, IFFPageAccessCompanyService pageAccessCompanyService, IFFPageAccessService pageAccessService, IFFVerificationStudyReportVideoService ffVerificationStudyReportVideoService, IFFZoneDailyService ffZoneDailyService, IFFCorridorService corridorService, IAreaConfigurationService areaConfigService, ICameraLineSettingService cameraLineSettingService, IMiscellaneousService miscellaneousService, ICounterAllocationHistoryService counterAllocationHistoryService, IAreaService areaService, IAreaDailyService areaDailyService, IAreaHourlyService areaHourlyService, IFFCameraMinuteValueRepository ffCameraMinuteValueRepository, IFFCameraMinuteValueService ffCameraMinuteValueService, IqueueCountingService queueCountingService, IAllServerCompanyService allServerCompanyService, ICompositeOperatingHourService CompositeOperatingHourService, IFFBranchDailyTargetService FFBranchDailyTargetService,
            InotificationModuleService notificationModuleService, IUserGroupsService userGroupsService, IScheduledEmailService scheduledEmailService, IUserGroupsEmailService userGroupsEmailService, IVisitorCapacityService visitorCapacityService,
            IScheduledNotificationsService scheduledNotificationsService,ISmartbinDataService smartbinDataService)
        {
            // The order of these assignments has no effect, since each one only copies an argument
            // into its field and no assignment reads another field.
            this.ffCameraService = ffCameraService;
            this.companyService = companyService;
            this.softPatchService = softPatchService;
            this.ffEmailReportService = ffEmailReportService;
            this.ffVideoScheduleService = ffVideoScheduleService;
            this.apiActionService = apiActionService;
            this.ffDvrHealthChecksService = ffDvrHealthChecksService;
            this.peltaRaHealthChecksService = peltaRaHealthChecksService;
            this.ffVideoStudyReportService = ffVideoStudyReportService;
            this.ffVideoStudyReportVideoService = ffVideoStudyReportVideoService;
            this.ffCameraSettingService = ffCameraSettingService;
            this.miscellaneousService = miscellaneousService;
            this.ffCameraCountingValueService = ffCameraCountingValueService;
            this.allServerCompanyService = allServerCompanyService;
            this.ffCameraVersionService = ffCameraVersionService;
            this.ffCameraCheckLogService = ffCameraCheckLogService;
            this.ffCameraSimulatorSettingService = ffCameraSimulatorSettingService;
            this.ffCameraWifiValueService = ffCameraWifiValueService;
            this.ffCameraWifiThresValueService = ffCameraWifiThresValueService;
            this.ffCameraCustomerValueService = ffCameraCustomerValueService;
            this.ffBranchService = ffBranchService;
            this.allServerBranchService = allServerBranchService;
            this.userService = userService;
            this.ffBranchOperatingHourService = ffBranchOperatingHourService;
            this.ffBranchSpecialOperatingHourService = ffBranchSpecialOperatingHourService;
            this.ffBranchRepository = ffBranchRepository;
            this.ffReportSummaryDailyService = ffReportSummaryDailyService;
            this.ffWifiFootfallCountingService = ffWifiFootfallCountingService;
            this.ffVideoScheduleRepository = ffVideoScheduleRepository;
            this.ffCameraCheckLogRepository = ffCameraCheckLogRepository;
            this.ffShopperHourlyValuesRepository = ffShopperHourlyValuesRepository;
            this.ffVerificationStudyReportRepository = ffVerificationStudyReportRepository;
            this.ffCameraRepository = ffCameraRepository;
            this.ffCameraHourlyValueService = ffCameraHourlyValueService;
            this.ffUserAccessService = ffUserAccessService;
            this.ffDashboardService = ffDashboardService;
            this.ffDashboardDetailService = ffDashboardDetailService;
            this.companySettingService = companySettingService;
            this.resellerService = resellerService;
            this.ffRecentViewService = ffRecentViewService;
            this.ffEPosTransactionDataService = ffEPosTransactionDataService;
            this.counterAllocationHistoryService = counterAllocationHistoryService;
            this.ffReportSummaryDailyRepository = ffReportSummaryDailyRepository;
            this.ffCameraHourlyValueRepository = ffCameraHourlyValueRepository;
            this.ffServerService = ffServerService;
            this.ffShopperHourlyValueService = ffShopperHourlyValueService;
            this.ffOutsideTrafficService = ffOutsideTrafficService;
            this.ffZoneHourlyService = ffZoneHourlyService;
            this.ffCameraZoneService = ffCameraZoneService;
            this.siteTagService = siteTagService;
            this.ffCameraValueService = ffCameraValueService;
            this.ffCameraHeatValueService = ffCameraHeatValueService;
            this.serialCounterService = serialCounterService;
            this.ffCommissionService = ffCommissionService;
            this.ffCameraVerificationStatusService = ffCameraVerificationStatusService;
            this.serverIdentificationService = serverIdentificationService;
            this.ffCameraSettingBackupService = ffCameraSettingBackupService;
            this.videoConversionService = videoConversionService;
            this.verificationReportService = verificationReportService;
            this.counterHealthCheckService = counterHealthCheckService;
            this.updateControlService = updateControlService;
            this.verificationReviewerService = verificationReviewerService;
            this.verificationTunerService = verificationTunerService;
            this.offlineSimSettingService = offlineSimSettingService;
            this._branchSummaryDailyReportService = _branchSummaryDailyReportService;
            this._branchSummaryHourlyReportService = _branchSummaryHourlyReportService;
            this.ffVerificationStudyReportService = ffVerificationStudyReportService;
            this.itSettingService = itSettingService;
            this.branchFloorService = branchFloorService;
            this.zoneService = zoneService;
            this.zoneHourlyService = zoneHourlyService;
            this.pagesService = pagesService;
            this.pageAccessCompanyService = pageAccessCompanyService;
            this.pageAccessService = pageAccessService;
            this.ffVerificationStudyReportVideoService = ffVerificationStudyReportVideoService;
            // The field name and parameter name differ here: zoneDailyService receives the
            // ffZoneDailyService argument.
            this.zoneDailyService = ffZoneDailyService;
            this.corridorService = corridorService;
            this.areaConfigService = areaConfigService;
            this.cameraLineSettingService = cameraLineSettingService;
            this.areaService = areaService;
            this.areaDailyService = areaDailyService;
            this.areaHourlyService = areaHourlyService;
            this.ffCameraMinuteValueService = ffCameraMinuteValueService;
            this.ffCameraMinuteValueRepository = ffCameraMinuteValueRepository;
            this.queueCountingService = queueCountingService;
            this.CompositeOperatingHourService = CompositeOperatingHourService;
            this.FFBranchDailyTargetService = FFBranchDailyTargetService;
            this.customReportService = customReportService;
            this.notificationModuleService = notificationModuleService;
            this.userGroupsService = userGroupsService;
            this.scheduledEmailService = scheduledEmailService;
            this.userGroupsEmailService = userGroupsEmailService;
            this.scheduledNotificationsService = scheduledNotificationsService;
            this.visitorCapacityService = visitorCapacityService;
            this.smartbinDataService = smartbinDataService;
        }

        /// <summary>
        /// GET branch summary daily report.
        /// </summary>
        /// <param name="startDateTime">The start date time.</param>
        /// <param name="endDateTime">The end date time.</param>
        /// <param name="siteRegionTag">The site region tag.</param>
        /// <returns>
        /// The <see cref="IEnumerable{BranchSummaryDailyReportViewModel}" />.
        /// </returns>
        public async Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryReportAsync(DateTime startDateTime,
            DateTime? endDateTime, string siteRegionTag = "", long branchId = 0, bool leagueStatistic = false, bool scReport = true, string comCode = "",string userRole="")
        {
            // Task.Factory.StartNew runs the synchronous builder on the default scheduler, which
            // lets the awaiting caller yield while the report is assembled. An exception thrown by
            // the builder is rethrown at the await rather than at the call.
            var res = await Task.Factory.StartNew(() =>
            {
                // The delegate declares the report variable, and exactly one of the two branches
                // assigns it.
                IEnumerable<BranchSummaryDailyReportViewModel> report;
                // A non-null endDateTime selects the multi-day builder, and a null one selects the
                // single-day builder. For example, endDateTime null with leagueStatistic true
                // still takes the daily path, where leagueStatistic is not passed on and so has no
                // effect.
                if (endDateTime != null)
                {
                    // Inside this branch endDateTime is known to be non-null, so the coalesce to
                    // DateTime.Today never applies; it only unwraps the nullable to DateTime. Here
                    // scReport comes third, before siteRegionTag, unlike the daily call below. Any
                    // new parameter must be checked against each builder's positional order.
                    report = GetBranchSummaryWeeklyReports(startDateTime, endDateTime ?? DateTime.Today, scReport, siteRegionTag, branchId, leagueStatistic, comCode, userRole);
                }
                else
                {
                    // The single-day builder gets no end date and no leagueStatistic. It takes
                    // scReport second and comCode and userRole last.
                    report = GetBranchSummaryDailyReports(startDateTime, scReport, siteRegionTag, branchId, comCode, userRole);
                }
                // The builder's sequence is returned as is, without sorting or ToList. If that
                // sequence is lazy, it is evaluated when the caller enumerates it, after the task
                // has finished.
                return report;
            });
            // Awaiting the task and returning its value means a faulted builder produces an
            // exception for the caller rather than a faulted result object.
            return res;
        }

        /// <summary>
        /// Hourly counterpart of GetBranchSummaryReportAsync with the same branch choice on
        /// endDateTime. It adds firstDayOfWeek, which only the multi-day path uses, and
        /// leagueStatistic is absent. Unlike the daily report method, it always sorts and
        /// materializes the rows before returning.
        /// </summary>
        public async Task<IEnumerable<BranchSummaryHourlyReportViewModel>> GetBranchHourlyReportAsync(DateTime startDateTime,
           DateTime? endDateTime, string siteRegionTag = "", long branchId = 0, DayOfWeek? firstDayOfWeek = null, bool scReport = true, string comCode = "", string userRole="")
        {
            // As in the daily report method, the hourly builder runs synchronously inside a task
            // so the caller can await it. Any exception from the builder surfaces at the await.
            var res = await Task.Factory.StartNew(() =>
            {
                // The builder's output is held here before it is sorted; it is not returned
                // directly.
                IEnumerable<BranchSummaryHourlyReportViewModel>  rep;
                if (endDateTime != null)
                {
                    // Here firstDayOfWeek falls back to DayOfWeek.Monday when the caller passes
                    // null. For example, endDateTime set and firstDayOfWeek omitted calls the
                    // weekly hourly builder with Monday. The endDateTime coalesce only unwraps the
                    // nullable, since this branch runs only when a value exists. Argument order
                    // puts siteRegionTag and branchId before scReport, unlike the daily weekly
                    // call.
                    rep = GetBranchSummaryWeeklyReportsHourly(startDateTime, endDateTime ?? DateTime.Today, siteRegionTag, branchId, firstDayOfWeek ?? DayOfWeek.Monday,scReport, comCode, userRole);
                }
                else
                {
                    // The single-day hourly builder receives neither an end date nor a first day
                    // of week, so a firstDayOfWeek value passed alongside a null endDateTime is
                    // ignored.
                    rep = GetBranchSummaryDailyReportsHourly(startDateTime, siteRegionTag, branchId, scReport, comCode, userRole);
                }
                // Rows are sorted by ValueDateTime ascending whatever order the builder produced.
                // OrderBy is stable, so rows with equal timestamps keep the builder's relative
                // order. ToList forces full evaluation inside the task, so the caller receives a
                // finished list rather than a deferred query.
                var report1 = rep.OrderBy(o => o.ValueDateTime).ToList();
                // The sorted list goes back through the task as the method's result. An empty
                // builder output gives an empty list, not null.
                return report1;
            });
            // Awaiting the task hands back the ordered, fully built list, or rethrows the
            // builder's exception to the caller.
            return res;
        }
    }
}
