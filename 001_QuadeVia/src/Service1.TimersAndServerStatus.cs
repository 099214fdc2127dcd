/*
 * Runs this service's recurring background jobs and reports the server's status to the central
 * server. Most On...Timer handlers stop their own System.Timers.Timer, reload its interval, run
 * their job and re-enable the timer, so the next run is timed from when the current one ends. The
 * reporting methods gather data through SQLService, local files and drives, serialize it and send
 * it to centralServerUrl. Each method records start, end and error entries through
 * Utility.LogWriter using an ExceptionVM. PushServerDetails loads the shared identification
 * record, whose GUID PushServerUsageDetails needs before it will send anything, and can end the
 * process after a configured number of heartbeats.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.ServiceProcess;
using System.Timers;
using System.Linq;
using Ionic.Zip;
using QuadeVia.VariableExtension;

using QuadeVia.Service;
using QuadeVia.ViewModel;

using Newtonsoft.Json.Linq;
using System.Xml;
using System.Web.Script.Serialization;

using System.Security.Cryptography.X509Certificates;
using System.Text;
using Newtonsoft.Json;
using RestSharp;
using System.IO.Compression;

namespace QuadeVia
{
    public partial class Service1 : ServiceBase
    {  


        #region server usage

        /// <summary>
        /// Elapsed handler for the server usage timer, and the model for the handlers below. The
        /// timer is paused while PushServerUsageDetails runs and started again once it returns, so
        /// one run of this job never overlaps the next.
        /// </summary>
        protected void OnServerUsageTimer(object source, ElapsedEventArgs e)
        {
            // With Enabled false, System.Timers.Timer raises no further Elapsed events, so a slow
            // upload cannot start a second copy of the job on another thread-pool thread.
            ServerUsageTimer.Enabled = false;
            // The interval is reassigned on every tick, so a changed ServerUsageInterval takes
            // effect from the next cycle without rebuilding the timer.
            ServerUsageTimer.Interval = ServerUsageInterval;
            
            PushServerUsageDetails();

            // Enabling restarts the countdown from this moment. For example, a 60000 ms interval
            // and a 10 second job put each start about 70 seconds after the previous one.
            ServerUsageTimer.Enabled = true;
        }

        #endregion



        #region it setting
        /// <summary>
        /// Same pause, run and resume cycle, driven by the ITSettingInterval field and running
        /// GetITSetting.
        /// </summary>
        protected void OnITSettingTimer(object source, ElapsedEventArgs e)
        {
            ITSettingTimer.Enabled = false;
            ITSettingTimer.Interval = ITSettingInterval;

            GetITSetting();

            ITSettingTimer.Enabled = true;
        }        
        #endregion
        #region page access sync
        protected void OnPageAccessSyncTimer(object source, ElapsedEventArgs e) {
            PageAccessSyncTimer.Enabled = false;
            // This interval comes from PageAccessSync.RepeatInterval and is read again on each
            // tick, so later changes to that value apply from the next cycle.
            PageAccessSyncTimer.Interval = PageAccessSync.RepeatInterval;

            RunPageAccessSync();

            PageAccessSyncTimer.Enabled = true;
        }
        #endregion
        #region dbbackup leftovercleanup
        protected void OnDBBackupLeftoverCleanUpTimer(object source, ElapsedEventArgs e) {
            DBBackupLeftoverCleanUpTimer.Enabled = false;
            DBBackupLeftoverCleanUpTimer.Interval = DBBackupLeftoverCleanUp.RepeatInterval;

            DBBackupLeftoverCleanUpTimer.Enabled = true;
        }
        #endregion
        #region isFFCCPAvailable
        protected void OnIsFFCCPAvailableModuleTimer(object source, ElapsedEventArgs e) {
            IsFFCCPAvailableModuleTimer.Enabled = false;
            IsFFCCPAvailableModuleTimer.Interval = IsFFCCPAvailableModule.RepeatInterval;

            // The FFCCP availability check runs on each tick, at the pace of
            // IsFFCCPAvailableModule.RepeatInterval.
            CheckIfFFCCPServiceAvailable();

            IsFFCCPAvailableModuleTimer.Enabled = true;
        }
        #endregion
        #region fileUploaderModule
        protected void OnFileUploaderModuleTimer(object source, ElapsedEventArgs e) {
            FileUploaderModuleTimer.Enabled = false;
            FileUploaderModuleTimer.Interval = FileUploaderModule.RepeatInterval;

            RunFileUploader();

            FileUploaderModuleTimer.Enabled = true;
        }
        #endregion
        #region pushClientServerCompanyList
        protected void OnPushClientServerCompanyListTimer(object source, ElapsedEventArgs e) {
            PushClientServerCompanyListTimer.Enabled = false;
            PushClientServerCompanyListTimer.Interval = PushClientServerCompanyListModule.RepeatInterval;

            // The company list and user list pushes use separate timers and module intervals, so
            // they run on independent schedules.
            PushClientServerCompanyList();

            PushClientServerCompanyListTimer.Enabled = true;
        }
        #endregion
        #region pushClientServerUserList
        protected void OnPushClientServerUserListTimer(object source, ElapsedEventArgs e) {
            PushClientServerUserListTimer.Enabled = false;
            PushClientServerUserListTimer.Interval = PushClientServerUserListModule.RepeatInterval;

            PushClientServerUserList();

            PushClientServerUserListTimer.Enabled = true;
        }
        #endregion
        #region testModule
        protected void OnTestModuleTimer(object source, ElapsedEventArgs e) {
            TestModuleTimer.Enabled = false;
            TestModuleTimer.Interval = TestModule.RepeatInterval;

            TestModuleList();

            TestModuleTimer.Enabled = true;
        }
        #endregion
        #region server branch sync
        protected void OnServerBranchSyncTimer(object source, ElapsedEventArgs e)
        {
            ServerBranchSyncTimer.Enabled = false;
            // The timers in this part of the class take their interval from a field of this class
            // rather than from a module's RepeatInterval.
            ServerBranchSyncTimer.Interval = ServerBranchSyncInterval;

            RunServerBranchSync();

            ServerBranchSyncTimer.Enabled = true;
        }
        #endregion

        #region predictive analytic sync
        protected void OnPredictiveAnalyticSyncTimer(object source, ElapsedEventArgs e)
        {
            PredictiveAnalyticTimer.Enabled = false;
            PredictiveAnalyticTimer.Interval = PredictiveAnalyticInterval;

            RunPredictiveAnalytic();

            PredictiveAnalyticTimer.Enabled = true;
        }
        #endregion

        #region serverSoftwareBackup
        protected void OnServerSoftwareBackupTimer(object source, ElapsedEventArgs e)
        {
            ServerSoftwareBackupTimer.Enabled = false;
            ServerSoftwareBackupTimer.Interval = ServerSoftwareBackupInterval;

            RunServerSoftwareBackup();

            ServerSoftwareBackupTimer.Enabled = true;
        }
        #endregion

        #region serverBackup
        protected void OnServerBackupTimer(object source, ElapsedEventArgs e)
        {
            ServerBackupTimer.Enabled = false;
            ServerBackupTimer.Interval = ServerBackupInterval;

            ServerBackup();

            ServerBackupTimer.Enabled = true;
        }
        #endregion

        #region dailyCounterHealthCheckAggregation
        protected void OnDailyCounterHealthCheckAggregationTimer(object source, ElapsedEventArgs e)
        {
            dailyCounterHealthCheckAggregationTimer.Enabled = false;
            // The daily aggregation job runs only as often as
            // DailyCounterHealthCheckAggregationInterval allows. The handler itself makes no
            // time-of-day check.
            dailyCounterHealthCheckAggregationTimer.Interval = DailyCounterHealthCheckAggregationInterval;

            DailyCounterHealthCheckAggregation();

            dailyCounterHealthCheckAggregationTimer.Enabled = true;
        }
        #endregion
        #region health check
        protected void OnRecentCounterHealthCheckTimer(object source, ElapsedEventArgs e)
        {
            rchTimer.Enabled = false;
            // rchTimer and recentCounterHealthCheckInterval drive GetRecentHealthCheckLog, defined
            // later in this file.
            rchTimer.Interval = recentCounterHealthCheckInterval;

            //check latest health check log for each camera in the counter
            GetRecentHealthCheckLog();

            rchTimer.Enabled = true;
        }
        #endregion

        #region offlinesim
        protected void OnOfflineSimTimer(object source, ElapsedEventArgs e)
        {
            offlineSimTimer.Enabled = false;
            offlineSimTimer.Interval = offlineSimInterval;

            GetOfflineSimSettings();

            offlineSimTimer.Enabled = true;
        }
        #endregion
        #region offline verification
        protected void OnVerificationTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            vTimer.Enabled = false;
            vTimer.Interval = verificationInterval;

            //check latest verification for each user
            PushVerificationStatus();

            vTimer.Enabled = true;
        }
        #endregion
        #region offline verification video
        protected void OnVerificationVideoTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            vVTimer.Enabled = false;
            vVTimer.Interval = verificationVideoInterval;

            // When isLimited() returns true, the upload is skipped for this tick only. The timer
            // is still re-enabled, so the check runs again on the next interval.
            if (!isLimited())
                PushVerificationVideos();

            vVTimer.Enabled = true;
        }
        #endregion

        #region clean recording
        protected void OnCleanRecordingTimer(object source, ElapsedEventArgs e)
        {
            crTimer.Enabled = false;
            crTimer.Interval = cleanRecordingInterval;

            DeleteVerificationVideos();

            crTimer.Enabled = true;
        }
        #endregion

        #region offline verification video response
        protected void OnVerificationVideoResponseTimer(object source, System.Timers.ElapsedEventArgs e)
        {
            vVRTimer.Enabled = false;
            vVRTimer.Interval = verificationVideoResponseInterval;

            // The five steps run in this order on one thread, each starting only after the
            // previous returns. The next tick does not begin until all five have finished.
            GetVerificationSchedules();
            GetVerificationVideoResponse();
            GetVerifiedVideoFromCentralServer();
            GetVerificationReports();
            PushVerificationReports();

            vVRTimer.Enabled = true;
        }
        #endregion

        protected void onVideoConversionTimer(object source, ElapsedEventArgs e)
        {
            vCTimer.Enabled = false;
            vCTimer.Interval = videoConversionInterval;

            GetVideoConversion();

            vCTimer.Enabled = true;
        }

        #region FFCCP Update ZIP Download
        protected void OnFFCCPUpdateZIPDownloadTimer(object source, ElapsedEventArgs e)
        {
            ffccpUpdateZIPDownloadTimer.Enabled = false;
            ffccpUpdateZIPDownloadTimer.Interval = ffccpUpdateZIPDownloadInterval;

            // Calls the download-and-update routine with the fixed arguments false and an empty
            // string on every tick.
            DownloadFFCCPUpdateZIPAndUpdate(false, "");

            ffccpUpdateZIPDownloadTimer.Enabled = true;
        }
        #endregion



        #region DataIssue Category List Sync
        protected void OnDataIssueCategoryListSyncTimer(object source, ElapsedEventArgs e)
        {
            DataIssueSupportCategoryListSyncTimer.Enabled = false;
            DataIssueSupportCategoryListSyncTimer.Interval = DataIssueCategoryListSyncInterval;

            SyncDataIssueCategoryList();

            DataIssueSupportCategoryListSyncTimer.Enabled = true;
        }
        #endregion

        #region DataIssue Feedback Sync
        protected void OnDataIssueFeedbackSyncTimer(object source, ElapsedEventArgs e)
        {
            DataIssueFeedbackSyncTimer.Enabled = false;
            DataIssueFeedbackSyncTimer.Interval = DataIssueFeedbackSyncInterval;

            SyncDataIssueFeedback();

            DataIssueFeedbackSyncTimer.Enabled = true;
        }
        #endregion

        #region resolve host name
        protected void OnResolveHostNameModuleTimer(object source, ElapsedEventArgs e) {
            ResolveHostNameModuleTimer.Enabled = false;
            ResolveHostNameModuleTimer.Interval = ResolveHostNameModule.RepeatInterval;

            ResolveHostName();

            ResolveHostNameModuleTimer.Enabled = true;
        }
        #endregion
        #region Get Central Server Return DataSet
        protected void OnGetCentralServerReturnDataSetModuleTimer(object source, ElapsedEventArgs e) {
            GetCentralServerReturnDataSetModuleTimer.Enabled = false;
            // The interval comes from GetCentralServerReturnDataSetModule.RepeatInterval, read
            // afresh at each tick.
            GetCentralServerReturnDataSetModuleTimer.Interval = GetCentralServerReturnDataSetModule.RepeatInterval;

            GetCentralServerReturnDataSet();

            GetCentralServerReturnDataSetModuleTimer.Enabled = true;
        }
        #endregion
        #region Upload Counter Live View
        protected void OnUploadCounterLiveViewTimer(object source, ElapsedEventArgs e)
        {
            UploadCounterLiveViewTimer.Enabled = false;
            UploadCounterLiveViewTimer.Interval = UploadCounterLiveViewInterval;

            UploadCounterLiveView();

            UploadCounterLiveViewTimer.Enabled = true;
        }
        #endregion
        #region Sync Language DLL
        protected void OnSyncLanguageDLLModuleTimer(object source, ElapsedEventArgs e) {
            SyncLanguageDLLTimer.Enabled = false;
            SyncLanguageDLLTimer.Interval = SyncLanguageDLLModule.RepeatInterval;

            SyncLanguageDLL();

            SyncLanguageDLLTimer.Enabled = true;
        }
        #endregion

        #region remoteReportgeneration
        protected void OnRemoteReportGenerationModuleTimer(object source, ElapsedEventArgs e)
        {
            RemoteReportGenerationModuleTimer.Enabled = false;
            RemoteReportGenerationModuleTimer.Interval = RemoteReportGenerationModule.RepeatInterval;

            RunRemoteGenerateReportModule();

            RemoteReportGenerationModuleTimer.Enabled = true;
        }
        #endregion

        #region Scheduler
        protected void OnSchedulerTimer(object source, ElapsedEventArgs e)
        {
            SchedulerTimer.Enabled = false;
            SchedulerTimer.Interval = SchedulerModule.RepeatInterval;

            // The scheduler check follows the same cycle, so a long scheduler run pushes the next
            // check back by the length of that run.
            checkSchedulerProcess();

            SchedulerTimer.Enabled = true;
        }
        #endregion

        #region ForceSyncBranchCounterIssueTrackerDetails
        protected void OnSyncBranchCounterIssueTrackerDetailsTimer(object source, ElapsedEventArgs e)
        {
            SyncBranchCounterIssueTrackerDetailsTimer.Enabled = false;
            SyncBranchCounterIssueTrackerDetailsTimer.Interval = SyncBranchCounterIssueTrackerDetailsModule.RepeatInterval;

            RunSyncBranchCounterIssueTrackerDetails();

            SyncBranchCounterIssueTrackerDetailsTimer.Enabled = true;
        }
        #endregion
        #region SyncFAQHTMLFiles
        protected void OnSyncFAQHTMLFilesModuleTimer(object source, ElapsedEventArgs e) {
            SyncFAQHTMLFilesTimer.Enabled = false;
            SyncFAQHTMLFilesTimer.Interval = SyncFAQHTMLFilesModule.RepeatInterval;

            RunSyncFAQHTMLFiles();

            SyncFAQHTMLFilesTimer.Enabled = true;
        }
        #endregion

        #region PushCounterAllocationHistory (for trend line commander)
        protected void OnPushCounterAllocationHistoryTimer(object source, ElapsedEventArgs e)
        {
            PushCounterAllocationHistoryTimer.Enabled = false;
            PushCounterAllocationHistoryTimer.Interval = PushCounterAllocationHistoryModule.RepeatInterval;

            PushCounterAllocationHistory();

            PushCounterAllocationHistoryTimer.Enabled = true;
        }
        #endregion
        #region Install Services
        /// <summary>
        /// The Install Services region stays open across the handlers that follow. It is closed by
        /// the second #endregion after the FensaTix handler.
        /// </summary>
        protected void OnInstallServicesTimer(object source, ElapsedEventArgs e) {
            InstallServicesTimer.Enabled = false;
            InstallServicesTimer.Interval = InstallServicesModule.RepeatInterval;

            InstallServices();

            InstallServicesTimer.Enabled = true;
        }

        #region company creation request
        protected void OnCompanyCreationRequestTimer(object source, ElapsedEventArgs e)
        {
            CompanyCreationRequestTimer.Enabled = false;
            CompanyCreationRequestTimer.Interval = CompanyCreationRequestModule.RepeatInterval;

            CompanyCreationRequest();

            CompanyCreationRequestTimer.Enabled = true;
        }
        #endregion

        #region TriggerModuleUpdaterToRun
        protected void OnTriggerModuleUpdaterToRunTimer(object source, ElapsedEventArgs e)
        {
            TriggerModuleUpdaterToRunTimer.Enabled = false;
            TriggerModuleUpdaterToRunTimer.Interval = TriggerModuleUpdaterToRunModule.RepeatInterval;

            TriggerModuleUpdaterToRun();

            TriggerModuleUpdaterToRunTimer.Enabled = true;
        }
        #endregion

        #region ResendVerificationEmail
        protected void OnResendVerificationEmailTimer(object source, ElapsedEventArgs e)
        {
            ResendVerificationEmailTimer.Enabled = false;
            ResendVerificationEmailTimer.Interval = ResendVerificationEmailModule.RepeatInterval;

            ResendVerificationEmail();

            ResendVerificationEmailTimer.Enabled = true;
        }
        #endregion
        #region FensaTixSecondaryServerUpdate
        protected void OnFensaTixSecondaryServerUpdateTimer(object source, ElapsedEventArgs e)
        {
            FensaTixSecondaryServerUpdateTimer.Enabled = false;
            FensaTixSecondaryServerUpdateTimer.Interval = FensaTixSecondaryServerUpdateModule.RepeatInterval;

            // Calls a static method on QuadeVia.Service.UpdateService and passes no state from
            // this class.
            QuadeVia.Service.UpdateService.FensaTixSecondaryServerCPUpdate();

            FensaTixSecondaryServerUpdateTimer.Enabled = true;
        }
        #endregion
        #endregion

        #region PushServerDetails
        /// <summary>
        /// Sends this server's heartbeat to the central server. It reads two version files, loads
        /// the identification row, writes the local URL back to the database, and POSTs the result
        /// as JSON to UpdateServerHeartBeat2. It also counts its own calls so the process can end
        /// after a configured number of heartbeats.
        /// </summary>
        protected void PushServerDetails()
        {
            #region restartService
            // A HeartBeatCountToRestartService of zero or less turns the restart counter off.
            // Otherwise every call adds one to ServerHeartBeatRunnedCount.
            if (HeartBeatCountToRestartService > 0)
            {
                ServerHeartBeatRunnedCount++;
                if (ServerHeartBeatRunnedCount > HeartBeatCountToRestartService)
                {
                    // Ends the whole process with exit code 1, not just this call. For example,
                    // with a threshold of 3 the count reaches 4 on the fourth call, which exits
                    // before any heartbeat is sent.
                    System.Environment.Exit(1);
                }
            }
            #endregion
            // One ExceptionVM is reused for every log entry in this method. Its fields start empty
            // so that log entries written before a failure carry no leftover text.
            ExceptionVM e = new ExceptionVM();
            e.Message = "";
            e.StackTrace = "";
            e.ExtraInformation = "";


            HttpWebRequest r = null;
            // The default WebProxy is used only when hasProxy is true. In that case it is replaced
            // by one built from the configured address, bypass flag and credentials.
            WebProxy proxyObject = new WebProxy();
            if (hasProxy)
            {
                ICredentials credential = new NetworkCredential(ProxyUsername, ProxyPassword);
                proxyObject = new WebProxy(ProxyAddress, ByPassOnLocal, null, credential);
            }

            try
            {
                // ExtraInformation holds a step marker ("1", "2", "3") before each ProcessStart
                // entry, so the log shows how far the method got before any failure.
                e.ExtraInformation = "1";
                Utility.LogWriter(AppEnum.LogWriterName.ServerHeartbeat.ToString(), (int)AppEnum.LogWriterMode.ProcessStart, e);


                // Both version files are read as raw text and sent unchanged. If either file is
                // missing or unreadable, ReadAllText throws into the catch below and no heartbeat
                // is sent.
                string filepath = Utility.RCCPPATH() + "RccpBackup\\Tools\\version";
                string schedulerServiceVersion = System.IO.File.ReadAllText(filepath);

                string otherServiceVersion = Utility.RCCPPATH() + "RccpBackup\\Tools\\version_quadevia";
                string quadeViaServiceVersion = System.IO.File.ReadAllText(otherServiceVersion);

                // Loads the first identification row that has a non-empty GUID into the shared
                // identification field. PushServerUsageDetails later reads its GUID. If no row
                // comes back as null, the property reads below throw and the catch logs the error.
                identification = SQLService.GetModelFromRCCP<ServerIdentification>("GUID is not null and GUID !=''");

                // The UPDATE has no WHERE clause, so it writes localUrl to ServerAddress on every
                // row of ServerIdentifications. The value is passed as a parameter, not joined
                // into the SQL text.
                var updateServerAddressQuery = $"update ServerIdentifications set ServerAddress=@serverAddress;";
                var updateServerAddressKVP = new Dictionary<string, object>();
                updateServerAddressKVP.Add("@serverAddress", localUrl);
                SQLService.ExecuteRCCPNonQuery(updateServerAddressQuery, updateServerAddressKVP);


                // The heartbeat payload combines the identification fields, both version strings
                // and the local URL. AppConfigFile is filled in just below.
                ServerHeartBeatVM serverHeartBeat = new ServerHeartBeatVM();
                serverHeartBeat.serverID = identification.GUID;
                serverHeartBeat.serverName = identification.ServerName;
                serverHeartBeat.companyCode = identification.CompanyCode;
                serverHeartBeat.resellerCompanyCode = identification.ResellerCompanyCode;
                serverHeartBeat.version = schedulerServiceVersion;
                serverHeartBeat.sbVersion = quadeViaServiceVersion;
                serverHeartBeat.serverAddress = localUrl;
                serverHeartBeat.aggregationStatus = identification.AggregationStatus;
                serverHeartBeat.emailAddress = identification.EmailAddress;

                try
                {
                    // Loads the service's QuadeVia.exe.config as XML and sends its text. Any
                    // failure here is swallowed, so the heartbeat still goes out with
                    // AppConfigFile left unset.
                    XmlDocument doc = new XmlDocument();
                    doc.Load(Utility.SBDir + "QuadeVia.exe.config");
                    var xmlString = doc.InnerXml;

                    serverHeartBeat.AppConfigFile = xmlString;
                }
                catch {
                    
                }

                // Enables TLS 1.0, 1.1 and 1.2 on the process-wide ServicePointManager. The
                // setting therefore also applies to every later request made by this process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;


                // WebClientWithTimeouts takes its Timeout from the timeout field, so a central
                // server that does not answer in time fails the call.
                using (var webClient = new WebClientWithTimeouts
                {
                    Timeout = timeout
                })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    if (hasProxy)
                        webClient.Proxy = proxyObject;

                    e.ExtraInformation = "1";
                    Utility.LogWriter(AppEnum.LogWriterName.ServerHeartbeat.ToString(), (int)AppEnum.LogWriterMode.ProcessStart, e);

                    e.ExtraInformation = "2";
                    Utility.LogWriter(AppEnum.LogWriterName.ServerHeartbeat.ToString(), (int)AppEnum.LogWriterMode.ProcessStart, e);

                    // A null or empty GUID skips the upload entirely. In that case no ProcessEnd
                    // entry is written and nothing reaches the catch.
                    if (identification.GUID != "" && identification.GUID != null)
                    {
                        // the config file may hold credentials, so it is kept out of the log
                        var appConfigFile = serverHeartBeat.AppConfigFile;
                        serverHeartBeat.AppConfigFile = null;
                        e.ExtraInformation = "3" +
                            "\n"
                            + centralServerUrl + "Api/Action/UpdateServerHeartBeat2"
                            + "\n\n"
                            + new JavaScriptSerializer().Serialize(serverHeartBeat).ToString();
                        serverHeartBeat.AppConfigFile = appConfigFile;
                        Utility.LogWriter(AppEnum.LogWriterName.ServerHeartbeat.ToString(), (int)AppEnum.LogWriterMode.ProcessStart, e);


                        webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                        webClient.Headers[HttpRequestHeader.KeepAlive] = "false";
                        // UTF-8 encoding makes UploadString encode the JSON body as UTF-8 bytes.
                        webClient.Encoding = Encoding.UTF8;
                        var url = centralServerUrl + "Api/Action/UpdateServerHeartBeat2";
                        webClient.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                        webClient.Encoding = System.Text.Encoding.UTF8;
                        // UploadString is synchronous, so the ProcessEnd entry below is written
                        // only after the server has answered. An error status raises a
                        // WebException, which lands in the catch.
                        webClient.UploadString(new Uri(url), "POST", new JavaScriptSerializer().Serialize(serverHeartBeat).ToString());

                        Utility.LogWriter(AppEnum.LogWriterName.ServerHeartbeat.ToString(), (int)AppEnum.LogWriterMode.ProcessEnd, e);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message and stack trace are kept. Step markers set earlier stay in
                // ExtraInformation and show which stage failed.
                e.Message = ex.Message;
                e.StackTrace = ex.StackTrace;
                
                Utility.LogWriter(AppEnum.LogWriterName.ServerHeartbeat.ToString(), (int)AppEnum.LogWriterMode.Error, e);
            }
        }
        #endregion

        #region CheckServerRebootCommand
        /// <summary>
        /// Asks the central server whether this machine should reboot and, if the answer is 1,
        /// starts a forced restart. It is static, so it reads only static members and the
        /// serverGuid argument.
        /// </summary>
        public static void CheckServerRebootCommand(string serverGuid)
        {
            ExceptionVM e = new ExceptionVM();
            try
            {
                Utility.LogWriter(AppEnum.LogWriterName.CheckServerRebootCommand.ToString(), (int)AppEnum.LogWriterMode.ProcessStart, e);

                // The restart command is prepared before the request is made but runs only if the
                // server answers 1. The window is hidden so no console appears.
                ProcessStartInfo proc = new ProcessStartInfo();
                proc.WindowStyle = ProcessWindowStyle.Hidden;
                proc.FileName = "cmd";
                proc.Arguments = "/C shutdown -f -r";  // keyword "-f" is to force restart, as some software might be open

                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                // A plain WebClient is used here, so the proxy and the timeout applied by the
                // other methods in this file do not apply to this request.
                using (WebClient webClient = new WebClient())
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    // The server GUID is added to the query string as it is.
                    string url = centralServerUrl + "Api/Action/CheckServerRebootCommand?sId=" + serverGuid;


                    string result = webClient.DownloadString(url);

                    e.Message += "CheckServerRebootCommandResponse: " + result;

                    Utility.LogWriter(AppEnum.LogWriterName.CheckServerRebootCommand.ToString(), (int)AppEnum.LogWriterMode.ProcessStart, e);

                    // An answer of "1" triggers the reboot and "0" does nothing. A non-numeric
                    // answer makes Convert.ToInt32 throw a FormatException, which is logged by the
                    // catch without rebooting.
                    if (!VariableExtension.VariableExtension.IsNullOrEmpty(result) && Convert.ToInt32(result) == 1)
                    {
                        e.Message += "Restarting server...";

                        Utility.LogWriter(AppEnum.LogWriterName.CheckServerRebootCommand.ToString(), (int)AppEnum.LogWriterMode.ProcessStart, e);

                        // Process.Start returns as soon as cmd has launched, so the ProcessEnd
                        // entry below is still written while the shutdown is under way.
                        Process.Start(proc);
                    }
                }
                Utility.LogWriter(AppEnum.LogWriterName.CheckServerRebootCommand.ToString(), (int)AppEnum.LogWriterMode.ProcessEnd, e);
            }
            catch (Exception exc)
            {
                // ProcessExceptionDetails is appended after any response text already in Message,
                // so the log holds both the server's answer and the failure.
                e.Message += Utility.ProcessExceptionDetails(exc);

                Utility.LogWriter(AppEnum.LogWriterName.CheckServerRebootCommand.ToString(), (int)AppEnum.LogWriterMode.Error, e);
            }
        }
        #endregion


        #region PushCounterHeartBeat
        /// <summary>
        /// Reports every counter camera and its branch data to the central server. It reads the
        /// camera list from the database, writes it to a text file, and uploads that file to
        /// PushClientServerCounterHeartBeat.
        /// </summary>
        protected void PushCounterHeartBeat()
        {
            ExceptionVM e = new ExceptionVM();
            e.Message = "";
            e.StackTrace = "";
            e.ExtraInformation = "";


            WebProxy proxyObject = new WebProxy();
            if (hasProxy)
            {
                ICredentials credential = new NetworkCredential(ProxyUsername, ProxyPassword);
                proxyObject = new WebProxy(ProxyAddress, ByPassOnLocal, null, credential);
                // Unlike the heartbeat proxy above, this proxy also takes the
                // UseDefaultCredentials setting.
                proxyObject.UseDefaultCredentials = UseDefaultCredentials;
            }

            try
            {
                e.ExtraInformation = "1";
                Utility.LogWriter(AppEnum.LogWriterName.CounterHeartbeat.ToString(), (int)AppEnum.LogWriterMode.ProcessStart, e);


                //get all counters updated in superbug (server to get all from here, not from local server)
                //only need cameras connected to one branch, all counter is allocated to one branch
                string query = @"SELECT ";
                query += @"c.BranchCode, c.BranchName, c.CameraFirmwareVersion, c.CameraName, c.CameraStatus, c.CompanyCode, c.DateUpdated, c.LastHeartBeat, c.Serial, c.Server, c.UpdatedDateTime, b.offset as BranchTimeZone, c.IsDisabled ";
                query += @"FROM FFCameras c inner join FFBranches b ";
                // The inner join keeps only cameras whose BranchId matches a branch, and adds that
                // branch's offset as BranchTimeZone.
                query += "ON c.BranchId = b.Id";

                List<FFCamera> obj = new List<FFCamera>();
                obj = SQLService.GetListFromRCCPQuery<FFCamera>(query, null);

                // Only a null result takes the "list empty" branch. A non-null empty list is still
                // written out and uploaded.
                if (obj != null)
                {
                    var queryResultString = Utility.ConvertModelToString(obj, false);
                    // The serialized list is first saved under the "data-counter-heartbeat" name.
                    // The path returned here is what gets uploaded, so the upload sends the file's
                    // contents.
                    var filePath = Utility.WriteToFile("data-counter-heartbeat", queryResultString, "txt");

                    using (var webClient = new WebClientWithTimeouts
                    {
                        Timeout = timeout
                    })
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;


                        if (hasProxy)
                            webClient.Proxy = proxyObject;
                        string url = centralServerUrl + "api/Action/PushClientServerCounterHeartBeat";

                        webClient.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                        webClient.Encoding = Encoding.UTF8;
                        // UploadFile blocks until the server answers, and any transport or status
                        // error is thrown into the catch below.
                        byte[] result = webClient.UploadFile(url, filePath);


                        Utility.LogWriter(AppEnum.LogWriterName.CounterHeartbeat.ToString(), (int)AppEnum.LogWriterMode.ProcessEnd, e);
                    }
                }
                else
                {
                    e.Message += "FFCamera list empty";
                    Utility.LogWriter(AppEnum.LogWriterName.CounterHeartbeat.ToString(), (int)AppEnum.LogWriterMode.Error, e);
                }
            }
            catch (Exception exc)
            {
                e.Message += Utility.ProcessExceptionDetails(exc);

                Utility.LogWriter(AppEnum.LogWriterName.CounterHeartbeat.ToString(), (int)AppEnum.LogWriterMode.Error, e);
            }
        }
        #endregion

        #region GetRecentHealthCheckLog
        //Get log from Super Bug SQL database.
        protected void GetRecentHealthCheckLog()
        {
            // Runs SB_CounterRecentHealthCheck and sends its rows, serialized, to
            // PushCounterLatestHealthCheckLog under ClientCompanyCode. A copy of the same text is
            // written to a local file.
            ExceptionVM e = new ExceptionVM();
            e.Message = "";
            e.StackTrace = "";
            e.ExtraInformation = "";
            try
            {
                Utility.LogWriter(AppEnum.LogWriterName.CounterRecentHealthCheck.ToString(), (int)AppEnum.LogWriterMode.ProcessStart, e);


                using (var webClient = new WebClientWithTimeouts
                {
                    Timeout = timeout
                })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    //call super bug sql script (single command, no need kvp)
                    string script = "EXEC SB_CounterRecentHealthCheck";

                    // A single EXEC with no parameters, so null is passed for the parameter
                    // dictionary.
                    var res = SQLService.GetListFromRCCPQuery<FFCounterCameraHCViewModel>(script, null);

                    string recentHCData = Utility.Serialize(res);
                    // The company code is passed as resellerCompanyCode, and trigger=superbug is
                    // added to the query string.
                    string url = centralServerUrl + "Api/Action/PushCounterLatestHealthCheckLog?resellerCompanyCode=" + ClientCompanyCode + "&trigger=superbug";

                    webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                    webClient.Encoding = Encoding.UTF8;
                    // The returned task is not awaited, so execution goes straight on. The
                    // ProcessEnd entry then marks that the POST was started, not that it finished,
                    // and errors raised inside the task do not reach this catch.
                    webClient.UploadStringTaskAsync(url, "POST", recentHCData);
                    // The local copy is written whatever happens to the upload.
                    Utility.WriteToFile("data-counter-recent-health-check", recentHCData, "txt");
                    webClient.Dispose();
                }

                Utility.LogWriter(AppEnum.LogWriterName.CounterRecentHealthCheck.ToString(), (int)AppEnum.LogWriterMode.ProcessEnd, e);
            }
            catch (Exception ex)
            {
                e.Message = ex.Message;
                e.StackTrace = ex.StackTrace;

                Utility.LogWriter(AppEnum.LogWriterName.CounterRecentHealthCheck.ToString(), (int)AppEnum.LogWriterMode.Error, e);
            }
        }
        #endregion

        #region PushServerUsageDetails
        /// <summary>
        /// Reports database usage, folder sizes and drive space for this server to
        /// PushClientServerUsage, keyed by identification.GUID. Nothing is sent until a heartbeat
        /// or other code has loaded a GUID into identification.
        /// </summary>
        protected void PushServerUsageDetails()
        {
            ExceptionVM e = new ExceptionVM();
            e.Message = "";
            e.StackTrace = "";
            e.ExtraInformation = "";
            try
            {
                Utility.LogWriter(AppEnum.LogWriterName.ServerUsageDetails.ToString(), (int)AppEnum.LogWriterMode.ProcessStart, e);

                using (var webClient = new WebClientWithTimeouts
                {
                    Timeout = timeout
                })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    // Without a GUID the server cannot be identified, so the method logs an error
                    // entry and sends nothing.
                    if (!VariableExtension.VariableExtension.IsNullOrEmpty(identification.GUID))
                    {
                        var query = $"EXEC CheckDBUsage";

                        // Reads only the first row of CheckDBUsage: column 1 as the per-table text
                        // and column 2 as a double. If no row is returned, Read is false, the Get
                        // calls throw, and the catch logs the error.
                        DBServerUsage dbServerUsage = SQLService.GetItemFromRCCPQueryByFunction<DBServerUsage>(query, (rdr) => { rdr.Read(); return new DBServerUsage {
                            TotalTableUsage = rdr.GetString(1),
                            TotalUsageMB = rdr.GetDouble(2).ToString()
                        }; });


                        ServerUsageVM su = new ServerUsageVM();

                        su.AllDBTableUsageDetails = dbServerUsage.TotalTableUsage;
                        su.TotalDBUsage = dbServerUsage.TotalUsageMB;


                        System.IO.DirectoryInfo parent = new DirectoryInfo(RCCPPATH);
                        System.IO.DirectoryInfo ffccpFPFolder = new DirectoryInfo(RCCPPATH + "Fensatix\\");

                        // Both sizes are the sum of file lengths in bytes across every subfolder.
                        // A missing folder or an unreadable subfolder throws and stops the whole
                        // report.
                        su.FFCCPMemoryUsage = Convert.ToInt64(parent.EnumerateFiles("*.*", SearchOption.AllDirectories).Sum(file => file.Length)).ToString();
                        su.FFCCPFensaTixFolderMemoryUsage = Convert.ToInt64(ffccpFPFolder.EnumerateFiles("*.*", SearchOption.AllDirectories).Sum(file => file.Length)).ToString(); ;

                        DriveInfo[] drivesInfo = DriveInfo.GetDrives();
                        string serverDriveInformation = "";
                        // Each drive adds one "/"-separated record ending in "|". For example, a
                        // ready RCCP drive gives "/D:\/500/600/1000/1/True|".
                        foreach (DriveInfo driveInfo in drivesInfo)
                        {
                            string driveName = "";
                            string driveAvailableFreeSpace = "-";
                            string driveTotalFreeSpace = "-";
                            string driveTotalSize = "-";
                            string driveIsRCCPData = "0";

                            driveName = driveInfo.Name;

                            // Drives that are not ready keep "-" for all three sizes, because
                            // reading those properties on such a drive would throw.
                            if (driveInfo.IsReady)
                            {
                                driveAvailableFreeSpace = driveInfo.AvailableFreeSpace.ToString();
                                driveTotalFreeSpace = driveInfo.TotalFreeSpace.ToString();
                                driveTotalSize = driveInfo.TotalSize.ToString();
                            }

                            // The first three characters of RCCPPATH, such as "D:\", are compared
                            // with the drive name using case-sensitive string equality, so "d:\"
                            // would not match "D:\". A RCCPPATH shorter than three characters
                            // makes Substring throw.
                            var RCCPDataDriveName = RCCPPATH.Substring(0, 3);
                            if (RCCPDataDriveName == driveName)
                            {
                                driveIsRCCPData = "1";
                            }

                            serverDriveInformation += "/"
                                + driveName
                                + "/"
                                + driveAvailableFreeSpace
                                + "/"
                                + driveTotalFreeSpace
                                + "/"
                                + driveTotalSize
                                + "/"
                                + driveIsRCCPData
                                + "/"
                                + driveInfo.IsReady.ToString()
                                + "|"
                            ;
                        }

                        su.ServerDriveInformation = serverDriveInformation;

                        // JavaScriptSerializer turns ServerUsageVM into the JSON body that is
                        // sent.
                        var json = new JavaScriptSerializer().Serialize(su);
                        var url = centralServerUrl + "Api/Action/PushClientServerUsage?sUID=" + identification.GUID + "&trigger=superbug";

                        webClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                        webClient.Encoding = Encoding.UTF8;

                        // Not awaited, so the ProcessEnd entry below is written as soon as the
                        // request has been started.
                        webClient.UploadStringTaskAsync(
                            url,
                            "POST",
                            json.ToString()
                        );


                        // The drive string goes into the log so each run's drive figures can be
                        // checked there.
                        e.ExtraInformation = serverDriveInformation;
                        Utility.LogWriter(AppEnum.LogWriterName.ServerUsageDetails.ToString(), (int)AppEnum.LogWriterMode.ProcessEnd, e);
                    }
                    else
                    {
                        e.ExtraInformation = "No server GUID, unable to update";
                        Utility.LogWriter(AppEnum.LogWriterName.ServerUsageDetails.ToString(), (int)AppEnum.LogWriterMode.Error, e);
                    }

                    webClient.Dispose();
                }
            }
            catch (Exception ex)
            {
                e.Message = ex.Message;
                e.StackTrace = ex.StackTrace;
                // The inner exception, if any, is kept in full in ExtraInformation, because the
                // outer message alone often hides the cause of a database or web failure.
                e.ExtraInformation = (ex.InnerException != null) ? ex.InnerException.ToString() : "";
                Utility.LogWriter(AppEnum.LogWriterName.ServerUsageDetails.ToString(), (int)AppEnum.LogWriterMode.Error, e);
            }
        }
        #endregion
    }
}
