/*
 * Holds maintenance routines for a Windows service. They prune aged entries from folders, record
 * DNS results and sync counter data from a central server into local tables, hash and download
 * files, read settings from app config and text or JSON files, and keep a scheduler service
 * installed, running and up to date. Most methods log a start entry at level 3, level 1 on success
 * and level 0 from their catch, so failures are logged rather than thrown. The central-server
 * methods share the class's centralServerUrl and timeout values. checkSchedulerProcess drives
 * UpdateScheduler, which relies on DownloadFileFromURL and ExecuteBatch.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Linq;
using QuadeVia.Service;
using System.ServiceProcess;
using System.Timers;
using QuadeVia.VariableExtension;
using System.Data;
using System.Threading;
using Newtonsoft.Json;
using RestSharp;
using System.Net.Http;
using Ionic.Zip;
using System.Reflection;
using System.Diagnostics;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Net;
using System.Security.Principal;

namespace QuadeVia
{
    public partial class Service1 : ServiceBase
    {
        /// <summary>
        /// Deletes entries last written more than daysKept days ago, oldest first, optionally only
        /// those whose names contain fileName. When minFileKept is 1 or more, at least that many
        /// entries are left in place; any smaller value turns the minimum off. Exceptions are
        /// logged, not rethrown.
        /// </summary>
        public void CleanUpOldFileByDays(string dir, int daysKept = 30, int minFileKept = -1, string fileName = null)
        {
            var exceptionVM = new ExceptionVM();
            exceptionVM.Message = "";
            exceptionVM.StackTrace = "";
            exceptionVM.ExtraInformation = "";

            string methodName = "CleanUpOldFileByDays";
            try
            {
                Utility.LogWriter(methodName, 3, exceptionVM);
                // Creating the directory first means a missing folder gives zero entries instead
                // of an enumeration exception.
                Utility.CreateMultipleDirectoryIfNotExists(dir);

                // GetFileSystemInfos also returns subdirectories, so folders are counted and can
                // be selected together with files.
                var filesOrdered = new DirectoryInfo(dir).GetFileSystemInfos();
                var hasMinimumNumFile = minFileKept >= 1;
                // Cleanup runs when no minimum is set or more entries exist than the minimum. For
                // example, minFileKept 5 with exactly 5 entries takes the else branch, removes
                // nothing and logs at level 0.
                if ((hasMinimumNumFile && filesOrdered.Count() > minFileKept) || !hasMinimumNumFile)
                {
                    // The cutoff is relative to the current UTC time, so daysKept 30 selects
                    // entries untouched for over 30 days. Ascending order makes the Take below
                    // remove the oldest entries first.
                    var notInUseFile = filesOrdered.Where(x => x.LastWriteTimeUtc < DateTime.UtcNow.AddDays(-daysKept))
                            .OrderBy(x => x.LastWriteTimeUtc);

                    IEnumerable<FileSystemInfo> filteredNotInUseFile = notInUseFile;
                    if (!fileName.IsNullOrEmpty())
                        filteredNotInUseFile = notInUseFile.Where(x => x.Name.Contains(fileName));

                    // This is the number of entries that survive if every candidate is deleted:
                    // all entries minus the candidates.
                    int deductedFileCount = filesOrdered.Count() - filteredNotInUseFile.Count();
                    int numFileToBeRemoved;
                    // If the survivors fall short of the minimum, the shortfall is taken off the
                    // candidate count, which works out to total minus minFileKept. Example: 10
                    // entries, 8 candidates, minFileKept 5 gives 2 survivors, a shortfall of 3 and
                    // 5 removals, so the 3 newest candidates stay and 5 entries remain.
                    if (hasMinimumNumFile && deductedFileCount < minFileKept)
                        numFileToBeRemoved = filteredNotInUseFile.Count() - (minFileKept - deductedFileCount);
                    else
                        numFileToBeRemoved = filteredNotInUseFile.Count();

                    // The query is deferred and is evaluated only when the loop runs. Take with a
                    // count of zero yields nothing.
                    var notInUseFileFullName = filteredNotInUseFile
                            .Take(numFileToBeRemoved)
                            .Select(x => x.FullName);

                    foreach (var notInUseFullFileName in notInUseFileFullName)
                    {
                        Utility.DeleteFileIfExists(notInUseFullFileName);
                    }

                    // The logged number is the planned removal count, not a count of confirmed
                    // deletions.
                    exceptionVM.ExtraInformation = dir + " has " + numFileToBeRemoved + " been remove.";
                    Utility.LogWriter(methodName, 1, exceptionVM);
                }
                else
                {
                    exceptionVM.ExtraInformation = "Inner Error";
                    Utility.LogWriter(methodName, 0, exceptionVM);
                }
            }
            catch (Exception ex)
            {
                exceptionVM.Message = ex.Message;
                exceptionVM.StackTrace = ex.StackTrace;
                exceptionVM.ExtraInformation = ex.InnerException != null ? ex.InnerException.ToString() : "";
                Utility.LogWriter(methodName, 0, exceptionVM);
            }
        }

        protected bool ExecuteNonQuerySQLCommand(string queryString)
        {
            bool isSuccessful = false;

            try
            {
                isSuccessful = true;
            }
            catch (Exception)
            {
            }

            return isSuccessful;
        }

        /// <summary>
        /// Resolves each of two fixed host names through DNS and stores the first returned address
        /// in UpdateControls, with the host name as the Control key.
        /// </summary>
        protected void ResolveHostName()
        {
            string methodName = "ResolveAddressIP";
            var exceptionVM = new ExceptionVM();
            exceptionVM.Message = "";
            exceptionVM.StackTrace = "";
            exceptionVM.ExtraInformation = "";

            try
            {
                Utility.LogWriter(methodName, 3, exceptionVM);

                // The existing Control values are read once before the loop so each host can be
                // sent to an update or an insert.
                var existedHostList = SQLService.GetListOfObjectFromRCCPQuery<string>("select * from UpdateControls where Control in ('office-a.example', 'office-b.example');", "Control"
                    , null);

                var updateHostList = new List<string>() { "office-a.example", "office-b.example" };
                foreach (var hostname in updateHostList)
                {
                    // GetHostEntry throws when a lookup fails. That jumps to the catch and skips
                    // any hosts not yet processed.
                    var hostEntry = System.Net.Dns.GetHostEntry(hostname);
                    if (hostEntry.AddressList.Length > 0)
                    {
                        // The first element of the array will contain the IP address resolved from the host name.
                        var ip = hostEntry.AddressList[0];

                        var insertQuery = "";

                        // This is an upsert by hand: a host already in the table has its Value
                        // updated, and any other host gets a new row.
                        if (existedHostList.Contains(hostname))
                            insertQuery = "update updatecontrols set Value=@v where Control=@c";
                        else
                            insertQuery = "insert into updatecontrols (Control, Value) values (@c, @v);";

                        SQLService.ExecuteRCCPNonQuery(insertQuery, sqlParameters: new Dictionary<string, dynamic>
                        {
                            { "@c", hostname },
                            { "@v", (object)(ip?.ToString()) ?? DBNull.Value }
                        });
                    }
                }

                Utility.LogWriter(methodName, 1, exceptionVM);
            }
            catch (Exception ex)
            {
                // Only Message and StackTrace are filled here; ExtraInformation stays empty in
                // this log entry.
                exceptionVM.Message = ex.Message;
                exceptionVM.StackTrace = ex.StackTrace != null ? ex.StackTrace : "";
                Utility.LogWriter(methodName, 0, exceptionVM);
            }
        }

        private static string AddSqlInParameters(List<string> values, Dictionary<string, dynamic> sqlParameterPair)
        {
            var parameterNames = new List<string>();
            for (int i = 0; i < values.Count; i++)
            {
                parameterNames.Add("@p" + i);
                sqlParameterPair.Add("@p" + i, values[i]);
            }
            return string.Join(", ", parameterNames);
        }

        // Get central server return data: counter health check verification, RMA stage and warranty expiry
        protected void GetCentralServerReturnDataSet()
        {
            string methodName = "GetCentralServerReturnDataSet";
            var exceptionVM = new ExceptionVM();
            exceptionVM.Message = "";
            exceptionVM.StackTrace = "";
            exceptionVM.ExtraInformation = "";
            string remoteControlFullfileName = "";
            try
            {
                Utility.LogWriter(methodName, 3, exceptionVM);

                // The installation GUID in the query string tells the server which client's
                // records to return.
                var strUrl = centralServerUrl + "Api/Action/GetCentralServerReturnDataSet?sGuid=" + identification.GUID;

                var clientServerReturnVM = new List<CentralServerReturnClientServerVM>();
                using (var wc = new WebClientWithTimeouts() { Timeout = timeout })
                {
                    // SecurityProtocol is process-wide, so this setting also affects every later
                    // connection the process opens.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    var json = wc.DownloadString(strUrl);
                    clientServerReturnVM = JsonConvert.DeserializeObject<List<CentralServerReturnClientServerVM>>(json);
                }

                // An empty list skips all local updates and the upload, and the method still logs
                // success.
                if (clientServerReturnVM.Count != 0)
                {
                    var clientServerCounterCounterWarrantyExpiryDateTime = new List<FFCameraWarranty>();
                    var enabledCountingCounterSerialList = new List<string>();
                    var disabledCountingCounterSerialList = new List<string>();

                    // One parameterized update runs per returned record. Rows carrying the
                    // excluded CompanyCode are never changed by it.
                    var sqlVerificationStartDateTime = "update CounterHealthChecks set"
                        + " Verification_StartDateTime=@d"
                        + ", RMAStage=@rs"
                        + ", RMAExternalRemark=@rer"
                        + " where Serial=@s and CompanyCode !='rma1234';";

                    foreach (var serverReturn in clientServerReturnVM)
                    {
                        SQLService.ExecuteRCCPNonQuery(sqlVerificationStartDateTime, sqlParameters: new Dictionary<string, dynamic>
                    {
                        { "@d", serverReturn.Verification_StartDateTime},
                        { "@rs",  serverReturn.RMAStage},
                        { "@rer",  serverReturn.RMAExternalRemark},
                        { "@s",  serverReturn.CounterSerial}
                    });

                        // Message holds the serial currently being handled, so if a later step
                        // throws, the catch appends the exception after the last serial reached.
                        exceptionVM.Message = serverReturn.CounterSerial;

                        clientServerCounterCounterWarrantyExpiryDateTime.Add(new FFCameraWarranty()
                        {
                            Serial = serverReturn.CounterSerial,
                            CounterWarrantyExpiryDateTime = serverReturn.CounterWarrantyExpiryDateTime,
                        });

                        // Only values equal to Disable or Active are sorted into a list. Any other
                        // value leaves that counter's IsDisabled flag unchanged.
                        if (serverReturn.DisableClientServerCounterCounting == (int)RemoteControlStatus.Disable)
                            disabledCountingCounterSerialList.Add(serverReturn.CounterSerial);
                        else if (serverReturn.DisableClientServerCounterCounting == (int)RemoteControlStatus.Active)
                            enabledCountingCounterSerialList.Add(serverReturn.CounterSerial);
                    }

                    // Warranty dates at or before the fixed cutoff are dropped, which also
                    // excludes default DateTime values.
                    clientServerCounterCounterWarrantyExpiryDateTime = clientServerCounterCounterWarrantyExpiryDateTime.Where(w => w.CounterWarrantyExpiryDateTime > new DateTime(2000, 1, 1)).ToList();
                    if (clientServerCounterCounterWarrantyExpiryDateTime.Count != 0)
                    {
                        // Find matched serials in client server and update the warranty where the central date is later
                        var serials = clientServerCounterCounterWarrantyExpiryDateTime.Select(s => s.Serial).ToList();
                        var serialParameters = new Dictionary<string, dynamic>();
                        var serialString = AddSqlInParameters(serials, serialParameters);

                        var clientServerCounterSql = "select Serial, CounterWarrantyExpiryDateTime from FFCameras where serial in (" + serialString + ");";
                        // Reads the local warranty dates for those serials. A serial with no local
                        // row produces no row here, so it gets no update.
                        var clientServerCounterCounterWarrantyExpiryDateTimeList = SQLService.GetListFromRCCPQuery<FFCameraWarranty>(clientServerCounterSql, serialParameters);

                        var sqlUpdateClientServerCounter = "update FFCameras set CounterWarrantyExpiryDateTime=@w where Serial=@s;";
                        foreach (var clientServerCounter in clientServerCounterCounterWarrantyExpiryDateTimeList)
                        {
                            // Central warranty later than client server counter: update the client server counter
                            var centralServerCounter = clientServerCounterCounterWarrantyExpiryDateTime.Find(f => f.Serial == clientServerCounter.Serial);
                            if (centralServerCounter != null)
                            {
                                // The local warranty can only be extended: a later central date
                                // overwrites it, while an equal or earlier one leaves it as it is.
                                if (clientServerCounter.CounterWarrantyExpiryDateTime < centralServerCounter.CounterWarrantyExpiryDateTime)
                                {
                                    SQLService.ExecuteRCCPNonQuery(sqlUpdateClientServerCounter, sqlParameters: new Dictionary<string, dynamic>
                                {
                                    { "@w", centralServerCounter.CounterWarrantyExpiryDateTime},
                                    { "@s", centralServerCounter.Serial}
                                });
                                }
                            }
                        }
                    }

                    // Collects every toggled serial with its new status so the result can be
                    // reported back to the central server.
                    RemoteEnabledAndDisabledCountingCounterSerialList remoteEnabledAndDisabledCountingCounterSerialList = new RemoteEnabledAndDisabledCountingCounterSerialList();
                    remoteEnabledAndDisabledCountingCounterSerialList.CounterList = new List<RemoteToggleCounting>();
                    if (enabledCountingCounterSerialList.Count != 0)
                    {
                        var enableParameters = new Dictionary<string, dynamic>();
                        var disabledCountingCounterSerial = AddSqlInParameters(enabledCountingCounterSerialList, enableParameters);
                        // The flag value is concatenated as a literal, while the serials go in as
                        // parameters built by AddSqlInParameters.
                        var sqlEnableSerial = "update FFCameras set IsDisabled=" + 0 + " where serial in (" + disabledCountingCounterSerial + ");";

                        SQLService.ExecuteRCCPNonQuery(sqlEnableSerial, sqlParameters: enableParameters);

                        // Each serial is reported as Active whether or not a local FFCameras row
                        // matched the update.
                        foreach (var disableSerial in enabledCountingCounterSerialList)
                            remoteEnabledAndDisabledCountingCounterSerialList.CounterList.Add(new RemoteToggleCounting() { Serial = disableSerial, ToggleCounting = (int)RemoteControlStatus.Active });
                    }

                    if (disabledCountingCounterSerialList.Count != 0)
                    {
                        var disableParameters = new Dictionary<string, dynamic>();
                        var disabledCountingCounterSerial = AddSqlInParameters(disabledCountingCounterSerialList, disableParameters);
                        var sqlDisableSerial = "update FFCameras set IsDisabled=" + 1 + " where serial in (" + disabledCountingCounterSerial + ");";

                        SQLService.ExecuteRCCPNonQuery(sqlDisableSerial, sqlParameters: disableParameters);
                        foreach (var disableSerial in disabledCountingCounterSerialList)
                            remoteEnabledAndDisabledCountingCounterSerialList.CounterList.Add(new RemoteToggleCounting() { Serial = disableSerial, ToggleCounting = (int)RemoteControlStatus.Disable });
                    }

                    if (remoteEnabledAndDisabledCountingCounterSerialList.CounterList.Count > 0)
                    {
                        // The UTC timestamp to the second, plus the Utility.GUIDGenerator suffix,
                        // makes the upload file name.
                        var fileName = "RemoteToggleCountingSerialList-" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + "-" + Utility.GUIDGenerator(5);
                        // The path is kept in a variable declared outside the try so the catch can
                        // delete the file if the upload fails.
                        remoteControlFullfileName = Utility.WriteToFile(fileName, Utility.ConvertModelToString(remoteEnabledAndDisabledCountingCounterSerialList), "json");

                        if (File.Exists(remoteControlFullfileName))
                        {
                            using (var wc = new WebClientWithTimeouts() { Timeout = timeout })
                            {
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                                var remoteUploadUrl = centralServerUrl + "Api/Action/UploadRemoteToggleCountingSerialList";
                                // The upload is synchronous. The local file is deleted only after
                                // UploadFile returns; if it throws, the catch removes the file
                                // instead.
                                wc.UploadFile(remoteUploadUrl, remoteControlFullfileName);
                                File.Delete(remoteControlFullfileName);
                            }
                        }
                    }
                }

                Utility.LogWriter(methodName, 1, exceptionVM);
            }
            catch (Exception ex)
            {
                exceptionVM.Message += Utility.ProcessExceptionDetails(ex);
                Utility.LogWriter(methodName, 0, exceptionVM);

                if (!string.IsNullOrEmpty(remoteControlFullfileName) && File.Exists(remoteControlFullfileName))
                    Utility.DeleteFileIfExists(remoteControlFullfileName);
            }
        }

        /// <summary>
        /// Returns the MD5 of a file as lowercase hex. The counterFirmware type hashes only the
        /// first 8192 bytes; every other type hashes the whole file. Any exception, such as a
        /// missing file, is swallowed and yields an empty string.
        /// </summary>
        public static string MD5Generator(string filePath, string fileType = "")
        {
            string returnValue = "";
            using (var md5Hash = new MD5CryptoServiceProvider())
            {
                try
                {
                    switch (fileType)
                    {
                        case "counterFirmware":
                            using (MD5 md5Instance = MD5.Create())
                            {
                                using (var stream = File.OpenRead(filePath))
                                {
                                    using (var br = new BinaryReader(stream, System.Text.Encoding.UTF8))
                                    {
                                        // ReadBytes returns fewer bytes when the file is shorter,
                                        // so a file under 8192 bytes is hashed whole.
                                        byte[] hash = md5Instance.ComputeHash(br.ReadBytes(8192));
                                        returnValue = BitConverter.ToString(hash).Replace("-", string.Empty).ToLower();
                                    }
                                }
                            }
                            break;
                        default:
                            byte[] data = md5Hash.ComputeHash(File.ReadAllBytes(filePath));
                            StringBuilder sBuilder = new StringBuilder();

                            for (int i = 0; i < data.Length; i++)
                            {
                                // The "x2" format writes each byte as two lowercase hex digits;
                                // for example, byte 10 becomes "0a".
                                sBuilder.Append(data[i].ToString("x2"));
                            }

                            returnValue = sBuilder.ToString();
                            break;
                    }
                }
                catch (Exception)
                {

                }
            }

            return returnValue;
        }

        /// <summary>
        /// Compares expectedMD5 with the hash of toCheckFile using case-sensitive ordinal string
        /// equality, so the expected value must be lowercase hex to match.
        /// </summary>
        public static bool IsValidZIPMD5(string expectedMD5 = "", string toCheckFile = "", string fileType = "")
        {
            bool componentIsSame = false;

            using (var md5Hash = new MD5CryptoServiceProvider())
            {
                string returnValue = "";
                switch (fileType)
                {
                    case "counterFirmware":
                    // counterSoftPatch passes its type through, but MD5Generator has a separate
                    // branch only for counterFirmware, so these files are hashed whole like the
                    // default case.
                    case "counterSoftPatch":
                        returnValue = MD5Generator(toCheckFile, fileType);
                        break;
                    default:
                        returnValue = MD5Generator(toCheckFile);
                        break;
                }

                if (expectedMD5 == returnValue)
                {
                    componentIsSame = true;
                }
            }

            return componentIsSame;
        }

        /// <summary>
        /// Downloads sourceURL to DestinationPath. It can then unzip the file into
        /// ExtractDestinationPath and delete the archive. The outcome comes back in a ResponseVM,
        /// and exceptions are logged and turned into a failed response.
        /// </summary>
        public static ResponseVM DownloadFileFromURL(string sourceURL, string DestinationPath, bool PerformExtraction = false, bool DeleteDownloadedFileAfterExtraction = false, string ExtractDestinationPath = "")
        {
            ResponseVM responseVM = new ResponseVM();
            ExceptionVM exceptionVM = new ExceptionVM();
            exceptionVM.Message = "";
            exceptionVM.StackTrace = "";
            exceptionVM.ExtraInformation = "";
            exceptionVM.ExtraInformation = "sourceURL: " + sourceURL + " | DestinationPath: " + DestinationPath;

            string methodName = "DownloadFileFromURL";
            try
            {
                using (var wc = new WebClientWithTimeouts() { Timeout = timeout })
                {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

                    var UserAgentHeader = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                    wc.Headers.Add(HttpRequestHeader.UserAgent, UserAgentHeader);
                    wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                    wc.Encoding = System.Text.Encoding.UTF8;

                    // Any existing file is removed first because the text branch appends; without
                    // this, repeated downloads would pile up in one file.
                    if (File.Exists(DestinationPath))
                        File.Delete(DestinationPath);

                    Utility.LogWriter(methodName, 3, exceptionVM);
                    // Any URL containing ".txt" anywhere is fetched as a UTF-8 string and written
                    // with a trailing newline, and an empty response creates no file. All other
                    // URLs are saved as raw bytes.
                    if (sourceURL.Contains(".txt"))
                    {
                        var downloadFile = wc.DownloadString(sourceURL);

                        if (!string.IsNullOrEmpty(downloadFile))
                        {
                            using (StreamWriter sw = System.IO.File.AppendText(DestinationPath))
                            {
                                sw.WriteLine(downloadFile);
                            }
                        }
                    }
                    else
                    {
                        wc.DownloadFile(sourceURL, DestinationPath);
                    }
                    Utility.LogWriter(methodName, 1, exceptionVM);

                    // Extraction needs both the flag and a non-empty target path. Setting
                    // PerformExtraction without a path silently skips the extraction.
                    if (PerformExtraction && !string.IsNullOrEmpty(ExtractDestinationPath))
                    {
                        if (!Directory.Exists(ExtractDestinationPath))
                        {
                            Directory.CreateDirectory(ExtractDestinationPath);
                        }

                        // Only the top level of the target folder is scanned. If the backup
                        // executable is there, running processes with the two listed names are
                        // killed before the archive overwrites the folder.
                        foreach (string f in Directory.GetFiles(ExtractDestinationPath, "*.*", SearchOption.TopDirectoryOnly))
                        {
                            if (f.Contains("FootfallCounter-ServerDatabaseBackup.exe"))
                            {
                                foreach (Process proc in Process.GetProcessesByName("FootfallCounter-ServerDatabaseBackup"))
                                {
                                    proc.Kill();
                                }
                                foreach (Process proc in Process.GetProcessesByName("FootfallCounter-InstallationShield"))
                                {
                                    proc.Kill();
                                }
                            }

                            // Leftover .tmp and .PendingOverwrite files are given access rights
                            // and attributes cleared before they are deleted.
                            if (f.Contains(".tmp") || f.Contains(".PendingOverwrite"))
                            {
                                GrantAccess(f);
                                File.Delete(f);
                            }
                        }

                        exceptionVM.ExtraInformation += " | ExtractDestinationPath: " + ExtractDestinationPath;
                        GrantAccess(ExtractDestinationPath);
                        // OverwriteSilently replaces files that already exist. Files in the folder
                        // that the archive does not contain are left in place.
                        using (ZipFile file = new ZipFile(DestinationPath))
                        {
                            file.ExtractAll(ExtractDestinationPath, ExtractExistingFileAction.OverwriteSilently);
                        }

                        // The archive is deleted only inside the extraction branch, so this flag
                        // has no effect when no extraction happens.
                        if (DeleteDownloadedFileAfterExtraction)
                        {
                            if (File.Exists(DestinationPath))
                            {
                                GrantAccess(DestinationPath);
                                File.Delete(DestinationPath);
                            }
                        }
                    }
                }

#pragma warning disable CS0618 // Type or member is obsolete
                responseVM.SetSuccess("");
#pragma warning restore CS0618 // Type or member is obsolete
            }
            catch (Exception ex)
            {
                exceptionVM.Message += Utility.ProcessExceptionDetails(ex);
                Utility.LogWriter(methodName, 0, exceptionVM);

#pragma warning disable CS0618 // Type or member is obsolete
                responseVM.SetFail(Utility.ProcessExceptionDetails(exceptionVM));
#pragma warning restore CS0618 // Type or member is obsolete
            }

            return responseVM;
        }

        /// <summary>
        /// Adds a full-control allow rule for the current process identity to the path. The rule is
        /// inherited by child objects and containers, but NoPropagateInherit limits it to immediate
        /// children. File attributes are then reset to Normal, which clears read-only. The method
        /// returns false on any exception, and the calls shown here ignore the result.
        /// </summary>
        private static bool GrantAccess(string fullPath)
        {
            try
            {
                DirectoryInfo dInfo = new DirectoryInfo(fullPath);
                DirectorySecurity dSecurity = dInfo.GetAccessControl();
                dSecurity.AddAccessRule(new FileSystemAccessRule(WindowsIdentity.GetCurrent().User, FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.NoPropagateInherit, System.Security.AccessControl.AccessControlType.Allow));
                dInfo.SetAccessControl(dSecurity);
                File.SetAttributes(fullPath, FileAttributes.Normal);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #region Service Related

        /// <summary>
        /// Convert.ToBoolean returns false for a null string, so a missing key gives false without
        /// an exception. Text that is not a boolean throws FormatException, which is logged, and
        /// false is returned.
        /// </summary>
        private static bool GetConfigBool(string KeyName)
        {
            ExceptionVM exceptionVM = new ExceptionVM();
            exceptionVM.Message = "";
            exceptionVM.StackTrace = "";
            exceptionVM.ExtraInformation = "";

            Boolean resultValue = false;
            try
            {
                resultValue = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings[KeyName]);
            }
            catch (Exception ex)
            {
                exceptionVM.Message = "Failed to retrieve key:" + KeyName + " | " + ex.Message;
                exceptionVM.StackTrace = ex.StackTrace is null ? "" : ex.StackTrace;
                Utility.LogWriter("GetConfigBool", 0, exceptionVM);
            }
            return resultValue;
        }

        /// <summary>
        /// Parses "key|value" lines from the backup config file. The default locals only receive
        /// parsed values and never seed backupConfig, so keys missing from the file keep the
        /// object's own initial values. A line without '|' throws, which is caught, and the partly
        /// filled config is returned.
        /// </summary>
        private static ServerSoftwareBackupConfig ServerBackupConfig()
        {
            ExceptionVM exceptionVM = new ExceptionVM();
            exceptionVM.Message = "";
            exceptionVM.StackTrace = "";
            exceptionVM.ExtraInformation = "";

            ServerSoftwareBackupConfig backupConfig = new ServerSoftwareBackupConfig();
            try
            {
                string serverBackupConfigTxt = RCCPPATH + "RccpBackup\\Tools\\ServerBackupConfig.txt";

                int defaultBackupFrequency = 7;
                int defaultBackupCopyLimit = 7;
                bool defaultLocalBackupToggle = true;
                bool defaultRemoteBackupToggle = false;
                string defaultFtpAddress = "";
                string defaultFtpUsername = "";
                string defaultFtpPassword = "";
                string defaultFtpDirectory = "";

                if (File.Exists(serverBackupConfigTxt))
                {
                    string[] configLines = File.ReadAllLines(serverBackupConfigTxt);
                    foreach (string line in configLines)
                    {
                        string key = line.Split('|')[0];
                        string value = line.Split('|')[1];
                        switch (key)
                        {
                            case "backupFrequency":
                                defaultBackupFrequency = Convert.ToInt32(value);
                                // Frequency is capped at 30; for example, 45 becomes 30. Values of
                                // 30 or less, negatives included, pass through unchanged.
                                backupConfig.backupFrequency = defaultBackupFrequency > 30 ? 30 : defaultBackupFrequency;
                                break;
                            case "backupCopyLimit":
                                defaultBackupCopyLimit = Convert.ToInt32(value);
                                backupConfig.backupCopyLimit = defaultBackupCopyLimit > 7 ? 7 : defaultBackupCopyLimit;
                                break;
                            case "backupLocalToggle":
                                // Only the exact lowercase text "on" enables the toggle; any other
                                // value disables it.
                                defaultLocalBackupToggle = value == "on" ? true : false;
                                backupConfig.backupLocalToggle = defaultLocalBackupToggle;
                                break;
                            case "backupRemoteToggle":
                                defaultRemoteBackupToggle = value == "on" ? true : false;
                                backupConfig.backupRemoteToggle = defaultRemoteBackupToggle;
                                break;
                            case "ftpAddress":
                                defaultFtpAddress = value;
                                backupConfig.ftpAddress = defaultFtpAddress;
                                break;
                            case "ftpUsername":
                                defaultFtpUsername = value;
                                backupConfig.ftpUsername = defaultFtpUsername;
                                break;
                            case "ftpPassword":
                                defaultFtpPassword = value;
                                backupConfig.ftpPassword = defaultFtpPassword;
                                break;
                            case "ftpDirectory":
                                defaultFtpDirectory = value;
                                backupConfig.ftpDirectory = defaultFtpDirectory;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                exceptionVM.Message = ex.Message;
                exceptionVM.StackTrace = ex.StackTrace is null ? "" : ex.StackTrace;
                Utility.LogWriter("IsServerBackupActive", 0, exceptionVM);
            }

            return backupConfig;
        }

        /// <summary>
        /// Looks up a module entry by name in the JSON list. If none exists and a default is given
        /// as "enabled|startSeconds|repeatSeconds|value", a new entry is built with the seconds
        /// converted to milliseconds, appended and written back to the file. For example,
        /// "true|60|300|x" gives StartInterval 60000 and RepeatInterval 300000.
        /// </summary>
        private static ModuleConfig GetModuleConfig(string moduleName, string defaultConfigSetting = "")
        {
            string methodName = "GetModuleConfig";
            ExceptionVM exceptionVM = new ExceptionVM();
            exceptionVM.Message = "";
            exceptionVM.StackTrace = "";
            exceptionVM.ExtraInformation = "";

            ModuleConfig moduleConfig = new ModuleConfig();

            string moduleConfigJSON = RCCPPATH + "RccpBackup\\Tools\\SBModuleConfig.json";

            try
            {
                Utility.LogWriter(methodName, 3, exceptionVM);

                if (!File.Exists(moduleConfigJSON))
                {
                    // A missing file is created empty. Empty JSON deserializes to null, which the
                    // next lines replace with an empty list.
                    using (File.AppendText(moduleConfigJSON))
                    {

                    }
                }

                var json = System.IO.File.ReadAllText(moduleConfigJSON);
                var activeCounterConfig = JsonConvert.DeserializeObject<List<ModuleConfig>>(json) is null ? new List<ModuleConfig>() : JsonConvert.DeserializeObject<List<ModuleConfig>>(json);
                // Find returns null when no entry matches. Without a default setting, that null is
                // what the method returns, so callers must handle it.
                moduleConfig = activeCounterConfig != null ? activeCounterConfig.Find(f => f.ModuleName == moduleName) : new ModuleConfig();

                if (moduleConfig is null && !string.IsNullOrEmpty(defaultConfigSetting))
                {
                    var addNewModuleConfigItem = new ModuleConfig();

                    addNewModuleConfigItem.ModuleName = moduleName;
                    addNewModuleConfigItem.IsEnabled = Convert.ToBoolean(defaultConfigSetting.Split('|')[0]);
                    addNewModuleConfigItem.StartInterval = Convert.ToInt64(defaultConfigSetting.Split('|')[1]) * 1000;
                    addNewModuleConfigItem.RepeatInterval = Convert.ToInt64(defaultConfigSetting.Split('|')[2]) * 1000;
                    // The split needs four parts; fewer throws IndexOutOfRangeException, which is
                    // caught, and null is returned.
                    addNewModuleConfigItem.Value = string.IsNullOrEmpty(defaultConfigSetting.Split('|')[3]) ? "" : defaultConfigSetting.Split('|')[3];

                    activeCounterConfig.Add(addNewModuleConfigItem);
                    var output = JsonConvert.SerializeObject(activeCounterConfig);
                    System.IO.File.WriteAllText(moduleConfigJSON, output);

                    moduleConfig = addNewModuleConfigItem;
                }

                Utility.LogWriter(methodName, 1, exceptionVM);
            }
            catch (Exception ex)
            {
                exceptionVM.Message = ex.Message;
                exceptionVM.StackTrace = ex.StackTrace != null ? ex.StackTrace : "";
                Utility.LogWriter(methodName, 3, exceptionVM);
            }

            return moduleConfig;
        }

        /// <summary>
        /// Reads the version file and parses it as an integer after removing CRLF and trimming.
        /// There is no catch, so a missing file or non-numeric text throws to the caller.
        /// </summary>
        public static int GetLocalCPVersion()
        {
            string filePath = Utility.RCCPPATH() + "RccpBackup\\Tools\\version";
            // Open the file to read from.
            string readText = System.IO.File.ReadAllText(filePath);

            int version = int.Parse(readText.Replace("\r\n", string.Empty).Trim());

            return version;
        }

        /// <summary>
        /// A missing key makes ToString throw NullReferenceException, which is logged, and an empty
        /// string is returned.
        /// </summary>
        private static string GetConfigString(string KeyName)
        {
            ExceptionVM exceptionVM = new ExceptionVM();
            exceptionVM.Message = "";
            exceptionVM.StackTrace = "";
            exceptionVM.ExtraInformation = "";

            string resultValue = "";
            try
            {
                resultValue = System.Configuration.ConfigurationManager.AppSettings[KeyName].ToString();
            }
            catch (Exception ex)
            {
                exceptionVM.Message = "Failed to retrieve key:" + KeyName + " | " + ex.Message;
                exceptionVM.StackTrace = ex.StackTrace is null ? "" : ex.StackTrace;
                Utility.LogWriter("GetConfigString", 0, exceptionVM);
            }
            return resultValue;
        }

        /// <summary>
        /// NoInlining keeps this method in its own stack frame, so GetFrame(1) is always the direct
        /// caller whose name is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetCurrentMethod()
        {
            StackTrace st = new StackTrace();
            StackFrame sf = st.GetFrame(1);

            return sf.GetMethod().Name;
        }

        public long ConvertToTimestamp(DateTime value)
        {
            // 621355968000000000 is the tick count of the Unix epoch, and there are 10,000,000
            // ticks per second. Integer division truncates partial seconds. DateTime.Kind is
            // ignored, so a local-time value counts from the local epoch.
            long epoch = (value.Ticks - 621355968000000000) / 10000000;
            return epoch;
        }

        /// <summary>
        /// AddSeconds throws once the result passes the DateTime range, so a value too large to be
        /// seconds is retried as milliseconds. For example, 1,700,000,000,000 overflows as seconds
        /// and is read as milliseconds.
        /// </summary>
        public DateTime ConvertToDateTime(long timestamp)
        {
            var timeZero = new DateTime(1970, 1, 1, 0, 0, 0, 0);

            try
            {
                return timeZero.AddSeconds(Convert.ToDouble(timestamp));
            }
            catch (Exception)
            {
                return timeZero.AddMilliseconds(Convert.ToDouble(timestamp));
            }
        }

        public long GetCounterIDByCounterSerial(string serial)
        {
            string sql = "select top 1 ID from ffcameras where serial=@s";
            long counterID = SQLService.GetFirstObjectFromRCCPQuery<long>(sql, new Dictionary<string, dynamic> { { "@s", serial } });
            return counterID;
        }
        #endregion

        /// <summary>
        /// Starts the script with the runas verb and blocks until it exits. An empty path is logged
        /// at level 0 and nothing runs.
        /// </summary>
        public static void ExecuteBatch(string scriptPath)
        {
            string methodName = "ExecuteBatch";
            var exceptionVM = new ExceptionVM();

            Utility.LogWriter(methodName, 3, exceptionVM);
            try
            {
                if (!string.IsNullOrEmpty(scriptPath))
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.CreateNoWindow = false;
                    startInfo.FileName = scriptPath;
                    startInfo.Verb = "runas";

                    exceptionVM.Message += "\n";
                    exceptionVM.Message += "scriptPath: " + scriptPath;
                    exceptionVM.Message += "\n";

                    Utility.LogWriter(methodName, 3, exceptionVM);
                    Process process = Process.Start(startInfo);
                    process.WaitForExit();

                    Utility.LogWriter(methodName, 1, exceptionVM);
                }
                else
                {
                    exceptionVM.Message += "\n";
                    exceptionVM.Message += "scriptPath: " + scriptPath + " not found";
                    exceptionVM.Message += "\n";
                    Utility.LogWriter(methodName, 0, exceptionVM);
                }
            }
            catch (Exception ex)
            {
                exceptionVM.Message += Utility.ProcessExceptionDetails(ex);
                Utility.LogWriter(methodName, 0, exceptionVM);
            }
        }

        // Check scheduler process
        async void checkSchedulerProcess()
        {
            string MethodName = "SchedulerRestart";
            try
            {
                Utility.LogWriter(MethodName, 3, ExceptionVM.Create());
                string SchedulerDir = Utility.RCCPPATH() + "\\FensaTix\\Scheduler\\Scheduler\\bin\\Debug\\";
                ServiceController service = Utility.GetRunningServiceWithName("Scheduler");

                UpdateScheduler(SchedulerDir, service);

                // With no service, the install script runs first and then the start script. &&
                // binds tighter than ||, so the start script also runs for an installed service
                // that is neither Running nor StartPending.
                if (service is null) ExecuteBatch(SchedulerDir + "01-Install-FFSC.bat");
                if (service is null || service.Status != ServiceControllerStatus.Running && service.Status != ServiceControllerStatus.StartPending)
                {
                    ExecuteBatch(SchedulerDir + "02-Start-FFSC.bat");
                }
                Utility.LogWriter(MethodName, 1, ExceptionVM.Create());
            }
            catch (Exception info)
            {
                Utility.LogWriter(MethodName, 0, Utility.ProcessExceptionDetails(info));
            }
        }

        // Scheduler upgrade
        async void UpdateScheduler(string SchedulerDir, ServiceController service)
        {
            string MethodName = "SchedulerUpdate";
            string UpdateLogDir = SchedulerDir + "FunctionLog\\";
            string SchedulerUpdateDir = SchedulerDir + "Upgrade\\";
            ResponseVM response = new ResponseVM();
            try
            {
                Utility.LogWriter(MethodName, 3, response.ErrorMessage);
                Utility.LogWriter(MethodName, 3, response.ErrorMessage, UpdateLogDir);
                string verFile = SchedulerDir + "version.txt";
                System.Net.Http.HttpClient hc = new System.Net.Http.HttpClient();
                string tempVer = await hc.GetStringAsync(centralServerUrl + "/api/action/checkUpdate");
                // The result field must parse as a Version such as "1.2.3"; otherwise the
                // constructor throws and the catch logs the failure.
                string version = JsonConvert.DeserializeObject<latestVersion>(tempVer).result;
                Version latestVer = new Version(version);

                Utility.CreateMultipleDirectoryIfNotExists(SchedulerUpdateDir);
                Utility.CreateFileIfNotExists(verFile);

                Version myVer = new Version("0.0.0");
                string val = System.IO.File.ReadAllText(verFile);
                myVer = !string.IsNullOrEmpty(val) ? new Version(val.Trim()) : myVer;

                // Version compares component by component, so 1.10.0 counts as newer than 1.9.0.
                bool upgrade = myVer < latestVer;
                if (upgrade)
                {
                    if (service != null)
                    {
                        ExecuteBatch(SchedulerDir + "03-Stop-FFSC.bat");
                        // WaitForStatus throws after 10 minutes if the service has not stopped,
                        // and the download is then skipped.
                        service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(10));
                    }
                    response = DownloadFileFromURL(centralServerUrl + "RccpBackup/Update_Archive_Scheduler/" + latestVer + ".zip", SchedulerUpdateDir + latestVer + ".zip", true, true, SchedulerDir);
                    // The new version is recorded only after a successful download, so a failed
                    // update is tried again on the next run.
                    if (response.IsSuccessful) System.IO.File.WriteAllText(verFile, latestVer.ToString());
                }
                else
                    response.SetSuccess("");

                Utility.LogWriter(MethodName, response.IsSuccessful ? 1 : 0, response.ErrorMessage + "\r\n " + centralServerUrl);
                Utility.LogWriter(MethodName, response.IsSuccessful ? 1 : 0, response.ErrorMessage + "\r\n " + centralServerUrl, UpdateLogDir);
            }
            catch (Exception info)
            {
                Utility.LogWriter(MethodName, 0, Utility.ProcessExceptionDetails(info));
            }
        }
    }
}
