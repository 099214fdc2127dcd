/*
 * Runs a scheduled import for one company. It pulls sales CSV files, or ZIP files for company
 * 16770, from the company's FTP or SFTP server into a local folder, then turns each unprocessed
 * file into POS transaction data through ImportController and saves it. Execute reads the
 * trigger's job data, calls getFilefromFTPDirectory (list, download, then process), and records
 * the outcome in several places: the auto-import setting, a new log record, a text log file and
 * the matching counter health-check rows. When both the log and the setting end up Failed, it also
 * sends an alert email. A single AutoImportLog instance is passed down every call: each step
 * appends progress text to ImportLogs, and any step may set its status to Failed. The local
 * AutomateImportCSV\<CompanyCode> folder is the hand-off point, so downloads have to finish before
 * processing scans it.
 */
using FluentFTP;
using Quartz;
using TormeTo.Controllers;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Text;
using System.Web;
using System.Web.Mvc;
using WinSCP;
using System.Configuration;
using System.Collections.Generic;
using System.Data.Entity;
using Newtonsoft.Json;

namespace TormeTo.Quartz
{
    /// <summary>
    /// Quartz will not start a second run of the same job key while one is still running, so one
    /// run cannot download or rename the same remote files, or move the same local files, while
    /// another run is doing so.
    /// </summary>
    [DisallowConcurrentExecution]
    public class ImportJob : IJob
    {
        private readonly IAutoImportSettingService autoImportSettingService;
        private readonly IAutoImportLogService autoImportLogService;
        private readonly ICompanyService companyService;
        private readonly IFFBranchService ffBranchService;
        private readonly IFFEPosTransactionDataService ffEPosTransactionDataService;
        private readonly ICounterHealthCheckService counterHealthCheckService;
        private readonly IServerIdentificationService serverIdentificationService;
        private readonly Helper.EmailHelper emailHelperService;
        private readonly ICompanySettingService companySettingService;
        private string FensaTix = ConfigurationManager.AppSettings["FensaTix"];
        /// <summary>
        /// When this setting is missing or empty, Execute treats it as "1" and does nothing. Only a
        /// value other than "1" lets imports run.
        /// </summary>
        private string isLocalDebug = ConfigurationManager.AppSettings["IsLocalDebug"];
        /// <summary>
        /// Used only in the failure email body to say which site the import ran from.
        /// </summary>
        private string TormetoURL = ConfigurationManager.AppSettings["TormeToURL"];

