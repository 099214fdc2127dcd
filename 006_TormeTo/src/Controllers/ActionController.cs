/*
 * Sets up the shared state of a Web API controller. The constructor receives a large set of
 * services, one repository, a database context and an email helper from the dependency resolver,
 * and stores each one in a readonly field. Field initializers read URLs, credentials, mail and hub
 * settings from AppSettings and build a MongoDB client, an HttpClient and several file-system
 * paths. C# runs field initializers before the constructor body, so all configuration values and
 * clients exist before any injected service is stored. Web API normally creates one controller
 * instance per request, so each request gets fresh copies of these values and its own clients.
 */
using System.Configuration;
using System.Web.Http;
using System.Web;
using TormeTo.Databases;
using TormeTo.Helper;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Services.SingularService.CodeInjectionService;
using System.Net.Http;
using Quartz;
using MongoDB.Driver;
using MongoDB.Bson;
using TormeTo.Models;
using Newtonsoft.Json;
using TormeTo.Repositories;
using FluentFTP;
using TormeTo.Services.SpecificService;
using PushSharp;
using System.Security.Cryptography;

namespace TormeTo.Controllers
{
    [ExceptionFilter]
    public partial class ActionController : ApiController
    {
        /// <summary>
        /// The database context and EmailHelper are the only injected dependencies typed as
        /// concrete classes rather than interfaces. This field's underscore name differs from its
        /// parameter, so its assignment needs no this. prefix.
        /// </summary>
        private readonly TormeToContext _tormeToContext;
        /// <summary>
        /// Fields are not declared in the order the constructor assigns them; this one is set near
        /// the end of the constructor body. Each assignment stands alone, so the order of
        /// declarations and assignments can be changed freely.
        /// </summary>
        private readonly IHotspotSettingService hotspotSettingService;


        private readonly IHotspotEmailService hotspotEmailService;
        private readonly IFFCompositeService ffCompositeService;
        private readonly IApiActionCompositeService apiActionCompositeService;
        private readonly IMMHealthChecksService mmHealthChecksService;
        private readonly IFFCameraService ffCameraService;
        /// <summary>
        /// This field and ffEPosTransactionDataService further down differ only in the case of one
        /// letter and share a type. Each is filled from its own constructor parameter, and whether
        /// both hold the same object depends on the lifetime the resolver gives that type.
        /// </summary>
        private readonly IFFEPosTransactionDataService ffEposTransactionDataService;
        private readonly IFFEPosStaffHourService ffEposStaffHourService;
        private readonly IApiActionService apiActionService;
        private readonly IFFChatCompositeService ffChatService;
        private readonly IMMUploadTaskService mmUploadTaskService;
        private readonly IMMBranchService mmBranchService;

        private readonly IFFVideoScheduleService ffVideoScheduleService;
        private readonly IFFCcHealthChecksService peltaRaHealthChecksService;
        private readonly IFFCameraSettingService ffCameraSettingService;
        private readonly IFFEmailReportService ffEmailReportService;
        private readonly IFFReportSummaryDailyService ffReportSummaryDailyService;
        private readonly IFFCameraCustomerValueService ffCameraCustomerValueService;
        private readonly IFFWifiFootfallCountingService ffWifiFootfallCountingService;
        private readonly ICompanyService companyService;
        private readonly IFFCrossShopperService ffCrossShopperService;
        private readonly IResellerService resellerService;
        private readonly ICountryService countryService;
        private readonly IFFBranchOperatingHourService ffBranchOperatingHourService;
        private readonly IFFBranchSpecialOperatingHourService ffBranchSpecialOperatingHourService;
        /// <summary>
        /// Like every field typed as an injected interface, this one is readonly, so only the
        /// constructor can set it, and it cannot be replaced after construction.
        /// </summary>
        private readonly IFFCameraHourlyValueService ffCameraHourlyValueService;

