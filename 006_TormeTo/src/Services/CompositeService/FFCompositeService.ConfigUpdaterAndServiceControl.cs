/*
 * These FFCompositeService members handle service-side maintenance and report failures in an
 * ExceptionVM rather than throwing. ConfigUpdater takes a template config file, which is either
 * downloaded or given as a local path. It copies a chosen set of appSettings and the
 * DefaultConnection string into it from the live config, saves it, and copies it over the live
 * file. checkIfArialUnicodeInstalled looks for a font in the Windows font folder and, if it is not
 * found, runs an install batch through ExecuteCommand, which runs any existing file under cmd.exe.
 * ServiceControl starts or stops a Windows service by name, and CanSBServiceUpdate compares a
 * version number on disk with the newest archive name in an update folder.
 */
using Ionic.Zip;
using log4net;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Entity.Core.Objects;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Web;
using System.Web.Hosting;
using System.Web.Mvc;
using System.Windows.Media;
using Newtonsoft.Json;
using MongoDB.Bson;
using System.Drawing.Imaging;
using System.Drawing;
using System.Net;
using System.Net.Mail;
using TormeTo.Services.CompositeService;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using TormeTo.Helper;
using System.Net.NetworkInformation;
using System.Diagnostics.Contracts;
using System.ServiceModel.Channels;
using MongoDB.Driver;
using System.Data;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        #region Global used methods


        /// <summary>
        /// configSourceURL is a URL when NeedDownloadFromRemote is true, and a local template path
        /// otherwise. configPath is the live config: it supplies the values to keep and receives
        /// the merged result. ConfigType picks which appSettings keys are carried over. On success,
        /// or when nothing is done, ExtraInformation is "Success"; any exception is captured into
        /// the returned ExceptionVM instead.
        /// </summary>
        public ExceptionVM ConfigUpdater(string configSourceURL, string configPath, int ConfigType, bool NeedDownloadFromRemote = true)
        {
            bool IsUpdateSuccess = false;
            ExceptionVM result = new ExceptionVM();
            try
            {
                // If either string is null or empty, nothing is downloaded or written, yet the
                // result still reports "Success".
                if (!string.IsNullOrEmpty(configSourceURL) && !string.IsNullOrEmpty(configPath))
                {
                    // The downloaded file keeps the last '/'-separated segment as its name, so
                    // "a/b/Web.config" becomes rootFolder + "Web.config".
                    List<string> stringParts = configSourceURL.Split('/').ToList();
                    int lastIndexOfList = stringParts.Count - 1;
                    string rootFolder = Utility.Root() + "RCCPBackup\\Tools\\TmpDownload\\";
                    Utility.CreateMultipleDirectoryIfNotExists(rootFolder);
                    // Without download, the source path itself becomes the template, and the Save
                    // below writes into that file.
                    string targetConfigFile = !NeedDownloadFromRemote ? configSourceURL : rootFolder + stringParts[lastIndexOfList];
                    using (WebClient client = new WebClient())
                    {
                        if (NeedDownloadFromRemote)
                        {
                            string MozillaUserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                            client.Headers.Add(HttpRequestHeader.UserAgent, MozillaUserAgent);
                            // DownloadFile overwrites any earlier file of the same name in
                            // TmpDownload. A failed download throws, so it ends in the outer catch
                            // and no config is touched.
                            client.DownloadFile(configSourceURL, targetConfigFile);
                        }

                        #region used AppSettings fields list to move 
                        string m_exePath = targetConfigFile;
                        var configMap = new ExeConfigurationFileMap { ExeConfigFilename = m_exePath };
                        // DownConfig is the new template whose structure wins. appConfig is the
                        // current file whose values are kept.
                        Configuration DownConfig = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);

                        var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = configPath };
                        Configuration appConfig = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                        // This is the same object as DownConfig, not a copy, so edits through
                        // either name change the template.
                        Configuration FinalConfiguration = DownConfig;

                        List<string> appSettingList = new List<string>();
                        // Any other ConfigType value leaves the list empty, so only the
                        // DefaultConnection string is carried over.
                        switch (ConfigType)
                        {
                            case (int)Enums.ConfigTypeEnum.WCP:
                                appSettingList.Add("TormeToURL");
                                appSettingList.Add("HealthCheckDay");
                                appSettingList.Add("FensaTixServerIp");
                                appSettingList.Add("FensaTix");
                                appSettingList.Add("PhantomjsPath");
                                appSettingList.Add("OfflineSimPath");
                                appSettingList.Add("WorkingStartTime");
                                appSettingList.Add("WorkingEndTime");
                                appSettingList.Add("ApplicationImageFolder");
                                appSettingList.Add("StorageConnectionString");
                                appSettingList.Add("Server");
                                appSettingList.Add("BackupFolder");
                                appSettingList.Add("ControlPanelDir");
                                appSettingList.Add("MailServer");
                                appSettingList.Add("MailAddress");
                                appSettingList.Add("MailPassword");
                                appSettingList.Add("MailPort");
                                appSettingList.Add("Instant1");
                                appSettingList.Add("Instant2");
                                appSettingList.Add("NeedCaptcha");
                                appSettingList.Add("TormeToURLPDF");
                                appSettingList.Add("SoftetherHub");
                                appSettingList.Add("SoftetherUser");
                                appSettingList.Add("CheckSEHub");
                                appSettingList.Add("CentralServerURL");
                                appSettingList.Add("CounterAllocationTime");
                                appSettingList.Add("DefaultPage");
                                appSettingList.Add("DefaultSelection");
                                break;
                            case (int)Enums.ConfigTypeEnum.FFCSERVICE:
                                appSettingList.Add("FensatixFilePath");
                                appSettingList.Add("FensatixUrl");
                                appSettingList.Add("FTPServer");
                                appSettingList.Add("FTPUser");
                                appSettingList.Add("FTPPassword");
                                appSettingList.Add("Interval");
                                appSettingList.Add("CounterHealthCheckInterval");
                                appSettingList.Add("VerificationInterval");
                                appSettingList.Add("VerificationVideoInterval");
                                appSettingList.Add("VideoConversionInterval");
                                appSettingList.Add("VerificationVideoResponseInterval");
                                appSettingList.Add("Day");
                                appSettingList.Add("LocalURL");
                                appSettingList.Add("EnableVerification");
                                appSettingList.Add("EnableVerificationVideo");
                                appSettingList.Add("EnableVideoConversion");
                                appSettingList.Add("Restriction");
                                appSettingList.Add("Limit");
                                appSettingList.Add("LimitStartTime");
                                appSettingList.Add("LimitEndTime");
                                appSettingList.Add("ClientCompanyCode");
                                appSettingList.Add("CounterRecentHealthCheckInterval");
                                appSettingList.Add("UpdateClientServerCodeInterval");
                                appSettingList.Add("IsCentralServer");
                                appSettingList.Add("ITSettingInterval");                             

                                appSettingList.Add("DailyCounterHealthCheckAggregationInterval");

                                appSettingList.Add("CounterDailyDataInterval");
                                appSettingList.Add("FFCCPUpdateInterval");
                                appSettingList.Add("IsDebug");
                                appSettingList.Add("LocalFFCCPPath");
                                appSettingList.Add("FFCCPUpdateZIPDownloadInterval");
                                appSettingList.Add("EnableFFCCPUpdate");
                                appSettingList.Add("EnableFFCCPUpdateZIPDownload");
                                appSettingList.Add("FFCCPUpdateStartInterval");
                                appSettingList.Add("FFCCPUpdateZIPDownloadStartInterval");
                                appSettingList.Add("HasProxy");
                                appSettingList.Add("ClientServerProxyAddress");
                                appSettingList.Add("BypassOnLocal");
                                appSettingList.Add("UseDefaultCredentials");
                                appSettingList.Add("DailyPredictiveAnalysisStartTime");
                                appSettingList.Add("ProxyUsername");
                                appSettingList.Add("ProxyPassword");
                                appSettingList.Add("WebClientTimeout");
                                appSettingList.Add("SQLCommandTimeout");
                                appSettingList.Add("EnableCleanRecording");
                                appSettingList.Add("CleanRecordingInterval");
                                appSettingList.Add("EnableServerBackup");
                                appSettingList.Add("ServerBackupInterval");
                                appSettingList.Add("ServerActionTimeout");
                                appSettingList.Add("BackupKeepCount");
                                appSettingList.Add("EnableCounterHealthCheckAggregation");
                                appSettingList.Add("EnableRecentCounterHealthCheck");
                                appSettingList.Add("EnableServerHeartBeat");
                                appSettingList.Add("EnableCounterHeartBeat");
                                appSettingList.Add("EnableITSetting");
                                appSettingList.Add("BackupDBData");
                                appSettingList.Add("ServerHeartbeatInterval");
                                appSettingList.Add("ServerActionTimeoutHour");
                                appSettingList.Add("ServerActionTimeoutMinute");
                                appSettingList.Add("ServerActionTimeoutSecond");
                                appSettingList.Add("EnableServerUsage");
                                appSettingList.Add("ServerUsageInterval");
                                appSettingList.Add("ServerUsageStartInterval");
                                appSettingList.Add("HttpWebRequestTimeoutMinute");
                                appSettingList.Add("DailyCounterHealthCheckAggregationStartInterval");

                                appSettingList.Add("HeartBeatCountToRestartService");
                                appSettingList.Add("EnableGetOfflineSim");
                                appSettingList.Add("EnableServerBranchSync");
                                appSettingList.Add("ServerBranchSyncStartInterval");
                                appSettingList.Add("ServerBranchSyncInterval");
                                appSettingList.Add("EnablePredictiveAnalytic");
                                appSettingList.Add("PredictiveAnalyticStartInterval");
                                appSettingList.Add("PredictiveAnalyticInterval");
                                appSettingList.Add("EnableCounterFirmwareDownload");
                                appSettingList.Add("OfflineSimInterval");
                                appSettingList.Add("OfflineSimStartInterval");
                                appSettingList.Add("CleanRecordingStartInterval");
                                appSettingList.Add("CounterRecentHealthCheckStartInterval");
                                appSettingList.Add("ServerHeartBeatStartInterval");
                                appSettingList.Add("ServerBackupStartInterval");
                                appSettingList.Add("ITSettingStartInterval");
                                appSettingList.Add("CounterHeartBeatStartInterval");
                                appSettingList.Add("EnableDataIssueCategoryListSync");
                                appSettingList.Add("DataIssueCategoryListSyncInterval");
                                appSettingList.Add("DataIssueCategoryListSyncStartInterval");
                                appSettingList.Add("OnStartDelay");
                                appSettingList.Add("EnableUploadCounterLiveView");
                                appSettingList.Add("UploadCounterLiveViewInterval");
                                appSettingList.Add("UploadCounterLiveViewStartInterval");
                                appSettingList.Add("AllowedDBConnectionRetryCount");
                                appSettingList.Add("SleepingDurationUntilNextRetry");
                                appSettingList.Add("EnableDataIssueFeedbackSync");
                                appSettingList.Add("DataIssueFeedbackSyncInterval");
                                appSettingList.Add("DataIssueFeedbackSyncStartInterval");

                                break;
                            default:
                                break;
                        }

                        // A key is written only if the template already has it. Keys present only
                        // in the live config are dropped. A template key that is missing from the
                        // live config is set to "", losing the template's value.
                        foreach (string element in appSettingList)
                        {
                            if (FinalConfiguration.AppSettings.Settings[element] != null)
                            {
                                switch (element)
                                {
                                    // EnableVideoConversion is forced to "true" whatever the live
                                    // config says; it appears only in the FFCSERVICE list.
                                    case "EnableVideoConversion":
                                        FinalConfiguration.AppSettings.Settings[element].Value = "true";
                                        break;
                                    default:
                                        FinalConfiguration.AppSettings.Settings[element].Value = appConfig.AppSettings.Settings[element] != null ? appConfig.AppSettings.Settings[element].Value : "";
                                        break;
                                }
                            }
                        }
                        // Both files must contain a DefaultConnection entry, otherwise this throws
                        // before Save and neither config is written.
                        FinalConfiguration.ConnectionStrings.ConnectionStrings["DefaultConnection"].ConnectionString = appConfig.ConnectionStrings.ConnectionStrings["DefaultConnection"].ConnectionString;
                        appConfig = FinalConfiguration;
                        // Save writes to the template's own file (the TmpDownload copy or the
                        // local source path), not to configPath; the reassignment above only makes
                        // appConfig point at the template.
                        appConfig.Save();

                        // The copy over the live config is tried up to 20 times with no pause
                        // between tries. Setting retryCount to 20 together with IsUpdateSuccess
                        // ends the loop on success. The 20th failure rethrows to the outer catch,
                        // so the loop exits only by success or by exception.
                        int retryCount = 0;
                        do
                        {
                            try
                            {
                                System.IO.File.Copy(FinalConfiguration.FilePath, configPath, true);
                                IsUpdateSuccess = true;
                                retryCount = 20;
                            }
                            catch (Exception)
                            {
                                retryCount++;
                                if (retryCount >= 20)
                                {
                                    throw;
                                }
                            }
                        } while (!IsUpdateSuccess);
                        #endregion
                    }
                }
                result.ExtraInformation = "Success";
            }
            catch (Exception ex)
            {
                // The exception message, stack trace and inner exception text (or "") are returned
                // to the caller; ExtraInformation is then not "Success".
                result.Message = ex.Message;
                result.StackTrace = ex.StackTrace;
                result.ExtraInformation = ex.InnerException != null ? ex.InnerException.ToString() : "";
            }
            return result;
        }

        /// <summary>
        ///  This is done if windows services returns  box for arial unicode MS. "simbox" contains blank spcae. So i tried to install arial unicode.
        /// </summary>
        public void checkIfArialUnicodeInstalled()
        {
            // WPF's Fonts API enumerates the font families found in the Windows font folder.
            ICollection<System.Windows.Media.FontFamily> fonts = System.Windows.Media.Fonts.GetFontFamilies("C:\\Windows\\Fonts\\");
            // Despite its name, the list holds the families whose Source URI exactly equals the
            // Arial Unicode MS entry, so an empty list means the font was not found.
            List<System.Windows.Media.FontFamily> fontNotInstalled = fonts.Where(x => x.Source.Equals("file:///C:/Windows/Fonts/#Arial Unicode MS")).ToList();
            if (fontNotInstalled.Count() == 0)
            {
                // Runs the install batch, waiting for it to exit and reading its output. The
                // returned text is discarded, so a missing batch file ("... not exist") passes
                // silently.
                ExecuteCommand(RCCPPATH + @"RccpBackup\Tools\Font\installFont.bat", true, true);
            }
        }

        /// <summary>
        /// Execute command. Optionally wait for exit and read output
        /// </summary>
        /// <param name="command"></param>
        /// <param name="waitForExit"></param>
        /// <param name="readOutput"></param>
        /// <returns></returns>
        public string ExecuteCommand(string command, bool waitForExit = false, bool readOutput = false)
        {
            // Returns "" unless readOutput is set, or "<command> not exist" when the file is
            // missing; nothing is run for a missing file.
            string outputString = "";
            if (System.IO.File.Exists(command))
            {
                FileInfo tmpFile = new FileInfo(command);
                // The path is wrapped in quotes so paths containing spaces work, and /c makes cmd
                // exit once the file has run.
                ProcessStartInfo processInfo = new ProcessStartInfo("cmd.exe", "/c \"" + command + "\"");
                processInfo.CreateNoWindow = true;
                processInfo.UseShellExecute = false;
                // Using the file's own folder as the working directory lets relative paths inside
                // a batch resolve next to it.
                processInfo.WorkingDirectory = tmpFile.DirectoryName;
                // *** Redirect the output ***
                processInfo.RedirectStandardOutput = readOutput;

                processInfo.Verb = "runas";

                var process = Process.Start(processInfo);


                if (readOutput)
                {
                    // Output is read to the end before waiting, because a child that fills the
                    // redirected pipe would block forever if WaitForExit came first.
                    outputString = process.StandardOutput.ReadToEnd();
                }

                if (waitForExit)
                {
                    process.WaitForExit();
                }
                // Close releases the process handle but does not end the process, so with
                // waitForExit false the command keeps running after this returns.
                process.Close();
            }
            else
            {
                outputString = command + " not exist";
            }
            return outputString;
        }

        /// <summary>
        /// n is the service name and c the action: 0 requests a stop and 1 a start. Any other value
        /// does nothing and reports "Action: False".
        /// </summary>
        public ExceptionVM ServiceControl(string n, int c)
        {
            ExceptionVM result = new ExceptionVM();

            bool isStarted = false;
            ServiceController svc = new ServiceController(n);
            try
            {
                // Requests are sent without waiting for the new status. isStarted becomes true
                // when the branch finishes, even if the service was already in a state where no
                // request was sent, for example a stop asked of a paused service.
                switch (c)
                {
                    case 0:
                        //stop
                        if (svc.Status.Equals(ServiceControllerStatus.Running))
                        {
                            svc.Stop();
                        }
                        isStarted = true;
                        break;
                    case 1:
                        //start
                        if (svc.Status.Equals(ServiceControllerStatus.Stopped))
                        {
                            svc.Start();
                        }
                        isStarted = true;
                        break;
                }
                // The message reports only whether the chosen branch completed, e.g. "Action:
                // True".
                result.Message = "Action: " + isStarted.ToString();
            }
            catch (Exception ex)
            {
                // Errors such as an unknown service name surface here, for example when Status is
                // read, giving "Action: False | <message>".
                result.Message = "Action: " + isStarted.ToString() + " | " + ex.Message;
                result.StackTrace = ex.StackTrace;
                result.ExtraInformation = ex.InnerException != null ? ex.InnerException.ToString() : "";
            }
            return result;
        }

        /// <summary>
        /// Reports the installed version from the version file and, if any update archive exists,
        /// whether the newest one carries a higher number. Every failure is swallowed, so the
        /// caller gets whatever fields were filled before the error, with CanUpdate left at its
        /// default.
        /// </summary>
        public SBUpdateViewModel CanSBServiceUpdate()
        {
            SBUpdateViewModel result = new SBUpdateViewModel();
            // Collects every archive path found, each prefixed by " | ", for diagnostics. It is
            // returned in FileNameList only when an archive is found.
            string listTracker = "";
            try
            {
                string currentSBVersionFilePath = RCCPPATH + @"RccpBackup\Tools\version_quadevia";

                if (System.IO.File.Exists(currentSBVersionFilePath))
                {
                    // The version file must hold integer text. Convert.ToInt32 accepts surrounding
                    // whitespace, so "12\r\n" gives 12, while non-numeric text throws into the
                    // empty catch.
                    result.CurrentVersion = Convert.ToInt32(System.IO.File.ReadAllText(currentSBVersionFilePath));
                    string downloadedSBArchiveFolderName = RCCPPATH + @"RccpBackup\Update_Archive_QuadeVia\";
                    DirectoryInfo directoryInfo = new DirectoryInfo(downloadedSBArchiveFolderName);

                    // If the archive folder does not exist, GetFiles throws, and the result keeps
                    // CurrentVersion but no update information.
                    FileInfo[] fileArray = directoryInfo.GetFiles("Update_Archive_QuadeVia_*", SearchOption.TopDirectoryOnly);

                    List<SBArchiveViewModel> dataList = new List<SBArchiveViewModel>();
                    foreach (FileInfo file in fileArray)
                    {
                        SBArchiveViewModel temp = new SBArchiveViewModel();
                        temp.FileName = file.Name;
                        temp.FullPath = file.FullName;
                        listTracker = listTracker + " | " + file.FullName;
                        dataList.Add(temp);
                    }

                    // Archives are ranked by file name as text, not by number, so the first entry
                    // after this sort is the one whose name sorts last.
                    dataList = dataList.OrderByDescending(o => o.FileName).ToList();
                    SBArchiveViewModel latestArchive = dataList.FirstOrDefault();

                    if (latestArchive != null)
                    {
                        // The version is the fifth '_'-separated field of the name. For
                        // "Update_Archive_QuadeVia_A_15_B" that field is "15", and the field must
                        // be a bare integer or the conversion throws. For example, 15 against a
                        // current version of 12 sets CanUpdate to true.
                        int latestSBVersion = Convert.ToInt32(latestArchive.FileName.Split('_')[4]);
                        result.CanUpdate = latestSBVersion > result.CurrentVersion;
                        result.LatestZIPFileName = latestArchive.FullPath;
                        result.FileNameList = listTracker;
                    }
                }
            }
            catch (Exception)
            {
            }
            // On an error this returns a partly filled result; no exception details reach the
            // caller.
            return result;
        }
        #endregion
    }
}
