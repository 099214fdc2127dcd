/*
 * Runs as a Windows service whose OnStart prepares the process and then arms one
 * System.Timers.Timer per enabled feature. Startup rewrites the central server URL, may sleep a
 * configured delay, makes sure the log folder exists and passes a logged connection loop. It then
 * blocks until a server identification row with a non-empty GUID is read, and calls an update
 * step. Switches, intervals and module settings are static fields that OnStart reads but never
 * assigns, so they must be filled before start. Each timer first fires after its start delay; the
 * heartbeat handlers then switch to the repeat interval and keep the timer off while working.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.NetworkInformation;
using System.ServiceProcess;
using System.Timers;
using Newtonsoft.Json.Linq;
using System.Configuration;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Globalization;
using Ionic.Zip;
using QuadeVia.ViewModel;
using Newtonsoft.Json;
using System.Net.Http;
using System.Web.Script.Serialization;
using QuadeVia.Service;
using DataTable = System.Data.DataTable;

namespace QuadeVia
{
    public partial class Service1 : ServiceBase
    {
        /// <summary>
        /// Process-wide settings shared by every instance and by the timer handlers; OnStart reads
        /// centralServerUrl and SBLogDir directly, so both must hold values before the service
        /// starts.
        /// </summary>
        public static string tortelioUrl;
        public static string centralServerUrl;
        public static string localUrl;
        public static string x86Path;
        public static string x64Path;
        public static string SBPATH;
        public static string RCCPPATH;
        public static string thisServerBackupZIPDir;
        public static string SBLogDir;
        public static string ThisServerIPAddress;
        public static bool IsFensaTixSecondaryServer = false;
        
        /// <summary>
        /// These three come from configuration through GetConfigString when a Service1 is
        /// constructed, not on each use, so a later edit to the config file needs a new instance to
        /// take effect.
        /// </summary>
        private String ftpUrl = GetConfigString("FTPServer");
        private string ftpUser = GetConfigString("FTPUser");
        private string ftpPassword = GetConfigString("FTPPassword");

        /// <summary>
        /// Read once per instance when the object is built; GetLoggableConnectionString is the only
        /// member here that turns it into log text, and it masks the password first.
        /// </summary>
        private readonly string connectionString = Utility.GetConfigConnectionString("DefaultConnection");

        //FFCCSModule
        private static ModuleConfig ServerSoftwareBackup;
        /// <summary>
        /// Per-module settings exposing IsEnabled, StartInterval and RepeatInterval. OnStart reads
        /// IsEnabled on the modules it checks without a null check, so a module left null throws
        /// NullReferenceException. The outer catch logs it, and every timer that would have been
        /// set up after that point is skipped.
        /// </summary>
        private static ModuleConfig PageAccessSync;
        private static ModuleConfig DBBackupLeftoverCleanUp;
        private static ModuleConfig IsFFCCPAvailableModule;
        private static ModuleConfig ResolveHostNameModule;
        private static ModuleConfig GetCentralServerReturnDataSetModule;
        private static ModuleConfig FileUploaderModule;
        private static ModuleConfig PushClientServerCompanyListModule;
        private static ModuleConfig SyncLanguageDLLModule;
        private static ModuleConfig RemoteReportGenerationModule;
        private static ModuleConfig SchedulerModule;
        private static ModuleConfig SyncBranchCounterIssueTrackerDetailsModule;
        private static ModuleConfig SyncFAQHTMLFilesModule;
        private static ModuleConfig SyncCounterSoftPatchZIPModule;
        private static ModuleConfig PushClientServerUserListModule;
        private static ModuleConfig PushCounterAllocationHistoryModule;
        private static ModuleConfig CompanyCreationRequestModule;
        private static ModuleConfig InstallServicesModule;
        private static ModuleConfig ResendVerificationEmailModule;
        private static ModuleConfig TestModule;
        private static ModuleConfig FensaTixSecondaryServerUpdateModule;

        /// <summary>
        /// Checked before the isCentralServer branch, so this module's timer can exist on both
        /// central and non-central servers.
        /// </summary>
        private static ModuleConfig TriggerModuleUpdaterToRunModule;
        /// <summary>
        /// The format uses "HH", the 24-hour field, so "09:30" gives today's date at 09:30 and
        /// "13:00" gives today's date at 13:00. A missing key takes the installer's "02:00".
        /// </summary>
        private DateTime DailyPredictiveAnalysisStartTime = DateTime.ParseExact(ConfigurationManager.AppSettings["DailyPredictiveAnalysisStartTime"] ?? "02:00", "HH:mm", CultureInfo.InvariantCulture);

        /// <summary>
        /// Feature switches; those that OnStart tests are read only once, during start, so changing
        /// one afterwards neither creates nor stops a timer.
        /// </summary>
        public static bool enableVerification;
        public static bool enableVideoConversion;
        public static bool enableVerificationVideo;
        public static bool enableCounterHealthCheckAggregation;
        public static bool enableRecentCounterHealthCheck;
        public static bool enableServerHeartBeat;
        public static bool enableCounterHeartBeat;
        public static bool enableGetOfflineSim;
        public static bool enableITSetting;
        public static bool enableServerBranchSync;
        public static bool backupDBData;
        public static bool enableServerUsage;
        public static bool enableServerBackup;
        public static bool enableFFCCPUpdate;
        public static bool enableFFCCPUpdateZIPDownload;
        public static bool enableCleanRecording;
        public static bool EnablePredictiveAnalytic;
        public static bool EnableCounterFirmwareDownload;
        public static bool EnableDataIssueCategoryListSync;
        public static bool EnableUploadCounterLiveView;
        public static bool EnableDataIssueFeedbackSync;
        public static bool EnableServerSoftwareBackup;

        /// <summary>
        /// Timer periods and first-run delays in milliseconds, because they go straight to
        /// System.Timers.Timer; each one used there must be above zero and at most Int32.MaxValue,
        /// or the constructor or Interval setter throws ArgumentException and the outer catch ends
        /// the remaining setup. OnStartDelay is the exception and counts seconds.
        /// </summary>
        public static int interval;
        public static int counterHealthCheckInterval;
        public static int ITSettingInterval;
        public static int ServerBranchSyncInterval;
        public static int ServerBranchSyncStartInterval;
        public static int ServerBackupInterval;
        public static int ServerUsageInterval;
        public static int ServerHeartbeatInterval;
        public static int DailyCounterHealthCheckAggregationInterval;
        public static int DailyCounterHealthCheckAggregationStartInterval;
        public static int recentCounterHealthCheckInterval;
        public static int offlineSimInterval;
        public static int offlineSimStartInterval;
        public static int updateClientServerCodeInterval;
        public static int verificationInterval;
        public static int videoConversionInterval;
        public static int verificationVideoInterval;
        public static int verificationVideoResponseInterval;
        public static int counterDailyDataInterval;
        public static int ffccpUpdateInterval;
        public static int ffccpUpdateStartInterval;
        public static int ffccpUpdateZIPDownloadInterval;
        public static int ffccpUpdateZIPDownloadStartInterval;
        public static int HeartBeatCountToRestartService;
        public static int cleanRecordingInterval;
        public static int PredictiveAnalyticStartInterval;
        public static int PredictiveAnalyticInterval;
        public static int CleanRecordingStartInterval;
        public static int CounterRecentHealthCheckStartInterval;
        public static int ServerHeartBeatStartInterval;
        public static int ServerBackupStartInterval;
        public static int ITSettingStartInterval;
        public static int CounterHeartBeatStartInterval;
        public static int DataIssueCategoryListSyncInterval;
        public static int DataIssueCategoryListSyncStartInterval;
        public static int OnStartDelay;
        public static int UploadCounterLiveViewInterval;
        public static int UploadCounterLiveViewStartInterval;
        public static int DataIssueFeedbackSyncInterval;
        public static int DataIssueFeedbackSyncStartInterval;

        /// <summary>
        /// Declared long, unlike the other intervals, but the same Timer limits apply, so anything
        /// above Int32.MaxValue milliseconds, about 24.8 days, throws ArgumentException.
        /// </summary>
        public static long ServerSoftwareBackupInterval;
        public static long ServerSoftwareBackupStartInterval;

        /// <summary>
        /// Held in static fields so handlers can reach the timer that raised them and the timers
        /// stay referenced for the life of the process; a field stays null when its feature is off.
        /// </summary>
        public static Timer dailyCounterHealthCheckAggregationTimer;
        public static Timer counterHeartBeatTimer;
        public static Timer crTimer;
        public static Timer ITSettingTimer;
        public static Timer ServerBranchSyncTimer;
        public static Timer PredictiveAnalyticTimer;
        public static Timer ServerBackupTimer;
        public static Timer ServerHeartbeatTimer;
        public static Timer ServerUsageTimer;
        public static Timer rchTimer;
        public static Timer offlineSimTimer;
        public static Timer vTimer;
        public static Timer vVTimer;
        public static Timer vVRTimer;
        public static Timer vCTimer;
        public static Timer ffccpUpdateZIPDownloadTimer;
        public static Timer DataIssueSupportCategoryListSyncTimer;
        public static Timer UploadCounterLiveViewTimer;
        public static Timer DataIssueFeedbackSyncTimer;
        public static Timer ServerSoftwareBackupTimer;
        public static Timer PageAccessSyncTimer;
        public static Timer DBBackupLeftoverCleanUpTimer;
        public static Timer IsFFCCPAvailableModuleTimer;
        public static Timer ResolveHostNameModuleTimer;
        public static Timer GetCentralServerReturnDataSetModuleTimer;
        public static Timer FileUploaderModuleTimer;
        public static Timer PushClientServerCompanyListTimer;
        public static Timer SyncLanguageDLLTimer;
        public static Timer RemoteReportGenerationModuleTimer;
        public static Timer SchedulerTimer;
        public static Timer SyncBranchCounterIssueTrackerDetailsTimer;
        public static Timer SyncFAQHTMLFilesTimer;
        public static Timer PushClientServerUserListTimer;
        public static Timer PushCounterAllocationHistoryTimer;
        public static Timer CompanyCreationRequestTimer;
        public static Timer TriggerModuleUpdaterToRunTimer;
        public static Timer InstallServicesTimer;
        public static Timer ResendVerificationEmailTimer;
        public static Timer FensaTixSecondaryServerUpdateTimer;
        public static Timer TestModuleTimer;

        public static bool hasProxy;
        public static bool ByPassOnLocal;
        public static bool UseDefaultCredentials;
        private static string ProxyAddress;
        private static string ProxyUsername;
        private static string ProxyPassword;

        public static int WebClientTimeout;
        public static int SQLCommandTimeout;
        public static int serverActionTimeout;
        public static TimeSpan timeout;
        public static int backupKeepCount;
        public static int DAY;
        /// <summary>
        /// AllowedDBConnectionRetryCount bounds the first startup loop, which makes at most this
        /// count plus one passes; SleepingDurationUntilNextRetry is the pause in milliseconds after
        /// every pass of both startup loops, including a successful one.
        /// </summary>
        public static int AllowedDBConnectionRetryCount;
        public static int SleepingDurationUntilNextRetry;
        public static string LimitStartTime;
        public static string LimitEndTime;
        public static string ClientCompanyCode;
        /// <summary>
        /// Filled by OnStart from a ServerIdentification row whose GUID is neither null nor empty;
        /// OnStart arms no timer until this holds a non-empty GUID.
        /// </summary>
        public static ServerIdentification identification;
        /// <summary>
        /// Must be set before OnStart. When true, only the central-server extras are added: a
        /// one-off leftover cleanup during start and the host-name timer. When false, the long list
        /// of branch-side timers is armed instead.
        /// </summary>
        public static bool isCentralServer;
        public static bool isDebug;
        public static bool Restriction;
        public static bool Limit;
        int ServerHeartBeatRunnedCount = 0;

        /// <summary>
        /// The field initializers above, including the config reads and the start-time parse, run
        /// before InitializeComponent, so a start-time value that does not match "HH:mm" throws
        /// FormatException while the object is being constructed.
        /// </summary>
        public Service1()
        {
            InitializeComponent();
        }
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Produces the connection string in a form fit for a log line: it is parsed with
        /// SqlConnectionStringBuilder, the password is replaced by five asterisks, and the string
        /// is rebuilt. Text the builder cannot parse makes its constructor throw, and the method
        /// then returns an empty string, so logging is never blocked by a malformed value.
        /// </summary>
        private string GetLoggableConnectionString()
        {
            try
            {
                // A null field becomes an empty builder rather than a null argument, and an empty
                // builder rebuilds to an empty string.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString ?? "");
                // Only a non-empty password is masked; "Data Source=db1;Password=abc" comes back
                // with Data Source kept and Password=*****. Rebuilding writes keys in the
                // builder's own form, so the output need not match the config text word for word.
                if (!String.IsNullOrEmpty(builder.Password))
                    builder.Password = "*****";
                return builder.ConnectionString;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Called by the service control manager. All setup runs synchronously on this thread,
        /// including the optional delay and both sleep-based loops, so start returns only after the
        /// server identification has been read. Any exception inside is logged by the outer catch
        /// and swallowed, so OnStart still returns normally even when setup stopped part way.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            // Allows TLS 1.0, 1.1 and 1.2 for outgoing HTTPS made through
            // ServicePointManager-based clients in this process, such as WebClient and
            // HttpWebRequest; it is set before the central URL below is switched to https.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            // One log record is shared by every OnStart message. Its fields start as empty
            // strings, and ExtraInformation keeps the URL line for the later RecordUpdate and
            // Error entries.
            ExceptionVM exception = new ExceptionVM();
            exception.Message = "";
            exception.StackTrace = "";
            exception.ExtraInformation = "";
            try
            {
                //Modifying Central server Url to HTTPS
                centralServerUrl = ((String.IsNullOrEmpty(centralServerUrl)) || (centralServerUrl ?? "").ToLower().Contains("localhost") == true) ? centralServerUrl : (centralServerUrl).Replace("http://", "https://");
                exception.ExtraInformation = "Central Server URL = " + centralServerUrl;
                Utility.LogWriter("OnStart", LogMessageType.RecordCreated, exception);

                // OnStartDelay is in seconds, so 30 sleeps 30000 ms, and zero skips the pause and
                // both log lines. A negative value gives Thread.Sleep a negative count other than
                // -1, which throws ArgumentOutOfRangeException, so the outer catch ends start-up
                // before any timer exists.
                if (OnStartDelay != 0)
                {
                    Utility.LogWriter("OnStartDelay-" + OnStartDelay.ToString(), LogMessageType.RecordCreated, exception);
                    System.Threading.Thread.Sleep(OnStartDelay * 1000);
                    Utility.LogWriter("OnStartDelay-" + OnStartDelay.ToString(), LogMessageType.RecordUpdate, exception);
                }

                // CreateDirectory also creates missing parent folders; a null or empty SBLogDir
                // makes it throw, and start-up stops in the outer catch.
                if (!Directory.Exists(SBLogDir))
                    Directory.CreateDirectory(SBLogDir);

                // Each pass of this loop logs the masked connection string under
                // InitialDBConnection. A pass counts as a success as soon as the first LogWriter
                // call returns, and if the limit is used up without success the method carries on
                // anyway.
                bool _isSuccess = false;
                int retryConnectToDBCount = 0;
                ExceptionVM retryConnectToDBException = new ExceptionVM();
                retryConnectToDBException.Message = "";
                retryConnectToDBException.StackTrace = "";
                retryConnectToDBException.ExtraInformation = "";
                // The condition is checked before each pass and the count starts at 0, so a limit
                // of 3 allows up to four passes, a limit of 0 exactly one, and a negative limit
                // none.
                while (!_isSuccess && retryConnectToDBCount <= AllowedDBConnectionRetryCount)
                {
                    try
                    {
                        retryConnectToDBException.ExtraInformation = "retryConnectToDBCount: " + retryConnectToDBCount.ToString();
                        // Message is appended to rather than replaced, so after several passes it
                        // holds every earlier connection-string line.
                        retryConnectToDBException.Message = retryConnectToDBException.Message + "\nConnectionString: " + GetLoggableConnectionString() + "\n";
                        Utility.LogWriter("InitialDBConnection", LogMessageType.RecordCreated, retryConnectToDBException);
                        _isSuccess = true;
                        Utility.LogWriter("InitialDBConnection", LogMessageType.RecordUpdate, retryConnectToDBException);
                    }
                    catch (System.Exception logMsgError)
                    {
                        // On failure the exception details and then the masked connection string
                        // are added to whatever earlier passes left in Message.
                        retryConnectToDBException.Message += Utility.ProcessExceptionDetails(logMsgError);
                        retryConnectToDBException.Message = retryConnectToDBException.Message + "\nConnectionString: " + GetLoggableConnectionString() + "\n";
                        retryConnectToDBException.ExtraInformation = "retryConnectToDBCount: " + retryConnectToDBCount.ToString();
                        Utility.LogWriter("InitialDBConnection", LogMessageType.Error, retryConnectToDBException);
                    }
                    // The pause follows every pass, including the one that succeeded, so even a
                    // clean start waits SleepingDurationUntilNextRetry milliseconds here.
                    System.Threading.Thread.Sleep(SleepingDurationUntilNextRetry);
                    retryConnectToDBCount++;
                }
                
                // Sets the same protocol mask again, after the waits above and before the
                // identification query; the value is identical to the one set at the top of
                // OnStart.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                #region Identification retrieval block

                // This second loop has no upper bound. OnStart stays here until a
                // ServerIdentification with a non-empty GUID comes back, and every later step,
                // including the update call and all timers, waits on it.
                bool _identificationSuccess = false;
                ExceptionVM _identificationException = new ExceptionVM();
                _identificationException.Message = "";
                _identificationException.StackTrace = "";
                _identificationException.ExtraInformation = "";
                while (!_identificationSuccess)
                {
                    try
                    {
                        Utility.LogWriter("GettingServerID", LogMessageType.RecordCreated, _identificationException);
                        // The filter asks for a row whose GUID is neither null nor empty; a null
                        // result would make the GUID read below throw NullReferenceException,
                        // which is caught and logged like any other failure before the next try.
                        identification = SQLService.GetModelFromRCCP<ServerIdentification>("GUID is not null and GUID !=''");
                        // A result with an empty GUID is not treated as an error: nothing is
                        // logged and the loop simply sleeps and queries again.
                        if (!String.IsNullOrEmpty(identification.GUID))
                        {
                            _identificationSuccess = true;
                            Utility.LogWriter("GettingServerID", LogMessageType.RecordUpdate, _identificationException);
                        }
                    }
                    catch (Exception exId)
                    {
                        // Each failure overwrites Message and StackTrace instead of appending, so
                        // the log entry shows only the latest error; a null stack trace is stored
                        // as an empty string.
                        _identificationException.Message = exId.Message;
                        _identificationException.StackTrace = exId.StackTrace != null ? exId.StackTrace : "";
                        Utility.LogWriter("GettingServerID", LogMessageType.Error, _identificationException);
                    }
                    // As in the first loop, the pause also follows the successful pass.
                    System.Threading.Thread.Sleep(SleepingDurationUntilNextRetry);
                }

                #endregion

                // Runs after identification has succeeded and before any timer in this method is
                // armed, so no handler created here can fire while it works.
                QuadeVia.Service.UpdateService.SBUpdate(false);

                // Every timer below follows one pattern. It is constructed with the repeat
                // interval, then Interval is at once set to the start delay, so the first Elapsed
                // comes after the start delay. The repeat value is used again only if the handler
                // writes it back, as OnCounterHeartBeatTimer and OnServerHeartBeatTimer do.
                // AutoReset keeps its default of true.
                if (enableCounterHealthCheckAggregation) // set up the timer totaling
                {
                    dailyCounterHealthCheckAggregationTimer = new System.Timers.Timer(DailyCounterHealthCheckAggregationInterval);
                    dailyCounterHealthCheckAggregationTimer.Interval = DailyCounterHealthCheckAggregationStartInterval;  // run first time after x seconds to allow db connection to success
                    dailyCounterHealthCheckAggregationTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnDailyCounterHealthCheckAggregationTimer);
                    dailyCounterHealthCheckAggregationTimer.Enabled = true;
                }

                if (enableRecentCounterHealthCheck) // set up the timer recent counter health check
                {
                    rchTimer = new System.Timers.Timer(recentCounterHealthCheckInterval);
                    rchTimer.Interval = CounterRecentHealthCheckStartInterval;  // run first time after x seconds to allow db connection to success
                    rchTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnRecentCounterHealthCheckTimer);
                    rchTimer.Enabled = true;
                }

                if (enableGetOfflineSim) // set up the timer 
                {
                    offlineSimTimer = new System.Timers.Timer(offlineSimInterval);
                    offlineSimTimer.Interval = offlineSimStartInterval;  // run first time after x seconds to allow db connection to success
                    offlineSimTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnOfflineSimTimer);
                    offlineSimTimer.Enabled = true;
                }

                // The server heartbeat is armed on both kinds of server, while the counter
                // heartbeat sits inside the non-central branch.
                if (enableServerHeartBeat) // set up the timer 
                {
                    ServerHeartbeatTimer = new System.Timers.Timer(ServerHeartbeatInterval);
                    ServerHeartbeatTimer.Interval = ServerHeartBeatStartInterval;  // run first time after x seconds to allow db connection to success
                    ServerHeartbeatTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnServerHeartBeatTimer);
                    ServerHeartbeatTimer.Enabled = true;
                }

                if (enableServerUsage) // set up the timer 
                {
                    ServerUsageTimer = new System.Timers.Timer(ServerUsageInterval);
                    // Here both the constructor argument and Interval get ServerUsageInterval, so
                    // the first run comes one full period after set-up: with 600000 the first run
                    // is ten minutes later.
                    ServerUsageTimer.Interval = ServerUsageInterval;  // run first time after x seconds to allow db connection to success
                    ServerUsageTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnServerUsageTimer);
                    ServerUsageTimer.Enabled = true;
                }

                if (enableFFCCPUpdateZIPDownload) // set up the timer 
                {
                    ffccpUpdateZIPDownloadTimer = new System.Timers.Timer(ffccpUpdateZIPDownloadInterval);
                    ffccpUpdateZIPDownloadTimer.Interval = ffccpUpdateZIPDownloadStartInterval;  // run first time after x seconds to allow db connection to success
                    ffccpUpdateZIPDownloadTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnFFCCPUpdateZIPDownloadTimer);
                    ffccpUpdateZIPDownloadTimer.Enabled = true;
                }

                if (enableCleanRecording) // set up the timer 
                {
                    crTimer = new System.Timers.Timer(cleanRecordingInterval);
                    crTimer.Interval = CleanRecordingStartInterval;  // run first time after x seconds to allow db connection to success
                    crTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnCleanRecordingTimer);
                    crTimer.Enabled = true;
                }

                if (enableServerBackup) // set up the timer 
                {
                    ServerBackupTimer = new System.Timers.Timer(ServerBackupInterval);
                    ServerBackupTimer.Interval = ServerBackupStartInterval; // run first time after x seconds to allow db connection to success
                    ServerBackupTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnServerBackupTimer);
                    ServerBackupTimer.Enabled = true;
                }
                if (enableServerBranchSync) // set up the timer 
                {
                    ServerBranchSyncTimer = new System.Timers.Timer(ServerBranchSyncInterval);
                    ServerBranchSyncTimer.Interval = ServerBranchSyncStartInterval; //run first time after x seconds to allow db connection to success
                    ServerBranchSyncTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnServerBranchSyncTimer);
                    ServerBranchSyncTimer.Enabled = true;
                }
                // From here to the isCentralServer check, timers are armed on every kind of
                // server; the ModuleConfig-driven ones take their flag and both intervals from the
                // module object instead of separate static fields.
                if (Service1.PushClientServerCompanyListModule.IsEnabled) // set up the timer
                {
                    PushClientServerCompanyListTimer = new System.Timers.Timer(Service1.PushClientServerCompanyListModule.RepeatInterval);
                    PushClientServerCompanyListTimer.Interval = Service1.PushClientServerCompanyListModule.StartInterval; //run first time after x seconds to allow db connection to success
                    PushClientServerCompanyListTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnPushClientServerCompanyListTimer);
                    PushClientServerCompanyListTimer.Enabled = true;
                }
                if (Service1.PushClientServerUserListModule.IsEnabled) // set up the timer
                {
                    PushClientServerUserListTimer = new System.Timers.Timer(Service1.PushClientServerUserListModule.RepeatInterval);
                    PushClientServerUserListTimer.Interval = Service1.PushClientServerUserListModule.StartInterval; //run first time after x seconds to allow db connection to success
                    PushClientServerUserListTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnPushClientServerUserListTimer);
                    PushClientServerUserListTimer.Enabled = true;
                }
                if (EnablePredictiveAnalytic) // set up the timer 
                {
                    PredictiveAnalyticTimer = new System.Timers.Timer(PredictiveAnalyticInterval);
                    PredictiveAnalyticTimer.Interval = PredictiveAnalyticStartInterval; //run first time after x seconds to allow db connection to success
                    PredictiveAnalyticTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnPredictiveAnalyticSyncTimer);
                    PredictiveAnalyticTimer.Enabled = true;
                }
                if (EnableServerSoftwareBackup) // set up the timer 
                {
                    // The first run comes ServerSoftwareBackupStartInterval milliseconds after
                    // set-up, so 3600000 means one hour.
                    ServerSoftwareBackupTimer = new System.Timers.Timer(ServerSoftwareBackupInterval);
                    ServerSoftwareBackupTimer.Interval = ServerSoftwareBackupStartInterval;  // run first time after x seconds
                    ServerSoftwareBackupTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnServerSoftwareBackupTimer);
                    ServerSoftwareBackupTimer.Enabled = true;
                }
                // This timer can exist on both server kinds. On a central server OnStart also
                // calls RunDBBackupLeftoverCleanUp once, directly, in the else branch below,
                // whether or not this module is enabled.
                if (DBBackupLeftoverCleanUp.IsEnabled) // set up the timer 
                {
                    DBBackupLeftoverCleanUpTimer = new System.Timers.Timer(DBBackupLeftoverCleanUp.RepeatInterval);
                    DBBackupLeftoverCleanUpTimer.Interval = DBBackupLeftoverCleanUp.StartInterval; //run first time after x seconds to allow db connection to success
                    DBBackupLeftoverCleanUpTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnDBBackupLeftoverCleanUpTimer);
                    DBBackupLeftoverCleanUpTimer.Enabled = true;
                }
                if (IsFFCCPAvailableModule.IsEnabled) // set up the timer 
                {
                    IsFFCCPAvailableModuleTimer = new System.Timers.Timer(IsFFCCPAvailableModule.RepeatInterval);
                    IsFFCCPAvailableModuleTimer.Interval = IsFFCCPAvailableModule.StartInterval; //run first time after x seconds to allow db connection to success
                    IsFFCCPAvailableModuleTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnIsFFCCPAvailableModuleTimer);
                    IsFFCCPAvailableModuleTimer.Enabled = true;
                }
                if (FileUploaderModule.IsEnabled) // set up the timer 
                {
                    FileUploaderModuleTimer = new System.Timers.Timer(FileUploaderModule.RepeatInterval);
                    FileUploaderModuleTimer.Interval = FileUploaderModule.StartInterval; //run first time after x seconds to allow db connection to success
                    FileUploaderModuleTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnFileUploaderModuleTimer);
                    FileUploaderModuleTimer.Enabled = true;
                }
                if (TestModule.IsEnabled) // set up the timer 
                {
                    TestModuleTimer = new System.Timers.Timer(TestModule.RepeatInterval);
                    TestModuleTimer.Interval = TestModule.StartInterval; //run first time after x seconds to allow db connection to success
                    TestModuleTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTestModuleTimer);
                    TestModuleTimer.Enabled = true;
                }
                if (SchedulerModule.IsEnabled) // set up the timer 
                {
                    SchedulerTimer = new System.Timers.Timer(SchedulerModule.RepeatInterval);
                    SchedulerTimer.Interval = SchedulerModule.StartInterval; //run first time after x seconds to allow db connection to success
                    SchedulerTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnSchedulerTimer);
                    SchedulerTimer.Enabled = true;
                }
                if (SyncBranchCounterIssueTrackerDetailsModule.IsEnabled) // set up the timer 
                {
                    SyncBranchCounterIssueTrackerDetailsTimer = new System.Timers.Timer(SyncBranchCounterIssueTrackerDetailsModule.RepeatInterval);
                    SyncBranchCounterIssueTrackerDetailsTimer.Interval = SyncBranchCounterIssueTrackerDetailsModule.StartInterval; //run first time after x seconds to allow db connection to success
                    SyncBranchCounterIssueTrackerDetailsTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnSyncBranchCounterIssueTrackerDetailsTimer);
                    SyncBranchCounterIssueTrackerDetailsTimer.Enabled = true;
                }
                if (PushCounterAllocationHistoryModule.IsEnabled) // set up the timer 
                {
                    PushCounterAllocationHistoryTimer = new System.Timers.Timer(PushCounterAllocationHistoryModule.RepeatInterval);
                    PushCounterAllocationHistoryTimer.Interval = PushCounterAllocationHistoryModule.StartInterval; //run first time after x seconds to allow db connection to success
                    PushCounterAllocationHistoryTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnPushCounterAllocationHistoryTimer);
                    PushCounterAllocationHistoryTimer.Enabled = true;
                }
                if (CompanyCreationRequestModule.IsEnabled) // set up the timer 
                {
                    CompanyCreationRequestTimer = new System.Timers.Timer(CompanyCreationRequestModule.RepeatInterval);
                    CompanyCreationRequestTimer.Interval = CompanyCreationRequestModule.StartInterval; //run first time after x seconds to allow db connection to success
                    CompanyCreationRequestTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnCompanyCreationRequestTimer);
                    CompanyCreationRequestTimer.Enabled = true;
                }
                if (TriggerModuleUpdaterToRunModule.IsEnabled) // set up the timer 
                {
                    TriggerModuleUpdaterToRunTimer = new System.Timers.Timer(TriggerModuleUpdaterToRunModule.RepeatInterval);
                    TriggerModuleUpdaterToRunTimer.Interval = TriggerModuleUpdaterToRunModule.StartInterval; //run first time after x seconds to allow db connection to success
                    TriggerModuleUpdaterToRunTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnTriggerModuleUpdaterToRunTimer);
                    TriggerModuleUpdaterToRunTimer.Enabled = true;
                }
                if (ResendVerificationEmailModule.IsEnabled) // set up the timer 
                {
                    ResendVerificationEmailTimer = new System.Timers.Timer(ResendVerificationEmailModule.RepeatInterval);
                    ResendVerificationEmailTimer.Interval = ResendVerificationEmailModule.StartInterval; //run first time after x seconds to allow db connection to success
                    ResendVerificationEmailTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnResendVerificationEmailTimer);
                    ResendVerificationEmailTimer.Enabled = true;
                }
                if (FensaTixSecondaryServerUpdateModule.IsEnabled) // set up the timer 
                {
                    FensaTixSecondaryServerUpdateTimer = new System.Timers.Timer(FensaTixSecondaryServerUpdateModule.RepeatInterval);
                    FensaTixSecondaryServerUpdateTimer.Interval = FensaTixSecondaryServerUpdateModule.StartInterval; //run first time after x seconds to allow db connection to success
                    FensaTixSecondaryServerUpdateTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnFensaTixSecondaryServerUpdateTimer);
                    FensaTixSecondaryServerUpdateTimer.Enabled = true;
                }

                // The first delay is fixed rather than configured: 30 * 1000 ms is 30 seconds.
                // Enabled is set from the flag the if has already tested, so inside this block it
                // is always true.
                if (enableVideoConversion) // set up the timer 
                {
                    vCTimer = new System.Timers.Timer(videoConversionInterval);
                    vCTimer.Interval = 30 * 1000; //run first time after x seconds to allow db connection to success
                    vCTimer.Elapsed += new System.Timers.ElapsedEventHandler(onVideoConversionTimer);
                    vCTimer.Enabled = enableVideoConversion;
                }
                if (InstallServicesModule.IsEnabled) // set up the timer 
                {
                    InstallServicesTimer = new System.Timers.Timer(InstallServicesModule.RepeatInterval);
                    InstallServicesTimer.Interval = InstallServicesModule.StartInterval; //run first time after x seconds to allow db connection to success
                    InstallServicesTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnInstallServicesTimer);
                    InstallServicesTimer.Enabled = true;
                }
                // Only non-central servers get the timers below; a central server instead gets the
                // direct cleanup call and the host-name timer.
                if (!isCentralServer)
                {
                    if (enableITSetting) // set up the ITSetting totaling
                    {
                        ITSettingTimer = new System.Timers.Timer(ITSettingInterval);
                        ITSettingTimer.Interval = ITSettingStartInterval;  // run first time after x seconds to allow db connection to success
                        ITSettingTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnITSettingTimer);
                        ITSettingTimer.Enabled = true;
                    }
                    if (enableCounterHeartBeat) // set up the timer 
                    {
                        // Uses interval as its repeat period, the same field
                        // OnCounterHeartBeatTimer writes back after its first run.
                        counterHeartBeatTimer = new System.Timers.Timer(interval);
                        counterHeartBeatTimer.Interval = CounterHeartBeatStartInterval;  // run first time after x seconds to allow db connection to success
                        counterHeartBeatTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnCounterHeartBeatTimer);
                        counterHeartBeatTimer.Enabled = true;
                    }
                    // Fixed first delay of 10 seconds, and Enabled again copies the flag the if
                    // has just tested.
                    if (enableVerification) // set up the timer 
                    {
                        vTimer = new System.Timers.Timer(verificationInterval);
                        vTimer.Interval = 10 * 1000; //run first time after x seconds to allow db connection to success
                        vTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnVerificationTimer);
                        vTimer.Enabled = enableVerification;
                    }
                    // This timer and the next are both switched by enableVerificationVideo; their
                    // first runs come 10 and 20 seconds after set-up, so they are ten seconds
                    // apart.
                    if (enableVerificationVideo) // set up the timer 
                    {
                        vVTimer = new System.Timers.Timer(verificationVideoInterval);
                        vVTimer.Interval = 10 * 1000; //run first time after x seconds to allow db connection to success
                        vVTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnVerificationVideoTimer);
                        vVTimer.Enabled = enableVerificationVideo;
                    }
                    if (enableVerificationVideo) // set up the timer 
                    {
                        vVRTimer = new System.Timers.Timer(verificationVideoResponseInterval);
                        vVRTimer.Interval = 20 * 1000; //run first time after x seconds to allow db connection to success
                        vVRTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnVerificationVideoResponseTimer);
                        vVRTimer.Enabled = enableVerificationVideo;
                    }
                    // The timer field is named DataIssueSupportCategoryListSyncTimer while its
                    // flag and intervals use DataIssueCategoryListSync, so both names must be
                    // searched when changing it.
                    if (EnableDataIssueCategoryListSync) // set up the timer 
                    {
                        DataIssueSupportCategoryListSyncTimer = new System.Timers.Timer(DataIssueCategoryListSyncInterval);
                        DataIssueSupportCategoryListSyncTimer.Interval = DataIssueCategoryListSyncStartInterval; //run first time after x seconds to allow db connection to success
                        DataIssueSupportCategoryListSyncTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnDataIssueCategoryListSyncTimer);
                        DataIssueSupportCategoryListSyncTimer.Enabled = true;
                    }
                    if (EnableUploadCounterLiveView) // set up the timer 
                    {
                        UploadCounterLiveViewTimer = new System.Timers.Timer(UploadCounterLiveViewInterval);
                        UploadCounterLiveViewTimer.Interval = UploadCounterLiveViewStartInterval; //run first time after x seconds to allow db connection to success
                        UploadCounterLiveViewTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnUploadCounterLiveViewTimer);
                        UploadCounterLiveViewTimer.Enabled = true;
                    }
                    if (EnableDataIssueFeedbackSync) // set up the timer 
                    {
                        DataIssueFeedbackSyncTimer = new System.Timers.Timer(DataIssueFeedbackSyncInterval);
                        DataIssueFeedbackSyncTimer.Interval = DataIssueFeedbackSyncStartInterval; //run first time after x seconds to allow db connection to success
                        DataIssueFeedbackSyncTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnDataIssueFeedbackSyncTimer);
                        DataIssueFeedbackSyncTimer.Enabled = true;
                    }
                    // The five module-driven timers from here to the end of the branch exist only
                    // on non-central servers, each governed by its own ModuleConfig.
                    if (GetCentralServerReturnDataSetModule.IsEnabled) // set up the timer 
                    {
                        GetCentralServerReturnDataSetModuleTimer = new System.Timers.Timer(GetCentralServerReturnDataSetModule.RepeatInterval);
                        GetCentralServerReturnDataSetModuleTimer.Interval = GetCentralServerReturnDataSetModule.StartInterval; //run first time after x seconds to allow db connection to success
                        GetCentralServerReturnDataSetModuleTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnGetCentralServerReturnDataSetModuleTimer);
                        GetCentralServerReturnDataSetModuleTimer.Enabled = true;
                    }
                    if (SyncLanguageDLLModule.IsEnabled) // set up the timer 
                    {
                        SyncLanguageDLLTimer = new System.Timers.Timer(SyncLanguageDLLModule.RepeatInterval);
                        SyncLanguageDLLTimer.Interval = SyncLanguageDLLModule.StartInterval; //run first time after x seconds to allow db connection to success
                        SyncLanguageDLLTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnSyncLanguageDLLModuleTimer);
                        SyncLanguageDLLTimer.Enabled = true;
                    }
                    if (RemoteReportGenerationModule.IsEnabled) // set up the timer 
                    {
                        RemoteReportGenerationModuleTimer = new System.Timers.Timer(RemoteReportGenerationModule.RepeatInterval);
                        RemoteReportGenerationModuleTimer.Interval = RemoteReportGenerationModule.StartInterval; //run first time after x seconds to allow db connection to success
                        RemoteReportGenerationModuleTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnRemoteReportGenerationModuleTimer);
                        RemoteReportGenerationModuleTimer.Enabled = true;
                    }
                    if (Service1.SyncFAQHTMLFilesModule.IsEnabled) // set up the timer 
                    {
                        SyncFAQHTMLFilesTimer = new System.Timers.Timer(SyncFAQHTMLFilesModule.RepeatInterval);
                        SyncFAQHTMLFilesTimer.Interval = SyncFAQHTMLFilesModule.StartInterval; //run first time after x seconds to allow db connection to success
                        SyncFAQHTMLFilesTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnSyncFAQHTMLFilesModuleTimer);
                        SyncFAQHTMLFilesTimer.Enabled = true;
                    }
                    if (PageAccessSync.IsEnabled) // set up the timer 
                    {
                        PageAccessSyncTimer = new System.Timers.Timer(PageAccessSync.RepeatInterval);
                        PageAccessSyncTimer.Interval = PageAccessSync.StartInterval; //run first time after x seconds to allow db connection to success
                        PageAccessSyncTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnPageAccessSyncTimer);
                        PageAccessSyncTimer.Enabled = true;
                    }
                }
                else
                {
                    // Runs synchronously during start, after the shared timers are armed, so those
                    // timers may already fire while it works. An exception from it goes to the
                    // outer catch, and the host-name timer is then not created.
                    RunDBBackupLeftoverCleanUp();
                    if (ResolveHostNameModule.IsEnabled) // set up the timer 
                    {
                        ResolveHostNameModuleTimer = new System.Timers.Timer(ResolveHostNameModule.RepeatInterval);
                        ResolveHostNameModuleTimer.Interval = ResolveHostNameModule.StartInterval; //run first time after x seconds to allow db connection to success
                        ResolveHostNameModuleTimer.Elapsed += new System.Timers.ElapsedEventHandler(OnResolveHostNameModuleTimer);
                        ResolveHostNameModuleTimer.Enabled = true;
                    }
                }
                // Reached only when all setup above finished without an exception, so a
                // RecordUpdate entry for OnStart marks a complete start and an Error entry means
                // setup stopped early.
                Utility.LogWriter("OnStart", LogMessageType.RecordUpdate, exception);
            }
            catch (Exception logMsgError)
            {
                // Overwrites the empty message and stack trace while ExtraInformation still
                // carries the central server URL line; the exception is not rethrown.
                exception.Message = logMsgError.Message;
                exception.StackTrace = logMsgError.StackTrace;
                Utility.LogWriter("OnStart", LogMessageType.Error, exception);
            }
        }

        /// <summary>
        /// Stopping the service runs no code here; no timer is disabled or disposed by this method.
        /// </summary>
        protected override void OnStop()
        {
        }

        /// <summary>
        /// Raised on a thread-pool thread by System.Timers.Timer. Turning Enabled off first stops
        /// the timer from raising another Elapsed while PushCounterHeartBeat works. If
        /// PushCounterHeartBeat throws, the line that re-enables is not reached and the timer stays
        /// off.
        /// </summary>
        protected void OnCounterHeartBeatTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            counterHeartBeatTimer.Enabled = false; //set false to wait for below method to end before triggering again.
            counterHeartBeatTimer.Interval = interval;  // run subsequent times at interval setting time.
            PushCounterHeartBeat();
            // Re-enabling restarts the countdown from zero, so with interval at 60000 ms and a
            // push that takes 5 seconds, successive runs begin about 65 seconds apart.
            counterHeartBeatTimer.Enabled = true; //Enable back after method ends.
        }

        /// <summary>
        /// Uses the same disable, reset, run and re-enable pattern for the server heartbeat. The
        /// first call swaps the start delay ServerHeartBeatStartInterval for
        /// ServerHeartbeatInterval, and later calls write the same value again.
        /// </summary>
        protected void OnServerHeartBeatTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            ServerHeartbeatTimer.Enabled = false;
            ServerHeartbeatTimer.Interval = ServerHeartbeatInterval;
            // PushServerDetails runs while the timer is off, so a slow push delays the next
            // heartbeat rather than overlapping it; an exception here skips the line below and
            // leaves the timer disabled.
            PushServerDetails();
            ServerHeartbeatTimer.Enabled = true;
        }
    }
}