        /// <summary>
        /// Quartz's default job factory needs a parameterless constructor, so the scheduler has to
        /// create this job through a factory that can supply all of these services.
        /// </summary>
        public ImportJob(IAutoImportSettingService autoImportSettingService, IAutoImportLogService autoImportLogService, ICompanyService companyService, IFFBranchService ffBranchService, IFFEPosTransactionDataService ffEPosTransactionDataService, ICounterHealthCheckService counterHealthCheckService, IServerIdentificationService serverIdentificationService, ICompanySettingService companySettingService, EmailHelper emailHelperService)
        {
            this.autoImportSettingService = autoImportSettingService;
            this.autoImportLogService = autoImportLogService;
            this.companyService = companyService;
            this.ffBranchService = ffBranchService;
            this.ffEPosTransactionDataService = ffEPosTransactionDataService;
            this.counterHealthCheckService = counterHealthCheckService;
            this.serverIdentificationService = serverIdentificationService;
            this.emailHelperService = emailHelperService;
            this.companySettingService = companySettingService;
        }
        /// <summary>
        /// HttpRuntime.AppDomainAppPath is the application's physical root folder. Every local path
        /// below (AutomateImportCSV, Fensatix, Ppk, SalesCSV and the dummy writer files) is built
        /// by plain string concatenation onto it, which relies on it ending with a path separator.
        /// </summary>
        private static string RCCPPATH = HttpRuntime.AppDomainAppPath;
        /// <summary>
        /// Runs the synchronous Execute to the end and then returns an already completed task, so
        /// Quartz sees the job finish only after the whole download, processing and logging
        /// sequence is done.
        /// </summary>
        System.Threading.Tasks.Task IJob.Execute(IJobExecutionContext context) { Execute(context); return System.Threading.Tasks.Task.CompletedTask; }
        /// <summary>
        /// On the success path the try block runs the full import and records Successful, unless
        /// processing found no files. The catch block records Failed along with the reason. The
        /// finally block emails an alert when both statuses are Failed.
        /// </summary>
        public void Execute(IJobExecutionContext context)
        {
            // A missing setting is treated as local debug, so a deployment has to set IsLocalDebug
            // to something other than "1" for imports to run at all.
            if (string.IsNullOrEmpty(isLocalDebug))
            {
                isLocalDebug = "1";
            }

            if (isLocalDebug == "1")
            { /*this is not running on production*/}
            else
            {
                // These reads sit outside the try, so a malformed importDateTime (DateTime.Parse
                // throws) ends the run before any log record, log file or email is written.
                var name = context.JobDetail.Key.Name;
                var jobData = context.Trigger.JobDataMap;
                // The trigger carries the company id as a string. Convert.ToInt64 turns a null
                // string into 0 and throws on non-numeric text.
                var companyId = Convert.ToInt64(jobData.GetString("companyId"));
                var dataType = jobData.GetString("dataType");
                var frequency = jobData.GetString("frequency");
                var importDateTime = DateTime.Parse(jobData.GetString("importDateTime"));

                // The company, data type and frequency from the trigger together pick which
                // auto-import setting this run uses.
                var autoImportSetting = autoImportSettingService.GetAutoImportSetting(w => w.CompanyId == companyId && w.dataType == dataType && w.frequency == frequency);
                var autoImportLog = new AutoImportLog();
                // Serialized into every matching counter health-check row at the end of either the
                // try or the catch path.
                var SalesConversionAggregationStatus = new SalesConversionAggregationStatus();
                // do the real work
                try
                {
                    autoImportLog.CompanyId = autoImportSetting.CompanyId;
                    autoImportLog.dataType = autoImportSetting.dataType;
                    autoImportLog.frequency = autoImportSetting.frequency;
                    // ImportLogs grows as each step appends a line. The full text ends up in the
                    // log file, and the stored record may keep a shortened form.
                    autoImportLog.ImportLogs = "Automate Import Function started.\r\n ";
                    // Both statuses start as Successful. ScheduleEposTransactionbyCompanyId sets
                    // them to Failed without throwing when it finds no unprocessed files, and the
                    // catch block sets them to Failed on any exception.
                    autoImportLog.status = "Successful";
                    autoImportSetting.status = "Successful";
                    // Both the success and failure paths write "0/0" here. The branch counts are
                    // not filled in.
                    SalesConversionAggregationStatus.branchStatus = "0/0";
                    SalesConversionAggregationStatus.aggregatedStatus = "Successful";
                    SalesConversionAggregationStatus.dateTime = DateTime.UtcNow;
                    //download file from directory
                    getFilefromFTPDirectory(autoImportSetting, "Weekly", autoImportLog, SalesConversionAggregationStatus);
                    // Reached only when download and processing both returned without throwing.
                    autoImportLog.ImportLogs = autoImportLog.ImportLogs + "Done";
                    // The log record gets a UTC time, while the setting's ImportedDateTime gets
                    // local server time.
                    autoImportLog.ImportedDateTime = DateTime.UtcNow;
                    autoImportSetting.ImportedDateTime = DateTime.Now;
                    // Stores the run time taken from the trigger data, not the time the run
                    // actually finished.
                    autoImportSetting.ImportDateTime = importDateTime;
                    // Copies the no-files failure from the log onto the setting, so the finally
                    // block's check on both statuses can trigger the email.
                    if (autoImportLog.status == "Failed")
                    {
                        autoImportSetting.status = "Failed";
                    }
                    autoImportSettingService.UpdateAutoImportSetting(autoImportSetting);

                    // Example: CompanyCode "ABC" and setting ID 7 give
                    // AutomateImportCSV\ABC\ABC_<timestamp>_7.txt. That relative path is stored on
                    // the log record, and the file itself is written under RCCPPATH\Fensatix\.
                    var company = companyService.GetCompany(autoImportSetting.CompanyId);
                    string dir = @"AutomateImportCSV\" + company.CompanyCode;
                    long timeStampNow = Utility.ConvertToTimestamp(DateTime.UtcNow);
                    string fileName = dir + @"\" + company.CompanyCode + "_" + timeStampNow + "_" + autoImportSetting.ID + ".txt";
                    string importLogsRecord = RCCPPATH + @"Fensatix\" + fileName;

                    // Creates the per-company folder on first use. Without it, the StreamWriter
                    // below would throw DirectoryNotFoundException.
                    if (!Directory.Exists(RCCPPATH + @"Fensatix\" + dir))
                    {
                        Directory.CreateDirectory(RCCPPATH + @"Fensatix\" + dir);
                    }

                    // The StreamWriter creates the file, or overwrites it if the same timestamp
                    // and setting ID ever repeat, and writes the full accumulated log text.
                    using (StreamWriter swExternalFolder = new StreamWriter(importLogsRecord))
                    {
                        swExternalFolder.WriteLine(autoImportLog.ImportLogs);
                        swExternalFolder.Close();
                    }

                    // Only the path relative to the Fensatix folder is stored, so readers of the
                    // record have to prefix that folder themselves.
                    autoImportLog.ImportLogsLocation = fileName;

                    // For company 16770 the stored record's text is cut down to "Done", leaving
                    // the full text only in the file. Other companies keep the full text in the
                    // record. This replacement also decides the reason text in the failure email.
                    if (autoImportLog.CompanyId == 16770)
                    {
                        autoImportLog.ImportLogs = "Done";
                    }
                    autoImportLogService.CreateAutoImportLog(autoImportLog);

                    // Uses the GUID of the first server identification row as this server's id, so
                    // only health-check rows for this company on this server get updated.
                    var myServer = serverIdentificationService.GetAllServerIdentifications().ToList().FirstOrDefault().GUID;
                    var counterHealthCheck = counterHealthCheckService.GetCounterHealthChecks(w => w.CompanyID == companyId && w.ServerGUID == myServer).ToList();

                    var counterHealthChecks = new List<CounterHealthCheck>();
                    // Serialized once and copied into every matching row, so all of them carry the
                    // same status JSON.
                    var salesConversionAggregationStatus = JsonConvert.SerializeObject(SalesConversionAggregationStatus);
                    foreach (var item in counterHealthCheck)
                    {
                        item.SalesConversionAggregationStatus = salesConversionAggregationStatus;
                        counterHealthChecks.Add(item);
                    }

                    // Skips the update call entirely when no health-check row matches.
                    if (counterHealthChecks.Count() != 0)
                    {
                        counterHealthCheckService.UpdateCounterHealthCheckList(counterHealthChecks);
                    }
                }
                catch (Exception ex)
                {
                    //Log All Exceptions
                    ex.WriteExceptionLog(companyId);
                    string emailMsg = ex.Message;
                    // The reason text is appended after whatever progress lines were already
                    // logged, so the file shows how far the run got before it failed.
                    autoImportLog.ImportLogs = autoImportLog.ImportLogs + "Import Failed due to: ";

                    //Display Clean user-friendly Error Message
                    if (ex.InnerException != null)
                    {
                        // An inner exception's message is preferred because it usually names the
                        // underlying cause, such as a socket or database error.
                        autoImportLog.ImportLogs += ex.InnerException.Message;
                    }
                    else
                    {
                        // Only this exact message text is replaced with the friendlier connection
                        // message. Any other message is appended as it stands.
                        if (ex.Message == "Timed out trying to connect!")
                        {
                            autoImportLog.ImportLogs += "Unable to connect to server now.";
                        }
                        else
                        {
                            autoImportLog.ImportLogs += emailMsg;
                        }
                    }
                    // Uses the same time conventions as the success path: UTC on the log record,
                    // local time on the setting, and the trigger's scheduled time as
                    // ImportDateTime.
                    autoImportLog.ImportedDateTime = DateTime.UtcNow;
                    autoImportLog.status = "Failed";
                    autoImportSetting.ImportedDateTime = DateTime.Now;
                    autoImportSetting.ImportDateTime = importDateTime;
                    autoImportSetting.status = "Failed";
                    // Saves the Failed setting before the log file is written, so the setting is
                    // updated even if writing the file later throws.
                    autoImportSettingService.UpdateAutoImportSetting(autoImportSetting);

                    // Same file naming and folder creation as on the success path. Here the
                    // written text includes the failure reason.
                    var company = companyService.GetCompany(autoImportSetting.CompanyId);
                    string dir = @"AutomateImportCSV\" + company.CompanyCode;
                    long timeStampNow = Utility.ConvertToTimestamp(DateTime.UtcNow);
                    string fileName = dir + @"\" + company.CompanyCode + "_" + timeStampNow + "_" + autoImportSetting.ID + ".txt";
                    string importLogsRecord = RCCPPATH + @"Fensatix\" + fileName;

                    if (!Directory.Exists(RCCPPATH + @"Fensatix\" + dir))
                    {
                        Directory.CreateDirectory(RCCPPATH + @"Fensatix\" + dir);
                    }

                    using (StreamWriter swExternalFolder = new StreamWriter(importLogsRecord))
                    {
                        swExternalFolder.WriteLine(autoImportLog.ImportLogs);
                        swExternalFolder.Close();
                    }

                    autoImportLog.ImportLogsLocation = fileName;

                    // On this path, the stored record text becomes "Failed" for every company
                    // except 16770, which keeps the full text. This is the reverse of the success
                    // path.
                    if (autoImportLog.CompanyId != 16770)
                    {
                        autoImportLog.ImportLogs = "Failed";
                    }
                    autoImportLogService.CreateAutoImportLog(autoImportLog);

                    // Reuses the same status object, now marked Failed with the current UTC time,
                    // for the health-check rows.
                    SalesConversionAggregationStatus.branchStatus = "0/0";
                    SalesConversionAggregationStatus.aggregatedStatus = "Failed";
                    SalesConversionAggregationStatus.dateTime = DateTime.UtcNow;
                    var myServer = serverIdentificationService.GetAllServerIdentifications().ToList().FirstOrDefault().GUID;
                    var counterHealthCheck = counterHealthCheckService.GetCounterHealthChecks(w => w.CompanyID == companyId && w.ServerGUID == myServer).ToList();

                    var counterHealthChecks = new List<CounterHealthCheck>();
                    var salesConversionAggregationStatus = JsonConvert.SerializeObject(SalesConversionAggregationStatus);
                    foreach (var item in counterHealthCheck)
                    {
                        item.SalesConversionAggregationStatus = salesConversionAggregationStatus;
                        counterHealthChecks.Add(item);
                    }

                    if (counterHealthChecks.Count() != 0)
                    {
                        counterHealthCheckService.UpdateCounterHealthCheckList(counterHealthChecks);
                    }
                }
                finally
                {
                    // Runs after either path. Both statuses are Failed after the catch block, or
                    // after a successful run that found no files to process. The email reason is
                    // ImportLogs as it stands after the replacements above. For example, a failed
                    // run for any other company sends "Failed", while a no-files run for 16770
                    // sends "Done".
                    if (autoImportLog.status == "Failed" && autoImportSetting.status == "Failed")
                    {
                        // The company setting is loaded here only so its related Company can
                        // supply the company name in the email body.
                        var companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == companyId);

                        var mailViewModel = new MailViewModel();
                        // The recipient comes from the setting's Email field, and a fixed alerts
                        // address is added as Bcc.
                        mailViewModel.To = new List<string>() { autoImportSetting.Email };
                        mailViewModel.Bcc = new List<string>() { "import-alerts@mailhost.example" };
                        mailViewModel.Subject = "Import job failure notification";
                        // Shows "-" in the email when no FTP directory is set.
                        var ftpdirectory = autoImportSetting.FTPDirectory == null ? "-" : autoImportSetting.FTPDirectory;
                        var reason = autoImportLog.ImportLogs;
                        // The body is HTML, with <br/> line breaks. It lists the FTP host, port,
                        // user and directory from the setting even when the import used SFTP.
                        mailViewModel.Body = "Hi, <br/><br/>The import job from " + TormetoURL + " with the folowing settings :- <br/><br/>Company Name : " + companySetting.Company.CompanyName + "<br/>FTP Username : " + autoImportSetting.FTPUserName + "<br/>FTP Host : " + autoImportSetting.FTPHost + "<br/>FTP Port : " + autoImportSetting.FTPPort + "<br/>FTP Directory : " + ftpdirectory + "<br/>Have ended with failure due to the following reason :- <br/><br/>" + reason + "<br/><br/>*****This is an auto-generated email, please do not reply to this*****";
                        TextWriter tw = new StreamWriter(RCCPPATH + "\\abc123.txt");
                        tw.Close();
                        HttpContext.Current = new HttpContext(
                          new HttpRequest("", "http://portal.example", ""),
                          new HttpResponse(tw));

                        // Hands the alert off to ActionController.FTPAlert, resolved through the
                        // MVC DependencyResolver, together with the prepared mail view model and
                        // the company id.
                        var task = DependencyResolver.Current.GetService<ActionController>().FTPAlert(mailViewModel, companyId);
                    }
                }
            }
        }


        /*Download FTP Start*/
        public void getFilefromFTPDirectory(AutoImportSetting autoImportSetting, string isDailyorWeekly, AutoImportLog autoImportLog, SalesConversionAggregationStatus SalesConversionAggregationStatus)
        {
            //get company
            var company = companyService.GetCompany(autoImportSetting.CompanyId);

            // Every download lands in this per-company folder, which processing later scans. The
            // folder is created if it does not exist yet.
            string newPath = RCCPPATH + @"AutomateImportCSV\" + company.CompanyCode;

            bool exists = System.IO.Directory.Exists(newPath);
            if (!exists) System.IO.Directory.CreateDirectory(newPath);

            // isSftp is compared as exact text, "FTP" or "SFTP". Any other value skips the
            // download, but the call at the end still processes whatever files are already in the
            // local folder.
            if (autoImportSetting.isSftp == "FTP")
            {
                //get host
                string Host = autoImportSetting.FTPHost == null ? "" : autoImportSetting.FTPHost;
                //get port
                int Port = autoImportSetting.FTPPort == 0 ? 0 : autoImportSetting.FTPPort;
                //get directory
                string Directory = autoImportSetting.FTPDirectory == null ? "" : autoImportSetting.FTPDirectory;
                //get username
                string Username = autoImportSetting.FTPUserName == null ? "" : autoImportSetting.FTPUserName;
                //get password
                string Password = autoImportSetting.FTPPassword == null ? "" : autoImportSetting.FTPPassword;
                //get encryption type
                string EncryptionMode = autoImportSetting.encryptionMode == null ? "" : autoImportSetting.encryptionMode;
                //get data connection type
                string DataConnectionType = autoImportSetting.dataConnectionType == null ? "" : autoImportSetting.dataConnectionType;

                //convert FTP directory and files
                var listing = GetDirectoryInformation(Host, Port, Username, Password, Directory, EncryptionMode, DataConnectionType, autoImportLog);
                //download Folder
                downloadCSVFileforImportSalesConversion(company, listing, Host, Port, Username, Password, Directory, autoImportLog);
            }
            else if (autoImportSetting.isSftp == "SFTP")
            {
                //get sftpserver
                string sftpServer = autoImportSetting.sftpServer == null ? "" : autoImportSetting.sftpServer;
                //get sftpport
                int? sftpPort = autoImportSetting.sftpPort == 0 ? null : autoImportSetting.sftpPort;
                //get sftpdirectory
                string sftpdirectory = autoImportSetting.sftpDirectory == null ? "" : autoImportSetting.sftpDirectory;

                //get sftpusername
                string sftpusername = autoImportSetting.sftpUsername == null ? "" : autoImportSetting.sftpUsername;
                //get sftppassword
                string sftppassword = autoImportSetting.sftpPassword == null ? "" : autoImportSetting.sftpPassword;
                //get ppkfilepath
                string ppkfilepath = autoImportSetting.ppkFilePath == null ? "" : autoImportSetting.ppkFilePath;
                //get ppkfilepassword
                string ppkfilepassword = autoImportSetting.ppkFilePassword == null ? "" : autoImportSetting.ppkFilePassword;

                //get fileNameList of ftpFileName
                var fileNameList = getSftpDirectoryInformation(sftpServer, sftpPort, sftpusername, sftppassword, sftpdirectory, ppkfilepath, ppkfilepassword, company.ID, autoImportLog);
                //download sftp folder
                downloadSftpCsvFile(sftpServer, sftpPort, sftpusername, sftppassword, sftpdirectory, ppkfilepath, ppkfilepassword, company.ID, autoImportLog, fileNameList);
            }

            //schedule eposTransaction Upload
            ScheduleEposTransactionbyCompanyId(autoImportSetting, true, autoImportLog, SalesConversionAggregationStatus);
        }

        /// <summary>
        /// Connects over FTP with the configured encryption and data-connection mode and lists one
        /// directory. For each subdirectory it calls itself again with a new connection. It returns
        /// a flat list of every CSV entry found in that directory and below, and appends progress
        /// lines to the shared log as it goes.
        /// </summary>
        public List<DirectoryItem> GetDirectoryInformation(string host, int port, string username, string password, string directory, string encryptionMode, string dataConnectionType, AutoImportLog autoImportLog)
        {
            var directoryItemList = new List<DirectoryItem>();

            // FluentFTP client built from the setting's values. A port of 0 leaves the port choice
            // to FluentFTP.
            var client = new FtpClient(host, port, username, password);
            if (host == "ftp.legacy-partner.example")
            {
                client.DataConnectionType = FtpDataConnectionType.PASV;
            }

            // Implicit TLS, where the connection is encrypted from the start. The server
            // certificate is accepted only when the SSL policy check reports no errors.
            if (encryptionMode == "Implicit")
            {
                client.EncryptionMode = FtpEncryptionMode.Implicit;
                client.ValidateCertificate += new FtpSslValidation(delegate (FtpClient o, FtpSslValidationEventArgs e)
                {
                    e.Accept = e.PolicyErrors == SslPolicyErrors.None;
                });
            }
            else if (encryptionMode == "Explicit")
            {
                // Explicit TLS, where the client upgrades the plain connection. The same
                // certificate rule applies: accepted only with no policy errors.
                client.EncryptionMode = FtpEncryptionMode.Explicit;
                client.ValidateCertificate += new FtpSslValidation(delegate (FtpClient o, FtpSslValidationEventArgs e)
                {
                    e.Accept = e.PolicyErrors == SslPolicyErrors.None;
                });
            }
            else
            {
                // Any other value, including an empty one, uses plain unencrypted FTP.
                client.EncryptionMode = FtpEncryptionMode.None;
            }

            // Maps the setting's text onto the matching FluentFTP data-connection mode. An empty
            // or unrecognised value falls through to AutoPassive.
            if (dataConnectionType == "AutoActive")
            {
                client.DataConnectionType = FtpDataConnectionType.AutoActive;
            }
            else if (dataConnectionType == "AutoPassive")
            {
                client.DataConnectionType = FtpDataConnectionType.AutoPassive;
            }
            else if (dataConnectionType == "EPRT")
            {
                client.DataConnectionType = FtpDataConnectionType.EPRT;
            }
            else if (dataConnectionType == "EPSV")
            {
                client.DataConnectionType = FtpDataConnectionType.EPSV;
            }
            else if (dataConnectionType == "PASV")
            {
                client.DataConnectionType = FtpDataConnectionType.PASV;
            }
            else if (dataConnectionType == "PASVEX")
            {
                client.DataConnectionType = FtpDataConnectionType.PASVEX;
            }
            else if (dataConnectionType == "PORT")
            {
                client.DataConnectionType = FtpDataConnectionType.PORT;
            }
            else
            {
                client.DataConnectionType = FtpDataConnectionType.AutoPassive;
            }
            // Connection failures throw out of the whole import into Execute's catch. A connection
            // timeout there becomes the "Unable to connect" message.
            client.Connect();

            // Appended on every call, so each nested subdirectory adds another copy of this line
            // and of the "Copied" line below.
            autoImportLog.ImportLogs = autoImportLog.ImportLogs + "Connected To Client FTP server. Copying CSV Files...\r\n ";
            // GetListing returns only this directory's direct entries. Deeper levels are reached
            // through the recursive call below.
            foreach (var item in client.GetListing(directory))
            {
                bool isDirectory = false;
                if (item.Type == FtpFileSystemObjectType.Directory)
                {
                    isDirectory = true;
                }

                // Costs one extra server round trip per entry, directories included, just to fill
                // DateCreated.
                var modifiedDate = client.GetModifiedTime(item.FullName);

                // For directories, Items holds the already flattened CSV list of that whole
                // subtree, fetched through a new connection.
                var directoryItem = new DirectoryItem
                {
                    DateCreated = modifiedDate,
                    IsDirectory = isDirectory,
                    Name = item.Name,
                    FullPath = item.FullName,
                    Items = isDirectory ? GetDirectoryInformation(host, port, username, password, item.FullName, encryptionMode, dataConnectionType, autoImportLog) : null
                };

                // Only the exact extensions ".csv" and ".CSV" count, so mixed case such as ".Csv"
                // is skipped, and so are renamed files ending in "_-copied".
                var extension = Path.GetExtension(directoryItem.Name);

                if (extension == ".csv" || extension == ".CSV")
                {
                    directoryItemList.Add(directoryItem);
                }

                // Copies the child's list up a level. Because each child list is already
                // flattened, a file at /in/a/b/x.csv is returned by b's call to a's call, and then
                // by a's call to this one.
                if (directoryItem.Items != null)
                {
                    foreach (var itemInDirectory in directoryItem.Items)
                    {
                        var extension2 = Path.GetExtension(itemInDirectory.Name);
                        if (extension2 == ".csv" || extension2 == ".CSV")
                        {
                            directoryItemList.Add(itemInDirectory);
                        }
                    }
                }
            }
            client.Disconnect();

            // Marks the end of listing. The actual download happens in
            // downloadCSVFileforImportSalesConversion.
            autoImportLog.ImportLogs = autoImportLog.ImportLogs + "Copied.. Processing Files...\r\n ";
            return directoryItemList;
        }

        /// <summary>
        /// Opens a WinSCP SFTP session with password and/or private-key authentication. It lists
        /// one remote directory and returns the full remote paths of the files whose names qualify
        /// for download.
        /// </summary>
        public List<string> getSftpDirectoryInformation(string host, int? port, string username, string password, string directory, string ppkFilePath, string ppkFilePassword, long companyId, AutoImportLog autoImportLog)
        {
            SessionOptions sessionOptions = new SessionOptions
            {
                Protocol = Protocol.Sftp
            };
            var company = companyService.GetCompany(companyId);
            // Empty host, user or password values are left unset, so WinSCP uses its own defaults
            // for them.
            if (!string.IsNullOrEmpty(host))
            {
                sessionOptions.HostName = host;
            }

            if (!string.IsNullOrEmpty(username))
            {
                sessionOptions.UserName = username;
            }

            if (!string.IsNullOrEmpty(password))
            {
                sessionOptions.Password = password;
            }

            // A port of 0 in the setting arrives here as null, so WinSCP's default SFTP port is
            // used. Convert.ToInt16 throws OverflowException for any port above 32767.
            if (port.HasValue)
            {
                sessionOptions.PortNumber = Convert.ToInt16(port);
            }

            // The private key is expected under RCCPPATH\Ppk\<CompanyCode>\, using the file name
            // stored in the setting. The passphrase is passed as it stands.
            var folderPath = RCCPPATH + @"Ppk\" + company.CompanyCode + @"\" + ppkFilePath;
            sessionOptions.SshPrivateKeyPath = folderPath;
            sessionOptions.PrivateKeyPassphrase = ppkFilePassword;
            sessionOptions.GiveUpSecurityAndAcceptAnySshHostKey = true;
            // Three-minute timeout for opening the session and listing. The download session in
            // downloadSftpCsvFile does not set one, so it uses WinSCP's default.
            sessionOptions.Timeout = new TimeSpan(0, 3, 0);

            Session session = new Session();
            session.Open(sessionOptions);
            autoImportLog.ImportLogs = autoImportLog.ImportLogs + "Connected To Client SFTP server. Copying CSV Files...\r\n ";
            // Lists one level only. Only entries in Files are considered, so subdirectories are
            // not searched.
            var directoryInfo = session.ListDirectory(directory);
            List<string> fileNameList = new List<string>();

            // Company 16770 downloads ZIP files and every other company downloads CSV files. The
            // check is a case-sensitive substring match anywhere in the full remote path, not a
            // test of the extension.
            if (companyId == 16770)
            {
                fileNameList.AddRange(directoryInfo.Files.Where(w => w.FullName.Contains(".zip")).Select(s => s.FullName).ToArray());
            }
            else
            {
                fileNameList.AddRange(directoryInfo.Files.Where(w => w.FullName.Contains(".csv")).Select(s => s.FullName).ToArray());
            }
            return fileNameList;
        }

        /// <summary>
        /// Downloads each listed CSV into the per-company folder, with a timestamp prefix on the
        /// local name. It then renames the remote file so that later listings no longer treat it as
        /// a CSV.
        /// </summary>
        public void downloadCSVFileforImportSalesConversion(Company company, List<DirectoryItem> listing, string host, int port, string username, string password, string directory, AutoImportLog autoImportLog)
        {

            // Creates the parent folder and then the company folder, so the DownloadFile target
            // path exists.
            var owner = RCCPPATH + @"AutomateImportCSV";
            bool o = System.IO.Directory.Exists(owner);
            if (!o) System.IO.Directory.CreateDirectory(owner);

            var newPath = RCCPPATH + @"AutomateImportCSV\" + company.CompanyCode;

            bool exists = System.IO.Directory.Exists(newPath);

            if (!exists) System.IO.Directory.CreateDirectory(newPath);

            // A new connection built only from host, port and credentials. The encryption and
            // data-connection choices applied in GetDirectoryInformation are not repeated here,
            // apart from the PASV mode for one host.
            var client = new FtpClient(host, port, username, password);
            if (host == "ftp.legacy-partner.example")
            {
                client.DataConnectionType = FtpDataConnectionType.PASV;
            }
            client.Connect();

            // The log notes whether any CSV files were found. An empty listing still connects and
            // disconnects.
            if (listing.Count() >= 1)
            {
                autoImportLog.ImportLogs = autoImportLog.ImportLogs + "Renaming FTP Server CSV Files...\r\n ";
            }
            else
            {
                autoImportLog.ImportLogs = autoImportLog.ImportLogs + "NO CSV Files,Skip...\r\n ";
            }
            foreach (var file in listing)
            {
                // A timestamp taken from local time is prefixed to the local name, and files from
                // all subdirectories are flattened into one folder. For example, remote
                // /in/a/sales.csv becomes <timestamp>_sales.csv in
                // AutomateImportCSV\<CompanyCode>.
                long timeStampNow = Utility.ConvertToTimestamp(System.DateTime.Now);
                client.DownloadFile(newPath + @"\" + Convert.ToString(timeStampNow) + "_" + file.Name, file.FullPath);

                // Appending "_-copied" changes the extension away from ".csv", so the next listing
                // skips the file. If the rename throws, the local copy has already been made and
                // the error goes to Execute's catch.
                client.Rename(file.FullPath, file.FullPath + "_-copied");
            }
            if (listing.Count() >= 1)
            {
                autoImportLog.ImportLogs = autoImportLog.ImportLogs + "Renamed...\r\n ";
            }
            client.Disconnect();
        }

        /// <summary>
        /// Opens a second SFTP session with the same options (except the timeout) and copies each
        /// listed remote file into the per-company folder under its bare file name, leaving the
        /// remote file in place.
        /// </summary>
        public void downloadSftpCsvFile(string host, int? port, string username, string password, string directory, string ppkFilePath, string ppkFilePassword, long companyId, AutoImportLog autoImportLog, List<string> fileNameList)
        {

            SessionOptions sessionOptions = new SessionOptions
            {
                Protocol = Protocol.Sftp
            };
            var company = companyService.GetCompany(companyId);
            if (!string.IsNullOrEmpty(host))
            {
                sessionOptions.HostName = host;
            }

            if (!string.IsNullOrEmpty(username))
            {
                sessionOptions.UserName = username;
            }

            if (!string.IsNullOrEmpty(password))
            {
                sessionOptions.Password = password;
            }

            if (port.HasValue)
            {
                sessionOptions.PortNumber = Convert.ToInt16(port);
            }

            var folderPath = RCCPPATH + @"Ppk\" + company.CompanyCode + @"\" + ppkFilePath;
            sessionOptions.SshPrivateKeyPath = folderPath;
            sessionOptions.PrivateKeyPassphrase = ppkFilePassword;
            sessionOptions.GiveUpSecurityAndAcceptAnySshHostKey = true;

            Session session = new Session();
            session.Open(sessionOptions);

            var transferOption = new TransferOptions();
            // Binary mode copies the bytes unchanged, which the ZIP files need and which keeps CSV
            // line endings as they are.
            transferOption.TransferMode = TransferMode.Binary;

            foreach (var fileName in fileNameList)
            {
                // The local name is the last '/'-separated segment of the remote path. For
                // example, /out/day1/sales.csv is saved as sales.csv, with no timestamp prefix.
                var fileNameArr = fileName.Split('/');

                // With remove set to false, GetFiles leaves the remote file in place.
                var transferResult = session.GetFiles(fileName, RCCPPATH + @"AutomateImportCSV\" + company.CompanyCode + @"\" + fileNameArr[fileNameArr.GetUpperBound(0)], false, transferOption);
                // Check throws if the transfer reported any error, which ends the loop and sends
                // the exception to Execute's catch.
                transferResult.Check();

                if (transferResult.IsSuccess)
                {
                }
                else
                {
                    //If file not exist, stop copying other files
                    break;
                }
            }
        }

        /// <summary>
        /// Processes every unprocessed sales file in one local folder. Each file is renamed to
        /// -processing while ImportController parses and saves it, then to -complete. The method
        /// also marks the run Failed when no file needs processing.
        /// </summary>
        public void ScheduleEposTransactionbyCompanyId(AutoImportSetting autoImportSetting, bool isAutomateUpload, AutoImportLog autoImportLog, SalesConversionAggregationStatus SalesConversionAggregationStatus)
        {

            // The branch list for the company is loaded here, and its count is kept in
            // totalBranchCount.
            autoImportLog.ImportLogs = autoImportLog.ImportLogs + "Processing CSV Files...\r\n ";
            var company = companyService.GetCompany(autoImportSetting.CompanyId);
            var branchCount = ffBranchService.GetBranches(w => w.CompanyId == company.ID).ToList();

            int totalBranchCount = branchCount.Count();

            var branchIdWithSales = new List<long>();
            string[] files;
            // For company 16770 the downloaded ZIP files are extracted with a password into the
            // company folder and then deleted. Their CSV contents are picked up by the scan below,
            // and the ZIPs are not extracted again on the next run.
            if (autoImportSetting.CompanyId == 16770)
            {
                string extractPath = RCCPPATH + @"AutomateImportCSV\" + company.CompanyCode;

                string[] ArrDirectories = Directory.GetFiles(extractPath, @"*.zip", SearchOption.AllDirectories);
                foreach (var ArrfileDir in ArrDirectories)
                {
                    Utility.ExtractZipContentWithPassword(ArrfileDir, "ZIP_PASSWORD_PLACEHOLDER", extractPath);

                    /*Delete Zip File After Extraction*/
                    System.IO.File.Delete(ArrfileDir);
                }
            }

            // Automated runs read the per-company download folder. The other mode reads every file
            // under SalesCSV.
            if (isAutomateUpload)
            {
                //get file from ftp path
                string folder = RCCPPATH + @"AutomateImportCSV\" + company.CompanyCode;

                // On Windows, a three-character extension pattern like "*.csv" also matches longer
                // extensions that start with it, such as "x.csv-complete" or "x.csv-processing".
                // This is why the loops below skip names carrying those markers.
                files = System.IO.Directory.GetFiles(folder, "*.csv", SearchOption.AllDirectories);
            }
            else
            {
                //get file from sales folder path
                string Folderpath = RCCPPATH + @"SalesCSV\";
                files = Directory.GetFiles(Folderpath, "*",
                                                    SearchOption.AllDirectories);
            }
            // Counts only files that carry none of the -complete, -processing, -error, .txt,
            // .finished or -finished markers. The count is used for the log line and for the
            // no-files check.
            int unprocessFileCount = 0;
            foreach (var f in files)
            {
                if (f.IndexOf("-complete") > 0 || f.IndexOf("-processing") > 0 || f.IndexOf("-error") > 0 || f.IndexOf(".txt") > 0 || f.IndexOf(".finished") > 0 || f.IndexOf("-finished") > 0)
                {
                    continue;
                }
                unprocessFileCount += 1;
            }

            int totalFileProcessed = 0;
            autoImportLog.ImportLogs = autoImportLog.ImportLogs + "total of " + unprocessFileCount.ToString() + " csv files need to be processed...\r\n ";
            // An empty or fully processed folder does not throw. It marks both the log and the
            // setting Failed, which later makes Execute send the failure email.
            if (unprocessFileCount == 0)
            {
                autoImportLog.status = "Failed";
                autoImportSetting.status = "Failed";
            }

            //skip process file with extension processing, complete, error and txt
            foreach (var f in files)
            {
                // Skips files already marked -complete, -processing, -error or -finished, and
                // names containing .txt. The IndexOf > 0 check works because full paths never
                // start with these markers.
                if (f.IndexOf("-complete") > 0 || f.IndexOf("-processing") > 0 || f.IndexOf("-error") > 0 || f.IndexOf(".txt") > 0 || f.IndexOf("-finished") > 0)
                {
                    continue;
                }
                //automate general handling file
                string fileName = Path.GetFileName(f);

                //mark file as processing
                if (System.IO.File.Exists(f + "-processing"))
                {
                    //delete exists processing file
                    System.IO.File.Delete(f + "-processing");
                }
                // The rename marks the file as in progress. A leftover -processing file with the
                // same name is deleted first, because File.Move throws when the target already
                // exists.
                System.IO.File.Move(f, f + "-processing");

                var newPath = f + "-processing";
                // The column positions and format come from the auto-import setting. The indexes
                // are passed on as strings and the date format as a short.
                var salesFileFormatType = autoImportSetting.salesFileFormatType;
                var branchCodeIndex = autoImportSetting.branchCodeIndex.ToString();
                var dateTimeIndex = autoImportSetting.dateTimeIndex.ToString();
                var totalTransQtyIndex = autoImportSetting.totalTransQtyIndex.ToString();
                var totalTransValueIndex = autoImportSetting.totalTransValueIndex.ToString();
                var dateTimeFormat = Convert.ToInt16(autoImportSetting.dateTimeFormat);
                var saleTimeIndex = autoImportSetting.saleTimeIndex;

                //get posTransactionData list
                TextWriter tw = new StreamWriter(RCCPPATH + "\\abc123.txt");
                // Gives the controller resolved below an HttpContext, since this code runs on a
                // scheduler thread outside any request.
                tw.Close();
                HttpContext.Current = new HttpContext(
                  new HttpRequest("", "http://portal.example", ""),
                  new HttpResponse(tw));

                // The shared log is passed in so the controller can append its own parsing
                // messages to the same ImportLogs text.
                var posTransactionData = DependencyResolver.Current.GetService<ImportController>().formatDataFromFile(salesFileFormatType, newPath, branchCodeIndex, dateTimeIndex, totalTransQtyIndex, totalTransValueIndex, dateTimeFormat, saleTimeIndex, company, true, null, autoImportLog);

                // A null or empty result saves nothing, but the file is still marked -complete
                // afterwards.
                if (posTransactionData != null && posTransactionData.Count() > 0)
                {
                    TextWriter tw2 = new StreamWriter(RCCPPATH + "\\abc321.txt");
                    tw2.Close();
                    HttpContext.Current = new HttpContext(
                      new HttpRequest("", "http://portal.example", ""),
                      new HttpResponse(tw));

                    // If parsing or saving throws, the file keeps its -processing name, is skipped
                    // on later runs, and the exception goes to Execute's catch. Otherwise the file
                    // is renamed from -processing to -complete.
                    DependencyResolver.Current.GetService<ImportController>().saveIntoDatabase(posTransactionData);
                }

                //marked as complete
                System.IO.File.Move(f + "-processing", f + "-complete");
            }
        }
        /*Download FTP End*/

    }
}