        /// <summary>
        /// Field initializers run before the constructor body, so this path is fixed before any
        /// injected service exists. The trailing backslash lets callers append a file name
        /// directly, as in FensaTix + "x.txt".
        /// </summary>
        private string FensaTix = Helper.Utility.Root() + @"Fensatix\";
        /// <summary>
        /// Built in a field initializer from the MongoConnection setting, so a new client is
        /// created for every controller instance, before any injected field is assigned. The
        /// setting is passed through as read, with no check for a missing key.
        /// </summary>
        private readonly MongoClient mongoDbClient = new MongoClient(ConfigurationManager.AppSettings["MongoConnection"]);

        /// <summary>
        /// Declared after the configuration-backed fields above, but assigned in the same
        /// constructor as the rest; field position has no effect on when it is set.
        /// </summary>
        private readonly IMiscellaneousService miscellaneousService;
        private readonly IUserService userService;
        private readonly IFFBranchService ffBranchService;
        private readonly IFFBranchDailyPredictionService ffBranchDailyPredictiveService;
        private readonly IFFDailyPredictionService ffDailyPredictiveService;
        private readonly ICompanySettingService companySettingService;
        private readonly ICountryPriceService countryPriceService;
        private readonly IFFServerService ffServerService;
        private readonly IFFOutsideTrafficService ffOutsideTrafficService;
        private readonly IFFShopperHourlyValueService ffShopperHourlyValueService;

        /// <summary>
        /// ConfigurationManager.AppSettings returns null for a key that is absent from the config
        /// file. So each of these string fields is null, not empty, when its key is missing, and no
        /// exception is raised while the controller is being built.
        /// </summary>
        private string ControlPanelURL = ConfigurationManager.AppSettings["ControlPanelDir"];
        private string TormeToURL = ConfigurationManager.AppSettings["TormeToURL"];
        private string Server = ConfigurationManager.AppSettings["Server"];
        /// <summary>
        /// The FTP server, user and password are read once per controller instance and kept as
        /// strings. None of the configuration-backed string fields is readonly, so any method of
        /// this class can overwrite one for the rest of the instance's life.
        /// </summary>
        private string FTPUser = ConfigurationManager.AppSettings["FTPUser"];
        private string FTPPassword = ConfigurationManager.AppSettings["FTPPassword"];

        /// <summary>
        /// MailPort is kept as the raw setting string rather than a number; any numeric use must
        /// parse it at the point of use and handle a null value for a missing key.
        /// </summary>
        private string MailServer = ConfigurationManager.AppSettings["MailServer"];
        private string MailAddress = ConfigurationManager.AppSettings["MailAddress"];
        private string MailPassword = ConfigurationManager.AppSettings["MailPassword"];
        private string MailPort = ConfigurationManager.AppSettings["MailPort"];

        /// <summary>
        /// These three settings are read straight from keys of the same names and are not combined
        /// with or checked against any other field here.
        /// </summary>
        private string Instant1 = ConfigurationManager.AppSettings["Instant1"];
        private string Instant2 = ConfigurationManager.AppSettings["Instant2"];
        private string TormeToURLPDF = ConfigurationManager.AppSettings["TormeToURLPDF"];

