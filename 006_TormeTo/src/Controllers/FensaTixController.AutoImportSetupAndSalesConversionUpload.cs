/*
 * Sets up, reschedules and removes automated FTP import and export jobs, and loads a sales CSV
 * into stored point-of-sale transaction records. UploadSampleFile tests the FTP details first, may
 * save a sample file, then creates or updates an import setting record and adds or replaces a
 * Quartz cron trigger for it in every scheduler the process has created. The two delete actions
 * remove the matching Quartz job, then the related log records (and, for imports, the log files on
 * disk), and the setting itself last. UploadSalesConversionSetting uses the header row to find
 * column positions, turns each later row into a transaction object, and replaces any stored record
 * with the same timestamp and branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;

using System.Web;
using System.Web.Mvc;

using log4net;
using System.IO;
using System.ServiceProcess;
using System.Web.Configuration;

using System.DirectoryServices;

using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

using TormeTo.Helper;
using SimpleInjector;
using Quartz;
using Quartz.Impl;
using TormeTo.Quartz;
using FluentFTP;
using TormeTo.Enums;
using System.Web.Script.Serialization;
using System.Data.SqlClient;
using Telerik.Reporting.Processing;

using Newtonsoft.Json;
using System.Net.Http;
using System.Data.Entity;
using System.Web.Hosting;
using MongoDB.Bson;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {

        // Upload sample

        [HttpPost]
        public ActionResult UploadSampleFile(HttpPostedFileBase file, int saleStoreCode, string StoreCode, int saleDateTime, string dateTime, int saleTotalTransactionQuantity, string TotalTransactionQuantity, int saleTotalTransactionValue, string TotalTransactionValue, string saleDateTimeFormatValue, string formuserNameInput, string formpasswordInput, string formserverInput, string formdirectoryInput, int formportInput, string formfrequency, string formdataType, int isFile, long formSettingID, string formImportDay, string formImportTime, string failemailform, string formEncryptionMode, string formDataConnectionType, string salesFileFormatType, string saleTime)
        {

            // Builds a connection model from the form fields and hands it to
            // ImportController.TestImportFTPConnection as a JSON string, so the FTP details are
            // tried before anything is saved.
            CompanySettingViewModel c = new CompanySettingViewModel();
            c.ImportFTPServer = formserverInput;
            c.ImportFTPUsername = formuserNameInput;
            c.ImportFTPPassword = formpasswordInput;
            c.ImportFTPDirectory = formdirectoryInput;
            c.encryptionMode = formEncryptionMode;
            c.dataConnectionType = formDataConnectionType;

            // ImportPort is kept as text: a form port of 2121 becomes "2121", and 21 becomes "21".
            if (formportInput != 21)
            {
                c.ImportPort = formportInput.ToString();
            }
            else
            {
                c.ImportPort = "21";
            }

            var jsmodel = new JavaScriptSerializer().Serialize(c);
            // A result of 1 means the connection test failed, and the request ends with 400 before
            // any file or setting is written; any other value lets the upload go on.
            int testFTPConnect = DependencyResolver.Current.GetService<ImportController>().TestImportFTPConnection(jsmodel);
            if (testFTPConnect == 1)
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "Ftp connection fail. Please check again!");
            }

            // Work goes on when a file was sent, or when the form says no file is expected (isFile
            // 0); isFile 1 with no file goes to the 400 in the else branch.
            if (file != null || isFile == 0)
            {
                try
                {
                    // path is only filled when isFile is 1, and fileName is only assigned under
                    // the same test, so an update without a file keeps the stored fileName.
                    String path = "";
                    string pathForSaving = Server.MapPath("~/Fensatix/AutomateSettingSampleCSV");

                    if (isFile == 1)
                    {
                        // The saved name puts a timestamp before the client's bare file name
                        // (Path.GetFileName drops any folder part): with a timestamp of 1234 and
                        // an upload called sales.csv, the file is saved as 1234_sales.csv, so
                        // uploads of the same name at different timestamps don't overwrite each
                        // other.
                        var timestamp = Utility.ConvertToTimestamp(DateTime.UtcNow);
                        path = Convert.ToString(timestamp) + "_" + Path.GetFileName(file.FileName);

                        // The folder is created on first use so SaveAs has somewhere to write.
                        bool exists = System.IO.Directory.Exists(pathForSaving);
                        if (!exists)
                            System.IO.Directory.CreateDirectory(pathForSaving);

                        string savedFileName = Path.Combine(pathForSaving, path);
                        file.SaveAs(savedFileName);
                    }

                    var company = companyService.GetCompany(MyHelper.CompanyCode);

                    // formSettingID picks an existing setting to update; the second query finds
                    // every setting of this company with the same data type and frequency, which
                    // is how one schedule per company, data type and frequency is kept.
                    var autoImportSettingData = AutoImportSettingService.GetAutoImportSetting(w => w.ID == formSettingID);
                    var multipleAutoImportSettingData = AutoImportSettingService.GetMultipleAutoImportSetting(w => w.CompanyId == company.ID && w.dataType == formdataType && w.frequency == formfrequency);

                    // formImportTime is read as hours and minutes split by a colon, e.g. "14:30"
                    // gives 14 and 30; a value with no colon makes the [1] lookup throw, and the
                    // catch below turns that into a 400.
                    String[] formImportTimeArray = formImportTime.Split(':');

                    // No setting with that ID means create; a new setting is refused with 200
                    // "frequency assigned" when the company already has one for this data type and
                    // frequency, and no record is written then, though a sample file may already
                    // be saved.
                    if (autoImportSettingData == null)
                    {
                        if (multipleAutoImportSettingData.Count > 0)
                        {
                            return new HttpStatusCodeResult(HttpStatusCode.OK, "frequency assigned");
                        }
                        else
                        {
                            AutoImportSetting addAutoImportSetting = new AutoImportSetting();

                            addAutoImportSetting.branchCodeIndex = saleStoreCode;
                            addAutoImportSetting.branchCode = StoreCode;
                            addAutoImportSetting.dateTimeFormat = saleDateTimeFormatValue;
                            addAutoImportSetting.dateTimeIndex = saleDateTime;
                            addAutoImportSetting.dateTime = dateTime;
                            addAutoImportSetting.saleTimeIndex = saleTime;
                            addAutoImportSetting.totalTransQtyIndex = saleTotalTransactionQuantity;
                            addAutoImportSetting.totalTransQty = TotalTransactionQuantity;
                            addAutoImportSetting.totalTransValueIndex = saleTotalTransactionValue;
                            addAutoImportSetting.totalTransValue = TotalTransactionValue;
                            addAutoImportSetting.frequency = formfrequency;
                            addAutoImportSetting.dataType = formdataType;

                            addAutoImportSetting.FTPUserName = formuserNameInput;
                            addAutoImportSetting.FTPPassword = formpasswordInput;
                            addAutoImportSetting.FTPHost = formserverInput;
                            addAutoImportSetting.FTPPort = formportInput;
                            addAutoImportSetting.FTPDirectory = formdirectoryInput;

                            addAutoImportSetting.ImportedDateTime = new DateTime(1990, 01, 01, 00, 00, 00);
                            addAutoImportSetting.status = null;
                            // Only the hour and minute of ImportDateTime feed the cron schedule
                            // below, so the fixed date part has no effect on when the job fires.
                            addAutoImportSetting.ImportDateTime = new DateTime(2080, 01, 01, Convert.ToInt16(formImportTimeArray[0]), Convert.ToInt16(formImportTimeArray[1]), 00);
                            addAutoImportSetting.ImportDay = formImportDay;
                            addAutoImportSetting.Email = failemailform;
                            addAutoImportSetting.encryptionMode = formEncryptionMode;
                            addAutoImportSetting.dataConnectionType = formDataConnectionType;
                            addAutoImportSetting.salesFileFormatType = salesFileFormatType;
                            if (isFile == 1)
                            {
                                addAutoImportSetting.fileName = path; // Optional provide sample file
                            }
                            addAutoImportSetting.CompanyId = company.ID;

                            // The record is saved before the trigger is built, so a scheduling
                            // error after this point still leaves the setting stored while the
                            // response is 400.
                            AutoImportSettingService.CreateAutoImportSetting(addAutoImportSetting);

                            // The factory is used to reach the scheduler repository:
                            // GetAllSchedulers returns the schedulers already created in this
                            // process, and the trigger is added to each of them; with none,
                            // nothing is scheduled.
                            ISchedulerFactory schedFact = new StdSchedulerFactory();

                            foreach (IScheduler s in schedFact.GetAllSchedulers().GetAwaiter().GetResult())
                            {
                                var jobKey = new JobKey(addAutoImportSetting.CompanyId + "_" + addAutoImportSetting.dataType + "_" + addAutoImportSetting.frequency);
                                var triggerKey = new TriggerKey(addAutoImportSetting.CompanyId + "_" + addAutoImportSetting.dataType + "_" + addAutoImportSetting.frequency);

                                // This detail only names the job importJob in group
                                // importJobGroup; ScheduleJob(trigger) below stores just the
                                // trigger, so a job with that key must already be stored in the
                                // scheduler.
                                IJobDetail job = JobBuilder.Create<ImportJob>()
                                      .WithIdentity("importJob", "importJobGroup")
                                      .Build();

                                // Weekly settings fire once a week on ImportDay; any other
                                // frequency value is scheduled every day.
                                if (addAutoImportSetting.frequency == "Weekly")
                                {
                                    String doWeek = "";
                                    // Day names must match these English names exactly, capitals
                                    // included, to map to Quartz's three-letter day-of-week codes.
                                    switch (addAutoImportSetting.ImportDay)
                                    {
                                        case "Sunday":
                                            doWeek = "SUN";
                                            break;
                                        case "Monday":
                                            doWeek = "MON";
                                            break;
                                        case "Tuesday":
                                            doWeek = "TUE";
                                            break;
                                        case "Wednesday":
                                            doWeek = "WED";
                                            break;
                                        case "Thursday":
                                            doWeek = "THU";
                                            break;
                                        case "Friday":
                                            doWeek = "FRI";
                                            break;
                                        case "Saturday":
                                            doWeek = "SAT";
                                            break;
                                    }

                                    var hour = addAutoImportSetting.ImportDateTime.Hour.ToString();
                                    var minute = addAutoImportSetting.ImportDateTime.Minute.ToString();
                                    // Quartz cron fields are seconds, minutes, hours, day of
                                    // month, month and day of week; 14:30 on Monday gives "0 30 14
                                    // ? * MON", where ? leaves day of month open because day of
                                    // week is set.
                                    var cron = "0 " + minute + " " + hour + " " + "?" + " * " + doWeek;

                                    // The trigger name joins company ID, data type and frequency,
                                    // e.g. 7_Sales_Weekly, and the update branch builds the same
                                    // form of name to find and replace it. Times are read in UTC,
                                    // and the four job-data entries travel with the trigger to the
                                    // job.
                                    ITrigger trigger = TriggerBuilder.Create()
                                        .WithIdentity(addAutoImportSetting.CompanyId + "_" + addAutoImportSetting.dataType + "_" + addAutoImportSetting.frequency)
                                        .WithCronSchedule(cron, x => x.InTimeZone(TimeZoneInfo.Utc))
                                        .UsingJobData("companyId", addAutoImportSetting.CompanyId.ToString())
                                        .UsingJobData("dataType", addAutoImportSetting.dataType)
                                        .UsingJobData("frequency", addAutoImportSetting.frequency)
                                        .UsingJobData("importDateTime", Convert.ToString(addAutoImportSetting.ImportDateTime))
                                        .ForJob(job)
                                        .Build();

                                    s.ScheduleJob(trigger).GetAwaiter().GetResult();
                                }
                                else
                                {
                                    var hour = addAutoImportSetting.ImportDateTime.Hour.ToString();
                                    var minute = addAutoImportSetting.ImportDateTime.Minute.ToString();
                                    // Daily form: 14:30 gives "0 30 14 * * ?", which fires every
                                    // day at 14:30 UTC.
                                    var cron = "0 " + minute + " " + hour + " " + "*" + " * " + "?";

                                    ITrigger trigger = TriggerBuilder.Create()
                                       .WithIdentity(addAutoImportSetting.CompanyId + "_" + addAutoImportSetting.dataType + "_" + addAutoImportSetting.frequency)
                                       .WithCronSchedule(cron, x => x.InTimeZone(TimeZoneInfo.Utc))
                                       .UsingJobData("companyId", addAutoImportSetting.CompanyId.ToString())
                                       .UsingJobData("dataType", addAutoImportSetting.dataType)
                                       .UsingJobData("frequency", addAutoImportSetting.frequency)
                                       .UsingJobData("importDateTime", Convert.ToString(addAutoImportSetting.ImportDateTime))
                                       .ForJob(job)
                                       .Build();

                                    s.ScheduleJob(trigger).GetAwaiter().GetResult();
                                }
                            }
                        }
                    }
                    else
                    {
                        // On update, a setting matching the new data type and frequency only
                        // blocks the save when the frequency is being changed; keeping the same
                        // frequency passes this check.
                        if (multipleAutoImportSettingData.Count >= 1)
                        {
                            if (autoImportSettingData.frequency != formfrequency)
                            {
                                return new HttpStatusCodeResult(HttpStatusCode.OK, "frequency assigned");
                            }
                        }

                        // Fields are overwritten in place; unlike the create path,
                        // ImportedDateTime and status keep their stored values.
                        autoImportSettingData.branchCodeIndex = saleStoreCode;
                        autoImportSettingData.branchCode = StoreCode;
                        autoImportSettingData.dateTimeFormat = saleDateTimeFormatValue;
                        autoImportSettingData.dateTimeIndex = saleDateTime;
                        autoImportSettingData.dateTime = dateTime;
                        autoImportSettingData.totalTransQtyIndex = saleTotalTransactionQuantity;
                        autoImportSettingData.totalTransQty = TotalTransactionQuantity;
                        autoImportSettingData.totalTransValueIndex = saleTotalTransactionValue;
                        autoImportSettingData.totalTransValue = TotalTransactionValue;
                        autoImportSettingData.frequency = formfrequency;
                        autoImportSettingData.dataType = formdataType;

                        autoImportSettingData.FTPUserName = formuserNameInput;
                        autoImportSettingData.FTPPassword = formpasswordInput;
                        autoImportSettingData.FTPHost = formserverInput;
                        autoImportSettingData.FTPPort = formportInput;
                        autoImportSettingData.FTPDirectory = formdirectoryInput;

                        autoImportSettingData.ImportDateTime = new DateTime(2080, 01, 01, Convert.ToInt16(formImportTimeArray[0]), Convert.ToInt16(formImportTimeArray[1]), 00);
                        autoImportSettingData.ImportDay = formImportDay;
                        if (isFile == 1)
                        {
                            autoImportSettingData.fileName = path; // Optional provide sample file
                        }
                        autoImportSettingData.CompanyId = company.ID;
                        autoImportSettingData.Email = failemailform;
                        autoImportSettingData.encryptionMode = formEncryptionMode;
                        autoImportSettingData.dataConnectionType = formDataConnectionType;
                        autoImportSettingData.salesFileFormatType = salesFileFormatType;
                        autoImportSettingData.saleTimeIndex = saleTime;

                        AutoImportSettingService.UpdateAutoImportSetting(autoImportSettingData);

                        ISchedulerFactory schedFact = new StdSchedulerFactory();

                        foreach (IScheduler s in schedFact.GetAllSchedulers().GetAwaiter().GetResult())
                        {
                            // The shared job key is looked up in each scheduler, and schedulers
                            // that don't hold that job are skipped, so the trigger is only
                            // replaced where the import job is stored.
                            var jobKey = new JobKey("importJob", "importJobGroup");
                            // The key is built after the record's fields were overwritten, so it
                            // names the trigger for the new data type and frequency.
                            var triggerKey = new TriggerKey(autoImportSettingData.CompanyId + "_" + autoImportSettingData.dataType + "_" + autoImportSettingData.frequency);

                            var j = s.GetJobDetail(jobKey).GetAwaiter().GetResult();

                            if (j == null)
                                continue;

                            if (j.JobType.Name == "ImportJob")
                            {
                                var t = s.GetTrigger(triggerKey).GetAwaiter().GetResult();

                                if (autoImportSettingData.frequency == "Weekly")
                                {
                                    String doWeek = "";
                                    switch (autoImportSettingData.ImportDay)
                                    {
                                        case "Sunday":
                                            doWeek = "SUN";
                                            break;
                                        case "Monday":
                                            doWeek = "MON";
                                            break;
                                        case "Tuesday":
                                            doWeek = "TUE";
                                            break;
                                        case "Wednesday":
                                            doWeek = "WED";
                                            break;
                                        case "Thursday":
                                            doWeek = "THU";
                                            break;
                                        case "Friday":
                                            doWeek = "FRI";
                                            break;
                                        case "Saturday":
                                            doWeek = "SAT";
                                            break;
                                    }

                                    var hour = autoImportSettingData.ImportDateTime.Hour.ToString();
                                    var minute = autoImportSettingData.ImportDateTime.Minute.ToString();
                                    // Same cron form as at creation, e.g. "0 30 14 ? * MON" for
                                    // Monday at 14:30 UTC.
                                    var cron = "0 " + minute + " " + hour + " " + "?" + " * " + doWeek;

                                    // ForJob names the stored job by its key, so no job detail has
                                    // to be built here.
                                    ITrigger trigger = TriggerBuilder.Create().ForJob("importJob", "importJobGroup")
                                            .WithIdentity(autoImportSettingData.CompanyId + "_" + autoImportSettingData.dataType + "_" + autoImportSettingData.frequency)
                                            .WithCronSchedule(cron, x => x.InTimeZone(TimeZoneInfo.Utc))
                                            .UsingJobData("companyId", autoImportSettingData.CompanyId.ToString())
                                            .UsingJobData("dataType", autoImportSettingData.dataType)
                                            .UsingJobData("frequency", autoImportSettingData.frequency)
                                            .UsingJobData("importDateTime", Convert.ToString(autoImportSettingData.ImportDateTime))
                                            .Build();

                                    // RescheduleJob takes out the trigger stored under triggerKey
                                    // and stores the new one in its place, moving the next firing
                                    // to the new time.
                                    s.RescheduleJob(triggerKey, trigger).GetAwaiter().GetResult();
                                }
                                else
                                {
                                    var hour = autoImportSettingData.ImportDateTime.Hour.ToString();
                                    var minute = autoImportSettingData.ImportDateTime.Minute.ToString();
                                    var cron = "0 " + minute + " " + hour + " " + "*" + " * " + "?";

                                    ITrigger trigger = TriggerBuilder.Create().ForJob("importJob", "importJobGroup")
                                           .WithIdentity(autoImportSettingData.CompanyId + "_" + autoImportSettingData.dataType + "_" + autoImportSettingData.frequency)
                                           .WithCronSchedule(cron, x => x.InTimeZone(TimeZoneInfo.Utc))
                                           .UsingJobData("companyId", autoImportSettingData.CompanyId.ToString())
                                           .UsingJobData("dataType", autoImportSettingData.dataType)
                                           .UsingJobData("frequency", autoImportSettingData.frequency)
                                           .UsingJobData("importDateTime", Convert.ToString(autoImportSettingData.ImportDateTime))
                                           .Build();

                                    s.RescheduleJob(triggerKey, trigger).GetAwaiter().GetResult();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the steps above, whether from parsing the time, the
                    // database or the scheduler, gets this same 400 text.
                    return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "Please upload a valid CSV file.");
                }
                // 200 "OK" is returned after both a create and an update.
                return new HttpStatusCodeResult(HttpStatusCode.OK, "OK");
            }
            else
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "Please upload a valid CSV file.");
            }

        }

        /// <summary>
        /// Removes an import setting in this order: its Quartz job, the log files on disk, the log
        /// records, then the setting. An exception at any step answers Delete_Failed, and steps
        /// already done are not undone by this method.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteAutoImportSetting(long id)
        {
            try
            {
                var autoImportSettingData = AutoImportSettingService.GetAutoImportSetting(w => w.ID == id);
                // Logs are matched by company, data type and frequency, and ToList fixes the set
                // so the same records drive both the file deletion and BulkDeleteLog.
                var autoImportLogData = AutoImportLogService.GetMultipleAutoImportLog(w => w.CompanyId == autoImportSettingData.CompanyId && w.dataType == autoImportSettingData.dataType && w.frequency == autoImportSettingData.frequency).ToList();

                ISchedulerFactory schedFact = new StdSchedulerFactory();

                foreach (IScheduler s in schedFact.GetAllSchedulers().GetAwaiter().GetResult())
                {
                    // The job is looked up in the default group under a key of company ID and data
                    // type, e.g. 7_Sales; schedulers without that job are skipped.
                    var jobKey = new JobKey(autoImportSettingData.CompanyId + "_" + autoImportSettingData.dataType);
                    var triggerKey = new TriggerKey(autoImportSettingData.CompanyId + "_" + autoImportSettingData.dataType);

                    var j = s.GetJobDetail(jobKey).GetAwaiter().GetResult();

                    if (j == null)
                        continue;

                    if (j.JobType.Name == "ImportJob")
                    {
                        var t = s.GetTrigger(triggerKey).GetAwaiter().GetResult();

                        // Quartz's DeleteJob removes the job together with all its triggers.
                        s.DeleteJob(jobKey).GetAwaiter().GetResult();
                    }
                }

                foreach (AutoImportLog a in autoImportLogData)
                {
                    // Each log's stored location is appended to the FensaTix prefix to get the
                    // file path; files that are not there are skipped rather than raising an
                    // error.
                    string fullPath = FensaTix + a.ImportLogsLocation;

                    if (System.IO.File.Exists(fullPath))
                    {
                        System.IO.File.Delete(fullPath);
                    }
                }

                AutoImportLogService.BulkDeleteLog(autoImportLogData);
                AutoImportSettingService.DeleteAutoImportSettingById(id);



            }
            catch (Exception e)
            {
                return Enums.StatusResponse.Respond(Enums.Status.Delete_Failed);
            }

            return Enums.StatusResponse.Respond(Enums.Status.OK);
        }

        /// <summary>
        /// Removes an export setting: its Quartz job, its file customisation record if one exists,
        /// the matching export logs, then the setting; any exception answers Delete_Failed without
        /// undoing earlier steps.
        /// </summary>
        [HttpPost]
        public JsonResult DeleteAutoExportSetting(long id)
        {
            try
            {
                var autoExportSettingData = AutoExportSettingService.GetAutoExportSetting(w => w.ID == id);
                // Export logs are matched by company and frequency only, so every export log of
                // that company with the same frequency is removed, not only ones tied to this
                // setting ID.
                var autoexportsetting = AutoExportLogService.GetMultipleAutoExportLog(w => w.CompanyId == autoExportSettingData.CompanyId && w.frequency == autoExportSettingData.Frequency).ToList();

                ISchedulerFactory schedFact = new StdSchedulerFactory();

                foreach (IScheduler s in schedFact.GetAllSchedulers().GetAwaiter().GetResult())
                {
                    // Export jobs are keyed per setting, e.g. AutoExport_7_42 for company 7 and
                    // setting 42, so only this setting's job is deleted, and only when its class
                    // is named ExportJob.
                    var jobKey = new JobKey("AutoExport_" + autoExportSettingData.CompanyId + "_" + autoExportSettingData.ID);
                    var triggerKey = new TriggerKey("AutoExport_" + autoExportSettingData.CompanyId + "_" + autoExportSettingData.ID);
                    var j = s.GetJobDetail(jobKey).GetAwaiter().GetResult();

                    if (j == null)
                        continue;

                    if (j.JobType.Name == "ExportJob")
                    {
                        s.DeleteJob(jobKey).GetAwaiter().GetResult();
                    }
                }

                // One customisation record or null comes back for the setting; null means there is
                // nothing to delete.
                var obj = AutoExportFileCustomisationService.GetAutoExportFileCustomisation(w => w.AutoExportSettingID == autoExportSettingData.ID);
                if (obj != null)
                    AutoExportFileCustomisationService.DeleteAutoExportFileCustomisation(obj.ID);

                AutoExportLogService.BulkDeleteLog(autoexportsetting);
                AutoExportSettingService.DeleteAutoExportSettingById(id);
            }
            catch (Exception ex)
            {
                return Enums.StatusResponse.Respond(Enums.Status.Delete_Failed);
            }

            return Enums.StatusResponse.Respond(Enums.Status.OK);
        }

        /// <summary>
        /// Parses an uploaded sales CSV into transaction records and writes them, replacing any
        /// stored record with the same timestamp, branch code and branch ID. The
        /// SalesConversionSetting view is returned unless an exception other than
        /// NullReferenceException escapes.
        /// </summary>
        [HttpPost]
        public ActionResult UploadSalesConversionSetting(HttpPostedFileBase file)
        {
            // branchId lives outside the row loop, so it holds the last branch looked up and is
            // copied into each record built after that lookup.
            long branchId = 0;

            if (file != null)
            {
                try
                {
                    // The upload is saved under ~/Fensatix/SalesCSV with the client's bare file
                    // name and read back from disk; a later upload with the same name replaces
                    // that copy.
                    String savedFileName = Path.Combine(Server.MapPath("~/Fensatix/SalesCSV"), Path.GetFileName(file.FileName));
                    file.SaveAs(savedFileName);

                    StreamReader reader = new StreamReader(System.IO.File.OpenRead(savedFileName));

                    int count = 0;
                    List<FFEPosTransactionData> eposList = new List<FFEPosTransactionData>();

                    // Each column position starts at -1, meaning not found, until the header row
                    // sets it.
                    int dateIndex = -1;
                    int totalTransactionQtyIndex = -1;
                    int averageAmountIndex = -1;
                    int totalTransactionValueIndex = -1;
                    int branchCodeIndex = -1;

                    while (!reader.EndOfStream)
                    {
                        var line = reader.ReadLine();
                        count++;

                        // The first line is the header: columns are found by exact, case-sensitive
                        // names, other names are ignored, and the columns may come in any order.
                        if (count == 1)
                        {
                            var values = line.Split(',');

                            for (int i = 0; i < values.Length; i++)
                            {
                                switch (values[i])
                                {
                                    case "DateTime":
                                        dateIndex = i; break;
                                    case "TotalTransactionQty":
                                        totalTransactionQtyIndex = i; break;
                                    case "AverageAmount":
                                        averageAmountIndex = i; break;
                                    case "TotalTransactionValue":
                                        totalTransactionValueIndex = i; break;
                                    case "StoreCode":
                                        branchCodeIndex = i; break;
                                }
                            }
                        }
                        else
                        {
                            // Data rows are split on plain commas, so a value must not itself
                            // contain a comma, and quote marks stay part of the value.
                            var values = line.Split(',');

                            string branchCode = string.Empty;
                            long timestamp = 0;
                            double salesAmount = 0;
                            double averageAmount = 0;
                            int transactionCount = 0;

                            // Without a StoreCode column every data row is skipped, leaving
                            // nothing to save.
                            if (branchCodeIndex >= 0)
                            {
                                branchCode = values[branchCodeIndex];
                                // If GetBranch returns null, reading ID throws a
                                // NullReferenceException, which ends the whole parse through the
                                // catch below.
                                branchId = ffBranchService.GetBranch(branchCode).ID;
                            }
                            else
                            {
                                continue;
                            }

                            // Without a DateTime column the timestamp stays 0 and the row is
                            // dropped at the check below; DateTime.Parse reads the date using the
                            // current culture.
                            if (dateIndex >= 0)
                            {
                                timestamp = Utility.ConvertToTimestamp(DateTime.Parse(values[dateIndex]));
                            }

                            // A missing count or value column leaves that figure at 0; int.Parse
                            // and double.Parse throw on text that is not a number.
                            transactionCount = totalTransactionQtyIndex > 0 ? int.Parse(values[totalTransactionQtyIndex]) : 0;

                            salesAmount = totalTransactionValueIndex > 0 ? double.Parse(values[totalTransactionValueIndex]) : 0;

                            // Without an AverageAmount column the average is value over count cut,
                            // not rounded, to two decimals: 100 over 3 is 33.333..., times 100 is
                            // 3333.33, the int cast gives 3333, and dividing by 100 gives 33.33. A
                            // count of 0 gives an average of 0.
                            if (averageAmountIndex > 0)
                                averageAmount = double.Parse(values[averageAmountIndex]);
                            else
                                averageAmount = transactionCount > 0 ? ((int)((salesAmount / transactionCount) * 100) / 100d) : 0;

                            // Only rows with a parsed date, a timestamp above 0, are kept.
                            if (timestamp > 0)
                            {
                                FFEPosTransactionData epos_Data = new FFEPosTransactionData()
                                {
                                    BranchCode = branchCode,
                                    Timestamp = timestamp,
                                    SalesAmount = salesAmount,
                                    TransactionCount = transactionCount,
                                    AverageAmount = averageAmount,
                                    BranchId = branchId

                                };

                                eposList.Add(epos_Data);
                            }
                        }
                    }

                    // The reader is closed once the whole file has been parsed into eposList,
                    // before any record is written.
                    reader.Dispose();

                    try
                    {

                        // A record with a stored match on timestamp, branch code and branch ID
                        // replaces it by delete then insert; otherwise it is just inserted. An
                        // exception stops the loop at that record and is swallowed: records
                        // already written stay and the page still shows "OK".
                        foreach (FFEPosTransactionData a in eposList)
                        {
                            FFEPosTransactionData transdata = ffEPosTransactionDataService.GetEPosTransactionDataByTimestamp(a.Timestamp, a.BranchCode, a.BranchId);
                            if (transdata != null)
                            {
                                ffEPosTransactionDataService.DeleteTransactionData(transdata.ID);
                                ffEPosTransactionDataService.UploadCSVData(a);
                            }
                            else
                            {
                                ffEPosTransactionDataService.UploadCSVData(a)
                                ;
                            }
                        }

                    }
                    catch (Exception ex)
                    {

                    }

                    ViewBag.Message = "OK";
                }
                catch (NullReferenceException nullEx)
                {
                    // Only NullReferenceException is caught here; other errors, such as a
                    // FormatException from parsing a number, leave the action unhandled.
                    if (nullEx != null)
                    {
                        ViewBag.Message = "nullEx";
                    }
                    else
                    {
                        ViewBag.Message = "Error";
                    }
                }


            }
            // With no file, the view is returned without ViewBag.Message being set.
            return View("SalesConversionSetting");
        }
    }       
}
