/*
 * Runs daily maintenance jobs for the service: it pings a local counter health-check endpoint and
 * builds a full database backup. ServerBackup writes a schema script, exports selected tables with
 * bcp through a generated batch file, and writes a restore script. It zips these files with two
 * config files, uploads the ZIP to the central server with retries, and prunes old local ZIPs.
 * After a successful upload it calls ResyncBackupFolder, which re-sends local ZIPs the server
 * lacks or holds with a different MD5 and then calls CleanUpCentralServerBackupFolder to post the
 * local ZIP list. The methods share the partial class's proxy settings, timeout, central server
 * URL, company code, backup ZIP directory and keep count. Progress is traced by putting a step
 * number in ExceptionVM.ExtraInformation before each level-3 LogWriter call; level 1 marks
 * completion and level 0 marks errors.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Contexts;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Web.Script.Serialization;
using QuadeVia.Service;
using QuadeVia.ViewModel;
using Newtonsoft.Json;
using RestSharp;
using Task = System.Threading.Tasks.Task;
using System.Diagnostics;
using System.Data.OleDb;
using System.IO.Compression;

namespace QuadeVia
{
    public partial class Service1 : ServiceBase
    {
        #region Our Daily Aggregation
        
        /// <summary>
        /// Starts the local counter health-check request without waiting for it; the follow-up work
        /// happens in the completion handler once the response arrives.
        /// </summary>
        protected void DailyCounterHealthCheckAggregation()
        {
            // One ExceptionVM carries the step trace for this run; its fields start empty so
            // earlier text never leaks into the first log entry.
            ExceptionVM exVM = new ExceptionVM();
            exVM.Message = "";
            exVM.StackTrace = "";
            exVM.ExtraInformation = "";
            try {
                exVM.ExtraInformation = "1";
                Utility.LogWriter("Aggregation-daily-counter-healthcheck-aggregation", 3, exVM);
                // The endpoint sits under localUrl, so the call goes to this machine's own web
                // application rather than the central server.
                string counterHealthCheckUrl = localUrl + "FensaTix/AjaxCall?r=CounterHealthCheck";
                exVM.ExtraInformation = counterHealthCheckUrl + "\n";

                using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout }) {
                    // ServicePointManager.SecurityProtocol is process-wide, so this setting also
                    // applies to every other web request the service makes afterwards.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    exVM.ExtraInformation = "2";
                    Utility.LogWriter("Aggregation-daily-counter-healthcheck-aggregation", 3, exVM);
                    string userAgentHeader = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                    wc.Headers.Add(HttpRequestHeader.UserAgent, userAgentHeader);
                    // Runs after DownloadStringAsync finishes. A response counts as success only
                    // when the request was neither cancelled nor failed; only then, and only on a
                    // non-central server, does it go on to GetAllAllocatedCounterHealthCheck.
                    wc.DownloadStringCompleted += (sender, clientServerReturnResult) => {
                        if (!clientServerReturnResult.Cancelled && clientServerReturnResult.Error == null) {
                            exVM.ExtraInformation = "4";
                            Utility.LogWriter("Aggregation-daily-counter-healthcheck-aggregation", 3, exVM);
                            Utility.LogWriter("Aggregation-daily-counter-healthcheck-aggregation", 1, exVM);
                            if (!isCentralServer) {
                                GetAllAllocatedCounterHealthCheck();
                            }
                        }
                        else {
                            exVM.ExtraInformation = "wc_DownloadStringCompleted: " + clientServerReturnResult.Error.ToString();
                            Utility.LogWriter("Aggregation-daily-counter-healthcheck-aggregation", 0, exVM);
                        }
                    };
                    // Returns at once, so step "3" below is normally logged before step "4" from
                    // the handler; reading the trace in number order gives the wrong sequence.
                    wc.DownloadStringAsync(new Uri(counterHealthCheckUrl));
                    exVM.ExtraInformation = "3\n" + counterHealthCheckUrl;
                    Utility.LogWriter("Aggregation-daily-counter-healthcheck-aggregation", 3, exVM);
                    wc.Dispose();
                }
            } catch (Exception ex) {
                exVM.Message = ex.Message;
                exVM.StackTrace = ex.StackTrace;
                exVM.ExtraInformation = (ex.InnerException != null) ? ex.InnerException.ToString() : "";
                Utility.LogWriter("Aggregation-daily-counter-healthcheck-aggregation", 0, exVM);
            }
        }
        /// <summary>
        /// Turns every row of the table into one line of tab-separated values, with no header row
        /// and a newline after each row. On any exception it logs the error and returns an empty
        /// string, so callers cannot tell an empty table from a failure.
        /// </summary>
        public string GenerateCSV(DataTable dt, string tableName)
        {
            ExceptionVM EX = new ExceptionVM();
            EX.Message = "";
            EX.StackTrace = "";
            EX.ExtraInformation = "";
            StringBuilder sb = new StringBuilder();
            try {
                // Used as an exclusive loop bound and to stop the tab after the last column; with
                // 3 columns, tabs follow columns 0 and 1 only.
                int lastColumn = dt.Columns.Count;
                string value = string.Empty;
                foreach (DataRow row in dt.Rows) {
                    for (int i = 0; i < lastColumn; i++) {
                        value = row[i].ToString();
                        string columnType = dt.Columns[i].DataType.Name.ToString();
                        // Booleans become 0/1: only the exact text "False" gives "0", so any other
                        // text, including the empty string from a DBNull, gives "1".
                        if (columnType.ToLower() == "boolean" || columnType.ToLower() == "bool") {
                            if (value == "False") {
                                value = "0";
                            }
                            else {
                                value = "1";
                            }

                        }
                        else if (columnType.ToLower() == "datetime") {
                            DateTime columnDatetime = new DateTime();
                            DateTime defaultDatetime = new DateTime(1900, 1, 1, 0, 0, 0);
                            // Parsing goes through the current culture. A parsed value is
                            // rewritten as "yyyy-MM-dd HH:mm:ss.fff", for example "2:05:09 PM" on
                            // a date becomes "... 14:05:09.000".
                            if (DateTime.TryParse(value, out columnDatetime)) {
                                value = columnDatetime.ToString("yyyy-MM-dd HH:mm:ss.fff");
                            }
                            else {
                                // An empty value (DBNull) becomes 1900-01-01 00:00:00.000.
                                // Unparsable non-empty text uses columnDatetime, which TryParse
                                // has reset to DateTime.MinValue, giving "0001-01-01
                                // 00:00:00.000".
                                value = (value == "") ? defaultDatetime.ToString("yyyy-MM-dd HH:mm:ss.fff") : columnDatetime.ToString("yyyy-MM-dd HH:mm:ss.fff");
                            }
                        }
                        else {
                            // Collapses ";" followed by a newline into ";" so that multi-line text
                            // such as stored scripts does not split the row.
                            if (value.Contains(";\n")) {
                                value = value.Replace(";\n",";");
                            }
                            // CSV-style quoting: a value holding a comma or quote is wrapped in
                            // quotes with inner quotes doubled, so a"b,c becomes "a""b,c".
                            if (value.Contains(",") || value.Contains("\"")) {
                                value = "\"" + value.Replace("\"", "\"\"") + "\"";
                            }
                        }
                        sb.Append(value);
                        if (i != lastColumn - 1) {
                            sb.Append("\t");
                        }
                    }
                    sb.AppendLine();
                }
                string csvString = sb.ToString();
                // Success is logged with the still-empty ExceptionVM, so the entry records only
                // that the call completed.
                Utility.LogWriter("ffccp-backup-generate-csv", 1, EX);
                return csvString;
            } catch (Exception ex) {
                EX.Message = ex.Message;
                EX.StackTrace = ex.StackTrace;
                Utility.LogWriter("ffccp-backup-generate-csv", 0, EX);
                return "";
            }
        }
        /// <summary>
        /// Builds one timestamped backup. The schema scripts are always written; the data export,
        /// ZIP, upload and resync only run when SelectiveTableBackup.txt exists. Old ZIP pruning
        /// then runs in either case. An exception before pruning skips everything after it and is
        /// logged under both the schema and selective-table log names.
        /// </summary>
        protected void ServerBackup()
        {
            ExceptionVM exVM = new ExceptionVM();
            exVM.Message = "";
            exVM.StackTrace = "";
            exVM.ExtraInformation = "";

            // The proxy is built once here and is only attached to the upload WebClient when
            // hasProxy is true; otherwise this default instance goes unused.
            WebProxy proxyObject = new WebProxy();
            if (hasProxy) {
                ICredentials credentials = new NetworkCredential(ProxyUsername, ProxyPassword);
                proxyObject = new WebProxy(ProxyAddress, ByPassOnLocal, null, credentials);
                proxyObject.UseDefaultCredentials = UseDefaultCredentials;
            }

            try {
                string allTableCreationScript = "";
                Utility.LogWriter("ffccp-backup", 3, exVM);
                string tmpChunkDir = "DBBackup";
                string TableName = "DBBackup";
                // Clears the chunk file left in the temp chunk directory by a previous run before
                // anything else starts.
                Utility.DeleteFileIfExists(Utility.SBTmpChunkDirectory + tmpChunkDir + "\\" + TableName + ".txt");

                exVM.ExtraInformation = "1";
                Utility.LogWriter("ffccp-backup", 3, exVM);
                // rootPath holds one temporary folder per run plus the ZIP folder that collects
                // finished backups.
                string rootPath = Utility.RCCPPATH() + @"RccpBackup\DBBackup\";
                string zipPath = rootPath + @"ZIP\";
                string queryString = "exec GetAllTablesScriptor";
                // Each string returned through the "tableList" column is then run as its own query
                // in the loop below. The first column of the first row read is appended, building
                // one combined creation script in list order.
                List<string> tables = SQLService.GetListOfObjectFromRCCPQuery<string>(queryString, "tableList");
                allTableCreationScript = "";
                exVM.ExtraInformation = "2";
                Utility.LogWriter("ffccp-backup", 3, exVM);
                foreach (string table in tables) {
                    exVM.ExtraInformation = "2.1\n\n" + table;
                    Utility.LogWriter("ffccp-backup", 3, exVM);
                    SQLService.GetItemFromRCCPQueryByFunction(table, res => {
                        res.Read();
                        allTableCreationScript += res[0].ToString();
                        return new ResponseVM();
                    });
                }
                exVM.ExtraInformation = "3";
                Utility.LogWriter("ffccp-backup", 3, exVM);
                // The UTC stamp names the run folder, both script files, every .dat export and the
                // ZIP, which ties all of one run's files together.
                DateTime thisTime = DateTime.UtcNow;
                string thisDate = thisTime.ToString("yyyyMMdd_hhmmss");
                var tmpPath = rootPath + @thisDate + "\\";
                // The per-run folder is later zipped as a whole and deleted once the ZIP exists,
                // so only this run's files should land in it.
                if (!Directory.Exists(tmpPath))
                    Directory.CreateDirectory(tmpPath);
                // Schema Backup
                string createDatabaseScript = @"use master
IF EXISTS (SELECT * FROM dbo.sysdatabases where name = 'TormeTo')
SELECT 'Database ''TormeTo'' existed, generate tables'
ELSE
CREATE DATABASE TormeTo;

--To allow advanced options to be changed.
EXEC sp_configure 'show advanced options', 1
GO
-- To update the currently configured value for advanced options.
RECONFIGURE
GO
-- To enable the feature.
EXEC sp_configure 'xp_cmdshell', 1
GO
-- To update the currently configured value for this feature.
RECONFIGURE
GO

USE [master]
GO

CREATE LOGIN [tortelio_user] WITH PASSWORD='PLACEHOLDER_PASSWORD', DEFAULT_DATABASE=[TormeTo], DEFAULT_LANGUAGE=[us_english], CHECK_EXPIRATION=OFF, CHECK_POLICY=ON
GO

ALTER LOGIN [tortelio_user] ENABLE
GO

SP_ADDSRVROLEMEMBER [tortelio_user] , [sysadmin]
GO

USE TormeTo


";
                // createDatabaseScript uses GO batch separators, which SQL Server client tools
                // understand but the server itself does not, so the written scripts are meant to
                // be run through such a tool.
                exVM.ExtraInformation = "4";
                Utility.LogWriter("ffccp-backup", 3, exVM);
                string finalFile = tmpPath + "ServerDBBackup_" + thisDate + ".txt";
                // FileMode.CreateNew throws if the file already exists. Two runs within the same
                // second would collide here and fall to the outer catch.
                using (FileStream fs = new FileStream(finalFile.ToString(), FileMode.CreateNew, FileAccess.ReadWrite))
                using (StreamWriter sw = new StreamWriter(fs, Encoding.Unicode)) {
                    sw.WriteLine(createDatabaseScript);
                    sw.WriteLine(allTableCreationScript);
                    Utility.LogWriter("ffccp-backup-tables-schema", 1, exVM);
                }
                exVM.ExtraInformation = "5";
                Utility.LogWriter("ffccp-backup", 3, exVM);
                // DATA BACKUP BEGIN
                // Query list of table data to be backup
                string queryStringTable = "exec AllTableOrdinanceGetter";
                // The order of this list sets the order of the bcp export lines and of the import
                // commands in the restore script.
                List<string> backupTables = SQLService.GetListOfObjectFromRCCPQuery<string>(queryStringTable, "TableName");
                exVM.ExtraInformation = "6";
                Utility.LogWriter("ffccp-backup", 3, exVM);
                // Query table tobackup
                string selectiveTableBackupFilePath = Utility.RCCPPATH() + @"RccpBackup\Tools\SelectiveTableBackup.txt";
                // The file is a comma list of table names, trimmed; for example "Orders,
                // Customers" gives ["Orders","Customers"]. A table is exported only if it appears
                // both here and in backupTables, compared exactly and case-sensitively.
                if (File.Exists(selectiveTableBackupFilePath)) {
                    string selectiveTable = File.ReadAllText(selectiveTableBackupFilePath);
                    List<string> thisTableList = new List<string>();
                    thisTableList = selectiveTable.Split(',').ToList();
                    thisTableList = thisTableList.Select(tl => tl.Trim()).ToList();
                    // The restore script's bcp commands join @ExtractLocation with each .dat file
                    // name. The marker text set here must be replaced with the folder holding the
                    // extracted .dat files before the script is run.
                    string sqlFile = @"DECLARE @cmd VARCHAR(512)
DECLARE @ExtractLocation VARCHAR(max)
SET @ExtractLocation='[ReplaceThisWithExtractionLocationIncludingSquareBracket]'

";
                    exVM.ExtraInformation = "7";
                    string createBackup = "";
                    Utility.LogWriter("ffccp-backup", 3, exVM);
                    string createServiceBackupLog = "";
                    createServiceBackupLog += @"USE TormeTo
IF NOT EXISTS(SELECT principal_id FROM sys.server_principals WHERE name = 'tortelioServiceBackup') 
BEGIN
/* Syntax for SQL server login.  See BOL for domain logins, etc. */
CREATE LOGIN tortelioServiceBackup 
WITH PASSWORD = 'PLACEHOLDER_PASSWORD'
END
IF NOT EXISTS(SELECT principal_id FROM sys.database_principals WHERE name = 'tortelioServiceBackup') 
BEGIN
CREATE USER tortelioServiceBackup FOR LOGIN tortelioServiceBackup
END
GRANT SELECT ON SCHEMA :: [dbo] TO [tortelioServiceBackup]
";
                    // Ensures the backup login and database user exist with SELECT on the dbo
                    // schema before the batch file runs, because every bcp export line connects as
                    // that login.
                    SQLService.ExecuteRCCPNonQuery(createServiceBackupLog, null);
                    foreach (string thisTable in backupTables) {
                        // Names must consist of word characters only, because the name is pasted
                        // into a shell command line and into a quoted SQL string without escaping.
                        if (thisTableList.Any(x => x == thisTable) && Regex.IsMatch(thisTable, @"^\w+$")) {
                            // bcp queryout with -w exports the whole table in Unicode character
                            // format to "<table>_<stamp>.dat" inside the run folder, matching the
                            // -w import in the restore script.
                            createBackup += @" bcp ""select * from dbo." + @thisTable + @""" queryout """ + @tmpPath + @thisTable + @"_" + @thisDate + @".dat"" -w -S " + SQLService.GetRCCPDBServer() + @" -E -d TormeTo -U tortelioServiceBackup -P PLACEHOLDER_PASSWORD
";
                            // Each restore entry runs bcp in through xp_cmdshell, which is why
                            // createDatabaseScript enables xp_cmdshell. The select prints the
                            // table name as progress. -T uses a trusted connection and -E keeps
                            // identity values from the file.
                            sqlFile += "SET \t @cmd =\t'bcp dbo." + thisTable + " in ' + @ExtractLocation + '\\" + thisTable + "_" + thisDate + ".dat -w -T -E -d TormeTo'\nselect '" + thisTable + "'\nEXEC master..xp_cmdshell @cmd\n\n";
                        }
                    }
                    // The batch file is rebuilt from scratch on every run, so it only ever holds
                    // this run's export lines.
                    string dbBackupBatFile = RCCPPATH + @"RccpBackup\Tools\dbBackupTable.bat";
                    if (File.Exists(dbBackupBatFile))
                        File.Delete(dbBackupBatFile);
                    using (FileStream fs = new FileStream(dbBackupBatFile.ToString(), FileMode.CreateNew, FileAccess.ReadWrite))
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.ASCII)) {
                        sw.Write(createBackup);
                    }
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = dbBackupBatFile;
                    startInfo.CreateNoWindow = true;
                    startInfo.Verb = "runas";
                    startInfo.UseShellExecute = false;
                    startInfo.RedirectStandardInput = false;
                    startInfo.RedirectStandardOutput = false;

                    // WaitForExit blocks until every export line in the batch has finished, so the
                    // .dat files are complete before the folder is zipped.
                    var exeProcess = Process.Start(startInfo);
                    exeProcess.WaitForExit();

                    sqlFile += "GO";
                    // The restore script repeats the database setup and schema before the import
                    // commands, so it can rebuild the database on its own when placed beside the
                    // extracted .dat files.
                    string finalFileBcp = tmpPath + "ServerDBRestoreScript_" + thisDate + ".txt";
                    using (FileStream fs = new FileStream(finalFileBcp.ToString(), FileMode.CreateNew, FileAccess.ReadWrite))
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.Unicode)) {
                        sw.WriteLine(createDatabaseScript);
                        sw.WriteLine(allTableCreationScript);
                        sw.WriteLine(sqlFile);
                    }
                    exVM.ExtraInformation = "8";
                    Utility.LogWriter("ffccp-backup", 3, exVM);

                    // Zipping & Upload
                    string zipDir = Utility.RCCPPATH() + @"RccpBackup\DBBackup\ZIP\";
                    // zipDir is built the same way as zipPath, so this makes sure the target
                    // folder of ZipFile.Open exists.
                    if (!Directory.Exists(zipDir))
                        Directory.CreateDirectory(zipDir);
                    // The name joins the company code and the run stamp, for example
                    // "ABC_backup_<stamp>.ZIP", and is also the name the central server stores and
                    // compares.
                    string zipFileName = ClientCompanyCode + "_backup_" + thisDate + ".ZIP";
                    string zipFilePath = zipPath + zipFileName;
                    if (File.Exists(zipFilePath)) {
                        File.Delete(zipFilePath);
                    }
                    exVM.ExtraInformation = "9";
                    Utility.LogWriter("ffccp-backup", 3, exVM);
                    // Every file in the run folder goes in under its bare file name, taken as the
                    // last backslash-separated segment. The two config files are added next. If
                    // either config file is missing, CreateEntryFromFile throws and the run jumps
                    // to the outer catch, skipping the upload and the pruning.
                    using (ZipArchive zipFile = ZipFile.Open(zipFilePath, ZipArchiveMode.Create)) {
                        foreach (string thisFile in Directory.GetFiles(tmpPath)) {
                            List<string> explodedFile = thisFile.Split('\\').ToList();
                            string fileName = explodedFile[explodedFile.Count - 1];
                            zipFile.CreateEntryFromFile(thisFile, fileName, CompressionLevel.Optimal);
                        }


                        string webConfigPath = Utility.RCCPPATH() + "web.config";
                        zipFile.CreateEntryFromFile(webConfigPath, "web.config", CompressionLevel.Optimal);
                        string quadeViaConfigPath = Utility.RCCPPATH() + @"\FensaTix\Superbug\QuadeVia.exe.config";
                        zipFile.CreateEntryFromFile(quadeViaConfigPath, "QuadeVia.exe.config", CompressionLevel.Optimal);
                    }
                    exVM.ExtraInformation = "10";
                    Utility.LogWriter("ffccp-backup", 3, exVM);
                    Utility.LogWriter("ffccp-backup-selective-table", 1, exVM);
                    Utility.LogWriter("ffccp-restore-script-generation", 1, exVM);
                    // Removing the run folder here also removes the raw .dat exports, so after
                    // this point they survive only inside the ZIP.
                    if (File.Exists(zipFilePath)) {
                        exVM.ExtraInformation = "11";
                        Utility.LogWriter("ffccp-backup", 3, exVM);
                        Directory.Delete(tmpPath, true);
                        string recordFilePath = "";
                        ExceptionVM exVM1 = new ExceptionVM();
                        Utility.LogWriter("ffccp-backup-ZIP-upload", 3, exVM1);
                        try {
                            exVM.ExtraInformation = "12";
                            Utility.LogWriter("ffccp-backup", 3, exVM);
                            // An empty "uploading-" marker is created before the upload and
                            // deleted on both success and failure. If one is left behind, the
                            // process stopped mid-upload.
                            recordFilePath = SBLogDir + "uploading-" + ClientCompanyCode + "_backup_" + thisDate + ".txt";
                            if (File.Exists(recordFilePath)) {
                                File.Delete(recordFilePath);
                            }
                            using (StreamWriter sw = File.AppendText(recordFilePath)) {
                                sw.WriteLine("");
                            }
                            // The ZIP's MD5 goes in the query string alongside the file, and
                            // ResyncBackupFolder later compares the server's stored MD5 against a
                            // fresh one.
                            string md5 = MD5Generator(zipFilePath, "");

                            string wcURL = centralServerUrl + @"/Api/Action/UploadDBBackup?sID=" + identification.GUID + @"&companyCode=" + ClientCompanyCode + "&md5=" + md5 + "&fileName=" + zipFileName + "&trigger=superbug";
                            exVM1.ExtraInformation = wcURL;
                            using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout }) {
                                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                                if (hasProxy)
                                    wc.Proxy = proxyObject;

                                string userAgentHeader = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                                wc.Headers.Add(HttpRequestHeader.UserAgent, userAgentHeader);
                                wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                                wc.Encoding = Encoding.UTF8;
                                bool success = false;
                                int loopUntil = 0;
                                // Retry until succeed
                                while (!success && loopUntil < 20) {
                                    try {
                                        byte[] x = wc.UploadFile(wcURL, zipFilePath);
                                        success = true;
                                        loopUntil = 20;
                                    }
                                    catch (Exception ex) {
                                        loopUntil++;
                                        if (loopUntil == 20)
                                            throw;
                                    }
                                }
                            }

                            // Skip file already exists then resync backup folder
                            ResyncBackupFolder(identification.GUID, zipPath);

                            if (File.Exists(recordFilePath)) {
                                File.Delete(recordFilePath);
                            }
                            exVM.ExtraInformation = "ZIP uploaded: " + zipFileName;
                            Utility.LogWriter("ffccp-backup-ZIP-upload", 1, exVM1);
                        }
                        catch (Exception ex) {
                            exVM1.Message = ex.Message.ToString();
                            exVM1.StackTrace = ex.StackTrace.ToString();
                            if (File.Exists(recordFilePath)) {
                                File.Delete(recordFilePath);
                            }
                            Utility.LogWriter("ffccp-backup-ZIP-upload", 0, exVM1);
                        }
                        exVM.ExtraInformation = "13";
                        Utility.LogWriter("ffccp-backup", 3, exVM);
                        
                    }
                    // Runs whenever the selective table file existed, whether or not the ZIP was
                    // built and uploaded.
                    RunDBBackupLeftoverCleanUp();
                }
                else {
                    exVM.ExtraInformation = "Can't find " + selectiveTableBackupFilePath;
                    Utility.LogWriter("ffccp-backup-selective-table", 0, exVM);
                }
                // DATA BACKUP END
                // Keep only the newest backups
                List<FFCCPBackupVM> fileList = new List<FFCCPBackupVM>();
                try {
                    if (Directory.Exists(thisServerBackupZIPDir)) {
                        List<string> Files = new List<string>();
                        Files = new DirectoryInfo(thisServerBackupZIPDir).GetFiles("*.ZIP").OrderByDescending(f => f.LastWriteTime).Select(n => n.Name).ToList();
                        if (Files.Count != 0) {
                            if (Files.Count > backupKeepCount) {
                                for (int i = 0; i < Files.Count; i++) {
                                    FFCCPBackupVM backupRecord = new FFCCPBackupVM();
                                    backupRecord.backupFileName = Files[i].ToString();
                                    if (i > backupKeepCount - 1) {
                                        backupRecord.markedDeleteFile = true;
                                    }
                                    fileList.Add(backupRecord);
                                }
                                fileList = fileList.Where(w => w.markedDeleteFile == true).ToList();
                                foreach (FFCCPBackupVM thisFile in fileList) {
                                    string filePath = thisServerBackupZIPDir + thisFile.backupFileName;
                                    // Each delete has its own try, so one locked or vanished file
                                    // is logged and the remaining deletions still happen.
                                    try {
                                        if (File.Exists(filePath)) {
                                            File.Delete(filePath);
                                        }
                                    }
                                    catch (Exception ex) {
                                        exVM.Message = ex.Message;
                                        exVM.StackTrace = ex.StackTrace;
                                        exVM.ExtraInformation = "Delete backup failed: " + filePath;
                                        Utility.LogWriter("ffccp-backup-cleanup", 0, exVM);
                                    }
                                }
                            }
                        }
                    }
                    Utility.LogWriter("ffccp-backup-cleanup", 1, exVM);
                }
                catch (Exception ex) {
                    exVM.Message = ex.Message;
                    exVM.StackTrace = ex.StackTrace;
                    Utility.LogWriter("ffccp-backup-cleanup", 0, exVM);
                }


                // Reached even if the selective file was missing or the upload failed, because
                // those paths log their own errors without throwing.
                Utility.LogWriter("ffccp-backup", 1, exVM);
            }
            catch (Exception ex) {
                exVM.Message = ex.Message;
                exVM.StackTrace = ex.StackTrace;
                Utility.LogWriter("ffccp-backup-tables-schema", 0, exVM);
                Utility.LogWriter("ffccp-backup-selective-table", 0, exVM);
            }
        }
        /* Resync .ZIP each of counter DBBackup */
        protected void ResyncBackupFolder(string sGUID, string dbzd)
        {
            // Compares every local ZIP with the central server's list by file name and MD5, and
            // re-uploads missing or differing ones. It then posts the local list through
            // CleanUpCentralServerBackupFolder. A failure to fetch the server list lands in the
            // outer catch, so nothing is re-uploaded and no list is posted.
            ExceptionVM exVM = new ExceptionVM();
            exVM.Message = "";
            exVM.StackTrace = "";
            exVM.ExtraInformation = "";
            WebProxy proxyObject = new WebProxy();
            if (hasProxy) {
                ICredentials credentials = new NetworkCredential(ProxyUsername, ProxyPassword);
                proxyObject = new WebProxy(ProxyAddress, ByPassOnLocal, null, credentials);
                proxyObject.UseDefaultCredentials = UseDefaultCredentials;
            }
            try {
                Utility.LogWriter("ffccp-backup-resync-upload", 3, exVM);

                List<FFCCPBackupVM> centralServerBackupFileList = new List<FFCCPBackupVM>();
                using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout }) {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    if (hasProxy)
                        wc.Proxy = proxyObject;
                    string userAgentHeader = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                    wc.Headers.Add(HttpRequestHeader.UserAgent, userAgentHeader);
                    wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                    wc.Encoding = Encoding.UTF8;
                    string requestUrl = centralServerUrl + "/Api/Action/GetCentralServerBackupFileList?sUID=" + sGUID + "&trigger=superbug";
                    // Synchronous request, so the server list is complete before any comparison
                    // starts.
                    string result = wc.DownloadString(requestUrl);
                    // If the server answers with JSON null, the list is null and every local ZIP
                    // is queued for re-upload through the else branch below.
                    centralServerBackupFileList = JsonConvert.DeserializeObject<List<FFCCPBackupVM>>(result);
                }
                List<FFCCPBackupVM> reuploadList = new List<FFCCPBackupVM>();
                if (Directory.Exists(thisServerBackupZIPDir)) {
                    DirectoryInfo di = new DirectoryInfo(thisServerBackupZIPDir);
                    FileInfo[] files = di.GetFiles("*.ZIP");
                    if (files.Count() != 0) {
                        foreach (FileInfo aFile in files) {
                            FFCCPBackupVM thisFile = new FFCCPBackupVM();
                            thisFile.backupFileName = aFile.Name;
                            // A fresh MD5 is computed for every local ZIP on each call, so the
                            // cost grows with the number and size of kept backups.
                            thisFile.md5 = MD5Generator(aFile.FullName, "");
                            if (centralServerBackupFileList != null) {

                                // Matching is by exact file name; a name present on the server is
                                // re-sent only when its stored MD5 differs from the local one.
                                FFCCPBackupVM matched = centralServerBackupFileList.Find(find => find.backupFileName == thisFile.backupFileName);
                                // not exist in central server, add in list
                                if (matched == null) {
                                    reuploadList.Add(thisFile);
                                }
                                // md5 not match, add in list
                                else if (matched != null) {
                                    if (thisFile.md5 != matched.md5) {
                                        reuploadList.Add(thisFile);
                                    }
                                }
                            }
                            else {
                                reuploadList.Add(thisFile);
                            }
                        }
                    }
                    // ExtraInformation is appended to rather than replaced, so the queued list
                    // stays in every later log entry of this call.
                    exVM.ExtraInformation += "ReuploadZIPList=" + Utility.ConvertModelToString(reuploadList,false) + "\n";
                    foreach (FFCCPBackupVM thisFile in reuploadList) {
                        string wcURL = centralServerUrl + @"/Api/Action/UploadDBBackup?sID=" + sGUID + @"&companyCode=" + ClientCompanyCode + "&md5=" + thisFile.md5 + "&fileName=" + thisFile.backupFileName + "&trigger=superbug";
                        string zipLocation = dbzd + thisFile.backupFileName;
                        using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout }) {
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                            if (hasProxy)
                                wc.Proxy = proxyObject;
                            wc.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                            wc.Encoding = Encoding.UTF8;
                            // An error on one file is caught and left there, so the loop goes on
                            // to the next file; there is no retry here, and the next resync picks
                            // up files that are still missing.
                            try {
                                byte[] x = wc.UploadFile(wcURL, zipLocation);
                            }
                            catch (Exception ex) {
                            }

                            Utility.LogWriter("ffccp-backup-resync-upload", 3, exVM);
                            Utility.LogWriter("ffccp-backup-ZIP-upload", 3, exVM);
                        }
                    }
                    Utility.LogWriter("ffccp-backup-resync-upload", 1, exVM);
                    Utility.LogWriter("ffccp-backup-ZIP-upload", 1, exVM);
                    // Only reached when the local ZIP directory exists; otherwise the server
                    // receives no list from this call.
                    CleanUpCentralServerBackupFolder(sGUID);
                }
            }
            catch (Exception ex) {
                exVM.Message = ex.Message;
                exVM.StackTrace = ex.StackTrace;
                exVM.ExtraInformation = (ex.InnerException != null) ? ex.InnerException.ToString() : "";
                Utility.LogWriter("ffccp-backup-resync-upload", 0, exVM);
            }
        }
        protected void CleanUpCentralServerBackupFolder(string sGUID)
        {
            // Posts the names of all local ZIPs to the central server so it knows which backups
            // this server still keeps. Nothing is posted when the directory is missing or holds no
            // ZIPs.
            ExceptionVM exVM = new ExceptionVM();
            exVM.Message = "";
            exVM.StackTrace = "";
            exVM.ExtraInformation = "";

            WebProxy proxyObject = new WebProxy();
            if (hasProxy) {
                ICredentials credentials = new NetworkCredential(ProxyUsername, ProxyPassword);
                proxyObject = new WebProxy(ProxyAddress, ByPassOnLocal, null, credentials);
                proxyObject.UseDefaultCredentials = UseDefaultCredentials;
            }
            try {
                Utility.LogWriter("ffccp-backup-central-server-cleanup", 3, exVM);
                List<FFCCPBackupVM> thisServerBackupFile = new List<FFCCPBackupVM>();
                using (WebClient wc = new WebClientWithTimeouts { Timeout = timeout }) {
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                    if (hasProxy)
                        wc.Proxy = proxyObject;
                    string userAgentHeader = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                    wc.Headers.Add(HttpRequestHeader.UserAgent, userAgentHeader);
                    if (Directory.Exists(thisServerBackupZIPDir)) {
                        thisServerBackupFile = new List<FFCCPBackupVM>();
                        DirectoryInfo di = new DirectoryInfo(thisServerBackupZIPDir);
                        FileInfo[] files = di.GetFiles("*.ZIP");

                        if (files.Count() != 0) {
                            foreach (FileInfo aFile in files) {
                                FFCCPBackupVM thisFile = new FFCCPBackupVM();
                                thisFile.backupFileName = aFile.Name;
                                thisServerBackupFile.Add(thisFile);
                            }
                            // JavaScriptSerializer writes all public properties of FFCCPBackupVM,
                            // so fields other than backupFileName go out with their default
                            // values.
                            string json = new JavaScriptSerializer().Serialize(thisServerBackupFile);
                            string postUrl = centralServerUrl + "Api/Action/PushClientBackupFileList?sUID=" + sGUID + "&trigger=superbug";
                            wc.Headers[HttpRequestHeader.ContentType] = "application/json";
                            wc.Encoding = Encoding.UTF8;
                            // The returned task is not awaited: completion is logged straight
                            // after the post starts, and errors from the post itself do not reach
                            // the catch below.
                            wc.UploadStringTaskAsync(postUrl, "POST", json.ToString());
                        }
                    }
                    Utility.LogWriter("ffccp-backup-central-server-cleanup", 1, exVM);
                }
                Utility.LogWriter("ffccp-backup-central-server-cleanup", 1, exVM);
            }
            catch (Exception ex) {
                exVM.Message = ex.Message;
                exVM.StackTrace = ex.StackTrace;
                exVM.ExtraInformation = (ex.InnerException != null) ? ex.InnerException.ToString() : "";
                Utility.LogWriter("ffccp-backup-central-server-cleanup", 0, exVM);
            }
        }
        #endregion Our Daily Aggregation
    }
}