        private string SoftetherHub = ConfigurationManager.AppSettings["SoftetherHub"];
        private string SoftetherUser = ConfigurationManager.AppSettings["SoftetherUser"];
        private string CheckSEHub = ConfigurationManager.AppSettings["CheckSEHub"];
        private readonly IFFCameraZoneService ffCameraZoneService;
        /// <summary>
        /// Read from configuration as a string and placed among the readonly service fields. Unlike
        /// them it is neither injected nor readonly, and any time arithmetic needs a parse first.
        /// </summary>
        private string CounterAllocationTime = ConfigurationManager.AppSettings["CounterAllocationTime"];
        private readonly IAllCounterAllocationHistoryService allCounterAllocationHistoryService;
        private readonly IFFEPosTransactionDataService ffEPosTransactionDataService;
        private readonly IFFCommissionService ffCommissionService;
        private readonly IFFRecoveryService ffRecoveryService;
        private readonly IFFCameraVerificationStatusService ffCameraVerificationStatusService;
        /// <summary>
        /// EmailHelper is injected as a concrete class, so the resolver must be able to build that
        /// class itself, not merely map an interface to it.
        /// </summary>
        private readonly EmailHelper emailHelperService;
        private readonly ICounterHealthCheckService counterHealthCheckService;
        private readonly IVerificationReportService verificationReportService;
        /// <summary>
        /// Shares its type with ffVerificationStudyReportService further down. The two are filled
        /// from separate constructor parameters.
        /// </summary>
        private readonly IFFVerificationStudyReportService verificationStudyReportService;
        private readonly IVerificationTunerService verificationTunerService;
        private readonly IOfflineSimSettingService offlineSimSettingService;
        private readonly ICompanyCounterSettingService companyCounterSettingService;
        private readonly IITSettingService itSettingService;
        private readonly IFFCCPUpdateZIPDetailService ffccpUpdateZIPDetailService;
        private readonly IUserGroupsService userGroupsService;
        private readonly IUserGroupsEmailService userGroupsEmailService;
        private readonly IScheduledEmailService scheduledEmailService;
        private readonly IServerIdentificationService serverIdentificationService;
        /// <summary>
        /// These four fields use PascalCase names that match their constructor parameters exactly.
        /// That is why their assignments must go through this.
        /// </summary>
        private readonly IAutoImportSettingService AutoImportSettingService;
        private readonly IAutoImportLogService AutoImportLogService;
        private readonly IAutoExportSettingService AutoExportSettingService;
        private readonly IAutoExportLogService AutoExportLogService;
        /// <summary>
        /// heartBeatCheckingService has the same type as peltaRaHealthChecksService and is resolved
        /// separately, the same as the pair above.
        /// </summary>
        private readonly IFFCcHealthChecksService heartBeatCheckingService;
        /// <summary>
        /// The only dependency taken from TormeTo.Repositories; every other data access goes
        /// through service interfaces or the context.
        /// </summary>
        private readonly IFFCameraRepository ffCameraRepository;
        private readonly IFFCameraVersionService ffCameraVersionService;
        private readonly IUpdateControlService updateControlService;
        private readonly IPagesService pagesService;
        private readonly IFFVerificationStudyReportVideoService ffVerificationStudyReportVideoService;
        private readonly IScheduledNotificationsService scheduledNotificationsService;
        /// <summary>
        /// Same type as verificationStudyReportService above, resolved and stored independently.
        /// </summary>
        private readonly IFFVerificationStudyReportService ffVerificationStudyReportService;
        private readonly InotificationModuleService notificationModuleService;
        private readonly IFFAppRecoveryService ffAppRecoveryService;
        private readonly IAllServerCompanyService allServerCompanyService;
        private readonly IAllServerUserService allServerUserService;
        private readonly ICounterAllocationHistoryService counterAllocationHistoryService;
        private readonly IAllServerBranchService allServerBranchService;
        private readonly IRemoteReportGenerationService remoteReportGenerationService;
        private readonly IExceptionLogService exceptionLogService;
        private readonly IFFCommissionImagesService ffCommissionImagesService;
        private readonly ISendEmailLogService sendEmailLogService;
        private readonly IGenerateEmailLogService generateEmailLogService;
        private readonly ISoftPatchService SoftPatchService;
        private readonly ICommissionVersionService commissionVersionService;
        private readonly IDatabaseJobLogService DatabaseJobLogService;
        /// <summary>
        /// This type is separate from IExceptionLogService held in exceptionLogService, so the two
        /// fields are not interchangeable.
        /// </summary>
        private readonly IAllServerExceptionLogService AllServerExceptionLogService;
        private readonly IIncidentLogService IncidentLogService;
        private readonly INotificationGatewayHistoryService NotificationGatewayHistoryService;
        private readonly INotificationTriggersService NotificationTriggersService;
        private readonly INotificationTypeService NotificationTypeService;
        private readonly INotificationSettingsService notificationSettingsService;
        private readonly IBandwidthMonitoringService BandwidthMonitoringService;
        private readonly ICounterFirmwarePatchLogService CounterFirmwarePatchLogService;
        private readonly INotificationService notificationService;
        private readonly IExportDataService exportDataService;
        private readonly IVCountCredentialService vCountCredentialService;
        private readonly ICompanyCreationRequestService companyCreationRequestService;
        private readonly IAccountService accountService;
        private readonly IJetsonHealthCheckService jetsonHealthCheckService;
        /// <summary>
        /// Interpolates the application's physical root from HttpRuntime.AppDomainAppPath with a
        /// fixed subfolder. The trailing backslash lets a file name be appended directly.
        /// HttpRuntime is read while the controller is constructed.
        /// </summary>
        private string phantomjsPath = $@"{HttpRuntime.AppDomainAppPath}Content\phantomjs\";
        /// <summary>
        /// One HttpClient is created with default settings for each controller instance. No
        /// BaseAddress is set here, so any request sent through it needs an absolute URI. The field
        /// is not readonly.
        /// </summary>
        HttpClient client = new HttpClient();
        /// <summary>
        /// Unlike the neighboring settings, these three key strings are literals fixed at compile
        /// time rather than read from AppSettings. Changing them means rebuilding, and every
        /// controller instance carries the same values.
        /// </summary>
        private string ffc_troubleshoot_key = "YOUR_TROUBLESHOOT_KEY";
        private string ffc_installation_key = "YOUR_INSTALLATION_KEY";
        private string ffc_agent_key = "YOUR_AGENT_KEY";
        private readonly IJetsonService jetsonService;

