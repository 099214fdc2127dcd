/*
 * Keeps a local installation in step with a central server and tidies local files. Most methods
 * share one shape: log a Started entry, do HTTP work through a WebClientWithTimeouts after setting
 * the process-wide TLS protocols, log Stopped, and on an exception fill an ExceptionVM and log it
 * instead of rethrowing. Page-access data, data-issue categories and central feedback are pulled
 * into the local database through SQLService. Company, user and counter-history files made by the
 * local API are uploaded to the central server and then deleted. The update path compares a
 * version file with the central version, downloads archives and hands the install steps to
 * UpdateService. The service URLs, proxy settings, timeout and RCCPPATH are shared by all of these
 * methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Timers;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Net.Http;
using Ionic.Zip;
using Newtonsoft.Json;
using System.IO.Compression;
using System.Net.Http.Headers;
using QuadeVia.ViewModel;
using QuadeVia.Service;
using System.Security.Cryptography;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Diagnostics;
using System.Security.Principal;
using SystemRT = System.Threading;
using System.Threading;

namespace QuadeVia
{
    public partial class Service1 : ServiceBase
    {
        /// <summary>
        /// Pulls the central page-access list and stores its Pages part only when the local version
        /// is at least the central revision. For example, local 120 and central 118 writes the
        /// data, while local 115 and central 118 leaves the stored value as it was.
        /// </summary>
        protected void RunPageAccessSync()
        {
            string logAction = "RunPageAccessSync";
            ExceptionVM edVM = new ExceptionVM();
            try
            {
                Utility.LogWriter(logAction, (int)LogAction.Started, edVM);
                // A plain WebProxy is always built, but it is given to the client only when
                // hasProxy is true. Without a proxy the client keeps its default proxy behaviour.
                WebProxy myProxy = new WebProxy();
                if (hasProxy)
                {
                    ICredentials credentials = new NetworkCredential(ProxyUsername, ProxyPassword);
                    myProxy = new WebProxy(ProxyAddress, ByPassOnLocal, null, credentials);
                    myProxy.UseDefaultCredentials = UseDefaultCredentials;
                }

                // The client is created per call and disposed by the using block. Its Timeout
                // comes from the shared timeout field.
                using (var client = new WebClientWithTimeouts() { Timeout = timeout })
                {
                    // SecurityProtocol is a static ServicePointManager setting, so this line
                    // changes the allowed protocols for every request the process makes, not just
                    // this one. It must run before the request so the handshake can use TLS 1.0,
                    // 1.1 or 1.2.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    if (hasProxy)
                    {
                        client.Proxy = myProxy;
                    }

                    client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                    client.Encoding = Encoding.UTF8;
                    // DownloadString sends a GET. A non-success HTTP status throws a WebException,
                    // which skips the update and goes straight to the error log.
                    string resp = client.DownloadString(centralServerUrl + "/Api/Action/syncPageAccess");

                    // The body must be a JSON object with RevisionNumber and Pages keys. A missing
                    // key throws KeyNotFoundException and a non-integer revision throws
                    // FormatException; either way nothing is written and the error is logged.
                    Dictionary<string, object> content = Utility.Deserialize<Dictionary<string, object>>(resp);
                    int centralRevisionNumber = Int32.Parse(content["RevisionNumber"].ToString());
                    
                    int localCPVersion = GetLocalCPVersion();

                    if (localCPVersion >= centralRevisionNumber)
                    {
                        // Pages is turned back into JSON text so it can be stored as a single
                        // string column.
                        string contentJson = Utility.Serialize(content["Pages"]);
                        if (!string.IsNullOrWhiteSpace(contentJson))
                        {
                            // Every backslash is removed from the serialized text before storage,
                            // so the stored JSON contains no backslash characters at all.
                            contentJson = contentJson.Replace("\\", "");
                            // The UPDATE has no WHERE clause, so it sets PageAccess on every row
                            // of ServerIdentifications. The value goes in as a parameter, not
                            // spliced into the SQL.
                            string query = "Update ServerIdentifications Set PageAccess = @PageAccess";
                            SQLService.ExecuteRCCPNonQuery(query, new Dictionary<string, object>() { { "@PageAccess", contentJson } });
                        }
                    }
                    
                }

                Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);
            }
            catch (Exception ex)
            {
                edVM.Message = ex.Message;
                edVM.StackTrace = ex.StackTrace;
                edVM.ExtraInformation = ex.InnerException != null ? ex.InnerException.ToString() : "";
                Utility.LogWriter(logAction, (int)LogAction.Error, edVM);
            }
        }

        /// <summary>
        /// Deletes the per-run subfolders under RccpBackup\DBBackup, but only when neither the
        /// database-backup executable nor the installation-shield executable is running. A backup
        /// in progress therefore keeps its working folder.
        /// </summary>
        protected void RunDBBackupLeftoverCleanUp()
        {
            string logAction = "DBBackupLeftoverCleanUp";
            ExceptionVM edVM = new ExceptionVM();
            try
            {
                Utility.LogWriter(logAction, (int)LogAction.Started, edVM);

                string TORTELIOServerDatabaseBackupExeName = "DraleRa-ServerDatabaseBackup.exe";
                // Each executable is expected in a folder named after itself, for example
                // RccpBackup\DraleRa-ServerDatabaseBackup\DraleRa-ServerDatabaseBackup.exe under
                // RCCPPATH.
                string TORTELIOServerDatabaseBackupExePath = RCCPPATH + "RccpBackup\\" + TORTELIOServerDatabaseBackupExeName.Replace(".exe", "") + "\\" + TORTELIOServerDatabaseBackupExeName;

                string TORTELIOServerInstallationShieldExeName = "DraleRa-InstallationShield.exe";
                string TORTELIOServerInstallationShieldExePath = RCCPPATH + "RccpBackup\\" + TORTELIOServerInstallationShieldExeName.Replace(".exe", "") + "\\" + TORTELIOServerInstallationShieldExeName;

                // When the executable file does not exist, ProgramIsRunning is not called and the
                // program counts as not running. A missing executable therefore never blocks the
                // cleanup.
                bool TORTELIOServerDatabaseBackupExeRunning = File.Exists(TORTELIOServerDatabaseBackupExePath) ? ProgramIsRunning(TORTELIOServerDatabaseBackupExePath) : false;
                bool TORTELIOServerInstallationShieldExeRunning = File.Exists(TORTELIOServerInstallationShieldExePath) ? ProgramIsRunning(TORTELIOServerInstallationShieldExePath) : false;

                //only perform database backup leftover cleanup IF server database backup executable is not currently running
                if (!TORTELIOServerDatabaseBackupExeRunning && !TORTELIOServerInstallationShieldExeRunning)
                {
                    string dbBackupFolderPath = RCCPPATH + "RccpBackup\\DBBackup\\";
                    if (Directory.Exists(dbBackupFolderPath))
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(dbBackupFolderPath);

                        // Only the direct children of DBBackup are listed. Each one chosen is
                        // removed whole, with its contents.
                        DirectoryInfo[] dbBackupFolderCollection = dirInfo.GetDirectories("*", SearchOption.TopDirectoryOnly); //do not start delete in children folder, start right away from parent directory
                        foreach (DirectoryInfo currDir in dbBackupFolderCollection)
                        {
                            // Any top-level folder whose name is exactly 15 characters is deleted,
                            // whatever those characters are. ZIP and Log are also excluded by
                            // name, although at three characters they already fail the length
                            // test.
                            if (currDir.Name != "ZIP" && currDir.Name != "Log" && currDir.Name.Length == 15   //only target datetime-stamp-formatted-subfolder
                                ) 
                            {
                                var currDirRecursiveFolderPath = currDir.FullName;
                                Utility.DeleteDirectory(new DirectoryInfo(currDirRecursiveFolderPath));
                            }
                        }
                    }
                }
                // Both running flags are written into the Stopped entry, so the log shows whether
                // this run skipped the cleanup.
                edVM.ExtraInformation = "ServerBackupExe running: " + TORTELIOServerDatabaseBackupExeRunning + " | InstallationShieldExe running: " + TORTELIOServerInstallationShieldExeRunning;
                Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);
            }
            catch (Exception ex)
            {
                edVM.Message = ex.Message;
                edVM.StackTrace = ex.StackTrace;
                edVM.ExtraInformation = ex.InnerException != null ? ex.InnerException.ToString() : "";
                Utility.LogWriter(logAction, (int)LogAction.Error, edVM);
            }
        }

        /// <summary>
        /// Creates the module database and then installs the module, in that order. If the database
        /// step throws, the install step is never attempted. ExtraInformation builds up without
        /// separators, so the log shows the step messages run together, and a failure logs the
        /// progress reached before it.
        /// </summary>
        public static void InstallServices()
        {
            string logAction = "Install-Services";
            ExceptionVM edVM = new ExceptionVM();
            edVM.Message = "";
            edVM.StackTrace = "";
            edVM.ExtraInformation = "";

            try
            {
                edVM.ExtraInformation += "Call to Create RetailCamModuleDB";
                Utility.LogWriter(logAction, (int)LogAction.Started, edVM);
                InstallService.CreateRetailCamModuleDB();
                edVM.ExtraInformation += "Finish call to Create RetailCamModuleDB";

                edVM.ExtraInformation += "Call to Install RetailCamModule";
                Utility.LogWriter(logAction, (int)LogAction.Started, edVM);
                InstallService.InstallRetailCamModule();
                edVM.ExtraInformation += "Finish call to Install RetailCamModule";

                Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);
            }
            catch (Exception ex)
            {
                edVM.Message = ex.Message;
                edVM.StackTrace = ex.StackTrace != null ? ex.StackTrace : "";
                // The failure is logged with the Started action code, together with the message
                // and stack trace.
                Utility.LogWriter(logAction, (int)LogAction.Started, edVM);
            }
        }

        /// <summary>
        /// Works in one of two modes. With redownload true it fetches one named archive again from
        /// the central Update_Archive folder. Otherwise it runs the whole update cycle: version
        /// check, archive downloads, an optional predictive-analytics archive sync, UpdateFFCCP,
        /// and the optional firmware and soft-patch steps. It is static, so it reads the static
        /// proxy and URL fields, and it builds its own client for each mode.
        /// </summary>
        public static void DownloadFFCCPUpdateZIPAndUpdate(bool redownload = false, string zipFileName = "")
        {
            ExceptionVM edVM = new ExceptionVM();
            string logAction = "Update-Services";
            edVM.Message = "";
            edVM.StackTrace = "";
            edVM.ExtraInformation = "";
            // This local five-hour TimeSpan is used by every client in this method in place of the
            // shared timeout field.
            TimeSpan timeout = new TimeSpan(5, 0, 0);

            WebProxy myProxy = new WebProxy();
            if (hasProxy)
            {
                ICredentials credentials = new NetworkCredential(ProxyUsername, ProxyPassword);
                myProxy = new WebProxy(ProxyAddress, ByPassOnLocal, null, credentials);
                myProxy.UseDefaultCredentials = UseDefaultCredentials;
            }

            if (redownload)
            {
                try
                {
                    Utility.NewLogWriter(logAction + "-redownload", (int)LogAction.Started, edVM, UpdateService.LogDirectory);
                    using (var client = new WebClientWithTimeouts() { Timeout = timeout })
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                        if (hasProxy)
                        {
                            client.Proxy = myProxy;
                        }

                        //Header.
                        string userAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                        client.Headers.Add(HttpRequestHeader.UserAgent, userAgent);
                        client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                        client.Encoding = Encoding.UTF8;

                        // The URL is built by plain concatenation, so centralServerUrl must end
                        // with a slash for this path to resolve.
                        string centralServerZIPFilePath = centralServerUrl + "RccpBackup/Update_Archive/" + zipFileName;
                        string localServerZIPFilePath = Utility.RCCPPATH() + @"RccpBackup\Update_Archive\" + zipFileName;
                        // Rejects names that resolve outside Update_Archive before anything is
                        // written. For example, ..\Tools\version resolves to
                        // RccpBackup\Tools\version and throws. An empty name resolves to the
                        // folder itself and is rejected too.
                        if (!IsPathInsideFolder(Utility.RCCPPATH() + @"RccpBackup\Update_Archive\", localServerZIPFilePath))
                            throw new InvalidOperationException("Invalid ZIP file name: " + zipFileName);
                        // DownloadFile writes to the local path and replaces any file already
                        // there with the same name.
                        client.DownloadFile(centralServerZIPFilePath, localServerZIPFilePath);
                        edVM.ExtraInformation = zipFileName + " re-downloaded\n\n";
                        Utility.NewLogWriter(logAction + "-redownload", (int)LogAction.Stopped, edVM, UpdateService.LogDirectory);
                    }
                }
                catch (Exception ex)
                {
                    // The exception details are added to Message and the redownload is logged as
                    // an error. Nothing is rethrown to the caller.
                    edVM.Message += Utility.ProcessExceptionDetails(ex);
                    Utility.NewLogWriter(logAction + "-redownload", (int)LogAction.Error, edVM, UpdateService.LogDirectory);
                }

            }
            else
            {
                string NewUpdateVersion = "";
                string versionFilePath = Utility.RCCPPATH() + @"RccpBackup\Tools\version";
                // The version file is read before the try block, so a missing or unreadable file
                // propagates to the caller instead of being logged by this method.
                string LocalDbVersion = File.ReadAllText(versionFilePath);
                int UpdateAvailable = 0;

                try
                {
                    using (var client = new WebClientWithTimeouts() { Timeout = timeout })
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                        if (hasProxy)
                        {
                            client.Proxy = myProxy;
                        }

                        // Only a non-central server asks for the central version and downloads
                        // archives. A central server goes straight to UpdateFFCCP with
                        // NewUpdateVersion still empty.
                        if (!isCentralServer)
                        {
                            NewUpdateVersion = client.DownloadString(centralServerUrl + "/Api/Action/CheckVersion?software=CP");
                            // The result is the central version minus the local version. For
                            // example, "125" against "120" gives 5, and an empty reply gives 0. A
                            // non-numeric value in either string throws FormatException and ends
                            // the cycle in the error log.
                            UpdateAvailable = !string.IsNullOrEmpty(NewUpdateVersion) ? (Convert.ToInt32(NewUpdateVersion) - Convert.ToInt32(LocalDbVersion)) : 0;
                            client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                            client.Encoding = Encoding.UTF8;
                            edVM.ExtraInformation = edVM.ExtraInformation + "Call to Download FFCCP ZIP." + Environment.NewLine;
                            Utility.LogWriter(logAction, (int)LogAction.Started, edVM);

                            // The local and central version strings are passed on as they are;
                            // UpdateService decides what to fetch.
                            UpdateService.DownloadFFCCPZip(LocalDbVersion, NewUpdateVersion);
                            edVM.ExtraInformation = edVM.ExtraInformation + "Finish call to Download FFCCP ZIP." + Environment.NewLine;
                            Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);

                            edVM.ExtraInformation = edVM.ExtraInformation + "Call to Download SB ZIP." + Environment.NewLine;
                            Utility.LogWriter(logAction, (int)LogAction.Started, edVM);

                            UpdateService.DownloadSBZIP();
                            edVM.ExtraInformation = edVM.ExtraInformation + "Finish call to Download SB ZIP." + Environment.NewLine;
                            Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);

                            // When predictive analytics is enabled, the list of central PA
                            // versions is fetched and each listed archive that is not yet on disk
                            // is downloaded. One failed archive is logged and the loop moves on to
                            // the next.
                            if (EnablePredictiveAnalytic)
                            {
                                Utility.LogWriter("ffccp-PA-zip-download", (int)LogAction.Started, edVM);
                                //Header.
                                client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                                client.Encoding = Encoding.UTF8;
                                string url = centralServerUrl + "/Api/Action/GetServerLatestVersion?fileType=pa";
                                // UploadString with no method argument sends a POST, here with an
                                // empty body. The reply is expected to be a JSON array of version
                                // entries.
                                String paVersionListResponse = client.UploadString(url, "");
                                // If the reply is the JSON literal null, the list is null and the
                                // foreach below throws. The outer catch then ends the whole update
                                // cycle.
                                List<FFCCPVersionVM> paVersionList = JsonConvert.DeserializeObject<List<FFCCPVersionVM>>(paVersionListResponse);

                                //1: create PA Update ZIP download folder, if not exists
                                string FFCCPPredictiveAnalyticsUpdateZIP_downloadFolderPath = Utility.RCCPPATH() + @"RccpBackup\Update_Archive_Predictive_Analytic\";
                                // The folder is created first because DownloadFile would fail if
                                // the target directory were missing.
                                if (!Directory.Exists(FFCCPPredictiveAnalyticsUpdateZIP_downloadFolderPath))
                                    Directory.CreateDirectory(FFCCPPredictiveAnalyticsUpdateZIP_downloadFolderPath);

                                foreach (FFCCPVersionVM paVersion in paVersionList)
                                {
                                    string FFCCPPredictiveAnalyticsUpdateZIPFilePath = FFCCPPredictiveAnalyticsUpdateZIP_downloadFolderPath + paVersion.ZIPFileName;

                                    //2: do file download, if not exists
                                    if (!File.Exists(FFCCPPredictiveAnalyticsUpdateZIPFilePath))
                                    {
                                        string centralServerOSUpdateZIPpath = centralServerUrl + "RccpBackup/Update_Archive_Predictive_Analytic/" + paVersion.ZIPFileName;
                                        string localServerZIPFilePath = Utility.RCCPPATH() + @"RccpBackup\Update_Archive_Predictive_Analytic\" + paVersion.ZIPFileName;
                                        // This inner try keeps one bad name or failed download
                                        // from stopping the remaining archives.
                                        try
                                        {
                                            // The same containment check as in the redownload
                                            // branch. A ZIPFileName from the central list that
                                            // escapes the folder is rejected before the download.
                                            if (!IsPathInsideFolder(FFCCPPredictiveAnalyticsUpdateZIP_downloadFolderPath, localServerZIPFilePath))
                                                throw new InvalidOperationException("Invalid ZIP file name: " + paVersion.ZIPFileName);
                                            client.DownloadFile(centralServerOSUpdateZIPpath, localServerZIPFilePath);
                                            // ExtraInformation keeps growing through the loop, so
                                            // each log entry carries the results of every earlier
                                            // archive.
                                            edVM.ExtraInformation = edVM.ExtraInformation + "PA ZIP Download success: " + paVersion.ZIPFileName + "\n";
                                            Utility.LogWriter("ffccp-PA-zip-download", (int)LogAction.Stopped, edVM);
                                        }
                                        catch (Exception ex)
                                        {
                                            edVM.Message += Utility.ProcessExceptionDetails(ex);
                                            edVM.ExtraInformation = edVM.ExtraInformation + "PA ZIP Download failed: " + paVersion.ZIPFileName + "\n";
                                            Utility.LogWriter("ffccp-PA-zip-download", (int)LogAction.Error, edVM);
                                        }
                                    }
                                }
                                // Stopped is logged once the loop ends, even if some downloads
                                // failed; those failures already have their own error entries.
                                Utility.LogWriter("ffccp-PA-zip-download", (int)LogAction.Stopped, edVM);
                                edVM.ExtraInformation += "All PA Update ZIP downloaded";
                            }

                            //============= Sync RccpBackup Tool ============
                            SyncRccpBackupTool();
                            Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);
                        }
                        
                        //Call If need to update, Update Version
                        UpdateService.UpdateFFCCP(LocalDbVersion, NewUpdateVersion);
                        
                        // This step and the soft-patch step after it run on central and
                        // non-central servers alike, after UpdateFFCCP has run.
                        if (EnableCounterFirmwareDownload)
                        {
                            edVM.ExtraInformation = edVM.ExtraInformation + "Call to Counter Firmware Processing." + Environment.NewLine;
                            Utility.LogWriter(logAction, (int)LogAction.Started, edVM);

                            UpdateService.DownloadAndUpdateCounterFirmware();
                            edVM.ExtraInformation = edVM.ExtraInformation + "Finish Call to Counter Firmware Processing." + Environment.NewLine;
                            Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);
                        }

                        // The soft-patch step is controlled by the SyncCounterSoftPatchZIPModule
                        // flag, separately from the firmware flag.
                        if (SyncCounterSoftPatchZIPModule.IsEnabled)
                        {
                            edVM.ExtraInformation = edVM.ExtraInformation + "Call to Soft Patch Processing." + Environment.NewLine;
                            Utility.LogWriter(logAction, (int)LogAction.Started, edVM);

                            UpdateService.DownloadAndUpdateSoftPatch();
                            edVM.ExtraInformation = edVM.ExtraInformation + "Finish Call to Soft Patch Processing." + Environment.NewLine;
                            Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);
                        }
                    }
                }
                catch (Exception ex)
                {
                    edVM.Message += Utility.ProcessExceptionDetails(ex);
                    Utility.LogWriter(logAction, (int)LogAction.Error, edVM);
                }
            }
        }

        /// <summary>
        /// Resolves both paths to absolute form and checks that the file path lies strictly under
        /// the folder. The folder gets a trailing separator, so C:\A\Update_Archive2\x does not
        /// pass as being inside C:\A\Update_Archive. The comparison ignores case, and the length
        /// test rejects the folder itself.
        /// </summary>
        private static bool IsPathInsideFolder(string folderPath, string filePath)
        {
            string fullFolder = Path.GetFullPath(folderPath);
            if (!fullFolder.EndsWith(Path.DirectorySeparatorChar.ToString()) && !fullFolder.EndsWith("\\"))
                fullFolder += Path.DirectorySeparatorChar;
            string fullFile = Path.GetFullPath(filePath);
            return fullFile.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase) && fullFile.Length > fullFolder.Length;
        }

        /// <summary>
        /// Switches between two file names in RCCPPATH. Maintenance on leaves only
        /// app_offline.html, by deleting it and then renaming app_offline.htm to it. Maintenance
        /// off leaves only app_offline.htm, by the reverse steps. Errors in the delete or rename
        /// are swallowed, so a failed switch is not reported anywhere.
        /// </summary>
        protected void ToggleFFCCPMaintenanceMode(bool isMaintenance)
        {
            string targetFilePath = RCCPPATH + "app_offline.html";
            string replaceFilePath = RCCPPATH + "app_offline.htm";

            if (File.Exists(targetFilePath) || File.Exists(replaceFilePath))
            {
                if (isMaintenance) //turn on maintenance mode for RCCP
                {
                    try
                    {
                        if (File.Exists(targetFilePath))
                            File.Delete(targetFilePath);

                        File.Move(replaceFilePath, targetFilePath);
                    }
                    catch { }

                }

                else //turn off maintenance mode
                {
                    try
                    {
                        if (File.Exists(replaceFilePath))
                            File.Delete(replaceFilePath);

                        File.Move(targetFilePath, replaceFilePath);
                    }
                    catch { }
                }
            }
            else
            {
                // When neither file exists, a template is downloaded as app_offline.html and the
                // method calls itself once. On that call the file exists, so it takes the
                // switching branch and does not download again. A failed download leaves the mode
                // unchanged.
                if (DownloadFileFromURL("http://transfer.example/Template/app_offline.html", RCCPPATH + "app_offline.html", false, false,"").IsSuccessful)
                    ToggleFFCCPMaintenanceMode(isMaintenance);
            }
        }

        /// <summary>
        /// Returns the integer body of the given URL, such as "0" giving 0. Any failure maps to 2,
        /// whether it is a network error, a timeout or a non-numeric body such as "abc". This
        /// request uses no proxy.
        /// </summary>
        protected int IsServiceAvailable(string URL)
        {
            int intValue = 0;
            try
            {
                using (var client = new WebClientWithTimeouts() { Timeout = timeout })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    string response = client.DownloadString(URL);
                    intValue = Convert.ToInt32(response);
                }
            }
            catch (Exception)
            {
                intValue = 2;
            }
            return intValue;
        }

        protected void RunFileUploader()
        {
        }

        /// <summary>
        /// Runs in two steps. First the local API is asked to write the active-company file, and
        /// its JSON reply gives the file path. Then, if that succeeded and the file exists on this
        /// machine, the file is uploaded to the central server and deleted. The path from the local
        /// API must be reachable from this process's file system.
        /// </summary>
        protected void PushClientServerCompanyList()
        {
            string logAction = "PushClientServerCompanyList";
            ExceptionVM edVM = new ExceptionVM();
            try
            {
                Utility.LogWriter(logAction, (int)LogAction.Started, edVM);

                //============= get company file =============
                GenerateAllServerCompanyResponse myOBJ = new GenerateAllServerCompanyResponse();
                using (var client = new WebClientWithTimeouts() { Timeout = timeout })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    string generateCompanyListFileUrl = localUrl + "/Api/Action/GenerateAllActiveCompanyListFile";
                    string response = client.DownloadString(generateCompanyListFileUrl);
#pragma warning disable CS0618 // Type or member is obsolete
                    myOBJ = Newtonsoft.Json.JsonConvert.DeserializeObject<GenerateAllServerCompanyResponse>(response);
#pragma warning restore CS0618 // Type or member is obsolete
                }

                //============= push company file =================
                if (myOBJ.IsSuccessful)
                {
                    UploadClientServerCompanyFileResponse res = new UploadClientServerCompanyFileResponse();

                    using (var client = new WebClientWithTimeouts() { Timeout = timeout })
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                        if (File.Exists(myOBJ.CompanyListFilePath))
                        {
                            // The URL is joined with no slash between the parts, so
                            // centralServerUrl must end with a slash here.
                            string url = centralServerUrl + "Api/Action/UploadClientServerCompanyList";
                            client.UploadFile(url, myOBJ.CompanyListFilePath);
                            // The delete runs only after UploadFile returns. A failed upload
                            // throws first and leaves the file in place for the next run.
                            File.Delete(myOBJ.CompanyListFilePath);
                            edVM.Message = edVM.Message + "\nGenerateAllActiveCompanyListFileResponse.CompanyListFilePath: " + myOBJ.CompanyListFilePath;
                            Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);
                        }
                        else
                        {
                            edVM.Message = edVM.Message + "File not found: " + myOBJ.CompanyListFilePath;
                            Utility.LogWriter(logAction, (int)LogAction.Error, edVM);
                        }
                    }
                }
                else
                {
                    // When generation fails, the whole reply model is written to the log so every
                    // field it returned can be seen.
                    edVM.Message += Utility.ConvertModelToString(myOBJ, false);
                    Utility.LogWriter(logAction, (int)LogAction.Error, edVM);
                }
            }
            catch (Exception ex)
            {
                edVM.Message += Utility.ProcessExceptionDetails(ex);
                Utility.LogWriter(logAction, (int)LogAction.Error, edVM);
            }
        }

        /// <summary>
        /// Follows the same generate-then-upload steps for the active-user file. If generation
        /// succeeds but the file is missing, the run logs only its Started entry, with no Stopped
        /// or Error entry.
        /// </summary>
        protected void PushClientServerUserList()
        {
            string logAction = "PushClientServerUserList";
            ExceptionVM edVM = new ExceptionVM();
            try
            {
                Utility.LogWriter(logAction, (int)LogAction.Started, edVM);

                //============= get user file =============
                GenerateAllServerUserResponse myOBJ = new GenerateAllServerUserResponse();
                using (var client = new WebClientWithTimeouts() { Timeout = timeout })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    string generateUserListFileUrl = localUrl + "/Api/Action/GenerateAllActiveUserListFile";
                    string response = client.DownloadString(generateUserListFileUrl);
#pragma warning disable CS0618 // Type or member is obsolete
                    myOBJ = Newtonsoft.Json.JsonConvert.DeserializeObject<GenerateAllServerUserResponse>(response);
#pragma warning restore CS0618 // Type or member is obsolete
                }

                //============= push user file ================
                if (myOBJ.IsSuccessful)
                {
                    UploadClientServerUserFileResponse res = new UploadClientServerUserFileResponse();
                    // Expect100Continue is a process-wide setting. Set to false, later uploads
                    // send their body at once instead of first waiting for a 100 Continue reply.
                    ServicePointManager.Expect100Continue = false;
                    using (var client = new WebClientWithTimeouts() { Timeout = timeout })
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                        if (File.Exists(myOBJ.UserListFilePath))
                        {
                            string url = centralServerUrl + "Api/Action/UploadClientServerUserList";
                            client.UploadFile(url, myOBJ.UserListFilePath);
                            File.Delete(myOBJ.UserListFilePath);
                            Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);
                        }
                    }
                }
                else
                {
                    // Only the ErrorMessage field of the reply is logged here, not the whole model
                    // as for companies.
                    edVM.Message += myOBJ.ErrorMessage;
                    Utility.LogWriter(logAction, (int)LogAction.Error, edVM);
                }
            }
            catch (Exception ex)
            {
                edVM.Message += Utility.ProcessExceptionDetails(ex);
                Utility.LogWriter(logAction, (int)LogAction.Error, edVM);
            }
        }

        /// <summary>
        /// Follows the same generate-then-upload steps for the counter allocation history file. An
        /// unsuccessful generation or a missing file is not logged as an error; the Stopped entry
        /// is written either way.
        /// </summary>
        protected void PushCounterAllocationHistory()
        {
            string logAction = "PushCounterAllocationHistory";
            ExceptionVM edVM = new ExceptionVM();
            try
            {
                Utility.LogWriter(logAction, (int)LogAction.Started, edVM);

                //============= get counter history file =============
                GenerateCounterAllocationHistoryResponse myOBJ = new GenerateCounterAllocationHistoryResponse();
                using (var client = new WebClientWithTimeouts() { Timeout = timeout })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    string generateCompanyListFileUrl = localUrl + "/Api/Action/GenerateCounterAllocationHistoryFile";
                    string response = client.DownloadString(generateCompanyListFileUrl);
#pragma warning disable CS0618 // Type or member is obsolete
                    myOBJ = Newtonsoft.Json.JsonConvert.DeserializeObject<GenerateCounterAllocationHistoryResponse>(response);
#pragma warning restore CS0618 // Type or member is obsolete
                }

                //============= push counter history file ==============
                if (myOBJ.IsSuccessful)
                {
                    UploadClientServerUserFileResponse res = new UploadClientServerUserFileResponse();
                    using (var client = new WebClientWithTimeouts() { Timeout = timeout })
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                        if (File.Exists(myOBJ.CounterAllocationHistoryFilePath))
                        {
                            string url = centralServerUrl + "Api/Action/UploadClientServerCounterHistoryList";
                            client.UploadFile(url, myOBJ.CounterAllocationHistoryFilePath);
                            // The generated file is removed only after a successful upload, just
                            // as in the company and user pushes.
                            File.Delete(myOBJ.CounterAllocationHistoryFilePath);
                        }
                    }
                }
                Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);
            }
            catch (Exception ex)
            {
                edVM.Message += Utility.ProcessExceptionDetails(ex);
                Utility.LogWriter(logAction, (int)LogAction.Error, edVM);
            }
        }

        /// <summary>
        /// Probes the local IsAvailable endpoint and sets maintenance mode from the result. A reply
        /// of 0 turns maintenance off. Any other value turns it on, including the 2 that
        /// IsServiceAvailable returns when the probe itself fails.
        /// </summary>
        protected void CheckIfFFCCPServiceAvailable()
        {
            string logAction = "CheckIfFFCCPServiceAvailable";
            ExceptionVM edVM = new ExceptionVM();
            int intValue = 0;
            try
            {
                Utility.LogWriter(logAction, (int)LogAction.Started, edVM);
                // The path is added with no leading slash, so localUrl must end with a slash.
                string URL = localUrl + "api/action/IsAvailable"; ;

                intValue = Convert.ToInt32(IsServiceAvailable(URL));

                if (intValue == 0)
                {
                    ToggleFFCCPMaintenanceMode(false);
                }
                else
                {
                    ToggleFFCCPMaintenanceMode(true);
                }

                Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);
            }
            catch (Exception ex)
            {
                edVM.Message = ex.Message;
                edVM.StackTrace = (ex.StackTrace != null ? ex.StackTrace : "");
                Utility.LogWriter(logAction, (int)LogAction.Error, edVM);
            }
        }

        /// <summary>
        /// Starts the predictive-analytics executable if it exists, calling Process.Start on a new
        /// thread. Stopped is logged as soon as the thread is started, without waiting for the
        /// process to launch or finish, and a missing executable is simply skipped.
        /// </summary>
        protected void RunPredictiveAnalytic()
        {
            ExceptionVM edVM = new ExceptionVM();
            edVM.Message = "";
            edVM.StackTrace = "";
            edVM.ExtraInformation = "";
            
            try
            {
                Utility.LogWriter("predictive-analytic", (int)LogAction.Started, edVM);

                // The executable path is fixed relative to RCCPPATH.
                string PAExecutable = Utility.RCCPPATH() + "Fensatix\\Superbug\\PredictiveAnalytics\\PredictiveAnalytics.exe";
                if (File.Exists(PAExecutable))
                {
                    Process p = new Process();
                    ProcessStartInfo start = new ProcessStartInfo();
                    start.FileName = PAExecutable;
                    p.StartInfo = start;
                    SystemRT.ThreadStart job = new SystemRT.ThreadStart(() => p.Start());
                    SystemRT.Thread thread = new SystemRT.Thread(job);
                    thread.Start();
                }
                Utility.LogWriter("predictive-analytic", (int)LogAction.Stopped, edVM);
            }
            catch (Exception ex)
            {
                edVM.Message = ex.Message;
                edVM.StackTrace = ex.StackTrace;
                Utility.LogWriter("predictive-analytic", (int)LogAction.Error, edVM);
            }
        }


   

        /// <summary>
        /// Brings the central data-issue categories into the local updatecontrols table. Each
        /// central entry with no local row of equal category and value is inserted. Local rows are
        /// never updated or deleted, so a category whose value changes centrally gains an extra
        /// row.
        /// </summary>
        protected void SyncDataIssueCategoryList()
        {
            string logAction = "SyncDataIssueCategoryList";
            ExceptionVM edVM = new ExceptionVM();
            edVM.Message = "";
            edVM.StackTrace = "";
            edVM.ExtraInformation = "";
            try
            {
                Utility.LogWriter(logAction, (int)LogAction.Started, edVM);
                using (var client = new WebClientWithTimeouts() { Timeout = timeout })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                    client.Encoding = System.Text.Encoding.UTF8;

                    string url = centralServerUrl + "/Api/Action/GetDataIssueFeedbackCategory";
                    string response = client.DownloadString(url);
#pragma warning disable CS0618 // Type or member is obsolete
                    var listCategories = Newtonsoft.Json.JsonConvert.DeserializeObject<List<TORTELIOAndCustomerFeedbackCategory>>(response);
#pragma warning restore CS0618 // Type or member is obsolete
                    string sqlSelect = "select * from updatecontrols where control='CustomerDataIssueCategory' or control = 'TORTELIODataIssueCategory';";
                    // The local rows are loaded once before the loop. Two identical central
                    // entries both miss this snapshot, so both are inserted.
                    var listCategories_Local = SQLService.GetListFromRCCPQuery<TORTELIOAndCustomerFeedbackCategory>(sqlSelect);

                    foreach (var cat in listCategories)
                    {
                        if (listCategories.Count != 0)
                        {
                            // A match needs both FeedBackCategory and Value to be equal; matching
                            // on one of them alone does not count.
                            cat.IsNewCategory = listCategories_Local.Find(f => f.FeedBackCategory == cat.FeedBackCategory && f.Value == cat.Value) != null ? false : true;
                            if (cat.IsNewCategory)
                            {
                                string sqlInsert = "insert into updatecontrols (control, value) values (@Control, @Value);";
                                // The category name is written to the control column and its value
                                // to value, both as parameters.
                                SQLService.ExecuteRCCPNonQuery(sqlInsert, new Dictionary<string, object>() { { "@Control", cat.FeedBackCategory }, { "@Value", cat.Value } });
                            }
                        }
                    }
                    Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);
                }
            }
            catch (Exception ex)
            {
                edVM.Message = ex.Message;
                edVM.StackTrace = ex.StackTrace != null ? ex.StackTrace : "";
                Utility.LogWriter(logAction, (int)LogAction.Error, edVM);
            }
        }

        protected void SyncDataIssueFeedback() //push customer feedback from cp counterhealthchecks to central server counterhealthchecklogorigin table -> chart; & pull tortelio feedback from cp counterhealthchecks to central server counterhealthchecks -> list
        {
            // The log action name comes from GetCurrentMethod, not from a literal string.
            string logAction = GetCurrentMethod();
            ExceptionVM edVM = new ExceptionVM();
            edVM.Message = "";
            edVM.StackTrace = "";
            edVM.ExtraInformation = "";
            try
            {
                Utility.LogWriter(logAction, (int)LogAction.Started, edVM);

                //get the latest customer feedback for each branch
                string sqlQuery = "select ServerGUID, CompanyID, BranchID, max(CustomerDataIssueCategory) as CustomerDataIssueCategory, max(CustomerDataIssueComment) as CustomerDataIssueComment, max(CustomerDataIssueCommentTimestamp) as CustomerDataIssueCommentTimestamp from CounterHealthChecks where companycode != 'new' and companycode != 'rma1234' and branchid != 0 and companyid != 0 and serial is not null and serial not like '%fake%' and serverguid is not null and serverguid != '' and CustomerDataIssueCommentTimestamp != 0 group by ServerGUID, CompanyID, BranchID, CustomerDataIssueCommentTimestamp order by ServerGUID, CompanyID, BranchID, CustomerDataIssueCommentTimestamp desc;";

                // The query groups by branch and also by timestamp, so a branch with comments at
                // three timestamps yields three rows, newest first within the branch. Rows with
                // test company codes, zero IDs, a missing serial, a serial containing fake, an
                // empty server GUID or a zero timestamp are left out.
                var listFeedback_Local_Branch = SQLService.GetListFromRCCPQuery<DataIssueTrackerViewModel_Branch>(sqlQuery);

                using (var client = new WebClientWithTimeouts() { Timeout = timeout })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    // The central server receives this server's GUID as the sID query parameter.
                    string url = centralServerUrl + "Api/Action/SyncDataIssueSupportData?sID=" + identification.GUID;
                    // The outgoing payload is also written to a text file, so each run leaves a
                    // copy of what was sent.
                    Utility.WriteToFile("data-CustomerFeedback", new JavaScriptSerializer().Serialize(listFeedback_Local_Branch).ToString(), "txt");
                    
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.Encoding = System.Text.Encoding.UTF8;

                    //push to central server counterhealthchecklogorigin table
                    String response = client.UploadString(new Uri(url), "POST", new JavaScriptSerializer().Serialize(listFeedback_Local_Branch).ToString());
#pragma warning disable CS0618 // Type or member is obsolete
                    // The reply is expected to be a JSON array of branch entries carrying the
                    // central feedback. The same serializer style is used to log it next.
                    var list_TORTELIOFeedback = Newtonsoft.Json.JsonConvert.DeserializeObject<List<DataIssueTrackerViewModel_Branch>>(response);
#pragma warning restore CS0618 // Type or member is obsolete

                    //save central server counterhealthchecks ffcfeedback for all branches in cp counterhealthchecks
                    Utility.WriteToFile("data-TORTELIOFeedback", new JavaScriptSerializer().Serialize(list_TORTELIOFeedback).ToString(), "txt");
                    foreach (var feedback in list_TORTELIOFeedback)
                    {
                        // A null category or comment becomes an empty string, so the update always
                        // passes string parameters for these two columns.
                        var tortelioFeedbackCategory = feedback.TORTELIOFeedbackCategory == null ? "" : feedback.TORTELIOFeedbackCategory;
                        var tortelioFeedbackComment = feedback.TORTELIODataIssueComment == null ? "" : feedback.TORTELIODataIssueComment;

                        string _sqlquery = "update CounterHealthChecks set ";
                        _sqlquery += "TORTELIODataIssueCategory=@TORTELIOFeedbackCategory, ";
                        _sqlquery += "TORTELIODataIssueComment=@TORTELIODataIssueComment, ";
                        _sqlquery += "TORTELIODataIssueCommentTimestamp=@TORTELIODataIssueCommentTimestamp ";
                        // Rows are matched on this server's own GUID plus the entry's CompanyID
                        // and BranchID. An entry with no matching local row updates nothing and
                        // raises no error.
                        _sqlquery += "where serverguid=@serverGUID and companyid=@CompanyID and branchid=@BranchID;";
                        SQLService.ExecuteRCCPNonQuery(_sqlquery,
                            new Dictionary<string, object>()
                        {
                        { "@TORTELIOFeedbackCategory", tortelioFeedbackCategory } ,
                        { "@TORTELIODataIssueComment", tortelioFeedbackComment } ,
                        { "@TORTELIODataIssueCommentTimestamp", feedback.TORTELIODataIssueCommentTimestamp },
                        { "@serverGUID", identification.GUID },
                        { "@CompanyID", feedback.CompanyID },
                        { "@BranchID", feedback.BranchID }
                        });
                        // Message collects the SQL text once per entry. Only the statement
                        // template is logged; the parameter values are not.
                        edVM.Message += _sqlquery; //log the query statement in 'Message' field, so able to read very clearly in log file
                    }
                }
                Utility.LogWriter(logAction, (int)LogAction.Stopped, edVM);
            }
            catch (Exception ex)
            {
                // The exception text is appended, so the queries already gathered in Message stay
                // in the error log.
                edVM.Message += ex.Message;
                edVM.StackTrace = ex.StackTrace != null ? ex.StackTrace : "";
                Utility.LogWriter(logAction, (int)LogAction.Error, edVM);
            }
        }



    }
}
