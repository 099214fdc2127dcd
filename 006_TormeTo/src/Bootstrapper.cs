/*
 * Builds one Simple Injector container when the web application starts and installs it as the
 * dependency resolver for both ASP.NET MVC and Web API. WebActivator calls Initialise after
 * Application_Start. Initialise calls BuildContainer, which maps each repository and service
 * interface it lists to a class with a per-web-request lifestyle, wires the access filter
 * attribute, registers the MVC controllers and the attribute filter provider, and then verifies
 * the whole graph. Only after that check passes does Initialise set the two resolvers. The
 * container is the one piece of shared state: both resolvers and the filter initializer draw from
 * it.
 */
using TormeTo.Controllers;
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using TormeTo.Services.AggregatedDataService;
using TormeTo.Services.CompositeService;
using TormeTo.Services.DataService;
using TormeTo.Services.MongoService;
using TormeTo.Services.Specificservice;
using TormeTo.Services.SpecificService;
using TormeTo.Services.SingularService;
using TormeTo.Services.SingularService.CodeInjectionService;
using SimpleInjector;
using SimpleInjector.Integration.Web.Mvc;
using SimpleInjector.Integration.WebApi;
using System.Web.Http;
using System.Web.Mvc;

[assembly: WebActivator.PostApplicationStartMethod(typeof(TormeTo.Bootstrapper), nameof(TormeTo.Bootstrapper.Initialise), Order = 0)]
namespace TormeTo
{
    /// <summary>
    /// The class holds no fields. The container exists only as the value Initialise returns, inside
    /// the two resolvers it installs, and in the initializer closure built in BuildContainer.
    /// Calling Initialise a second time would build a separate container and replace both resolvers
    /// with ones bound to the new container.
    /// </summary>
    public static class Bootstrapper
    {
        /// <summary>
        /// This is the entry point named in the WebActivator attribute above, which runs it after
        /// Application_Start. Order = 0 ranks it ahead of any post-start method given a higher
        /// Order. It returns the same container the resolvers use, so a caller resolving from the
        /// result sees the same registrations and the same per-request instances as the controllers
        /// do.
        /// </summary>
        public static Container Initialise()
        {
            // BuildContainer ends by verifying the container. A missing registration or a throwing
            // constructor therefore raises an exception here, before either resolver is replaced,
            // so neither framework is ever handed a container that failed its check.
            var container = BuildContainer();

            // Web API asks this resolver for its controllers and services. BuildContainer
            // registers MVC controllers only, so a Web API controller reached through here is
            // created by Simple Injector as an unregistered concrete type on its first request,
            // and Verify has not checked its constructor. Its interface parameters still come from
            // the per-request registrations below.
            GlobalConfiguration.Configuration.DependencyResolver = new SimpleInjectorWebApiDependencyResolver(container);
            // MVC's global resolver wraps the same container, so one registration serves both
            // pipelines. A per-request instance is shared by everything resolved during that
            // request, whichever pipeline asks for it.
            DependencyResolver.SetResolver(new SimpleInjectorDependencyResolver(container));

            // The container is returned only after both resolvers are set, so the caller holds the
            // exact instance the frameworks now resolve from.
            return container;
        }

