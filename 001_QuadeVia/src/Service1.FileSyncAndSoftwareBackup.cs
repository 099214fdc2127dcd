/*
 * Runs periodic service jobs on the partial Service1 that keep local tools, language archives, FAQ
 * pages and camera snapshots in step with a central server, and that launch or report on local
 * helper programs. Most jobs share one shape. They log Start through Utility.LogWriter, set the
 * TLS protocols and make web calls through WebClientWithTimeouts with the shared timeout, then
 * compare versions or lists and download through DownloadFileFromURL. They log Completed at the
 * end, and any exception is caught and logged as Fail, so callers never see it. Every job reads
 * class state defined elsewhere, such as centralServerUrl, localUrl, timeout, identification and
 * RCCPPATH. ProgramIsRunning gates both the tool update and the backup launch.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using QuadeVia.Service;
using System.Text;
using QuadeVia.ViewModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;

namespace QuadeVia
{
    public partial class Service1 : ServiceBase
    {
        /// <summary>
        /// Keeps the batch-script archive under RccpBackup\Tools in line with the central server by
        /// comparing whole-number versions held in text files. If there is no local version file,
        /// the archive and the version file are fetched without any comparison. Otherwise the
        /// central version is read from a temporary copy, and both are fetched again only when it
        /// is higher. The archive is always fetched before the version file. If fetching the
        /// archive throws, the local version file is not updated and the next run compares again.
        /// </summary>
        protected static void SyncRccpBackupTool()
        {
            string MethodName = "SyncRccpBackupTool";
            ExceptionVM BExceptionVM = new ExceptionVM();

            try
            {
                Utility.LogWriter(MethodName, (int)LoggerValueType.Start, BExceptionVM);
                string batchFileLink = centralServerUrl + "/RccpBackup/Transfer/RccpBackupTools/BatchScripts.zip";
                // The archive, the local version file and the temporary copy of the central
                // version all live in this one Tools folder.
                string defaultPath = Utility.RCCPPATH() + @"RccpBackup\Tools\";
                string batchFileLocation = defaultPath + "BatchScripts.zip";
                string CS_BatchFileVersion_LINK = centralServerUrl + "/RccpBackup/Transfer/RccpBackupTools/BatchFileVersion.txt";
                string Local_BatchFileVersion_LINK = defaultPath + "BatchFileVersion.txt";
                // The central version goes into its own file so that BatchFileVersion.txt keeps
                // the version last installed until a newer archive has been fetched.
                string tempLocation = defaultPath + "CentralServerBatchFileVersion.txt";

                //check if batchFile existed
                if (!File.Exists(Local_BatchFileVersion_LINK))
                {
                    // Reached when BatchFileVersion.txt is missing, which this method treats as a
                    // first install.
                    WebClientWithTimeouts webClient = new WebClientWithTimeouts();
                    webClient.Timeout = timeout;

                    using (webClient)
                    {
                        // ServicePointManager.SecurityProtocol is process-wide, so this setting
                        // also applies to every later connection the service opens, not just the
                        // calls in this block.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                            | SecurityProtocolType.Tls11
                                            | SecurityProtocolType.Tls12;

                        // The archive call passes defaultPath as its last argument, while the
                        // version-file call passes an empty string.
                        DownloadFileFromURL(batchFileLink, batchFileLocation, true, true, defaultPath);
                        DownloadFileFromURL(CS_BatchFileVersion_LINK, Local_BatchFileVersion_LINK, false, false, "");
                    }

                }
                else
                {
                    // This overwrites the temporary central-version file on every run. The local
                    // version file is left untouched until the comparison below passes.
                    DownloadFileFromURL(CS_BatchFileVersion_LINK, tempLocation, false, false, "");

                    int Local_Version = 0, CS_Version = 0;
                    using (TextReader tr = File.OpenText(Local_BatchFileVersion_LINK))
                    {
                        // Convert.ToInt32 turns a null line from an empty file into 0. A line that
                        // is not a number throws FormatException, which goes to the catch below
                        // and is logged as Fail.
                        Local_Version = Convert.ToInt32(tr.ReadLine());
                    }
                    using (TextReader tr = File.OpenText(tempLocation))
                    {
                        CS_Version = Convert.ToInt32(tr.ReadLine());
                    }

                    //comp
                    if (CS_Version > Local_Version)
                    {
                        // Runs only when the central version is strictly higher. With local 3 and
                        // central 4 both files are fetched again; with central 3 or lower nothing
                        // changes.
                        DownloadFileFromURL(batchFileLink, batchFileLocation, true, true, defaultPath);
                        DownloadFileFromURL(CS_BatchFileVersion_LINK, Local_BatchFileVersion_LINK, false, false, "");
                    }
                }

                Utility.LogWriter(MethodName, (int)LoggerValueType.Completed, BExceptionVM);
            }
            catch (Exception e)
            {
                // Failures are written into BExceptionVM with the inner exception text, if there
                // is one, and are never rethrown.
                BExceptionVM.Message = e.Message;
                BExceptionVM.StackTrace = e.StackTrace;
                BExceptionVM.ExtraInformation = e.InnerException != null ? e.InnerException.ToString() : "";
                Utility.LogWriter(MethodName, (int)LoggerValueType.Fail, BExceptionVM);
            }

        }
        /// <summary>
        /// Compiles the camera snapshot files in CounterLiveView into one zip, keeping only files
        /// whose serial belongs to a camera linked to a branch. The zip is uploaded in chunks and
        /// then the central server is asked to process it, with its MD5. Once the upload stage
        /// finishes or fails, the local zip is deleted. The source images are never removed, so
        /// each run uploads whatever snapshots exist at that time.
        /// </summary>
        protected void UploadCounterLiveView()
        {
            string MethodName = GetCurrentMethod();
            ExceptionVM BExceptionVM = new ExceptionVM();
            BExceptionVM.Message = "";
            BExceptionVM.StackTrace = "";
            BExceptionVM.ExtraInformation = "";
            try
            {
                Utility.LogWriter(MethodName, (int)LoggerValueType.Start, BExceptionVM);
                // Removes CounterLiveView.txt from the chunk temp folder ReceivedCounterLiveView.
                // That folder name and the type CounterLiveView are also the ones given to the
                // chunk upload below.
                Utility.DeleteFileIfExists(Utility.SBTmpChunkDirectory + @"ReceivedCounterLiveView\CounterLiveView.txt");
                //Compile all jpg file in the 
                string fileDir1 = Utility.RCCPPATH() + @"CounterLiveView\";

                // A missing folder or an empty folder skips the whole upload, and the run still
                // ends with a Completed log.
                if (Directory.Exists(fileDir1))
                {
                    DirectoryInfo Dir1Info = new DirectoryInfo(fileDir1);
                    FileInfo[] CLVFiles1 = Dir1Info.GetFiles();

                    if(CLVFiles1.Length > 0)
                    {

                        #region [exclude demo and non existed branch counter live view file]
                        // Selects serials of cameras with a non-zero BranchId whose Serial is
                        // neither SQL NULL nor the literal text 'null'. Demo and unlinked cameras
                        // are therefore left out.
                        string runQuery = "";
                        runQuery += "SELECT ";
                        runQuery += "c.Serial ";
                        runQuery += "FROM FFCameras c ";
                        runQuery += "WHERE c.BranchId != 0 and c.Serial is not null and c.Serial != 'null';";
                        List<FFCameraSerial> existedSerialList = SQLService.GetListFromRCCPQuery<FFCameraSerial>(runQuery);
                        #endregion

                        //copy all available files
                        string Dir2 = Utility.RCCPPATH() + @"TmpCounterLiveViewCompilation\" + Guid.NewGuid().ToString() + @"\";
                        // The folder name ends in a new GUID, so this run's copies never mix with
                        // leftovers from an earlier run that was cut short.
                        Utility.CreateMultipleDirectoryIfNotExists(Dir2);
                        foreach (FileInfo file in CLVFiles1)
                        {
                            // The serial is the text before the first underscore. For example,
                            // "CAM01_3.jpg" gives "CAM01", and "CAM01.jpg" gives "CAM01" once
                            // ".jpg" is removed. That removal is case-sensitive, so "CAM01.JPG"
                            // would keep its extension.
                            string fileTrueName = file.Name.Replace(".jpg", "");
                            string thisLiveViewSerial = file.Name.Contains("_") ? file.Name.Split('_')[0] : fileTrueName;

                            #region [only proceed those with branch linked]
                            // Any uses exact, case-sensitive string equality against the serials
                            // from the query. Files that match no serial are not copied and so
                            // never reach the archive.
                            if(existedSerialList.Any(counter => counter.Serial == thisLiveViewSerial))
                            {
                                // The copy keeps the original file name, so names stay unique
                                // inside the archive just as they were in the source folder.
                                Utility.CopyFileIfExist(file.FullName, Dir2, file.Name);
                            }
                            #endregion

                        }

                        //compress the folder
                        string fileDir3 = Utility.RCCPPATH() + @"CompiledCounterLiveView\";
                        Utility.CreateMultipleDirectoryIfNotExists(fileDir3);

                        // Names the archive with the server GUID and the current UTC time down to
                        // the minute (yyyyMMddHHmm). Two runs in the same minute would produce the
                        // same name.
                        var archiveName = identification.GUID + "-" + DateTime.UtcNow.ToString("yyyyMMddHHmm") + "-CompiledCounterLiveView.ZIP";

                        string zipPath = fileDir3 + archiveName;
                        // ZipFile.CreateFromDirectory throws if zipPath already exists. With
                        // includeBaseDirectory set to false, entries sit at the archive root. If
                        // no file matched, an empty archive is still created and uploaded.
                        ZipFile.CreateFromDirectory(Dir2, zipPath, CompressionLevel.Optimal, false);

                        //delete this temp folder
                        DirectoryInfo DeleteDir = new DirectoryInfo(Dir2);
                        // The temporary copy folder is deleted as soon as the zip exists. Only
                        // zipPath is used from here on.
                        Utility.DeleteDirectory(DeleteDir);

                        // This inner try keeps upload failures separate, so the zip deletion after
                        // it still runs. Only errors from the compile steps above reach the outer
                        // catch.
                        try
                        {
                            // ExtraInformation grows with each step, so every LogWriter call below
                            // carries the full trail up to that point.
                            BExceptionVM.ExtraInformation = BExceptionVM.ExtraInformation + "Start Chunk Upload\n";
                            Utility.LogWriter("UploadCounterLiveView-UploadProcess", (int)LoggerValueType.Start, BExceptionVM);

                            // Describes the upload to ChunkUploadFile: the source zip, the folder
                            // name ReceivedCounterLiveView, the type CounterLiveView, and 20 as
                            // MaxFileSizeMB.
                            SplitChunkFileVM DataIntegrityReportFile = new SplitChunkFileVM();
                            DataIntegrityReportFile.FolderName = "ReceivedCounterLiveView";
                            DataIntegrityReportFile.MaxFileSizeMB = 20;
                            DataIntegrityReportFile.SourceFilePath = zipPath;
                            DataIntegrityReportFile.Type = "CounterLiveView";
                            DataIntegrityReportFile.UseMethodAsChunkTextFileName = false;

                            // Only a true result leads to the MD5 and the processing request.
                            // False takes the else branch.
                            bool UploadReportFilesSuccess = ChunkUploadFile(DataIntegrityReportFile);

                            if (UploadReportFilesSuccess)
                            {
                                BExceptionVM.ExtraInformation += "Upload Success\n";
                                Utility.LogWriter("UploadCounterLiveView-UploadProcess", (int)LoggerValueType.Start, BExceptionVM);
                                //Third, get MD5 for each
                                string MD5 = MD5Generator(zipPath, "");

                                // If the processing call below throws, cs keeps this empty
                                // instance, but control then jumps straight to the catch.
                                ChunkResponse cs = new ChunkResponse();
                                //Fourth, Process/MERGE
                                //RCCP-UFF
                                #region [uploadfilefollowup]
                                WebClientWithTimeouts webClient = new WebClientWithTimeouts();
                                webClient.Timeout = timeout;

                                using (WebClient client = webClient)
                                {
                                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                                                              | SecurityProtocolType.Tls11
                                                                              | SecurityProtocolType.Tls12;

                                    // The request body holds only the archive's file name and the
                                    // MD5 computed from the local zip.
                                    ProcessChunkFileVM processModel = new ProcessChunkFileVM();
                                    processModel.FileName = Path.GetFileName(zipPath);
                                    processModel.MD5 = MD5;

                                    string uploadFileFollowUpAddress = centralServerUrl + @"Api/Action/ProcessCompiledCounterLiveView";

                                    // Sent as a UTF-8 JSON body. UploadString with no method
                                    // argument uses POST.
                                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                                    client.Encoding = Encoding.UTF8;

                                    BExceptionVM.ExtraInformation += "ProcessCompiledCounterLiveViewURL" + uploadFileFollowUpAddress + " \n";
                                    Utility.LogWriter("UploadCounterLiveView-UploadProcess", (int)LoggerValueType.Start, BExceptionVM);

                                    //Upload to the server
                                    string jsonpayload = client.UploadString(uploadFileFollowUpAddress, JsonConvert.SerializeObject(processModel));

                                    // The parsed IsSuccessful and ErrorMessage decide which log
                                    // entry follows. The raw response text is also added to the
                                    // trail.
                                    cs = JsonConvert.DeserializeObject<ChunkResponse>(jsonpayload);

                                    BExceptionVM.ExtraInformation += "response: " + jsonpayload + " \n";
                                    Utility.LogWriter("UploadCounterLiveView-UploadProcess", (int)LoggerValueType.Start, BExceptionVM);

                                    client.Dispose();
                                }
                                #endregion

                                // On failure the server's ErrorMessage is appended to the trail
                                // that has built up.
                                if (cs.IsSuccessful)
                                    Utility.LogWriter("UploadCounterLiveView-UploadProcess", (int)LoggerValueType.Completed, BExceptionVM);
                                else
                                {
                                    BExceptionVM.ExtraInformation += cs.ErrorMessage;
                                    Utility.LogWriter("UploadCounterLiveView-UploadProcess", (int)LoggerValueType.Fail, BExceptionVM);
                                }
                            }
                            else
                            {
                                // This replaces the whole trail instead of appending to it, so
                                // earlier upload details are gone from this entry.
                                BExceptionVM.ExtraInformation = "File Upload / Merge Failed\n";
                                Utility.LogWriter("UploadCounterLiveView-UploadProcess", (int)LoggerValueType.Completed, BExceptionVM);
                            }
                        }
                        catch (Exception e)
                        {
                            // ExtraInformation is replaced by the archive name, so the log entry
                            // shows which upload failed.
                            BExceptionVM.Message = e.Message;
                            BExceptionVM.StackTrace = (e.StackTrace != null) ? e.StackTrace : "";
                            BExceptionVM.ExtraInformation = "Upload failed: " + archiveName;
                            Utility.LogWriter("UploadCounterLiveView-UploadProcess", (int)LoggerValueType.Fail, BExceptionVM);
                        }

                        // The zip is removed whatever the upload outcome, so nothing is retried
                        // from it. A later run builds a new archive from the source folder.
                        if (File.Exists(zipPath))
                        {
                            File.Delete(zipPath);
                        }
                    }
                }

                // Also reached when there were no files to upload.
                Utility.LogWriter(MethodName, (int)LoggerValueType.Completed, BExceptionVM);

            }
            catch (Exception e)
            {
                // Catches failures in the query, copy, zip or delete steps. ExtraInformation keeps
                // whatever was set before the failure.
                BExceptionVM.Message = e.Message;
                BExceptionVM.StackTrace = (e.StackTrace != null) ? e.StackTrace : "";
                Utility.LogWriter(MethodName, (int)LoggerValueType.Fail, BExceptionVM);
            }
        }

        /// <summary>
        /// First runs the tool update check, then starts the database backup executable unless a
        /// copy from that folder is already running. The update is skipped whenever either tool is
        /// running, so the files of a running executable are not replaced. The launch happens on a
        /// new thread, and this method returns without waiting for the process.
        /// </summary>
        protected void RunServerSoftwareBackup()
        {
            string MethodName = "RunServerSoftwareBackup";
            ExceptionVM BExceptionVM = new ExceptionVM();
            BExceptionVM.Message = "";
            BExceptionVM.StackTrace = "";
            BExceptionVM.ExtraInformation = "";
            try
            {
                Utility.LogWriter(MethodName, (int)LoggerValueType.Start, BExceptionVM);

                string ServerDatabaseBackupExe = RCCPPATH + @"RccpBackup\DraleRa-ServerDatabaseBackup\DraleRa-ServerDatabaseBackup.exe";

                // Runs before the running check. Exceptions from it, such as an unreadable version
                // file, go to this method's catch, and then the backup is not launched in that
                // run.
                CheckInstallationShieldAndServerDatabaseBackupExistence();

                //IsRunning 
                //Check there is an instance of processes running?
                if (!ProgramIsRunning(ServerDatabaseBackupExe))
                {
                    Process process = new Process();
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = ServerDatabaseBackupExe;
                    process.StartInfo = startInfo;
                    // The lambda captures process, and the new thread calls Start on it. Nothing
                    // here waits for that thread or reads the process afterwards.
                    ThreadStart starter = () => process.Start();
                    Thread processRunnerThread = new Thread(starter);
                    processRunnerThread.Start();
                }

                Utility.LogWriter(MethodName, (int)LoggerValueType.Completed, BExceptionVM);

            }
            catch (Exception e)
            {
                BExceptionVM.Message = e.Message;
                BExceptionVM.StackTrace = (e.StackTrace != null) ? e.StackTrace : "";
                Utility.LogWriter(MethodName, (int)LoggerValueType.Fail, BExceptionVM);
            }
        }
        /// <summary>
        /// Makes sure the temp-download folder and both tool folders exist. Then, when neither tool
        /// is running, it fetches version and latest text files for each tool from a fixed transfer
        /// host. A tool whose local version is lower than the central one gets its update archive
        /// fetched. A missing local version file counts as version 1. So with no local file and a
        /// central version of 1 nothing is fetched, while a central version of 2 fetches the
        /// archive. This method has no catch of its own.
        /// </summary>
        private void CheckInstallationShieldAndServerDatabaseBackupExistence()
        {
            // Holds the version and latest text files fetched from the transfer host. They are
            // overwritten on each check.
            string toolTmpDownloadPath = RCCPPATH + @"RccpBackup\Tools\TmpDownload\";

            if (!Directory.Exists(toolTmpDownloadPath))
            {
                Directory.CreateDirectory(toolTmpDownloadPath);
            }
            //DraleRa-InstallationShield Path
            string isPath = RCCPPATH + @"RccpBackup\DraleRa-InstallationShield\";
            if (!Directory.Exists(isPath))
            {
                Directory.CreateDirectory(isPath);
            }
            //DraleRa-ServerDatabaseBackup
            string sdPath = RCCPPATH + @"RccpBackup\DraleRa-ServerDatabaseBackup\";
            if (!Directory.Exists(sdPath))
            {
                Directory.CreateDirectory(sdPath);
            }

            //installation shield exe
            string isExe = isPath + "DraleRa-InstallationShield.exe";
            //server database backup exe
            string sdExe = sdPath + "DraleRa-ServerDatabaseBackup.exe";

            // Both executables must be stopped before any check or download starts. If either is
            // running, the whole update step waits for a later run.
            if (!ProgramIsRunning(isExe) && !ProgramIsRunning(sdExe))
            {
                //get version info from the transfer server
                string IS_Root = "http://transfer.downloads.example/Program/DraleRa-InstallationShield/version_DraleRa-InstallationShield.txt";
                string IS_VersionFilePath = toolTmpDownloadPath + "version_DraleRa-InstallationShield.txt";

                // This version text holds a plain integer, which is compared against the local
                // copy further down.
                DownloadFileFromURL(IS_Root, IS_VersionFilePath, false, false, "");

                string SD_Root = "http://transfer.downloads.example/Program/DraleRa-ServerDatabaseBackup/version_DraleRa-ServerDatabaseBackup.txt";
                string SD_VersionFilePath = toolTmpDownloadPath + "version_DraleRa-ServerDatabaseBackup.txt";

                DownloadFileFromURL(SD_Root, SD_VersionFilePath, false, false, "");

                string IS_UpdateFilePath = "http://transfer.downloads.example/Program/DraleRa-InstallationShield/latest_DraleRa-InstallationShield.txt";
                string IS_LocalUpdateTempFilePath = toolTmpDownloadPath + "latest_DraleRa-InstallationShield.txt";

                // This latest text gives the base name of the update archive to fetch for that
                // tool.
                DownloadFileFromURL(IS_UpdateFilePath, IS_LocalUpdateTempFilePath, false, false, "");

                string SD_UpdateFilePath = "http://transfer.downloads.example/Program/DraleRa-ServerDatabaseBackup/latest_DraleRa-ServerDatabaseBackup.txt";
                string SD_LocalUpdateTempFilePath = toolTmpDownloadPath + "latest_DraleRa-ServerDatabaseBackup.txt";

                DownloadFileFromURL(SD_UpdateFilePath, SD_LocalUpdateTempFilePath, false, false, "");

                // Line breaks are removed so the text can be used as a file name. For example,
                // "build7\r\n" becomes "build7", which becomes "build7.zip" below.
                string IS_UpdateFolderName = System.IO.File.ReadAllText(IS_LocalUpdateTempFilePath).Replace("\r\n", String.Empty);
                string SD_UpdateFolderName = System.IO.File.ReadAllText(SD_LocalUpdateTempFilePath).Replace("\r\n", String.Empty);

                string IS_LocalVersionFilePath = isPath + "version_DraleRa-InstallationShield.txt";
                string SD_LocalVersionFilePath = sdPath + "version_DraleRa-ServerDatabaseBackup.txt";

                // Convert.ToInt32 allows whitespace around the digits, so a trailing newline still
                // parses. Text that is not a number throws and ends the update check.
                int IS_CS_VersionCode = Convert.ToInt32(System.IO.File.ReadAllText(IS_VersionFilePath));
                int SD_CS_VersionCode = Convert.ToInt32(System.IO.File.ReadAllText(SD_VersionFilePath));
                // When the local version file is missing, 1 is used as the local version, so every
                // tool looks installed at version 1 until its file appears.
                int IS_LocalVersionCode = !System.IO.File.Exists(IS_LocalVersionFilePath) ? 1 : Convert.ToInt32(System.IO.File.ReadAllText(IS_LocalVersionFilePath));
                int SD_LocalVersionCode = !System.IO.File.Exists(SD_LocalVersionFilePath) ? 1 : Convert.ToInt32(System.IO.File.ReadAllText(SD_LocalVersionFilePath));

                //check versioning of IS registry
                if (IS_LocalVersionCode < IS_CS_VersionCode)
                {
                    // The archive name comes only from the text of the latest file, and the file
                    // is fetched from the tool's Update_Archive folder on the transfer host.
                    string IS_ZipFileName = IS_UpdateFolderName + ".zip";

                    string IS_DirectDownloadLink = "http://transfer.downloads.example/Program/DraleRa-InstallationShield/Update_Archive_DraleRa-InstallationShield/" + IS_ZipFileName;
                    string IS_DownloadPathBeforeExtract = RCCPPATH + @"RccpBackup\Update_Archive_DraleRa-InstallationShield\";
                    if (!Directory.Exists(IS_DownloadPathBeforeExtract)) Directory.CreateDirectory(IS_DownloadPathBeforeExtract);

                    string IS_FileDesireLocation = RCCPPATH + @"RccpBackup\DraleRa-InstallationShield\";
                    if (!Directory.Exists(IS_FileDesireLocation)) Directory.CreateDirectory(IS_FileDesireLocation);

                    // Replacing backslashes with slashes lets GetFileName keep only the last path
                    // part. For example, "sub\build7.zip" is saved as "build7.zip" in the
                    // Update_Archive folder, and IS_FileDesireLocation is passed as the target
                    // folder.
                    DownloadFileFromURL(IS_DirectDownloadLink, IS_DownloadPathBeforeExtract + Path.GetFileName(IS_ZipFileName.Replace('\\', '/')), true, false, IS_FileDesireLocation);
                }

                //check versioning of SD registry
                if (SD_LocalVersionCode < SD_CS_VersionCode)
                {
                    // Follows the same steps as the block above, using the database-backup tool's
                    // own version, folders and archive path.
                    string SD_ZipFileName = SD_UpdateFolderName + ".zip";

                    string SD_DirectDownloadLink = "http://transfer.downloads.example/Program/DraleRa-ServerDatabaseBackup/Update_Archive_DraleRa-ServerDatabaseBackup/" + SD_ZipFileName;
                    string SD_DownloadPathBeforeExtract = RCCPPATH + @"RccpBackup\Update_Archive_DraleRa-ServerDatabaseBackup\";
                    if (!Directory.Exists(SD_DownloadPathBeforeExtract)) Directory.CreateDirectory(SD_DownloadPathBeforeExtract);
                    string SD_FileDesireLocation = RCCPPATH + @"RccpBackup\DraleRa-ServerDatabaseBackup\";
                    if (!Directory.Exists(SD_FileDesireLocation)) Directory.CreateDirectory(SD_FileDesireLocation);


                    // The archive keeps only the last part of its name, as above, and
                    // SD_FileDesireLocation is passed as the target folder.
                    DownloadFileFromURL(SD_DirectDownloadLink, SD_DownloadPathBeforeExtract + Path.GetFileName(SD_ZipFileName.Replace('\\', '/')), true, true, SD_FileDesireLocation);
                }
            }

        }

        /// <summary>
        /// Fetches the language library only before 06:00 local time. It asks the central server to
        /// create a backup, which returns two archive links in one string. Both archives are
        /// downloaded, one into bin and one into Resources, and the links and paths are reported to
        /// the local exception-log endpoint. Finally the central server is asked to delete both
        /// backup files.
        /// </summary>
        protected void SyncLanguageDLL()
        {
            string MethodName = "SyncLanguageDLL";

            ExceptionVM BExceptionVM = new ExceptionVM();
            try
            {

                //Check Time before all
                if (DateTime.Now.TimeOfDay > new DateTime(2000, 01, 01, 6, 00, 00, 0).TimeOfDay)
                {
                    // Only the time part is compared, using a fixed date at 06:00:00. At 05:59 the
                    // sync goes ahead, while at 06:01 it returns here with a Completed entry, not
                    // a Fail.
                    BExceptionVM.Message += "Out of time range for language sync. Time now: " + DateTime.Now.ToString("HH:mm");
                    Utility.LogWriter(MethodName, (int)LoggerValueType.Completed, BExceptionVM);
                    return;
                }
                //Process FileNameToBeDownloaded List
                string fileName = "";
                string dllFileName = "";
                string langCsvFilePath = "";
                string langCsvName = "";
                string langDllFilePath = "";

                #region [1.SyncLastestBackup]
                // The reply is read with DownloadString, so a GET to this endpoint is what
                // triggers the central backup.
                WebClientWithTimeouts client = new WebClientWithTimeouts();
                client.Timeout = timeout;
                using (WebClient languageBackupClient = client)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                          | SecurityProtocolType.Tls11
                                          | SecurityProtocolType.Tls12;

                    string LanguageBackupResult = centralServerUrl + @"Api/Action/BackUpLanguageLibrary";
                    // The reply is expected as a quoted "first|second" string. Quotes are stripped
                    // after splitting on '|'. If it holds ".zip" but no '|', taking the second
                    // part throws and the run is logged as Fail.
                    langCsvFilePath = languageBackupClient.DownloadString(LanguageBackupResult);
                }
                #endregion

                #region [Download the csv first and the dll later]
                //Download the csv
                if (!string.IsNullOrEmpty(langCsvFilePath) && langCsvFilePath.Contains(".zip"))
                {
                    //Temporary File Path of the downloaded CSV
                    langCsvName = langCsvFilePath.Split('|')[0].Replace("\"", "");
                    //Temporary File Path of the downloaded DLL
                    langDllFilePath = langCsvFilePath.Split('|')[1].Replace("\"", "");

                    // Both downloaded archives are stored here first, under the file names taken
                    // from the links.
                    string downloadFolderDir = Utility.RCCPPATH() + @"Superbug\TmpDownload\";
                    Utility.CreateMultipleDirectoryIfNotExists(downloadFolderDir);

                    // The first link's archive is given bin as its last argument, and the second
                    // link's archive is given Resources.
                    string libraryLocation = Utility.RCCPPATH() + @"bin\";

                    string luaFileLocation = Utility.RCCPPATH() + @"Resources\";

                    // Removing the fixed transfer-host prefix from each link leaves a bare file
                    // name. That name is used for the local download path and for the delete
                    // requests below.
                    fileName = langCsvName.Replace("http://transfer.downloads.example/LanguageBackup/", "");
                    dllFileName = langDllFilePath.Replace("http://transfer.downloads.example/LanguageBackup/", "");
                    string languageFilePath = downloadFolderDir + fileName;
                    string luaFilePath = downloadFolderDir + dllFileName;
                    // The first link is handled before the second. If either download throws, the
                    // delete requests are never reached and the backup files stay on the central
                    // server.
                    DownloadFileFromURL(langCsvName, languageFilePath, true, true, libraryLocation);
                    DownloadFileFromURL(langDllFilePath, luaFilePath, true, true, luaFileLocation);

                    //ErrorCrawlProcess
                    BExceptionVM.Message += langCsvName + "\n";
                    // Message gathers both links and all four local paths. It is sent below and
                    // also written by the final log call.
                    BExceptionVM.Message += langDllFilePath + "\n";
                    BExceptionVM.Message += languageFilePath + "\n";
                    BExceptionVM.Message += luaFilePath + "\n";
                    BExceptionVM.Message += libraryLocation + "\n";
                    BExceptionVM.Message += luaFileLocation + "\n";

                    #region [ecp]
                    // This report is best effort. Any failure is swallowed so that the delete
                    // requests still run.
                    try
                    {
                        WebClientWithTimeouts errorLogWebClient = new WebClientWithTimeouts();
                        errorLogWebClient.Timeout = timeout;

                        using (WebClient errorLogClient = errorLogWebClient)
                        {
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                          | SecurityProtocolType.Tls11
                                          | SecurityProtocolType.Tls12;

                            // Message is added to the query string exactly as built above, with no
                            // encoding step in this code.
                            string ErrorCrawlURL = localUrl + "/api/action/CreateExceptionLog?MethodName=SyncLanguageLibLog&Message=" + BExceptionVM.Message;
                            errorLogClient.DownloadString(ErrorCrawlURL);
                        }
                    }
                    catch
                    { }
                    #endregion

                    #region [DeleteLanguageBackup Files]
                    //Delete all the Language Backup Files
                    WebClientWithTimeouts csvDeleteWebClient = new WebClientWithTimeouts();
                    // Each backup file gets its own delete request, sent with GET, and the first
                    // archive's request goes first.
                    csvDeleteWebClient.Timeout = timeout;

                    using (WebClient csvDeleteClient = csvDeleteWebClient)
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                          | SecurityProtocolType.Tls11
                                          | SecurityProtocolType.Tls12;

                        // This request uses fileName, the first archive's bare name. The next
                        // block does the same with dllFileName.
                        string deleteLanguageBackupURL = centralServerUrl + "Api/Action/DeleteLanguageBackupFile?backupFileName=" + fileName;
                        csvDeleteClient.DownloadString(deleteLanguageBackupURL);
                    }

                    WebClientWithTimeouts dllDeleteWebClient = new WebClientWithTimeouts();
                    dllDeleteWebClient.Timeout = timeout;

                    using (WebClient dllDeleteClient = dllDeleteWebClient)
                    {
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                          | SecurityProtocolType.Tls11
                                          | SecurityProtocolType.Tls12;

                        string deleteLanguageBackupURL = centralServerUrl + "Api/Action/DeleteLanguageBackupFile?backupFileName=" + dllFileName;
                        dllDeleteClient.DownloadString(deleteLanguageBackupURL);
                    }
                    #endregion
                }
                #endregion


                Utility.LogWriter(MethodName, (int)LoggerValueType.Completed, BExceptionVM);
            }
            catch (Exception e)
            {
                // Utility.ProcessExceptionDetails formats the exception, and the result is added
                // after any paths already collected.
                BExceptionVM.Message += Utility.ProcessExceptionDetails(e);
                Utility.LogWriter(MethodName, (int)LoggerValueType.Fail, BExceptionVM);
            }

        }
        /// <summary>
        /// Asks the central server for report requests queued for this server's GUID. Each
        /// request's branch and date is posted to the local GenerateDataIntegrityReportList
        /// endpoint, which replies with paths of the generated report files. Each path that exists
        /// on disk is uploaded to the central server and then deleted locally.
        /// </summary>
        protected void RunRemoteGenerateReportModule()
        {

            string MethodName = "RunRemoteGenerateReport";

            #region [Exception Tools]
            // BExceptionVM records the overall job. BExceptionInitialVM records the local list
            // call and its JSON body under the name GenerateDataIntegrityReportList.
            ExceptionVM BExceptionVM = new ExceptionVM();
            ExceptionVM BExceptionInitialVM = new ExceptionVM();
            ExceptionVM BExceptionResultVM = new ExceptionVM();
            #endregion
            try
            {
                Utility.LogWriter(MethodName, (int)LoggerValueType.Start, BExceptionVM);
                //Check RemoteReportGeneration for pending request and load them here
                string CheckForRemoteReportGenerationRequestURL = centralServerUrl + "api/action/CheckRemoteReportGenerationRequest?s=" + identification.GUID;
                CheckRemoteReportGenerationRequestResponse checkResult = new CheckRemoteReportGenerationRequestResponse();

                #region [Check Pendings]
                WebClientWithTimeouts webClient = new WebClientWithTimeouts();
                webClient.Timeout = timeout;
                using (WebClient client = webClient)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                        | SecurityProtocolType.Tls11
                                        | SecurityProtocolType.Tls12;

                    string checkContent = client.DownloadString(CheckForRemoteReportGenerationRequestURL);
                    // The reply is expected to carry IsSuccessful, ErrorMessage and
                    // ThisServerRequestList.
                    checkResult = JsonConvert.DeserializeObject<CheckRemoteReportGenerationRequestResponse>(checkContent);
                }
                #endregion

                // An unsuccessful check logs the server's ErrorMessage as Fail and skips every
                // later step.
                if (checkResult.IsSuccessful)
                {
                    // An empty request list skips the local call and goes straight to the
                    // Completed log.
                    if (checkResult.ThisServerRequestList.Count > 0)
                    {
                        GenerateDataIntegrityReportResponse UploadReportContentResult = new GenerateDataIntegrityReportResponse();
                        //Load GenerateDataIntegrityReportList from local server
                        #region [UploadReportContentResult]
                        WebClientWithTimeouts reportListWebClient = new WebClientWithTimeouts();
                        reportListWebClient.Timeout = timeout;

                        using (WebClient reportListClient = reportListWebClient)
                        {
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                                | SecurityProtocolType.Tls11
                                                | SecurityProtocolType.Tls12;

                            reportListClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                            reportListClient.Encoding = Encoding.UTF8;
                            string GenerateDataIntegrityReportListURL = localUrl + "/api/action/GenerateDataIntegrityReportList";
                            //Serialize and convert as JSON object
                            Utility.LogWriter("GenerateDataIntegrityReportList", (int)LoggerValueType.Start, BExceptionInitialVM);
                            // Each queued request is turned into an object with only its BranchID
                            // and ReportSelectedDate, and these objects are then serialized as a
                            // JSON array.
                            List<GenerateDataIntegrityReportViewModel> UnregisteredBranchIDList = checkResult.ThisServerRequestList.Select(s => new GenerateDataIntegrityReportViewModel { BranchID = s.BranchID, ReportSelectedDate = s.ReportSelectedDate }).Distinct().ToList();
                            string json = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(UnregisteredBranchIDList).ToString();
                            BExceptionInitialVM.Message += json;
                            Utility.LogWriter("GenerateDataIntegrityReportList", (int)LoggerValueType.Start, BExceptionInitialVM);
                            //Upload to the server
                            string jsonpayload = reportListClient.UploadString(GenerateDataIntegrityReportListURL, "POST", json);

                            UploadReportContentResult = JsonConvert.DeserializeObject<GenerateDataIntegrityReportResponse>(jsonpayload);
                            Utility.LogWriter("GenerateDataIntegrityReportList", (int)LoggerValueType.Completed, BExceptionInitialVM);
                        }
                        #endregion
                        //Download Those Report and Mark as downloaded as well as mark IsProcessed = 1
                        if (UploadReportContentResult.IsSuccessful)
                        {
                            // Paths that do not exist on disk are skipped without any log entry.
                            foreach (string ThisReportPath in UploadReportContentResult.GeneratedReportPathList)
                            {
                                if (File.Exists(ThisReportPath))
                                {
                                    WebClientWithTimeouts reportUploadWebClient = new WebClientWithTimeouts();
                                    reportUploadWebClient.Timeout = timeout;

                                    using (WebClient reportUploadClient = reportUploadWebClient)
                                    {
                                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                                           | SecurityProtocolType.Tls11
                                                           | SecurityProtocolType.Tls12;

                                        string UploadDataIntegrityReportUrl = centralServerUrl + "api/action/uploaddataintegrityreport";


                                        // WebClient.UploadFile sends the file as a multipart POST,
                                        // and the response bytes are ignored. The file is deleted
                                        // only after the upload returns without throwing. If an
                                        // upload throws, the loop stops at that file and later
                                        // reports stay on disk.
                                        byte[] response = reportUploadClient.UploadFile(UploadDataIntegrityReportUrl, ThisReportPath);
                                        Utility.DeleteFileIfExists(ThisReportPath);
                                    }
                                }


                            }
                        }
                    }

                    // Also reached when the request list was empty or the local report call was
                    // not successful.
                    Utility.LogWriter(MethodName, (int)LoggerValueType.Completed, BExceptionVM);
                }
                else
                {
                    BExceptionVM.Message += "\n" + checkResult.ErrorMessage;
                    Utility.LogWriter(MethodName, (int)LoggerValueType.Fail, BExceptionVM);
                }
            }
            catch (Exception e)
            {

                // The list-step record is also logged as Fail, carrying whatever JSON body it had
                // gathered before the exception.
                BExceptionVM.Message += Utility.ProcessExceptionDetails(e);
                Utility.LogWriter("GenerateDataIntegrityReportList", (int)LoggerValueType.Fail, BExceptionInitialVM);
                Utility.LogWriter(MethodName, (int)LoggerValueType.Fail, BExceptionVM);
            }
        }
        /// <summary>
        /// Makes one GET call to the local SyncBranchCounterIssueTrackerDetails endpoint. The
        /// IsSuccessful flag in the reply only decides whether the run is logged as Completed or as
        /// Fail with the returned ErrorMessage.
        /// </summary>
        protected void RunSyncBranchCounterIssueTrackerDetails()
        {

            string MethodName = "RunSyncBranchCounterIssueTrackerDetails";
            ExceptionVM BExceptionVM = new ExceptionVM();
            try
            {
                Utility.LogWriter(MethodName, (int)LoggerValueType.Start, BExceptionVM);
                string CheckForRemoteReportGenerationRequestURL = localUrl + "/api/action/SyncBranchCounterIssueTrackerDetails";
                SyncBranchCounterIssueTrackerDetailsResponse checkResult = new SyncBranchCounterIssueTrackerDetailsResponse();

                #region [Check Pendings]
                WebClientWithTimeouts webClient = new WebClientWithTimeouts();
                webClient.Timeout = timeout;
                using (WebClient client = webClient)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                        | SecurityProtocolType.Tls11
                                        | SecurityProtocolType.Tls12;

                    string checkContent = client.DownloadString(CheckForRemoteReportGenerationRequestURL);
                    checkResult = JsonConvert.DeserializeObject<SyncBranchCounterIssueTrackerDetailsResponse>(checkContent);
                }
                #endregion

                if (checkResult.IsSuccessful)
                {
                    Utility.LogWriter(MethodName, (int)LoggerValueType.Completed, BExceptionVM);
                }
                else
                {
                    BExceptionVM.Message += "\n" + checkResult.ErrorMessage;
                    Utility.LogWriter(MethodName, (int)LoggerValueType.Fail, BExceptionVM);
                }
            }
            catch (Exception e)
            {

                BExceptionVM.Message += Utility.ProcessExceptionDetails(e);
                Utility.LogWriter(MethodName, (int)LoggerValueType.Fail, BExceptionVM);
            }
        }
        /// <summary>
        /// Lists FAQ zip files on the central server and downloads each one whose name is not yet
        /// recorded under the SyncedFAQHTMLFile control in UpdateControls. Each file is extracted
        /// toward the Views FAQ folder, and its name is recorded so later runs skip it. For
        /// example, if the server lists A and B and only A is recorded, only B is fetched.
        /// </summary>
        protected void RunSyncFAQHTMLFiles()
        {
            string MethodName = "RunSyncFAQHTMLFiles";

            #region [Exception Tools]
            ExceptionVM BExceptionVM = new ExceptionVM();
            #endregion
            try
            {
                Utility.LogWriter(MethodName, (int)LoggerValueType.Start, BExceptionVM);
                //Check central server for zip files that support FAQ html, we will extract it into the program's views
                string GetFAQHTMLListURL = centralServerUrl + "/api/action/GetFAQHTMLList";
                GetFAQHTMLListResponse GetFAQHTMLListResult = new GetFAQHTMLListResponse();

                #region [Check Pendings]
                WebClientWithTimeouts webClient = new WebClientWithTimeouts();
                webClient.Timeout = timeout;
                using (WebClient client = webClient)
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                        | SecurityProtocolType.Tls11
                                        | SecurityProtocolType.Tls12;

                    string checkContent = client.DownloadString(GetFAQHTMLListURL);
                    GetFAQHTMLListResult = JsonConvert.DeserializeObject<GetFAQHTMLListResponse>(checkContent);
                }
                #endregion

                if (GetFAQHTMLListResult.IsSuccessful)
                {
                    // Each synced name is stored as its own UpdateControls row. Value is read as
                    // FileName so the rows map onto FAQHTMLZIPFile.
                    string getCurrentlySyncedFAQHTMLFileQuery = "select Value as FileName from UpdateControls where Control='SyncedFAQHTMLFile';";
                    // The recorded names are read once before the loop. A name listed twice in one
                    // reply is therefore fetched and recorded twice in the same run.
                    List<FAQHTMLZIPFile> syncedFAQHTMLFileList = SQLService.GetListFromRCCPQuery<FAQHTMLZIPFile>(getCurrentlySyncedFAQHTMLFileQuery);
                    //Different from all records in RCCP database
                    foreach (FAQHTMLZIPFile fileItem in GetFAQHTMLListResult.FileList)
                    {
                        // Exact, case-sensitive match on FileName. Find returns null when no match
                        // exists, which marks the file as new.
                        FAQHTMLZIPFile syncedFile = syncedFAQHTMLFileList.Find(f => f.FileName == fileItem.FileName);
                        if (syncedFile == null)
                        {
                            //Download the FAQ file
                            //Temporary File Path of the downloaded
                            string downloadFolderDir = Utility.RCCPPATH() + @"Superbug\TmpDownload\FAQHTMLZipDownload\";
                            //File Desire Location
                            string FAQLocation = Utility.RCCPPATH() + @"Views\FensaTix\Faq\";
                            Utility.CreateMultipleDirectoryIfNotExists(downloadFolderDir);
                            Utility.CreateMultipleDirectoryIfNotExists(FAQLocation);
                            string FAQZipFilePath = downloadFolderDir + fileItem.FileName;
                            // The download comes before the insert. If it throws, the name is not
                            // recorded, the rest of the list is skipped for this run, and the file
                            // is tried again on the next run.
                            DownloadFileFromURL(fileItem.FileDownloadURL, FAQZipFilePath, true, true, FAQLocation);

                            // Single quotes are doubled so the name fits inside the SQL string
                            // literal. A null name is stored as an empty string.
                            string safeFileName = fileItem.FileName == null ? "" : fileItem.FileName.Replace("'", "''");
                            string insertDownloadedNameQuery = "insert into updatecontrols (control, value) values ('SyncedFAQHTMLFile','" + safeFileName + "');";
                            SQLService.ExecuteRCCPNonQuery(insertDownloadedNameQuery);
                        }
                    }
                    Utility.LogWriter(MethodName, (int)LoggerValueType.Completed, BExceptionVM);
                }
                else
                {
                    // An unsuccessful list reply logs the server's ErrorMessage as Fail.
                    // UpdateControls is not read or changed in that case.
                    BExceptionVM.Message += GetFAQHTMLListResult.ErrorMessage;
                    Utility.LogWriter(MethodName, (int)LoggerValueType.Fail, BExceptionVM);
                }
            }
            catch (Exception e)
            {

                BExceptionVM.Message += Utility.ProcessExceptionDetails(e);
                Utility.LogWriter(MethodName, (int)LoggerValueType.Fail, BExceptionVM);
            }
        }

        /// <summary>
        /// Returns true when any process with the executable's base name is running from a path
        /// that starts with the executable's folder. For example, "C:\App\Tool.exe" gives the name
        /// "tool" and the folder "C:\App". The loop keeps going after a match, and no matching
        /// process means false.
        /// </summary>
        private bool ProgramIsRunning(string FullPath)
        {
            string ProcessDirectory = Path.GetDirectoryName(FullPath);
            string FileName = Path.GetFileNameWithoutExtension(FullPath).ToLower();
            bool runningStatus = false;
            // GetProcessesByName takes the name without the ".exe" extension, which is why
            // GetFileNameWithoutExtension is used above.
            Process[] processes = Process.GetProcessesByName(FileName);
            foreach (Process process in processes)
                if (process.MainModule.FileName.StartsWith(ProcessDirectory, StringComparison.InvariantCultureIgnoreCase))
                    runningStatus = true;
            return runningStatus;
        }
        /// <summary>
        /// Reports whether the current local time falls inside the window set by LimitStartTime and
        /// LimitEndTime. Both ends count as inside. When Limit is false the answer is always false
        /// and the times are not parsed. TimeSpan.Parse throws on text it cannot read.
        /// </summary>
        private bool isLimited()
        {
            if (Limit == false) return false;

            TimeSpan dateTimeNow = DateTime.Now.TimeOfDay;
            TimeSpan varLimitStartTime = TimeSpan.Parse(LimitStartTime);
            TimeSpan varLimitEndTime = TimeSpan.Parse(LimitEndTime);

            // A start later than the end means the window crosses midnight. For 22:00 to 06:00,
            // 23:00 and 05:00 count as limited and 12:00 does not.
            if (varLimitStartTime > varLimitEndTime)
                return dateTimeNow >= varLimitStartTime || dateTimeNow <= varLimitEndTime;

            // A normal window such as 09:00 to 17:00 includes both 09:00 and 17:00. Equal start
            // and end match only at exactly that time.
            if (dateTimeNow >= varLimitStartTime && dateTimeNow <= varLimitEndTime)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Empties a folder but keeps the folder itself. Top-level files are deleted first, then
        /// each subfolder is deleted recursively. Returns true when everything was removed, false
        /// when the folder is missing or any deletion throws. Anything deleted before a failure
        /// stays deleted.
        /// </summary>
        public static bool CleanUpFolder(string dir)
        {
            ExceptionVM cb = new ExceptionVM();
            cb.Message = "";
            cb.StackTrace = "";
            cb.ExtraInformation = "";

            try
            {
                Utility.LogWriter("Cleanup-folder", (int)LoggerValueType.Start, cb);
                //Read the folder
                if (Directory.Exists(dir))
                {
                    DirectoryInfo Dir = new DirectoryInfo(dir);

                    //Delete all files from the Directory
                    foreach (FileInfo file in Dir.GetFiles())
                    {
                        // Only files directly in dir are handled here. Files inside subfolders go
                        // with the recursive delete below.
                        file.Delete();
                    }
                    //Delete all child directory
                    foreach (DirectoryInfo subDirectory in Dir.GetDirectories())
                    {
                        // Passing true removes each subfolder together with all its contents.
                        subDirectory.Delete(true);
                    }
                    Utility.LogWriter("Cleanup-folder", (int)LoggerValueType.Completed, cb);

                    return true;
                }
                else
                {
                    // A missing folder is logged as Fail with the path and returns false, not
                    // true.
                    cb.ExtraInformation = dir + " not exist";
                    Utility.LogWriter("Cleanup-folder", (int)LoggerValueType.Fail, cb);

                    return false;
                }
            }
            catch (Exception ex)
            {
                // The exception is recorded with its inner exception text, if any, and turned into
                // a false return instead of being rethrown.
                cb.Message = ex.Message;
                cb.StackTrace = ex.StackTrace;
                cb.ExtraInformation = ex.InnerException != null ? ex.InnerException.ToString() : "";
                Utility.LogWriter("Cleanup-folder", (int)LoggerValueType.Fail, cb);

                return false;
            }
        }


    }
}