        private readonly IEmailReportGenerationService emailReportGenerationService;
        private readonly IPatchStageService patchStageService;
        private readonly ISystemSettingsService systemSettingService;
        private readonly IGlobalVerificationService globalVerificationService;
        private readonly ICounterParamArchiveService counterParamArchiveService;
        /// <summary>
        /// Holds the bare application root path, the same base that phantomjsPath extends with its
        /// subfolder.
        /// </summary>
        private string RCCPPATH = HttpRuntime.AppDomainAppPath;
        private readonly IFirmwareStageService firmwareStageService;
        private readonly IMacExclusionService MacExclusionService;

        /// <summary>
        /// Declared alongside jetsonCommissionService; the constructor assigns both one after the
        /// other.
        /// </summary>
        private readonly IPythonInjectionService pythonInjectionService;
        private readonly IJetsonCommissionService jetsonCommissionService;

        private readonly IMessageQueueGenerationService messageQueueGenerationService;

        private readonly IDataManagerService dataManagerService;
        /// <summary>
        /// There is no parameterless constructor, so Web API can only build this controller through
        /// a dependency resolver that supplies every parameter. If any one cannot be resolved,
        /// construction fails and no action of the controller runs. Parameter order does not follow
        /// field order; resolvers match by type. Exactly three types appear twice in the list:
        /// IFFEPosTransactionDataService, IFFCcHealthChecksService and
        /// IFFVerificationStudyReportService. Each member of a pair receives whatever the resolver
        /// returns for a separate request of that type.
        /// </summary>
        public ActionController(TormeToContext tormeToContext, EmailHelper emailHelperService,ICompanySettingService companySettingService,
            IUserService userService,
            IFFCompositeService ffCompositeService, IApiActionCompositeService apiActionCompositeService,
            IMMHealthChecksService mmHealthChecksService, IFFCameraService ffCameraService, IFFEPosTransactionDataService ffEposTransactionDataService, IFFEPosStaffHourService ffEposStaffHourService, IFFChatCompositeService ffChatService, IFFCameraRepository ffCameraRepository, IMMBranchService mmBranchService
            , IMMUploadTaskService mmUploadTaskService, IFFVideoScheduleService ffVideoScheduleService
            , IFFCcHealthChecksService peltaRaHealthChecksService, IFFCameraSettingService ffCameraSettingService, IFFEmailReportService ffEmailReportService, IMiscellaneousService miscellaneousService, IFFReportSummaryDailyService ffReportSummaryDailyService, IFFCameraCustomerValueService ffCameraCustomerValueService, IFFWifiFootfallCountingService ffWifiFootfallCountingService, ICompanyService companyService, IFFCrossShopperService ffCrossShopperService, IResellerService resellerService, ICountryService countryService, IFFBranchOperatingHourService ffBranchOperatingHourService,
            IFFBranchSpecialOperatingHourService ffBranchSpecialOperatingHourService, IFFCameraHourlyValueService ffCameraHourlyValueService,

            IFFBranchService ffBranchService, IFFBranchDailyPredictionService ffBranchDailyPredictiveService, IFFDailyPredictionService ffDailyPredictiveService, ICountryPriceService countryPriceService, IFFServerService ffServerService, IFFOutsideTrafficService ffOutsideTrafficService, IFFShopperHourlyValueService ffShopperHourlyValueService, IFFCameraZoneService ffCameraZoneService, IAllCounterAllocationHistoryService allCounterAllocationHistoryService, IFFEPosTransactionDataService ffEPosTransactionDataService, IFFCommissionService ffCommissionService, IFFRecoveryService ffRecoveryService, IFFCameraVerificationStatusService ffCameraVerificationStatusService, IVerificationReportService verificationReportService,  ICounterHealthCheckService counterHealthCheckService, IFFVerificationStudyReportService verificationStudyReportService, IOfflineSimSettingService offlineSimSettingService, ICompanyCounterSettingService companyCounterSettingService, IITSettingService itSettingService, IFFCCPUpdateZIPDetailService ffccpUpdateZIPDetailService, IUserGroupsService userGroupsService, IUserGroupsEmailService userGroupsEmailService, IScheduledEmailService scheduledEmailService, IServerIdentificationService serverIdentificationService, IAutoImportSettingService AutoImportSettingService, IAutoImportLogService AutoImportLogService, IAutoExportSettingService AutoExportSettingService, IAutoExportLogService AutoExportLogService, IFFCcHealthChecksService heartBeatCheckingService, IFFCameraVersionService ffCameraVersionService, IUpdateControlService updateControlService, IPagesService pagesService, IFFVerificationStudyReportVideoService ffVerificationStudyReportVideoService, IScheduledNotificationsService scheduledNotificationsService, IFFVerificationStudyReportService ffVerificationStudyReportService, InotificationModuleService notificationModuleService, IApiActionService apiActionService, IFFAppRecoveryService ffAppRecoveryService, IAllServerCompanyService allServerCompanyService, IAllServerUserService allServerUserService, ICounterAllocationHistoryService counterAllocationHistoryService, IAllServerBranchService allServerBranchService, IRemoteReportGenerationService remoteReportGenerationService, IVerificationTunerService verificationTunerService, IExceptionLogService exceptionLogService, IFFCommissionImagesService ffCommissionImagesService, IGenerateEmailLogService generateEmailLogService, ISendEmailLogService sendEmailLogService, IHotspotSettingService hotspotSettingService, IHotspotEmailService hotspotEmailService, ISoftPatchService SoftPatchService, ICommissionVersionService commissionVersionService, IDatabaseJobLogService DatabaseJobLogService, IIncidentLogService IncidentLogService, INotificationService notificationService, IExportDataService exportDataService, IAllServerExceptionLogService AllServerExceptionLogService, INotificationGatewayHistoryService NotificationGatewayHistoryService, IAccountService accountService, INotificationTriggersService NotificationTriggersService, INotificationSettingsService notificationSettingsService, INotificationTypeService NotificationTypeService, IBandwidthMonitoringService BandwidthMonitoringService, ICounterFirmwarePatchLogService CounterFirmwarePatchLogService, IVCountCredentialService vCountCredential, ICompanyCreationRequestService companyCreationRequestService, IJetsonHealthCheckService jetsonHealthCheckService, IEmailReportGenerationService emailReportGenerationService, IJetsonService jetsonService, IPatchStageService patchStageService, IFirmwareStageService firmwareStageService, IMessageQueueGenerationService messageQueueGenerationService, ISystemSettingsService systemSettingService, IGlobalVerificationService globalVerificationService, ICounterParamArchiveService counterParamArchiveService, IMacExclusionService MacExclusionService, IPythonInjectionService pythonInjectionService, IJetsonCommissionService jetsonCommissionService, IDataManagerService dataManagerService)
        {
            // The body only assigns; it makes no calls, validation or null checks. A null passed
            // in is stored as is and surfaces only when code dereferences that field.
            _tormeToContext = tormeToContext;
            // Every other parameter has the same name as its field, so this. is needed to reach
            // the field instead of the parameter.
            this.emailHelperService = emailHelperService;
            this.ffCompositeService = ffCompositeService;
            this.apiActionCompositeService = apiActionCompositeService;
            this.mmHealthChecksService = mmHealthChecksService;
            this.ffCameraService = ffCameraService;
            // The first of the two IFFEPosTransactionDataService fields; the second is assigned
            // further down.
            this.ffEposTransactionDataService = ffEposTransactionDataService;
            this.ffEposStaffHourService = ffEposStaffHourService;
            this.ffChatService = ffChatService;

            // mmBranchService is assigned before mmUploadTaskService, the reverse of their
            // declaration order. This has no effect because no assignment reads another field.
            this.mmBranchService = mmBranchService;
            this.mmUploadTaskService = mmUploadTaskService;
            this.ffVideoScheduleService = ffVideoScheduleService;
            // The first of the two IFFCcHealthChecksService fields; heartBeatCheckingService is
            // assigned further down from its own parameter.
            this.peltaRaHealthChecksService = peltaRaHealthChecksService;
            this.ffCameraSettingService = ffCameraSettingService;
            this.ffEmailReportService = ffEmailReportService;
            this.ffReportSummaryDailyService = ffReportSummaryDailyService;
            this.ffCameraCustomerValueService = ffCameraCustomerValueService;
            this.miscellaneousService = miscellaneousService;
            this.ffWifiFootfallCountingService = ffWifiFootfallCountingService;
            this.companyService = companyService;
            this.ffCrossShopperService = ffCrossShopperService;
            this.resellerService = resellerService;
            this.countryService = countryService;
            this.ffBranchOperatingHourService = ffBranchOperatingHourService;
            this.ffBranchSpecialOperatingHourService = ffBranchSpecialOperatingHourService;
            // The repository is assigned in the same way as the services, so it shares their
            // readonly lifetime.
            this.ffCameraRepository = ffCameraRepository;
            this.ffCameraHourlyValueService = ffCameraHourlyValueService;
            this.userService = userService;
            this.ffBranchService = ffBranchService;
            this.ffBranchDailyPredictiveService = ffBranchDailyPredictiveService;
            this.ffDailyPredictiveService = ffDailyPredictiveService;
            // companySettingService is the third constructor parameter but is assigned here. The
            // body follows neither the parameter order nor the field order.
            this.companySettingService = companySettingService;
            this.countryPriceService = countryPriceService;
            this.ffOutsideTrafficService = ffOutsideTrafficService;
            this.ffShopperHourlyValueService = ffShopperHourlyValueService;
            this.ffCameraZoneService = ffCameraZoneService;
            this.allCounterAllocationHistoryService = allCounterAllocationHistoryService;
            // The second IFFEPosTransactionDataService field, filled from the
            // ffEPosTransactionDataService parameter, not the one used for
            // ffEposTransactionDataService.
            this.ffEPosTransactionDataService = ffEPosTransactionDataService;
            this.ffCommissionService = ffCommissionService;
            this.ffRecoveryService = ffRecoveryService;
            this.ffCameraVerificationStatusService = ffCameraVerificationStatusService;
            this.counterHealthCheckService = counterHealthCheckService;
            this.verificationReportService = verificationReportService;
            // The first of the two IFFVerificationStudyReportService fields; the other is assigned
            // a few lines further down.
            this.verificationStudyReportService = verificationStudyReportService;
            this.offlineSimSettingService = offlineSimSettingService;
            this.ffServerService = ffServerService;
            this.companyCounterSettingService = companyCounterSettingService;
            this.itSettingService = itSettingService;
            this.ffccpUpdateZIPDetailService = ffccpUpdateZIPDetailService;
            this.scheduledEmailService = scheduledEmailService;
            this.userGroupsEmailService = userGroupsEmailService;
            this.userGroupsService = userGroupsService;
            this.serverIdentificationService = serverIdentificationService;
            // Field and parameter share the same capitalized name. Without this., the statement
            // would assign the parameter to itself and leave the readonly field null.
            this.AutoImportSettingService = AutoImportSettingService;
            this.AutoImportLogService = AutoImportLogService;
            this.AutoExportSettingService = AutoExportSettingService;
            this.AutoExportLogService = AutoExportLogService;
            // The second IFFCcHealthChecksService field, taken from its own parameter rather than
            // copied from peltaRaHealthChecksService.
            this.heartBeatCheckingService = heartBeatCheckingService;
            this.ffCameraVersionService = ffCameraVersionService;
            this.updateControlService = updateControlService;
            this.pagesService = pagesService;
            this.ffVerificationStudyReportVideoService = ffVerificationStudyReportVideoService;
            this.scheduledNotificationsService = scheduledNotificationsService;
            // The second IFFVerificationStudyReportService field, stored from its own parameter.
            this.ffVerificationStudyReportService = ffVerificationStudyReportService;
            this.apiActionService = apiActionService;
            this.notificationModuleService = notificationModuleService;
            this.ffAppRecoveryService = ffAppRecoveryService;
            this.allServerCompanyService = allServerCompanyService;
            this.allServerUserService = allServerUserService;
            this.counterAllocationHistoryService = counterAllocationHistoryService;
            this.allServerBranchService = allServerBranchService;
            this.remoteReportGenerationService = remoteReportGenerationService;
            this.verificationTunerService = verificationTunerService;
            this.exceptionLogService = exceptionLogService;
            this.generateEmailLogService = generateEmailLogService;
            this.sendEmailLogService = sendEmailLogService;
            this.ffCommissionImagesService = ffCommissionImagesService;
            this.hotspotSettingService = hotspotSettingService;
            this.hotspotEmailService = hotspotEmailService;
            // Another capitalized field whose parameter has the identical name, so the this.
            // prefix is what makes the assignment reach the field.
            this.SoftPatchService = SoftPatchService;
            this.commissionVersionService = commissionVersionService;
            this.DatabaseJobLogService = DatabaseJobLogService;
            this.IncidentLogService = IncidentLogService;
            this.NotificationGatewayHistoryService = NotificationGatewayHistoryService;
            this.notificationService = notificationService;
            this.exportDataService = exportDataService;
            this.AllServerExceptionLogService = AllServerExceptionLogService;
            this.accountService = accountService;
            this.NotificationTriggersService = NotificationTriggersService;
            this.NotificationTypeService = NotificationTypeService;
            this.notificationSettingsService = notificationSettingsService;
            this.BandwidthMonitoringService = BandwidthMonitoringService;
            this.CounterFirmwarePatchLogService = CounterFirmwarePatchLogService;
            // The parameter is named vCountCredential while the field is vCountCredentialService.
            // This is the only assignment besides _tormeToContext where the names differ.
            this.vCountCredentialService = vCountCredential;
            this.companyCreationRequestService = companyCreationRequestService;
            this.jetsonHealthCheckService = jetsonHealthCheckService;
            this.jetsonService = jetsonService;
            this.emailReportGenerationService = emailReportGenerationService;
            this.patchStageService = patchStageService;
            this.firmwareStageService = firmwareStageService;
            this.systemSettingService = systemSettingService;
            // pythonInjectionService comes from the CodeInjectionService namespace imported at the
            // top; it is stored like every other dependency, with no extra setup.
            this.pythonInjectionService = pythonInjectionService;
            this.jetsonCommissionService = jetsonCommissionService;
            this.messageQueueGenerationService = messageQueueGenerationService;
            this.globalVerificationService = globalVerificationService;
            this.counterParamArchiveService = counterParamArchiveService;
            this.MacExclusionService = MacExclusionService;
            // The last assignment. Once the constructor returns, every readonly dependency is
            // fixed for the controller's lifetime, while the configuration strings, paths and
            // HttpClient remain writable.
            this.dataManagerService = dataManagerService;
        }
    }
}