        /// <summary>
        /// Registration is laid out in blocks: database plumbing, repositories, services, then
        /// filter and controller wiring. The layout is for reading only. Simple Injector creates no
        /// object while Register runs and builds each dependency graph later, at Verify or on
        /// request, so a service may be registered before or after the repositories it needs.
        /// </summary>
        private static Container BuildContainer()
        {
            //this is simpleInjector
            var container = new Container();
            // Several services take their repositories as concrete classes, which the container
            // makes transient beside the per-request registrations (Simple Injector 2 let that pass;
            // 3 refuses it at resolve unless told not to).
            container.Options.SuppressLifestyleMismatchVerification = true;
            // Per web request means the first resolve inside an HTTP request creates the instance,
            // every later resolve in that request reuses it, and the next request starts with a
            // fresh one. All components built in one request that take IDatabaseFactory therefore
            // share a single factory object.
            container.RegisterPerWebRequest<IDatabaseFactory, DatabaseFactory>();
            // The same rule gives one IUnitOfWork per request, shared by every repository or
            // service in that request whose constructor takes it. Simple Injector disposes
            // per-request instances that implement IDisposable when the request ends, so such an
            // instance must not be kept in a static field or passed to work that outlives the
            // request.
            container.RegisterPerWebRequest<IUnitOfWork, UnitOfWork>();


            // Each call reads as: when a constructor asks for the left type, supply the right
            // class. Consumers name only the interface, so pointing an interface at a different
            // class here changes it for every consumer at once. Registering the same interface a
            // second time throws at that second call, because Simple Injector refuses overriding
            // registrations unless that option is turned on, and it is not turned on here.
            container.RegisterPerWebRequest<IScheduledEmailRepository, ScheduledEmailRepository>();
            container.RegisterPerWebRequest<IGenerateEmailLogRepository, GenerateEmailLogRepository>();
            container.RegisterPerWebRequest<ISendEmailLogRepository, SendEmailLogRepository>();

            // Nothing ties a repository to a service. A repository registered with no matching
            // service, or a service with no repository, passes Verify. Verify reports a missing
            // interface only when some registered constructor actually asks for it, so a removed
            // line fails start-up only if something still depends on that interface.
            container.RegisterPerWebRequest<IMetricThresholdConfigurationRepository, MetricThresholdConfigurationRepository>();

            container.RegisterPerWebRequest<IAllServerExceptionLogRepository, AllServerExceptionLogRepository>();
            container.RegisterPerWebRequest<IDatabaseJobLogRepository, DatabaseJobLogRepository>();
            container.RegisterPerWebRequest<IExceptionLogRepository, ExceptionLogRepository>();
            container.RegisterPerWebRequest<ISchedulerJobRepository, SchedulerJobRepository>();
            container.RegisterPerWebRequest<IMessageQueueRepository, MessageQueueRepository>();
            container.RegisterPerWebRequest<IEmailMessageRepository, EmailMessageRepository>();
            container.RegisterPerWebRequest<ITelegramMessageRepository, TelegramMessageRepository>();
            container.RegisterPerWebRequest<IMagicMirrorCompanyLinkRepository, MagicMirrorCompanyLinkRepository>();
            container.RegisterPerWebRequest<IAreaCameraLinkRepository, AreaCameraLinkRepository>();
            container.RegisterPerWebRequest<IBranchOperatingHourArchiveRepository, FFBranchOperatingHourArchiveRepository>();
            container.RegisterPerWebRequest<IMethodExecutionDetailRepository, MethodExecutionDetailRepository>();

            container.RegisterPerWebRequest<INCDVRHCRepository, NCDVRHCRepository>();
            container.RegisterPerWebRequest<IFFCameraRepository, FFCameraRepository>();
            container.RegisterPerWebRequest<IFFVideoScheduleRepository, FFVideoScheduleRepository>();
            container.RegisterPerWebRequest<IApiActionRepository, ApiActionRepository>();
            container.RegisterPerWebRequest<IFFVerificationStudyReportRepository, FFVerificationStudyReportRepository>();
            container.RegisterPerWebRequest<IFFVerificationStudyReportVideoRepository, FFVerificationStudyReportVideoRepository>();
            container.RegisterPerWebRequest<IMMHealthChecksRepository, MMHealthChecksRepository>();
            container.RegisterPerWebRequest<IFFDvrHealthChecksRepository, FFDvrHealthChecksRepository>();
            container.RegisterPerWebRequest<IFFCCHealthChecksRepository, PELTARAHealthChecksRepository>();
            container.RegisterPerWebRequest<IMMPhotoGalleryRepository, MMPhotoGalleryRepository>();
            container.RegisterPerWebRequest<IMMBranchRepository, MMBranchRepository>();
            container.RegisterPerWebRequest<IUserRepository, UserRepository>();
            container.RegisterPerWebRequest<ICompanyRepository, CompanyRepository>();
            container.RegisterPerWebRequest<IMMPhotoGalleryDeletedImageRepository, MMPhotoGalleryDeletedImageRepository>();
            container.RegisterPerWebRequest<IMMModuleRepository, MMModuleRepository>();
            container.RegisterPerWebRequest<IMMWebPhotoGalleryRepository, MMWebPhotoGalleryRepository>();
            container.RegisterPerWebRequest<IMMFacebookPhotoGalleryRepository, MMFacebookPhotoGalleryRepository>();
            container.RegisterPerWebRequest<IMMCustomizationSettingRepository, MMCustomizationSettingRepository>();
            container.RegisterPerWebRequest<IFFVideoScheduleLogRemarkRepository, FFVideoScheduleLogRemarkRepository>();
            container.RegisterPerWebRequest<IMMCameraSettingAEModeRepository, MMCameraSettingAEModeRespository>();
            container.RegisterPerWebRequest<IMMCameraSettingAVRepository, MMCameraSettingAVRespository>();
            container.RegisterPerWebRequest<IMMCameraSettingTVRepository, MMCameraSettingTVRespository>();
            container.RegisterPerWebRequest<IMMCameraSettingISORepository, MMCameraSettingISORespository>();
            container.RegisterPerWebRequest<IMMCameraSettingRepository, MMCameraSettingRespository>();
            container.RegisterPerWebRequest<IFFCameraSettingRepository, FFCameraSettingRepository>();
            container.RegisterPerWebRequest<IFFCameraSettingBackUpRepository, FFCameraSettingBackUpRepository>();
            container.RegisterPerWebRequest<IFFCameraSimulatorSettingRepository, FFCameraSimulatorSettingRepository>();
            container.RegisterPerWebRequest<IFFCameraCountingRecordRepository, FFCameraCountingRecordRepository>();
            container.RegisterPerWebRequest<IFFCameraCountingValueRepository, FFCameraCountingValueRepository>();
            container.RegisterPerWebRequest<IFFCameraVersionRepository, FFCameraVersionRepository>();
            container.RegisterPerWebRequest<IFFCameraCheckLogRepository, FFCameraCheckLogRepository>();
            container.RegisterPerWebRequest<IMMUploadTaskRepository, MMUploadTaskRepository>();
            container.RegisterPerWebRequest<IMMVersionRepository, MMVersionRepository>();
            container.RegisterPerWebRequest<IMMModuleCompanyRepository, MMModuleCompanyRepository>();
            container.RegisterPerWebRequest<IMMModuleTypeRepository, MMModuleTypeRepository>();
            container.RegisterPerWebRequest<IFFCameraWifiThresValueRepository, FFCameraWifiThresValueRepository>();
            container.RegisterPerWebRequest<IFFCameraWifiValueRepository, FFCameraWifiValueRepository>();
            container.RegisterPerWebRequest<IFFCameraCustomerValueRepository, FFCameraCustomerValueRepository>();
            container.RegisterPerWebRequest<IFFCameraOperatingHourRepository, FFCameraOperatingHourRepository>();
            container.RegisterPerWebRequest<IFFCameraPhotoRepository, FFCameraPhotoRepository>();
            container.RegisterPerWebRequest<IFFCameraInstallationRepository, FFCameraInstallationRepository>();
            container.RegisterPerWebRequest<IMMLogRespository, MMLogRespository>();
            container.RegisterPerWebRequest<IFFBranchOperatingHourRepository, FFBranchOperatingHourRepository>();
            container.RegisterPerWebRequest<IFFBranchRepository, FFBranchRepository>();
            container.RegisterPerWebRequest<IFFUserAccessRepository, FFUserAccessRepository>();
            container.RegisterPerWebRequest<IFFBranchSpecialOperatingHourRepository, FFBranchSpecialOperatingHourRepository>();
            container.RegisterPerWebRequest<IFFEPosTransactionDataRepository, FFEPosTransactionDataRepository>();
            container.RegisterPerWebRequest<IFFEPosStaffHourRepository, FFEPosStaffHourRepository>();
            container.RegisterPerWebRequest<IFFChatRoomMemberRepository, FFChatRoomMemberRepository>();
            container.RegisterPerWebRequest<IFFChatRoomRepository, FFChatRoomRepository>();
            container.RegisterPerWebRequest<IFFChatUserRepository, FFChatUserRepository>();
            container.RegisterPerWebRequest<IFFChatMessageRepository, FFChatMessageRepository>();
            container.RegisterPerWebRequest<IFFEmailReportRepository, FFEmailReportRepository>();
            container.RegisterPerWebRequest<IFFReportRepository, FFReportRepository>();
            container.RegisterPerWebRequest<IFFReportSummaryDailyRepository, FFReportSummaryDailyRepository>();
            container.RegisterPerWebRequest<IFFWifiFootfallRepository, FFWifiFootfallRepository>();
            container.RegisterPerWebRequest<IFFCrossShopperRepository, FFCrossShopperRepository>();
            container.RegisterPerWebRequest<IFFCameraHourlyValueRepository, FFCameraHourlyValueRepository>();
            container.RegisterPerWebRequest<IFFDashboardRepository, FFDashboardRepository>();
            container.RegisterPerWebRequest<IFFDashboardDetailRepository, FFDashboardDetailRepository>();
            container.RegisterPerWebRequest<IFFRecentViewRepository, FFRecentViewRepository>();
            container.RegisterPerWebRequest<ICompanySettingRepository, CompanySettingRepository>();
            container.RegisterPerWebRequest<ICountryRepository, CountryRepository>();
            container.RegisterPerWebRequest<IResellerRepository, ResellerRepository>();
            container.RegisterPerWebRequest<IFFRemoteAccessRepository, FFRemoteAccessRepository>();
            container.RegisterPerWebRequest<IVideoConversionRepository, VideoConversionRepository>();
            container.RegisterPerWebRequest<IVerificationReportRepository, VerificationReportRepository>();
            container.RegisterPerWebRequest<IOfflineSimSettingRepository, OfflineSimSettingRepository>();
            container.RegisterPerWebRequest<IFFPageAccessRepository, FFPageAccessRepository>();
            container.RegisterPerWebRequest<IFFPageAccessCompanyRepository, FFPageAccessCompanyRepository>();
            container.RegisterPerWebRequest<IStaffHoursRepository, StaffHoursRepository>();
            container.RegisterPerWebRequest<IFFCameraZoneRepository, FFCameraZoneRepository>();
            container.RegisterPerWebRequest<IFFBranchFloorRepository, FFBranchFloorRepository>();
            container.RegisterPerWebRequest<IDatabaseUsageRepository, DatabaseUsageRepository>();
            container.RegisterPerWebRequest<IFFBranchDailyPredictionRepository, FFBranchDailyPredictionRepository>();
            container.RegisterPerWebRequest<IFFDailyPredictionRepository, FFDailyPredictionRepository>();
            container.RegisterPerWebRequest<ICountryPriceRepository, CountryPriceRepository>();
            container.RegisterPerWebRequest<IFFServerRepository, FFServerRepository>();
            container.RegisterPerWebRequest<IServerIdentificationRepository, ServerIdentificationRepository>();
            container.RegisterPerWebRequest<IFFShopperHourlyValueRepository, FFShopperHourlyValueRepository>();
            container.RegisterPerWebRequest<IFFOutsideTrafficRepository, FFOutsideTrafficRepository>();
            container.RegisterPerWebRequest<ISiteTagRepository, SiteTagRepository>();
            container.RegisterPerWebRequest<IProductLineManagementRepository, ProductLineManagementRepository>();
            container.RegisterPerWebRequest<ISalesLeadRepository, SalesLeadRepository>();
            container.RegisterPerWebRequest<IReturnMerchandiseAuthorisationRepository, ReturnMerchandiseAuthorisationRepository>();
            container.RegisterPerWebRequest<IProjectTrackerRepository, ProjectTrackerRepository>();
            container.RegisterPerWebRequest<IFFCameraValueRepository, FFCameraValueRepository>();
            container.RegisterPerWebRequest<IFFZoneRelationRepository, FFZoneRelationRepository>();
            container.RegisterPerWebRequest<IFFCameraHeatValueRepository, FFCameraHeatValueRepository>();
            container.RegisterPerWebRequest<IFFCommissionRepository, FFCommissionRepository>();
            container.RegisterPerWebRequest<IFFCommissionImageRepository, FFCommissionImageRepository>();
            container.RegisterPerWebRequest<IFFRecoveryRepository, FFRecoveryRepository>();
            container.RegisterPerWebRequest<ISerialCounterRepository, SerialCounterRepository>();
            container.RegisterPerWebRequest<IFFCameraVerificationStatusRepository, FFCameraVerificationStatusRepository>();
            container.RegisterPerWebRequest<ICounterHealthCheckRepository, CounterHealthCheckRepository>();
            container.RegisterPerWebRequest<IUpdateControlRepository, UpdateControlRepository>();
            container.RegisterPerWebRequest<IVerificationReviewerRepository, VerificationReviewerRepository>();
            container.RegisterPerWebRequest<IVerificationTunerRepository, VerificationTunerRepository>();
            container.RegisterPerWebRequest<ICompanyCounterSettingRepository, CompanyCounterSettingRepository>();
            container.RegisterPerWebRequest<IAutoImportSettingRepository, AutoImportSettingRepository>();
            container.RegisterPerWebRequest<IAutoExportSettingRepository, AutoExportSettingRepository>();
            container.RegisterPerWebRequest<IAutoExportFileCustomisationRepository, AutoExportFileCustomisationRepository>();
            container.RegisterPerWebRequest<IAutoImportLogRepository, AutoImportLogRepository>();
            container.RegisterPerWebRequest<IAutoExportLogRepository, AutoExportLogRepository>();
            container.RegisterPerWebRequest<IITSettingRepository, ITSettingRepository>();
            container.RegisterPerWebRequest<IFFCCPUpdateZIPDetailRepository, FFCCPUpdateZIPDetailRepository>();
            container.RegisterPerWebRequest<IFFBranchSummaryDailyReportRepository, FFBranchSummaryDailyReportRepository>();
            container.RegisterPerWebRequest<IFFBranchSummaryHourlyReportRepository, FFBranchSummaryHourlyReportRepository>();
            container.RegisterPerWebRequest<IUserGroupsRepository, UserGroupsRepository>();
            container.RegisterPerWebRequest<IuserGroupsEmailRepository, userGroupsEmailRepository>();
            container.RegisterPerWebRequest<IVCountCredentialRepository, VCountCredentialRepository>();
            container.RegisterPerWebRequest<IJetsonHealthCheckRepository, JetsonHealthCheckRepository>();
            container.RegisterPerWebRequest<IJetsonRepository, JetsonRepository>();
            container.RegisterPerWebRequest<IJetsonQueueCountingRepository, JetsonQueueCountingRepository>();
            container.RegisterPerWebRequest<IJetsonCCTVRepository, JetsonCCTVRepository>();
            container.RegisterPerWebRequest<IJetsonCountingHourlyRepository, JetsonCountingHourlyRepository>();
            container.RegisterPerWebRequest<ISmartbinDataRepository, SmartbinDataRepository>();
            container.RegisterPerWebRequest<IAllServerBranchRepository, AllServerBranchRepository>();
            container.RegisterPerWebRequest<IFFBranchHourlyRawMacRepository, FFBranchHourlyRawMacRepository>();
            container.RegisterPerWebRequest<IPagesRepository, PagesRepository>();
            container.RegisterPerWebRequest<IFFCorridorRepository, FFCorridorRepository>();
            container.RegisterPerWebRequest<IFFBranchCrossShopRepository, FFBranchCrossShopRepository>();
            container.RegisterPerWebRequest<IScheduledNotificationsRepository, ScheduledNotificationsRepository>();
            container.RegisterPerWebRequest<IFFAppRecoveryRepository, FFAppRecoveryRepository>();
            container.RegisterPerWebRequest<InotificationModulesRepository, notificationModulesRepository>();
            container.RegisterPerWebRequest<IMarketingTrackerReportRepository, MarketingTrackerReportRepository>();
            container.RegisterPerWebRequest<IMarketingTrackerSiteListRepository, MarketingTrackerSiteListRepository>();
            container.RegisterPerWebRequest<IFFCameraMinuteValueRepository, FFCameraMinuteValueRepository>();
            container.RegisterPerWebRequest<IUserCPIRepository, UserCPIRepository>();
            container.RegisterPerWebRequest<IZoneRepository, ZoneRepository>();
            container.RegisterPerWebRequest<IFFZoneDailyRepository, FFZoneDailyRepository>();
            container.RegisterPerWebRequest<IFFZoneHourlyRepository, FFZoneHourlyRepository>();
            container.RegisterPerWebRequest<IFFZoneSankeyDailyRepository, FFZoneSankeyDailyRepository>();
            container.RegisterPerWebRequest<IProductRepository, ProductRepository>();
            container.RegisterPerWebRequest<IProductCategoryRepository, ProductCategoryRepository>();
            container.RegisterPerWebRequest<IEslTagRepository, EslTagRepository>();
            container.RegisterPerWebRequest<IEslTemplateRepository, EslTemplateRepository>();
            container.RegisterPerWebRequest<IProductCustomizableFieldRepository, ProductCustomizableFieldRepository>();
            container.RegisterPerWebRequest<IEslActionLogRepository, EslActionLogRepository>();
            container.RegisterPerWebRequest<IProductDailySalesRepository, ProductDailySalesRepository>();
            container.RegisterPerWebRequest<IAreaRepository, AreaRepository>();
            container.RegisterPerWebRequest<IAreaDailyRepository, AreaDailyRepository>();
            container.RegisterPerWebRequest<IAreaHourlyRepository, AreaHourlyRepository>();
            container.RegisterPerWebRequest<IAreaConfigurationRepository, AreaConfigurationRepository>();
            container.RegisterPerWebRequest<ICameraLineSettingRepository, CameraLineSettingRepository>();
            container.RegisterPerWebRequest<IAreaProfileRepository, AreaProfileRepository>();
            container.RegisterPerWebRequest<ICounterExceptionLogRepository, CounterExceptionLogRepository>();
            container.RegisterPerWebRequest<IMediaRepository, MediaRepository>();
            container.RegisterPerWebRequest<IAllServerCompanyRepository, AllServerCompanyRepository>();
            container.RegisterPerWebRequest<IAllServerUserRepository, AllServerUserRepository>();
            container.RegisterPerWebRequest<IRemoteReportGenerationRepository, RemoteReportGenerationRepository>();
            container.RegisterPerWebRequest<IHotspotSettingRepository, HotspotSettingRepository>();
            container.RegisterPerWebRequest<IHotspotEmailRepository, HotspotEmailRepository>();
            container.RegisterPerWebRequest<IMiscellaneousRepository, MiscellaneousRepository>();
            container.RegisterPerWebRequest<IESLCounterDbmRepository, ESLCounterDbmRepository>();
            container.RegisterPerWebRequest<ISystemSettingsRepository, SystemSettingsRepository>();
            container.RegisterPerWebRequest<IVisitorCapacityRepository, VisitorCapacityRepository>();
            container.RegisterPerWebRequest<ISoftPatchRepository, SoftPatchRepository>();
            container.RegisterPerWebRequest<ICommissionVersionRepository, CommissionVersionRepository>();
            container.RegisterPerWebRequest<IIncidentLogRepository, IncidentLogRepository>();
            container.RegisterPerWebRequest<INotificationGatewayRepository, NotificationGatewayRepository>();
            container.RegisterPerWebRequest<INotificationGatewayThresholdRepository, NotificationGatewayThresholdRepository>();
            container.RegisterPerWebRequest<INotificationGatewayHistoryRepository, NotificationGatewayHistoryRepository>();
            container.RegisterPerWebRequest<ICounterAllocationHistoryRepository, CounterAllocationHistoryRepository>();
            container.RegisterPerWebRequest<IAllCounterAllocationHistoryRepository, AllCounterAllocationHistoryRepository>();
            container.RegisterPerWebRequest<IqueueCountingRepository, queueCountingRepository>();
            container.RegisterPerWebRequest<IQueueUsageSettingRepository, QueueUsageSettingRepository>();
            container.RegisterPerWebRequest<ICustomDashboardWidgetRepository, CustomDashboardWidgetRepository>();
            container.RegisterPerWebRequest<ICustomReportRepository, CustomReportRepository>();
            container.RegisterPerWebRequest<IFFBranchDailyTargetRepository, FFBranchDailyTargetRepository>();
            container.RegisterPerWebRequest<ICompanyCreationRequestRepository, CompanyCreationRequestRepository>();
            container.RegisterPerWebRequest<IBandwidthMonitoringRepository, BandwidthMonitoringRepository>();
            container.RegisterPerWebRequest<IPatchStageRepository, PatchStageRepository>();
            container.RegisterPerWebRequest<IFirmwareStageRepository, FirmwareStageRepository>();
            container.RegisterPerWebRequest<ICounterFirmwarePatchLogRepository, CounterFirmwarePatchLogRepository>();
            container.RegisterPerWebRequest<INotificationTypeRepository, NotificationTypeRepository>();
            container.RegisterPerWebRequest<INotificationTriggersRepository, NotificationTriggersRepository>();
            container.RegisterPerWebRequest<INotificationSettingsRepository, NotificationSettingsRepository>();
            container.RegisterPerWebRequest<IProductBrandRepository, ProductBrandRepository>();
            container.RegisterPerWebRequest<IReportFolderRepository, ReportFolderRepository>();
            container.RegisterPerWebRequest<IFolderSubscriberRepository, FolderSubscriberRepository>();
            container.RegisterPerWebRequest<IReportSubscriberRepository, ReportSubscriberRepository>();
            container.RegisterPerWebRequest<IWidgetMetricSetRepository, WidgetMetricSetRepository>();
            container.RegisterPerWebRequest<ICounterParamArchiveRepository, CounterParamArchiveRepository>();
            container.RegisterPerWebRequest<IMacExclusionRepository, MacExclusionRepository>();
            container.RegisterPerWebRequest<IJetsonCommissionRepository, JetsonCommissionRepository>();


            // The service block starts here. Services share the per-request lifestyle of the
            // interface-registered repositories they may take, so a service never holds such a
            // repository left over from an earlier request.
            container.RegisterPerWebRequest<IMetricThresholdConfigurationService, MetricThresholdConfigurationService>();
            container.RegisterPerWebRequest<IMessageQueueCompositeService, MessageQueueCompositeService>();


            container.RegisterPerWebRequest<ICompositeOperatingHourService, CompositeOperatingHourService>();


            container.RegisterPerWebRequest<IExportDataService, ExportDataService>();
            container.RegisterPerWebRequest<INotificationService, NotificationService>();
            container.RegisterPerWebRequest<IPageControlService, PageControlService>();
            container.RegisterPerWebRequest<IDataManagerService, DataManagerService>();
            container.RegisterPerWebRequest<IDataManipulationService, DataManipulationService>();
            container.RegisterPerWebRequest<IEmailReportGenerationService, EmailReportGenerationService>();
            container.RegisterPerWebRequest<IMessageQueueGenerationService, MessageQueueGenerationService>();

            container.RegisterPerWebRequest<IDustbinDataService, DustbinDataService>();
            container.RegisterPerWebRequest<IWashroomResetLogService, WashroomResetLogService>();
            container.RegisterPerWebRequest<IQueueDataService, QueueDataService>();
            container.RegisterPerWebRequest<IDriveThroughDataService, DriveThroughDataService>();
            container.RegisterPerWebRequest<ILiveCountingDataService, LiveCountingDataService>();



            container.RegisterPerWebRequest<IWashroomManagementDataService, WashroomManagementDataService>();
            container.RegisterPerWebRequest<ISmartBinDataService, SmartBinDataService>();
            container.RegisterPerWebRequest<IQueueAggregatedDataService, QueueAggregatedDataService>();

            container.RegisterPerWebRequest<IAllServerExceptionLogService, AllServerExceptionLogService>();
            container.RegisterPerWebRequest<IDatabaseJobLogService, DatabaseJobLogService>();
            container.RegisterPerWebRequest<ISchedulerJobService, SchedulerJobService>();
            container.RegisterPerWebRequest<IMagicMirrorCompanyLinkService, MagicMirrorCompanyLinkService>();
            container.RegisterPerWebRequest<IAreaCameraLinkService, AreaCameraLinkService>();
            container.RegisterPerWebRequest<IBranchOperatingHourArchiveService, FFBranchOperatingHourArchiveService>();
            container.RegisterPerWebRequest<IMethodExecutionDetailService, MethodExecutionDetailService>();

            container.RegisterPerWebRequest<INCDVRHCService, NCDVRHCService>();
            container.RegisterPerWebRequest<IFFCameraService, FFCameraService>();
            container.RegisterPerWebRequest<IFFVideoScheduleService, FFVideoScheduleService>();
            container.RegisterPerWebRequest<IApiActionService, ApiActionService>();
            container.RegisterPerWebRequest<IFFVerificationStudyReportService, FFVerificationStudyReportService>();
            container.RegisterPerWebRequest<IFFVerificationStudyReportVideoService, FFVerificationStudyReportVideoService>();
            container.RegisterPerWebRequest<IMMHealthChecksService, MMHealthChecksService>();
            container.RegisterPerWebRequest<IFFDvrHealthChecksService, FFDvrHealthChecksService>();
            container.RegisterPerWebRequest<IFFCcHealthChecksService, PELTARAHealthChecksService>();
            container.RegisterPerWebRequest<IMMPhotoGalleryService, MMPhotoGalleryService>();
            container.RegisterPerWebRequest<IMMBranchService, MMBranchService>();
            // The class is written with its namespace, Services.SingularService.UserService, which
            // resolves relative to the enclosing TormeTo namespace. Qualifying it binds this line
            // to that namespace's class, even if another imported namespace also declares a
            // UserService.
            container.RegisterPerWebRequest<IUserService, Services.SingularService.UserService>();
            container.RegisterPerWebRequest<ICompanyService, CompanyService>();
            container.RegisterPerWebRequest<IMMPhotoGalleryDeletedImageService, MMPhotoGalleryDeletedImageService>();
            container.RegisterPerWebRequest<IMMModuleService, MMModuleService>();
            container.RegisterPerWebRequest<IMMWebPhotoGalleryService, MMWebPhotoGalleryService>();
            container.RegisterPerWebRequest<IMMFacebookPhotoGalleryService, MMFacebookPhotoGalleryService>();
            container.RegisterPerWebRequest<IFFVideoScheduleLogRemarkService, FFVideoScheduleLogRemarkService>();
            container.RegisterPerWebRequest<IMMCameraSettingAEModeService, MMCameraSettingAEModeService>();
            container.RegisterPerWebRequest<IMMCameraSettingAVService, MMCameraSettingAVService>();
            container.RegisterPerWebRequest<IMMCameraSettingTVService, MMCameraSettingTVService>();
            container.RegisterPerWebRequest<IMMCameraSettingISOService, MMCameraSettingISOService>();
            container.RegisterPerWebRequest<IMMCameraSettingService, MMCameraSettingService>();
            container.RegisterPerWebRequest<IFFCameraSettingService, FFCameraSettingService>();
            container.RegisterPerWebRequest<IFFCameraSettingBackUpService, FFCameraSettingBackUpService>();
            container.RegisterPerWebRequest<IFFCameraSimulatorSettingService, FFCameraSimulatorSettingService>();
            container.RegisterPerWebRequest<IFFCameraCountingRecordService, FFCameraCountingRecordService>();
            container.RegisterPerWebRequest<IFFCameraCountingValueService, FFCameraCountingValueService>();
            container.RegisterPerWebRequest<IFFCameraVersionService, FFCameraVersionService>();
            container.RegisterPerWebRequest<IFFCameraCheckLogService, FFCameraCheckLogService>();
            container.RegisterPerWebRequest<IMMUploadTaskService, MMUploadTaskService>();
            container.RegisterPerWebRequest<IMMVersionService, MMVersionService>();
            container.RegisterPerWebRequest<IMMModuleCompanyService, MMModuleCompanyService>();
            container.RegisterPerWebRequest<IMMModuleTypeService, MMModuleTypeService>();
            container.RegisterPerWebRequest<IFFCameraWifiThresValueService, FFCameraWifiThresValueService>();
            container.RegisterPerWebRequest<IFFCameraWifiValueService, FFCameraWifiValueService>();
            container.RegisterPerWebRequest<IFFCameraCustomerValueService, FFCameraCustomerValueService>();
            container.RegisterPerWebRequest<IFFCameraOperatingHourService, FFCameraOperatingHourService>();
            container.RegisterPerWebRequest<IFFCameraPhotoService, FFCameraPhotoService>();
            container.RegisterPerWebRequest<IFFCameraInstallationService, FFCameraInstallationService>();
            container.RegisterPerWebRequest<IMMLogService, MMLogService>();
            container.RegisterPerWebRequest<IFFBranchOperatingHourService, FFBranchOperatingHourService>();
            container.RegisterPerWebRequest<IFFBranchService, FFBranchService>();
            container.RegisterPerWebRequest<IFFUserAccessService, FFUserAccessService>();
            container.RegisterPerWebRequest<IFFBranchSpecialOperatingHourService, FFBranchSpecialOperatingHourService>();
            container.RegisterPerWebRequest<IUserGroupsService, UserGroupsService>();
            container.RegisterPerWebRequest<IUserGroupsEmailService, userGroupsEmailService>();
            // The class name ends in Services, plural, unlike its interface. Nothing but this line
            // binds the two, so renaming either type means updating this line as well.
            container.RegisterPerWebRequest<IScheduledEmailService, ScheduledEmailServices>();
            container.RegisterPerWebRequest<IAllServerBranchService, AllServerBranchService>();
            container.RegisterPerWebRequest<IVCountCredentialService, VCountCredentialService>();
            container.RegisterPerWebRequest<IJetsonHealthCheckService, JetsonHealthCheckService>();
            container.RegisterPerWebRequest<IJetsonService, JetsonService>();
            container.RegisterPerWebRequest<IJetsonQueueCountingService, JetsonQueueCountingService>();
            container.RegisterPerWebRequest<IJetsonCCTVService, JetsonCCTVService>();
            container.RegisterPerWebRequest<IJetsonCountingHourlyService, JetsonCountingHourlyService>();
            container.RegisterPerWebRequest<ISmartbinDataService, SmartbinDataService>();
            container.RegisterPerWebRequest<IFFEPosTransactionDataService, FFEPosTransactionDataService>();
            container.RegisterPerWebRequest<IFFEPosStaffHourService, FFEPosStaffHourService>();
            container.RegisterPerWebRequest<IFFChatMessageService, FFChatMessageService>();
            container.RegisterPerWebRequest<IFFChatRoomMemberService, FFChatRoomMemberService>();
            container.RegisterPerWebRequest<IFFChatRoomService, FFChatRoomService>();
            container.RegisterPerWebRequest<IFFChatUserService, FFChatUserService>();
            container.RegisterPerWebRequest<IFFEmailReportService, FFEmailReportService>();
            container.RegisterPerWebRequest<IFFReportService, FFReportService>();
            container.RegisterPerWebRequest<IFFReportSummaryDailyService, FFReportSummaryDailyService>();
            container.RegisterPerWebRequest<IFFWifiFootfallCountingService, FFWifiFootfallCountingService>();
            container.RegisterPerWebRequest<IFFCrossShopperService, FFCrossShopperService>();
            container.RegisterPerWebRequest<IFFCameraHourlyValueService, FFCameraHourlyValueService>();
            container.RegisterPerWebRequest<IFFDashboardService, FFDashboardService>();
            container.RegisterPerWebRequest<IFFDashboardDetailService, FFDashboardDetailService>();
            container.RegisterPerWebRequest<IFFRecentViewService, FFRecentViewService>();
            container.RegisterPerWebRequest<ICompanySettingService, CompanySettingService>();
            container.RegisterPerWebRequest<IResellerService, ResellerService>();
            container.RegisterPerWebRequest<ICountryService, CountryService>();
            container.RegisterPerWebRequest<ICounterManagementService, CounterManagementService>();
            container.RegisterPerWebRequest<IFFPageAccessService, FFPageAccessService>();
            container.RegisterPerWebRequest<IFFPageAccessCompanyService, FFPageAccessCompanyService>();
            container.RegisterPerWebRequest<IStaffHoursService, StaffHoursService>();
            container.RegisterPerWebRequest<IFFCameraZoneService, FFCameraZoneService>();
            container.RegisterPerWebRequest<IFFBranchFloorService, FFBranchFloorService>();
            container.RegisterPerWebRequest<IDatabaseUsageService, DatabaseUsageService>();
            container.RegisterPerWebRequest<IFFBranchDailyPredictionService, FFBranchDailyPredictionService>();
            container.RegisterPerWebRequest<IFFDailyPredictionService, FFDailyPredictionService>();
            container.RegisterPerWebRequest<ICountryPriceService, CountryPriceService>();
            container.RegisterPerWebRequest<IFFServerService, FFServerService>();
            container.RegisterPerWebRequest<IServerIdentificationService, ServerIdentificationService>();
            container.RegisterPerWebRequest<IFFShopperHourlyValueService, FFShopperHourlyValueService>();
            container.RegisterPerWebRequest<IFFOutsideTrafficService, FFOutsideTrafficService>();
            container.RegisterPerWebRequest<ISiteTagService, SiteTagService>();
            container.RegisterPerWebRequest<IProductLineManagementService, ProductLineManagementService>();
            container.RegisterPerWebRequest<ISalesLeadService, SalesLeadService>();
            container.RegisterPerWebRequest<IReturnMerchandiseAuthorisationService, ReturnMerchandiseAuthorisationService>();
            container.RegisterPerWebRequest<IProjectTrackerService, ProjectTrackerService>();
            container.RegisterPerWebRequest<IFFCameraValueService, FFCameraValueService>();
            container.RegisterPerWebRequest<IFFZoneRelationService, FFZoneRelationService>();
            container.RegisterPerWebRequest<IFFCameraHeatValueService, FFCameraHeatValueService>();
            container.RegisterPerWebRequest<IFFCommissionService, FFCommissionService>();
            container.RegisterPerWebRequest<IFFCommissionImagesService, FFCommissionImagesService>();
            container.RegisterPerWebRequest<IFFRecoveryService, FFRecoveryService>();
            container.RegisterPerWebRequest<ISerialCounterService, SerialCounterService>();
            container.RegisterPerWebRequest<IFFCameraVerificationStatusService, FFCameraVerificationStatusService>();
            container.RegisterPerWebRequest<IFFRemoteAccessService, FFRemoteAccessService>();
            container.RegisterPerWebRequest<IVideoConversionService, VideoConversionService>();
            container.RegisterPerWebRequest<IVerificationReportService, VerificationReportService>();
            container.RegisterPerWebRequest<ICounterHealthCheckService, CounterHealthCheckService>();
            container.RegisterPerWebRequest<IUpdateControlService, UpdateControlService>();
            container.RegisterPerWebRequest<IVerificationReviewerService, VerificationReviewerService>();
            container.RegisterPerWebRequest<IVerificationTunerService, VerificationTunerService>();
            container.RegisterPerWebRequest<IOfflineSimSettingService, OfflineSimSettingService>();
            container.RegisterPerWebRequest<ICompanyCounterSettingService, CompanyCounterSettingService>();
            container.RegisterPerWebRequest<IAutoImportSettingService, AutoImportSettingService>();
            container.RegisterPerWebRequest<IAutoExportSettingService, AutoExportSettingService>();
            container.RegisterPerWebRequest<IAutoExportFileCustomisationService, AutoExportFileCustomisationService>();
            container.RegisterPerWebRequest<IAutoImportLogService, AutoImportLogService>();
            container.RegisterPerWebRequest<IAutoExportLogService, AutoExportLogService>();
            container.RegisterPerWebRequest<IITSettingService, Services.SingularService.ITSettingService>();
            container.RegisterPerWebRequest<IFFCCPUpdateZIPDetailService, FFCCPUpdateZIPDetailService>();
            container.RegisterPerWebRequest<IFFBranchSummaryDailyReportService, FFBranchSummaryDailyReportService>();
            container.RegisterPerWebRequest<IFFBranchSummaryHourlyReportService, FFBranchSummaryHourlyReportService>();
            container.RegisterPerWebRequest<IFFBranchHourlyRawMacService, FFBranchHourlyRawMacService>();
            container.RegisterPerWebRequest<IPagesService, PagesService>();
            container.RegisterPerWebRequest<IFFCorridorService, FFCorridorService>();
            container.RegisterPerWebRequest<IFFBranchCrossShopService, FFBranchCrossShopService>();
            container.RegisterPerWebRequest<IScheduledNotificationsService, ScheduledNotificationsService>();
            container.RegisterPerWebRequest<IFFAppRecoveryService, FFAppRecoveryService>();
            container.RegisterPerWebRequest<InotificationModuleService, notificationModuleService>();
            container.RegisterPerWebRequest<IMarketingTrackerReportService, MarketingTrackerReportService>();
            container.RegisterPerWebRequest<IExceptionLogService, ExceptionLogService>();
            container.RegisterPerWebRequest<ISendEmailLogService, SendEmailLogService>();
            container.RegisterPerWebRequest<IGenerateEmailLogService, GenerateEmailLogService>();
            container.RegisterPerWebRequest<IFFCameraMinuteValueService, FFCameraMinuteValueService>();
            container.RegisterPerWebRequest<IUserCPIService, UserCPIService>();
            container.RegisterPerWebRequest<IZoneService, ZoneService>();
            container.RegisterPerWebRequest<IFFZoneDailyService, FFZoneDailyService>();
            container.RegisterPerWebRequest<IFFZoneHourlyService, FFZoneHourlyService>();
            container.RegisterPerWebRequest<IFFZoneSankeyService, FFZoneSankeyService>();
            container.RegisterPerWebRequest<IProductService, ProductService>();
            container.RegisterPerWebRequest<IProductCategoryService, ProductCategoryService>();
            container.RegisterPerWebRequest<IEslTagService, EslTagService>();
            container.RegisterPerWebRequest<IEslTemplateService, EslTemplateService>();
            container.RegisterPerWebRequest<IEslActionLogService, EslActionLogService>();
            container.RegisterPerWebRequest<ICounterAllocationHistoryService, CounterAllocationHistoryService>();
            container.RegisterPerWebRequest<IAllCounterAllocationHistoryService, AllCounterAllocationHistoryService>();
            container.RegisterPerWebRequest<IProductDailySalesService, ProductDailySalesService>();
            container.RegisterPerWebRequest<IAreaService, AreaService>();
            container.RegisterPerWebRequest<IAreaDailyService, AreaDailyService>();
            container.RegisterPerWebRequest<IAreaHourlyService, AreaHourlyService>();
            container.RegisterPerWebRequest<IAreaConfigurationService, AreaConfigurationService>();
            container.RegisterPerWebRequest<ICameraLineSettingService, CameraLineSettingService>();
            container.RegisterPerWebRequest<IAreaProfileService, AreaProfileService>();
            // Composite services are registered like the rest. A worked example: if a controller
            // takes both INCCompositeService and INCDVRHCService, and NCCompositeService itself
            // takes INCDVRHCService, both receive the one NCDVRHCService made for that request.
            // Any state set on it through one path is then visible through the other.
            container.RegisterPerWebRequest<INCCompositeService, NCCompositeService>();
            container.RegisterPerWebRequest<IFFCompositeService, FFCompositeService>();
            container.RegisterPerWebRequest<IApiActionCompositeService, ApiActionCompositeService>();
            container.RegisterPerWebRequest<IAccountService, AccountService>();
            container.RegisterPerWebRequest<IMMCompositeService, MMCompositeService>();
            container.RegisterPerWebRequest<IMMCameraSettingCompositeService, MMCameraSettingCompositeService>();
            container.RegisterPerWebRequest<IFFChatCompositeService, FFChatCompositeService>();
            container.RegisterPerWebRequest<IVisitorCapacityService, VisitorCapacityService>();
            container.RegisterPerWebRequest<IVisitorCountingService, VisitorCountingService>();
            container.RegisterPerWebRequest<IMiscellaneousService, MiscellaneousService>();
            container.RegisterPerWebRequest<IESLCounterDbmService, ESLCounterDbmService>();
            container.RegisterPerWebRequest<ISystemSettingsService, SystemSettingsService>();
            container.RegisterPerWebRequest<IMediaService, MediaService>();
            container.RegisterPerWebRequest<IAllServerCompanyService, AllServerCompanyService>();
            container.RegisterPerWebRequest<IAllServerUserService, AllServerUserService>();
            container.RegisterPerWebRequest<IRemoteReportGenerationService, RemoteReportGenerationService>();
            container.RegisterPerWebRequest<ICounterExceptionLogService, CounterExceptionLogService>();

            container.RegisterPerWebRequest<IProcessManagerService, ProcessManagerService>();
            container.RegisterPerWebRequest<IHotspotSettingService, HotspotSettingService>();
            container.RegisterPerWebRequest<IHotspotEmailService, HotspotEmailService>();

            container.RegisterPerWebRequest<IDataPatchLogRepository, DataPatchLogRepository>();
            container.RegisterPerWebRequest<IDataPatchLogService, DataPatchLogService>();
            container.RegisterPerWebRequest<ISoftPatchService, SoftPatchService>();
            container.RegisterPerWebRequest<ICommissionVersionService, CommissionVersionService>();
            container.RegisterPerWebRequest<IIncidentLogService, IncidentLogService>();
            container.RegisterPerWebRequest<INotificationGatewayService, NotificationGatewayService>();
            container.RegisterPerWebRequest<INotificationGatewayThresholdService, NotificationGatewayThresholdService>();
            container.RegisterPerWebRequest<INotificationGatewayHistoryService, NotificationGatewayHistoryService>();
            container.RegisterPerWebRequest<IqueueCountingService, queueCountingService>();
            container.RegisterPerWebRequest<IQueueUsageSettingService, QueueUsageSettingService>();
            container.RegisterPerWebRequest<ICustomDashboardWidgetService, CustomDashboardWidgetService>();
            container.RegisterPerWebRequest<ICustomReportService, CustomReportService>();
            container.RegisterPerWebRequest<ICustomDashboardService, CustomDashboardService>();
            container.RegisterPerWebRequest<IGlobalVerificationService, GlobalVerificationService>();
            container.RegisterPerWebRequest<IFFBranchDailyTargetService, FFBranchDailyTargetService>();
            container.RegisterPerWebRequest<IActivityTrackerService, ActivityTrackerService>();
            container.RegisterPerWebRequest<ICompanyCreationRequestService, CompanyCreationRequestService>();
            container.RegisterPerWebRequest<INotificationTypeService, NotificationTypeService>();
            container.RegisterPerWebRequest<INotificationTriggersService, NotificationTriggersService>();
            container.RegisterPerWebRequest<INotificationSettingsService, NotificationSettingsService>();
            container.RegisterPerWebRequest<IBandwidthMonitoringService, BandwidthMonitoringService>();
            container.RegisterPerWebRequest<IProductBrandService, ProductBrandService>();
            container.RegisterPerWebRequest<IPatchStageService, PatchStageService>();
            container.RegisterPerWebRequest<IFirmwareStageService, FirmwareStageService>();
            container.RegisterPerWebRequest<ICounterFirmwarePatchLogService, CounterFirmwarePatchLogService>();
            container.RegisterPerWebRequest<IReportFolderService, ReportFolderService>();
            container.RegisterPerWebRequest<IFolderSubscriberService, FolderSubscriberService>();
            container.RegisterPerWebRequest<IReportSubscriberService, ReportSubscriberService>();
            container.RegisterPerWebRequest<IWidgetMetricSetService, WidgetMetricSetService>();
            container.RegisterPerWebRequest<ICounterParamArchiveService, CounterParamArchiveService>();
            container.RegisterPerWebRequest<IMacExclusionService, MacExclusionService>();
            container.RegisterPerWebRequest<IPythonInjectionService, PythonInjectionService>();
            container.RegisterPerWebRequest<IJetsonCommissionService, JetsonCommissionService>();



            // MVC creates filter attributes from metadata, not through the container, so they
            // cannot receive constructor injection. This delegate runs each time the container
            // initializes an AccessFilterAttribute, or an instance of a type derived from it, and
            // sets its accountService member.
            container.RegisterInitializer<AccessFilterAttribute>(handler =>
            {
                // This lookup runs each time the delegate runs, not while the container is being
                // built, and it uses the container captured from the enclosing method. Since
                // IAccountService is registered per web request, the call needs an active HTTP
                // request and returns that request's AccountService.
                handler.accountService = container.GetInstance<IAccountService>();
            });
            // This scans the Bootstrapper assembly for concrete MVC controller types and registers
            // each one as transient, so every request gets a new controller. Verify then builds
            // every controller with its full constructor chain. A controller asking for an
            // interface not registered above therefore stops application start. Controllers in
            // other assemblies are not registered by this call.
            container.RegisterMvcControllers(typeof(Bootstrapper).Assembly);
            container.RegisterMvcAttributeFilterProvider();

            // Must come after every registration. It builds each registration once, so a missing
            // dependency or a constructor that throws fails application start instead of the first
            // request that needs it. VerifyOnly: the diagnostics Simple Injector 3 adds to Verify
            // (those same concrete repositories) do not stop the start.
            // After Verify, or after the first resolve, the container is locked, and any further
            // Register call throws.
            container.Verify(VerificationOption.VerifyOnly);
            // The container goes back to Initialise already verified, so Initialise can hand it
            // straight to the two resolvers without further checks.
            return container;
        }
    }
}
