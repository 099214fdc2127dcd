/*
 * Imports sales CSV data into stored branch and product summaries, and saves scheduled FTP or SFTP
 * auto-import settings. A manual upload saves the posted file under the site root and sends it
 * down one of two paths. In the first, formatDataFromFile parses transaction rows and
 * saveIntoDatabase folds them into stored hourly and daily branch summaries. In the second,
 * formatProductSalesFile parses product rows and saveIntoProductDatabase updates or inserts daily
 * product totals. Column positions arrive as index strings and are converted when the header line
 * is read, and row problems collect in one error list that the manual path writes to a dated log.
 * UploadAutoSampleFile tests the connection first, then creates or edits a setting and adds or
 * reschedules its Quartz cron trigger.
 */
using AegisImplicitMail;
using CsvHelper;
using FluentFTP;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Quartz;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Quartz;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Security;
using System.Transactions;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using WinSCP;

namespace TormeTo.Controllers
{
    /// <summary>
    /// MVC controller whose actions answer form posts with JSON, a plain int status, or an
    /// HttpStatusCodeResult whose description carries the message the client shows.
    /// </summary>
    public class ImportController : Controller
    {
        /// <summary>
        /// Each service reference is assigned once in the constructor and only read afterwards; the
        /// hourly and daily branch summary services and the product sales service are the ones the
        /// imports write to.
        /// </summary>
        private readonly IFFCameraHourlyValueService ffCameraHourlyValueService;
        private readonly IFFCompositeService ffCompositeService;
        private readonly IFFCameraService ffCameraService;
        private readonly IFFReportSummaryDailyService ffReportSummaryDailyService;
        private readonly ICompanyService companyService;
        private readonly IFFBranchService ffBranchService;
        private readonly IFFEPosTransactionDataService ffEPosTransactionDataService;
        private readonly IFFBranchSummaryHourlyReportService ffbranchSummaryHourlyReportService;
        private readonly IFFBranchSummaryDailyReportService ffbranchSummaryDailyReportService;
        private readonly IProductService productService;
        private readonly IProductDailySalesService productSalesService;
        private readonly IAutoImportSettingService autoImportSettingService;
        private string FensaTix = System.Configuration.ConfigurationManager.AppSettings["FensaTix"];

        /// <summary>
        /// Keeps every injected dependency as given; the controller builds none of its services
        /// itself.
        /// </summary>
        public ImportController(IFFCameraHourlyValueService ffCameraHourlyValueService, IFFCompositeService ffCompositeService, IFFCameraService ffCameraService, IFFReportSummaryDailyService ffReportSummaryDailyService, ICompanyService companyService, IFFBranchService ffBranchService, IFFEPosTransactionDataService ffEPosTransactionDataService, IFFBranchSummaryHourlyReportService ffbranchSummaryHourlyReportService, IFFBranchSummaryDailyReportService ffbranchSummaryDailyReportService, IProductService productService, IProductDailySalesService productSalesService, IAutoImportSettingService autoImportSettingService)
        {
            this.ffCameraHourlyValueService = ffCameraHourlyValueService;
            this.ffCompositeService = ffCompositeService;
            this.ffCameraService = ffCameraService;
            this.ffReportSummaryDailyService = ffReportSummaryDailyService;
            this.companyService = companyService;
            this.ffBranchService = ffBranchService;
            this.ffEPosTransactionDataService = ffEPosTransactionDataService;
            this.ffbranchSummaryHourlyReportService = ffbranchSummaryHourlyReportService;
            this.ffbranchSummaryDailyReportService = ffbranchSummaryDailyReportService;
            this.productService = productService;
            this.productSalesService = productSalesService;
            this.autoImportSettingService = autoImportSettingService;
        }

        /// <summary>
        /// Handles a manual CSV upload: the file is saved, parsed with the column indexes sent in
        /// the form, and merged into stored summaries, while each row problem becomes one line in
        /// errors. The parse is steered by vImportContent, isProductSales, salesFileFormatType and
        /// the sale* column fields. The JSON reply carries value, the number of row errors, and
        /// logPath, the log's path after the marker folder name; a parse that throws yields 400
        /// instead.
        /// </summary>
        [HttpPost]
        public ActionResult ManualUploadSalesFile(HttpPostedFileBase file, string hourlyValueDateTime, string hourlyIn, string hourlyOut, string hourlyOutsideTraffic, string hourlyCameraid, string hourlyBranchCode, string dailyValueDateTime, string dailyIn, string dailyOut, string dailyOutsideTraffic, string dailyTurnInRate, string dailyDwellTime, string dailyNewCustomer, string dailyReturningCustomer, string dailyCameraId, string dailyBranchCode, string saleStoreCode, string saleDateTime, string saleTotalTransactionQuantity, string saleTotalTransactionValue, string vImportContent, int saleDateTimeFormatValue, string saleTime, string salesFileFormatType, string parseTemplate, string saleProductSerial, string saleTotalUnitsSold, string saleTotalSalesAmount, string isProductSales)
        {
            List<string> errors = new List<string>();
            // The first entry is a heading, not an error: the reply subtracts one from the count,
            // and the log is written only when at least one real message follows it.
            errors.Add("The following lines are the row of data that are not being processed:");
            string folderPath = "";
            string logPath = "";
            // With no file the method skips straight to the log step and replies with value 0.
            if (file != null)
            {
                try
                {
                    bool flag = false;
                    // Content codes "0" and "1" leave flag false, so nothing is saved or parsed
                    // and the reply reports zero errors; any other value, null included, falls to
                    // default and runs the sales import.
                    switch (vImportContent)
                    {
                        case "0":
                            break;
                        case "1":
                            break;
                        default:
                            flag = true;
                            break;
                    }

                    if (flag)
                    {
                        // Path.GetFileName drops any directory part the browser sent, so the
                        // upload is written into the SalesCSV folder under its bare name, and a
                        // later upload with the same name reuses that path.
                        var folderPathCSV = Path.Combine(Server.MapPath("~/Fensatix/SalesCSV"), Path.GetFileName(file.FileName));
                        file.SaveAs(folderPathCSV);
                        // isProductSales "0" parses transaction-level rows into branch summaries,
                        // "1" parses per-product rows; any other value saves the file and imports
                        // nothing.
                        if (isProductSales == "0")
                        {
                            // Passing a null company makes the parser use the session company, and
                            // isAutoImport false routes every row problem into errors instead of
                            // an import log.
                            List<FFEPosTransactionDataViewModel> eposList = formatDataFromFile(salesFileFormatType, folderPathCSV, saleStoreCode, saleDateTime, saleTotalTransactionQuantity, saleTotalTransactionValue, saleDateTimeFormatValue, saleTime, null, false, errors);
                            if (eposList != null && eposList.Count() > 0)
                            {
                                // Only non-empty results reach the database step, which catches
                                // and logs its own failures, so a failed save still ends in a
                                // normal JSON reply.
                                saveIntoDatabase(eposList);
                            }
                        }
                        else if (isProductSales == "1")
                        {
                            // The product parser takes no format type; it reads a single
                            // comma-separated layout and reports row problems into the same errors
                            // list.
                            List<ProductDailySalesVM> productSalesList = formatProductSalesFile(folderPathCSV, saleProductSerial, saleStoreCode, saleDateTime, saleDateTimeFormatValue, saleTotalUnitsSold, saleTotalSalesAmount, errors);
                            if (productSalesList != null && productSalesList.Count() > 0)
                            {
                                saveIntoProductDatabase(productSalesList);
                            }
                        }
                    }
                }
                catch
                {
                    // Reached when saving or parsing throws outside a per-row catch, for example
                    // when a row has fewer columns than the mapped branch index or an index field
                    // is not numeric; messages already gathered in errors are not logged in this
                    // case.
                    return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "The format of the CSV file is invalid. Please upload a valid CSV file with the correct format.");
                }
            }
            // The log lives under the application root in a per-company folder, one file per
            // calendar day, so a second upload on the same day replaces that day's log with the
            // newer list.
            folderPath = RCCPPATH + "Fensatix\\Manual Import Error Log\\" + MyHelper.CompanyName;
            logPath = "\\Manual Import Log-" + MyHelper.CompanyName + "-" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt";
            string stringPath = folderPath + logPath;
            string startString = "Fensatix";
            // Cuts everything up to and including the first occurrence of the marker folder name,
            // leaving a path like \Manual Import Error Log\<company>\Manual Import
            // Log-<company>-<yyyy-MM-dd>.txt for the reply; if the marker is absent, logPath keeps
            // only the file name part.
            int startPos = stringPath.IndexOf(startString);
            if (startPos != -1)
            {
                logPath = stringPath.Substring(startPos + startString.Length);
            }
            if (errors.Count > 1)
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                // Both branches write the same lines: CreateText covers a first write and
                // WriteAllLines replaces an existing file's contents, so messages from earlier
                // uploads that day are not kept.
                if (!System.IO.File.Exists(stringPath))
                {
                    using (StreamWriter sw = System.IO.File.CreateText(stringPath))
                    {
                        foreach (string item in errors)
                        {
                            sw.WriteLine(item);
                        }
                    }
                }
                else
                {
                    System.IO.File.WriteAllLines(stringPath, errors);
                }
            }
            // value counts real messages only, e.g. the heading plus three messages gives 3.
            return this.Json(new { value = errors.Count() - 1, logPath = logPath });
        }

        //format Input data
        public List<FFEPosTransactionDataViewModel> formatDataFromFile(string isSalesFileFormatType, string path, string storeCodeIndex, string dateTimeIndex, string transactionQuantityIndex, string transactionValueIndex, int saleDateTimeFormatValue, string saleTime, Company company, bool isAutoImport = false, List<string> errors = null, AutoImportLog autoImportLog = null)
        {
            // Turns one sales CSV into per-row view models. The first line is read as a header and
            // only converts the index strings to ints. Later lines are split on commas and go
            // through branch lookup, date, quantity and amount steps, and the first failing step
            // records one message for that line and skips it. With a format type other than
            // ffcFormat or oracleFormat no line is read and an empty list is returned.
            StreamReader sr = new StreamReader(System.IO.File.OpenRead(path));
            int count = 0;

            List<FFEPosTransactionDataViewModel> eposList = new List<FFEPosTransactionDataViewModel>();
            // Indexes stay -1 until the header line sets them; averageTransactionAmountInndex1 is
            // not assigned anywhere here, so the average is derived from amount and count.
            int saleTimeIndex = -1, dateTimeIndex1 = -1, transactionQuantityIndex1 = -1, transactionValueIndex1 = -1, averageTransactionAmountInndex1 = -1;
            int loopIndex = -1;
            // A null company falls back to the session's company; a passed company is used as
            // given, and its ID filters the branch list below.
            if (company == null)
            {
                company = companyService.GetCompany(MyHelper.CompanyCode);
            }
            // Loaded once per file and searched in memory for every row, so a branch code must
            // match exactly after trimming and belong to this company.
            List<FFBranch> ffBranchList = ffBranchService.GetBranches(w => w.CompanyId == company.ID).ToList();

            if (isSalesFileFormatType == "ffcFormat")
            {
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    count++;
                    string branchCode = string.Empty;
                    // Convert.ToInt16 turns each index string into a zero-based column number; a
                    // null string yields 0, a non-numeric one throws out of the method, and -1
                    // marks a column as not mapped.
                    if (count == 1)//header
                    {
                        loopIndex = Convert.ToInt16(storeCodeIndex);
                        dateTimeIndex1 = Convert.ToInt16(dateTimeIndex);
                        transactionQuantityIndex1 = Convert.ToInt16(transactionQuantityIndex);
                        transactionValueIndex1 = Convert.ToInt16(transactionValueIndex);
                        continue;
                    }
                    // A plain comma split with no quote handling, so a quoted value that itself
                    // contains a comma shifts every later column by one.
                    string[] readValue = line.Split(',');
                    if (readValue.Count() > 1)
                    {

                    }
                    else
                    {
                        // A line with no comma is reported; in manual mode it still goes on to the
                        // steps below, while in auto-import mode the log is marked Failed and the
                        // loop stops at that line, keeping rows already collected.
                        if (!isAutoImport)
                        {
                            errors.Add("Invalid CSV Format. (Line " + count.ToString() + ")");
                        }
                        else
                        {
                            autoImportLog.ImportLogs = autoImportLog.ImportLogs + ", Invalid CSV Format.\r\n ";
                            autoImportLog.status = "Failed";
                            break;
                        }
                    }
                    long timestamp = 0;
                    double transactionAmount = 0, averageTransactionAmount = 0;
                    int transactionCount = 0;
                    long branchId = 0;

                    // Without a mapped store code column, every data row is skipped with no
                    // message.
                    if (loopIndex >= 0)
                    {
                        // Superadmin codes are trimmed of whitespace only, while other roles also
                        // strip '*', ',' and quote marks; a cell holding B01 inside quote marks
                        // therefore matches branch B01 only for other roles.
                        if (MyHelper.Role == "superadmin")
                        {
                            branchCode = readValue[loopIndex];
                            branchCode = branchCode.Trim();
                            try
                            {
                                // List.Find returns null when no branch matches, so reading ID
                                // throws and the catch turns that into a missing-branch message
                                // for this line.
                                branchId = ffBranchList.Find(f => f.BranchCode == branchCode && f.CompanyId == company.ID).ID;
                            }
                            catch
                            {
                                if (!isAutoImport)
                                {
                                    errors.Add("Missing branch code in CSV file. (Line " + count.ToString() + ")");
                                }
                                else
                                {
                                    autoImportLog.ImportLogs = autoImportLog.ImportLogs + "Branch ID not found, Error Branchcode is : " + branchCode + " (Line " + count.ToString() + ") " + "\r\n";
                                    autoImportLog.status = "Failed";
                                }
                                // continue moves to the next line, so one bad branch code does not
                                // end the file in either mode.
                                continue;
                            }
                        }
                        else
                        {
                            branchCode = readValue[loopIndex];
                            branchCode = branchCode.Trim(new char[] { ' ', '*', ',', '\"' });
                            try
                            {
                                branchId = ffBranchList.Find(f => f.BranchCode == branchCode && f.CompanyId == company.ID).ID;
                            }
                            catch (Exception ex)
                            {
                                if (!isAutoImport)
                                {
                                    errors.Add("Missing branch code in CSV file. (Line " + count.ToString() + ")");
                                }
                                else
                                {
                                    autoImportLog.ImportLogs = autoImportLog.ImportLogs + "Branch ID not found, Error Branchcode is : " + branchCode + " (Line " + count.ToString() + ") " + "\r\n";
                                    autoImportLog.status = "Failed";
                                }
                                continue;
                            }
                        }
                    }
                    else
                    {
                        continue;
                    }

                    try
                    {
                        if (dateTimeIndex1 >= 0)
                        {
                            var datetemplate = "";
                            // Values 1 to 15 choose a date pattern; any other value leaves the
                            // pattern empty, so at most a time part can be matched.
                            switch (saleDateTimeFormatValue)
                            {
                                case 1:
                                    datetemplate = "M/d/yyyy";
                                    break;
                                case 2:
                                    datetemplate = "M/d/yy";
                                    break;
                                case 3:
                                    datetemplate = "MM/dd/yy";
                                    break;
                                case 4:
                                    datetemplate = "MM/dd/yyyy";
                                    break;
                                case 5:
                                    datetemplate = "dd-MMM-yy";
                                    break;
                                case 6:
                                    datetemplate = "MMMM d, yyyy";
                                    break;
                                case 7:
                                    datetemplate = "d-MMM-yyyy";
                                    break;
                                case 8:
                                    datetemplate = "dd/MM/yyyy";
                                    break;
                                case 9:
                                    datetemplate = "dd/MM/yy";
                                    break;
                                case 10:
                                    datetemplate = "d/M/yy";
                                    break;
                                case 11:
                                    datetemplate = "yyyy-MM-dd";
                                    break;
                                case 12:
                                    datetemplate = "dd MMMM yyyy";
                                    break;
                                case 13:
                                    datetemplate = "d MMMM yyyy";
                                    break;
                                case 14:
                                    datetemplate = "d.M.yyyy";
                                    break;
                                case 15:
                                    datetemplate = "d/M/yyyy";
                                    break;
                                default:
                                    break;
                            }
                            // Quote marks, asterisks, commas and spaces are trimmed off the date
                            // cell before the pattern is matched.
                            var saleDateTime = readValue[dateTimeIndex1].Trim(new char[] { ' ', '*', ',', '\"' });

                            // The colon count picks the time suffix: one colon (HH:mm) gives two
                            // parts, two colons (HH:mm:ss) give three, and a date-only cell keeps
                            // the bare date pattern.
                            String[] spearator = saleDateTime.Split(':');

                            if (spearator.Count() >= 3)
                            {
                                datetemplate = datetemplate + " HH:mm:ss";
                            }
                            else if (spearator.Count() == 2)
                            {
                                datetemplate = datetemplate + " HH:mm";
                            }
                            // ParseExact with the invariant culture reads MMM and MMMM as English
                            // month names; the result is turned into text and read back with the
                            // server's current culture before Utility.ConvertToTimestamp receives
                            // it.
                            var dateTime = DateTime.ParseExact(saleDateTime, datetemplate, CultureInfo.InvariantCulture);
                            string valueDateTime = dateTime.ToString();
                            timestamp = Utility.ConvertToTimestamp(DateTime.Parse(valueDateTime));
                        }
                    }
                    catch (Exception ex)
                    {
                        // A bad date is recorded and the loop moves on; unlike the bad-format
                        // case, the auto-import loop does not stop here.
                        if (!isAutoImport)
                        {
                            errors.Add("Invalid Date / Time format in the CSV file. (Line " + count.ToString() + ")");
                        }
                        else
                        {
                            autoImportLog.ImportLogs = autoImportLog.ImportLogs + "\n" + " Invalid Date / Time format in the CSV file. (Line " + count.ToString() + ") " + "\r\n";
                            autoImportLog.status = "Failed";
                        }
                        // Each failed step uses continue, so a line is reported once, for its
                        // first bad field.
                        continue;
                    }

                    try
                    {
                        var strTransactionQuantityIndex1 = readValue[transactionQuantityIndex1].Trim(new char[] { ' ', '*', ',', '\"' });
                        // The cell must be a plain integer: 12 parses, while 12.0 or an empty cell
                        // fails and records a quantity message.
                        transactionCount = transactionQuantityIndex1 > -1 ? int.Parse(strTransactionQuantityIndex1) : 0;
                    }
                    catch
                    {
                        if (!isAutoImport)
                        {
                            errors.Add("Invalid data for Total Transaction Quantity in the CSV file. (Line " + count.ToString() + ")");
                        }
                        else
                        {
                            autoImportLog.ImportLogs = autoImportLog.ImportLogs + "\n" + " Invalid data for Total Transaction Quantity in the CSV file. (Line " + count.ToString() + ") " + "\r\n";
                            autoImportLog.status = "Failed";
                        }
                        continue;
                    }

                    try
                    {
                        var strTransactionValueIndex1 = readValue[transactionValueIndex1].Trim(new char[] { ' ', '*', ',', '\"' });
                        // Parsed with the invariant culture, so the decimal separator is a point:
                        // 1234.50 reads as 1234.5.
                        transactionAmount = transactionValueIndex1 > -1 ? double.Parse(strTransactionValueIndex1, CultureInfo.InvariantCulture) : 0;
                    }
                    catch
                    {
                        if (!isAutoImport)
                        {
                            errors.Add("Invalid data for Total Transaction Value in the CSV file. (Line " + count.ToString() + ")");
                        }
                        else
                        {
                            autoImportLog.ImportLogs = autoImportLog.ImportLogs + "\n" + " Invalid data for Total Transaction Value in the CSV file. (Line " + count.ToString() + ") " + "\r\n";
                            autoImportLog.status = "Failed";
                        }
                        continue;
                    }

                    // The average is truncated, not rounded, to two decimals: amount 100 over 3
                    // transactions gives 33.333..., times 100 is 3333.33, cast to int 3333,
                    // divided back to 33.33; zero transactions give 0.
                    if (averageTransactionAmountInndex1 > 0)
                        averageTransactionAmount = double.Parse(readValue[averageTransactionAmountInndex1], CultureInfo.InvariantCulture);
                    else
                        averageTransactionAmount = (transactionCount > 0) ? (int)((transactionAmount / transactionCount) * 100) / 100d : 0;

                    //Save data
                    if (timestamp > 0)
                    {
                        // Rows whose timestamp stayed 0, such as when no date column is mapped,
                        // are dropped here with no message; ffc rows keep their minute, and hourly
                        // bucketing happens later in saveIntoDatabase.
                        FFEPosTransactionDataViewModel vm = new FFEPosTransactionDataViewModel()
                        {
                            BranchCode = branchCode,
                            Timestamp = timestamp,
                            ValueDateTime = Utility.ConvertToDateTime(timestamp),
                            ValueDateTimeString = Utility.ConvertToDateTime(timestamp).ToString("yyyy-MM-dd HH:mm"),
                            SalesAmount = transactionAmount,
                            TransactionCount = transactionCount,
                            AverageAmount = averageTransactionAmount,
                            PatchStatus = "I",
                            BranchId = branchId
                        };

                        eposList.Add(vm);
                    }
                }
                // Reached after the last line or after the auto-import break above.
                sr.Dispose();
            }
            else if (isSalesFileFormatType == "oracleFormat")
            {
                // This layout has no quantity column: the header reads a separate time column
                // index instead, each line counts as exactly one transaction, and row problems go
                // into errors whatever isAutoImport says.
                while (!sr.EndOfStream)
                {
                    string line = sr.ReadLine();
                    count++;
                    string branchCode = string.Empty;
                    if (count == 1)//header
                    {
                        loopIndex = Convert.ToInt16(storeCodeIndex);
                        dateTimeIndex1 = Convert.ToInt16(dateTimeIndex);
                        saleTimeIndex = Convert.ToInt16(saleTime);
                        transactionValueIndex1 = Convert.ToInt16(transactionValueIndex);
                        continue;
                    }
                    string[] readValue = line.Split(',');
                    long timestamp = 0;
                    double transactionAmount = 0, averageTransactionAmount = 0;
                    int transactionCount = 1;
                    long branchId = 0;
                    string datetime = string.Empty;
                    if (loopIndex >= 0)
                    {
                        if (MyHelper.Role == "superadmin")
                        {
                            // Codes are used untrimmed here, so spaces or quote marks around a
                            // store code make the lookup fail.
                            branchCode = readValue[loopIndex];
                            try
                            {
                                branchId = ffBranchList.Find(f => f.BranchCode == branchCode && f.CompanyId == company.ID).ID;
                            }
                            catch
                            {
                                errors.Add("Missing branch code in CSV file. (Line " + count.ToString() + ")");
                                continue;
                            }
                        }
                        else
                        {
                            branchCode = readValue[loopIndex];
                            try
                            {
                                branchId = ffBranchList.Find(f => f.BranchCode == branchCode && f.CompanyId == company.ID).ID;
                            }
                            catch
                            {
                                errors.Add("Missing branch code in CSV file. (Line " + count.ToString() + ")");
                                continue;
                            }
                        }
                    }
                    else
                    {
                        continue;
                    }
                    try
                    {
                        if (dateTimeIndex1 >= 0)
                        {
                            var datetemplate = "";
                            switch (saleDateTimeFormatValue)
                            {
                                case 1:
                                    datetemplate = "M/d/yyyy";
                                    break;
                                case 2:
                                    datetemplate = "M/d/yy";
                                    break;
                                case 3:
                                    datetemplate = "MM/dd/yy";
                                    break;
                                case 4:
                                    datetemplate = "MM/dd/yyyy";
                                    break;
                                case 5:
                                    datetemplate = "dd-MMM-yy";
                                    break;
                                case 6:
                                    datetemplate = "MMMM d, yyyy";
                                    break;
                                case 7:
                                    datetemplate = "d-MMM-yyyy";
                                    break;
                                case 8:
                                    datetemplate = "dd/MM/yyyy";
                                    break;
                                case 9:
                                    datetemplate = "dd/MM/yy";
                                    break;
                                case 10:
                                    datetemplate = "d/M/yy";
                                    break;
                                case 11:
                                    datetemplate = "yyyy-MM-dd";
                                    break;
                                case 12:
                                    datetemplate = "dd MMMM yyyy";
                                    break;
                                case 13:
                                    datetemplate = "d MMMM yyyy";
                                    break;
                                case 14:
                                    datetemplate = "d.M.yyyy";
                                    break;
                                case 15:
                                    datetemplate = "d/M/yyyy";
                                    break;
                                default:
                                    break;
                            }
                            // The time cell is either colon-separated or six packed digits: 143005
                            // splits into 14, 30 and 05 and becomes 14:30:05, which is joined to
                            // the date cell to match the date pattern plus HH:mm:ss.
                            if (saleTimeIndex >= 0)
                            {
                                datetemplate = datetemplate + " HH:mm:ss";
                                string hr = "", min = "", sec = "";
                                string saletime = "";
                                if (readValue[saleTimeIndex].Contains(":"))
                                {
                                    string[] splitted = readValue[saleTimeIndex].Split(':');
                                    hr = splitted[0];
                                    min = splitted[1];
                                    sec = splitted[2];
                                }
                                else
                                {
                                    hr = readValue[saleTimeIndex].Substring(0, 2);
                                    min = readValue[saleTimeIndex].Substring(2, 2);
                                    sec = readValue[saleTimeIndex].Substring(4, 2);
                                }
                                saletime = hr + ":" + min + ":" + sec;
                                string saledate = readValue[dateTimeIndex1];
                                datetime = saledate + " " + saletime;
                            }

                            // With no time column mapped, datetime stays empty and ParseExact
                            // throws, so every line is reported with a date message.
                            var dateTime = DateTime.ParseExact(datetime, datetemplate, CultureInfo.InvariantCulture);
                            string valueDateTime = dateTime.ToString();
                            timestamp = Utility.ConvertToTimestamp(DateTime.Parse(valueDateTime));
                        }
                    }
                    catch
                    {
                        errors.Add("Invalid Date / Time format in the CSV file. (Line " + count.ToString() + ")");
                        continue;
                    }

                    try
                    {
                        // Amounts use the invariant culture as in the ffc branch; the cell is not
                        // trimmed, so quote marks around a number fail the parse.
                        transactionAmount = transactionValueIndex1 > 0 ? double.Parse(readValue[transactionValueIndex1], CultureInfo.InvariantCulture) : 0;
                    }
                    catch
                    {
                        errors.Add("Invalid data for Total Transaction Value in the CSV file. (Line " + count.ToString() + ")");
                        continue;
                    }

                    // With a count of 1 the average is the amount truncated to two decimals, e.g.
                    // 19.999 becomes 19.99.
                    if (averageTransactionAmountInndex1 > 0)
                        averageTransactionAmount = double.Parse(readValue[averageTransactionAmountInndex1], CultureInfo.InvariantCulture);
                    else
                        averageTransactionAmount = (transactionCount > 0) ? (int)((transactionAmount / transactionCount) * 100) / 100d : 0;

                    //Save data
                    if (timestamp > 0)
                    {
                        // ValueDateTime is cut to the hour, so 14:30:05 becomes 14:00, while
                        // ValueDateTimeString prints the date followed by a literal 00:00.
                        FFEPosTransactionDataViewModel vm = new FFEPosTransactionDataViewModel()
                        {
                            BranchCode = branchCode,
                            Timestamp = timestamp,
                            ValueDateTime = new DateTime(Utility.ConvertToDateTime(timestamp).Year, Utility.ConvertToDateTime(timestamp).Month, Utility.ConvertToDateTime(timestamp).Day, Utility.ConvertToDateTime(timestamp).Hour, 0, 0),
                            ValueDateTimeString = Utility.ConvertToDateTime(timestamp).ToString("yyyy-MM-dd 00:00"),
                            SalesAmount = transactionAmount,
                            TransactionCount = transactionCount,
                            AverageAmount = averageTransactionAmount,
                            PatchStatus = "I",
                            BranchId = branchId
                        };

                        eposList.Add(vm);
                    }
                }
                sr.Dispose();
            }

            return eposList;
        }

        /// <summary>
        /// Merges parsed transactions into stored summaries: rows are summed per branch and hour
        /// and per branch and day, and matching stored rows take the new sales figures. Stored rows
        /// with no file data keep their values, and file groups with no fetched row have nothing to
        /// merge into.
        /// </summary>
        public void saveIntoDatabase(List<FFEPosTransactionDataViewModel> eposList)
        {
            if (eposList.Count() >= 1)
            {
                try
                {
                    // The range starts at midnight of the earliest day and ends at the latest
                    // record cut to the minute; rows from day 1 at 10:15 to day 2 at 18:40 query
                    // day 1 00:00 through day 2 18:40.
                    DateTime fromDate = eposList.Min(m => new DateTime(m.ValueDateTime.Year, m.ValueDateTime.Month, m.ValueDateTime.Day, 0, 0, 0));
                    DateTime toDate = eposList.Max(m => new DateTime(m.ValueDateTime.Year, m.ValueDateTime.Month, m.ValueDateTime.Day, m.ValueDateTime.Hour, m.ValueDateTime.Minute, 0));

                    long fromDateTimestamp = Utility.ConvertToTimestamp(fromDate);
                    long toDateTimestamp = Utility.ConvertToTimestamp(toDate);

                    // Only branches present in the file are fetched, so other branches' summaries
                    // in the same range are not touched.
                    List<long> branchListFromFile = eposList.Select(s => s.BranchId).Distinct().ToList();

                    // Get EPOS Summary Hourly Data
                    List<FFBranchSummaryHourlyReport> listFromFileHourly = eposList.GroupBy(g => new
                    {
                        BranchID = g.BranchId,
                        DateTime = new DateTime(g.ValueDateTime.Year, g.ValueDateTime.Month, g.ValueDateTime.Day, g.ValueDateTime.Hour, 0, 0)
                    }).Select(s => new FFBranchSummaryHourlyReport
                    {
                        ValueDateTime = s.Key.DateTime,
                        BranchId = s.Key.BranchID,
                        SalesAmount = s.Sum(v => v.SalesAmount),
                        TransactionCount = s.Sum(v => v.TransactionCount)
                    }).ToList();

                    // File rows were grouped above per branch and clock hour: rows at 10:05 and
                    // 10:40 with amounts 50 and 30 and counts 2 and 1 form one 10:00 group of 80
                    // and 3, matched to stored rows by branch and exact ValueDateTime.
                    List<FFBranchSummaryHourlyReport> listFromDbHourly = ffbranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch1(branchListFromFile, fromDate, toDate);
                    listFromDbHourly.ForEach(x =>
                    {
                        var dataFromFile = listFromFileHourly.Find(f => f.BranchId == x.BranchId && f.ValueDateTime == x.ValueDateTime);
                        if (dataFromFile != null)
                        {
                            // Conversion is transactions per visitor entering, as a percentage: 3
                            // transactions with ValueIn 60 gives 5; a ValueIn of 0 gives 0 rather
                            // than dividing by zero.
                            double salesConversion = x.ValueIn == 0 ? 0 : (double) dataFromFile.TransactionCount / x.ValueIn * 100;
                            // A group whose count or amount is 0 leaves the stored hour as it was,
                            // so a file cannot zero out an hour's sales.
                            if (dataFromFile.TransactionCount != 0 && dataFromFile.SalesAmount != 0)
                            {
                                x.SalesAmount = Math.Round(dataFromFile.SalesAmount,2);
                                x.TransactionCount = dataFromFile.TransactionCount;
                                // The average comes from the group totals, not from row averages,
                                // and is rounded: 80 over 3 gives 26.67.
                                x.AverageAmount = Math.Round(dataFromFile.SalesAmount / dataFromFile.TransactionCount,2);
                                x.SalesConversion = Math.Round(salesConversion,2);
                            }
                        }
                    });

                    // Every fetched row is sent, changed or not, so hours the file does not
                    // mention are written back with their existing values.
                    ffbranchSummaryHourlyReportService.BulkUpdateBranchSummaryHourlyReport(listFromDbHourly);

                    // Get EPOS Summary DAILY Data
                    List<FFBranchSummaryDailyReport> listFromFileDaily = eposList.GroupBy(g => new
                    {
                        BranchID = g.BranchId,
                        DateTime = g.ValueDateTime.Date
                    }).Select(s => new FFBranchSummaryDailyReport
                    {
                        Date = Utility.ConvertToTimestamp(new DateTime(s.FirstOrDefault().ValueDateTime.Year, s.FirstOrDefault().ValueDateTime.Month, s.FirstOrDefault().ValueDateTime.Day, 0, 0, 0)),
                        BranchId = s.FirstOrDefault().BranchId,
                        SalesAmount = s.Sum(v => v.SalesAmount),
                        TransactionCount = s.Sum(v => v.TransactionCount)
                    }).ToList();
                    // Daily keys are midnight timestamps from Utility.ConvertToTimestamp, so a
                    // file group matches a stored day only when both hold the same midnight value;
                    // the range uses the timestamps computed before the hourly pass.
                    List<FFBranchSummaryDailyReport> listFromDbDaily = ffbranchSummaryDailyReportService.GetBranchSummaryDailyReportList1(branchListFromFile, fromDateTimestamp, toDateTimestamp);
                    listFromDbDaily.ForEach(x =>
                    {
                        var dataFromFile = listFromFileDaily.Find(f => f.BranchId == x.BranchId && f.Date == x.Date);
                        if (dataFromFile != null)
                        {
                            // Same rule as the hourly pass, applied to the day's totals against
                            // the day's ValueIn.
                            double salesConversion = x.ValueIn == 0 ? 0 : (double) dataFromFile.TransactionCount / x.ValueIn * 100;
                            if (dataFromFile.TransactionCount != 0 && dataFromFile.SalesAmount != 0)
                            {
                                x.SalesAmount = Math.Round(dataFromFile.SalesAmount,2);
                                x.TransactionCount = dataFromFile.TransactionCount;
                                x.AverageAmount = Math.Round(dataFromFile.SalesAmount / dataFromFile.TransactionCount,2);
                                x.SalesConversion = Math.Round(salesConversion,2);
                            }
                        }
                    });
                    // Only the daily rows fetched for the file's branches and range are written
                    // back.
                    ffbranchSummaryDailyReportService.UpdateBranchDailyDataBulk(listFromDbDaily);
                }
                catch (Exception x)
                {
                    // Failures are logged with the list that caused them and not rethrown, so the
                    // caller carries on as if the merge finished.
                    x.WriteExceptionLog(eposList);
                }
            }
        }

        /// <summary>
        /// Writes parsed product rows as daily totals per product, branch and date: groups that
        /// already have a stored row replace its quantity and sales, and the rest are inserted.
        /// </summary>
        public void saveIntoProductDatabase(List<ProductDailySalesVM> productSalesList)
        {
            if (productSalesList.Count() > 0)
            {
                try
                {
                    // Both ends are cut to midnight, so the query spans whole days from the
                    // earliest to the latest parsed date.
                    DateTime fromDate = productSalesList.Min(m => new DateTime(m.DateTime.Year, m.DateTime.Month, m.DateTime.Day, 0, 0, 0));
                    DateTime toDate = productSalesList.Max(m => new DateTime(m.DateTime.Year, m.DateTime.Month, m.DateTime.Day, 0, 0, 0));

                    // File rows are then grouped by product, branch and the full parsed DateTime,
                    // summing Quantity and Sales, with each group's Date cut to midnight so it can
                    // match stored rows.
                    List<long> branchListFromFile = productSalesList.Select(s => s.BranchId).Distinct().ToList();

                    //Get Product Daily Sales Data
                    List<ProductDailySales> productfileSalesList = productSalesList.GroupBy(g => new
                    {
                        ProductId = g.ProductId,
                        BranchID = g.BranchId,
                        DateTime = g.DateTime
                    }).Select(s => new ProductDailySales
                    {
                        ProductId = s.FirstOrDefault().ProductId,
                        BranchId = s.FirstOrDefault().BranchId,
                        Date = new DateTime(s.FirstOrDefault().DateTime.Year, s.FirstOrDefault().DateTime.Month, s.FirstOrDefault().DateTime.Day, 0, 0, 0),
                        TotalQuantity = s.Sum(ss => ss.Quantity),
                        TotalSales = s.Sum(ss => ss.Sales)
                    }).ToList();

                    // Stored daily rows for the file's branches within that span; these decide
                    // which groups are updates and which are inserts.
                    List<ProductDailySales> productDbSalesList = productSalesService.GetProductDailySalesWithBranches(branchListFromFile, fromDate, toDate);

                    List<ProductDailySales> saveToDb = new List<ProductDailySales>();

                    //Get leftover data
                    List<ProductDailySales> currentfileSalesList = productfileSalesList.Where(w => productDbSalesList.Any(d => d.BranchId == w.BranchId && d.ProductId == w.ProductId && d.Date == w.Date)).ToList();
                    // Except removes the very instances picked in the line above, leaving file
                    // groups with no stored row for the same branch, product and date; these are
                    // the ones to insert.
                    saveToDb = productfileSalesList.Except(currentfileSalesList).ToList();

                    // With no stored rows at all every file group is inserted; otherwise matched
                    // stored rows are updated first and the remainder inserted.
                    if (productDbSalesList.Count > 0)
                    {
                        // Joining on product, branch and date keeps the stored ID but takes the
                        // file's totals, so a re-import replaces the day's figures rather than
                        // adding to them: 5 stored units plus a file with 3 ends at 3.
                        var joinProductDailySales = productDbSalesList
                            .Join(productfileSalesList, dbList => new { dbList.ProductId, dbList.BranchId, dbList.Date }, fileList => new { fileList.ProductId, fileList.BranchId, fileList.Date }, (dbList, fileList) => new ProductDailySales
                            {
                                ID = dbList.ID,
                                ProductId = fileList.ProductId,
                                BranchId = fileList.BranchId,
                                Date = fileList.Date,
                                TotalQuantity = fileList.TotalQuantity,
                                TotalSales = fileList.TotalSales
                            });

                        // Stored rows in the range that the file does not mention fall out of the
                        // join, so only matched rows are sent to the update.
                        productDbSalesList = joinProductDailySales.ToList();
                        productSalesService.BulkUpdateProductDailySales(productDbSalesList);
                        // Insertion runs after the update and carries only the groups that had no
                        // stored match.
                        productSalesService.BulkInsertProductDailySales(saveToDb);
                    }
                    else
                    {
                        productSalesService.BulkInsertProductDailySales(productfileSalesList);
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        //format Input data
        public List<ProductDailySalesVM> formatProductSalesFile(string path, string productSerialIndex, string storeCodeIndex, string dateTimeIndex, int saleDateTimeFormatValue, string totalUnitSoldIndex, string totalSalesAmountIndex, List<string> errors = null)
        {
            // Parses a per-product sales CSV for the session's company. After the header, each
            // line must resolve a product serial, a branch code, a date and time, a unit count and
            // an amount, in that order, and the first failing step records one message and skips
            // the line. Messages go straight into errors, so the caller has to pass a list.
            StreamReader sr = new StreamReader(System.IO.File.OpenRead(path));
            int count = 0;

            List<ProductDailySalesVM> productList = new List<ProductDailySalesVM>();
            int storeCodeIndex1 = -1, dateTimeIndex1 = -1, totalUnitSoldIndex1 = -1, totalSalesAmountIndex1 = -1, productSerialIndex1 = -1;
            // The company comes from the session here, unlike formatDataFromFile, which can be
            // handed one.
            Company company = companyService.GetCompany(MyHelper.CompanyCode);
            List<FFBranch> ffBranchList = ffBranchService.GetBranches(w => w.CompanyId == company.ID).ToList();
            //Get Product and Branch
            var records = productService.GetAllProductSales(w => w.CompanyId == company.ID);
            // Product rows for the company, searched in memory by exact trimmed serial for every
            // line.
            List<ProductDailySalesVM> productBranchList = records.ToList();
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                count++;
                string productSerial = string.Empty;
                string branchCode = string.Empty;
                if (count == 1)//header
                {
                    productSerialIndex1 = Convert.ToInt16(productSerialIndex);
                    storeCodeIndex1 = Convert.ToInt16(storeCodeIndex);
                    dateTimeIndex1 = Convert.ToInt16(dateTimeIndex);
                    totalUnitSoldIndex1 = Convert.ToInt16(totalUnitSoldIndex);
                    totalSalesAmountIndex1 = Convert.ToInt16(totalSalesAmountIndex);
                    continue;
                }
                string[] readValue = line.Split(',');
                // A line without commas is reported and still goes through the steps below.
                if (readValue.Count() > 1)
                {

                }
                else
                {
                    errors.Add("Invalid CSV Format. (Line " + count.ToString() + ")");
                }

                double transactionAmount = 0;
                int transactionCount = 0;
                long branchId = 0;
                Guid productId = new Guid();
                DateTime dateTime = new DateTime();

                //get product serial
                if (productSerialIndex1 >= 0)
                {
                    productSerial = readValue[productSerialIndex1].Trim();
                    try
                    {
                        // Find returns null for an unknown serial, so reading ProductId throws and
                        // the catch records the serial and line number.
                        productId = productBranchList.Find(f => f.ProductSerial == productSerial && f.CompanyId == company.ID).ProductId;
                    }
                    catch
                    {
                        errors.Add("Product ID not found, Error Product Serial is : " + productSerial + " (Line " + count.ToString() + ") " + "\r\n");
                        continue;
                    }
                }
                else
                {
                    errors.Add("Missing Product Serial.");
                    continue;
                }

                // Both roles trim whitespace only here, so quote marks around a code make the
                // lookup fail.
                if (storeCodeIndex1 >= 0)
                {
                    if (MyHelper.Role == "superadmin")
                    {
                        branchCode = readValue[storeCodeIndex1];
                        branchCode = branchCode.Trim();
                        try
                        {
                            branchId = ffBranchList.Find(f => f.BranchCode == branchCode && f.CompanyId == company.ID).ID;
                        }
                        catch
                        {
                            errors.Add("Missing branch code in CSV file. (Line " + count.ToString() + ")");
                            continue;
                        }
                    }
                    else
                    {
                        branchCode = readValue[storeCodeIndex1];
                        branchCode = branchCode.Trim();
                        try
                        {
                            branchId = ffBranchList.Find(f => f.BranchCode == branchCode && f.CompanyId == company.ID).ID;
                        }
                        catch (Exception ex)
                        {
                            errors.Add("Missing branch code in CSV file. (Line " + count.ToString() + ")");
                            continue;
                        }
                    }
                }
                else
                {
                    continue;
                }

                try
                {
                    if (dateTimeIndex1 >= 0)
                    {
                        var datetemplate = "";
                        switch (saleDateTimeFormatValue)
                        {
                            case 1:
                                datetemplate = "M/d/yyyy";
                                break;
                            case 2:
                                datetemplate = "M/d/yy";
                                break;
                            case 3:
                                datetemplate = "MM/dd/yy";
                                break;
                            case 4:
                                datetemplate = "MM/dd/yyyy";
                                break;
                            case 5:
                                datetemplate = "dd-MMM-yy";
                                break;
                            case 6:
                                datetemplate = "MMMM d, yyyy";
                                break;
                            case 7:
                                datetemplate = "d-MMM-yyyy";
                                break;
                            case 8:
                                datetemplate = "dd/MM/yyyy";
                                break;
                            case 9:
                                datetemplate = "dd/MM/yy";
                                break;
                            case 10:
                                datetemplate = "d/M/yy";
                                break;
                            case 11:
                                datetemplate = "yyyy-MM-dd";
                                break;
                            case 12:
                                datetemplate = "dd MMMM yyyy";
                                break;
                            case 13:
                                datetemplate = "d MMMM yyyy";
                                break;
                            case 14:
                                datetemplate = "d.M.yyyy";
                                break;
                            case 15:
                                datetemplate = "d/M/yyyy";
                                break;
                            default:
                                break;
                        }

                        // Unlike the transaction parser, a cell with fewer than three
                        // colon-separated parts gets HH:mm appended, so the date cell must carry a
                        // time: one colon matches HH:mm, two match HH:mm:ss. The split uses the
                        // untrimmed cell, while the parse uses the trimmed one.
                        String saleDateTime = readValue[dateTimeIndex1];

                        String[] spearator = saleDateTime.Split(':');

                        if (spearator.Count() >= 3)
                        {
                            datetemplate = datetemplate + " HH:mm:ss";
                        }
                        else
                        {
                            datetemplate = datetemplate + " HH:mm";
                        }
                        // A negative date index skips this block and leaves dateTime at
                        // default(DateTime), and the line is still kept.
                        dateTime = DateTime.ParseExact(readValue[dateTimeIndex1].Trim(), datetemplate, CultureInfo.InvariantCulture);
                    }
                }
                catch (Exception X)
                {
                    errors.Add("Invalid Date / Time format in the CSV file. (Line " + count.ToString() + ")");
                    continue;
                }

                try
                {
                    // Counts must be whole numbers: Convert.ToInt32 rejects 2.5, and the line is
                    // skipped with a quantity message.
                    transactionCount = totalUnitSoldIndex1 > 0 ? Convert.ToInt32(readValue[totalUnitSoldIndex1]) : 0;
                }
                catch
                {
                    errors.Add("Invalid data for Total Transaction Quantity in the CSV file. (Line " + count.ToString() + ")");
                    continue;
                }

                try
                {
                    // Amounts use the invariant culture, so the decimal separator is a point.
                    transactionAmount = totalSalesAmountIndex1 > 0 ? double.Parse(readValue[totalSalesAmountIndex1], CultureInfo.InvariantCulture) : 0;
                }
                catch
                {
                    errors.Add("Invalid data for Total Transaction Value in the CSV file. (Line " + count.ToString() + ")");
                    continue;
                }

                //Save data
                ProductDailySalesVM vm = new ProductDailySalesVM()
                {
                    ProductId = productId,
                    ProductSerial = productSerial,
                    BranchId = branchId,
                    BranchCode = branchCode,
                    DateTime = dateTime,
                    Quantity = transactionCount,
                    Sales = transactionAmount
                };

                // Rows are kept even with zero quantity or amount; saveIntoProductDatabase sums
                // lines that share product, branch and time.
                productList.Add(vm);
            }
            sr.Dispose();

            return productList;
        }

        /// <summary>
        /// Saves an auto-import setting. The connection is tested first, and a failure returns 400
        /// before anything is stored. A sample file is required unless isFile is 0. With no setting
        /// for formSettingID a new one is created and a cron trigger added to every scheduler;
        /// otherwise the setting is overwritten and its trigger rescheduled. A duplicate data type
        /// and frequency returns 200 with the text frequency assigned, so the client must read the
        /// description, not just the status.
        /// </summary>
        [HttpPost]
        public ActionResult UploadAutoSampleFile(HttpPostedFileBase file, int saleStoreCode, string StoreCode, int saleDateTime, string dateTime, int saleTotalTransactionQuantity, string TotalTransactionQuantity, int saleTotalTransactionValue, string TotalTransactionValue, string saleDateTimeFormatValue, string formuserNameInput, string formpasswordInput, string formserverInput, string formdirectoryInput, string formfrequency, string formdataType, int isFile, long formSettingID, string formImportDay, string formImportTime, string failemailform, string formEncryptionMode, string formDataConnectionType, string salesFileFormatType, string saleTime, string isSftp, int formportInput = 21)
        {
            int FTPResponse = 0; // return 0 = success 1 = fail

            // SFTP reads its details from the posted form fields rather than this method's
            // parameters; the FTP path packs the plain FTP fields into a model and serializes it,
            // because TestImportFTPConnection takes JSON.
            if (isSftp == "SFTP")
            {
                try
                {
                    FTPResponse = TestImportSFTPConnection();
                }
                catch
                {
                    FTPResponse = 1;
                }
            }
            else
            {
                CompanySettingViewModel model = new CompanySettingViewModel();
                model.ImportFTPServer = formserverInput;
                model.ImportFTPUsername = formuserNameInput;
                model.ImportFTPPassword = formpasswordInput;
                model.ImportFTPDirectory = formdirectoryInput;
                model.encryptionMode = formEncryptionMode;
                model.dataConnectionType = formDataConnectionType;
                // Both branches store the port as text; 21 is also what the tester uses when the
                // port string is empty.
                if (formportInput != 21)
                {
                    model.ImportPort = formportInput.ToString();
                }
                else
                {
                    model.ImportPort = "21";
                }

                // JavaScriptSerializer writes the property names that JsonConvert reads back in
                // TestImportFTPConnection, so a renamed model property changes both sides
                // together.
                String json = new JavaScriptSerializer().Serialize(model);
                FTPResponse = TestImportFTPConnection(json);
            }

            if (FTPResponse == 1)
            {
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "Ftp connection fail. Please check again!");
            }
            // isFile 0 saves the setting without a sample file; isFile 1 requires an uploaded file
            // and stores it.
            if (file != null || isFile == 0)
            {
                try
                {
                    string path = "";
                    var sampleFilesPath = Server.MapPath("~/Fensatix/AutomateSettingSampleCSV");
                    string fileName = "";
                    if (isFile == 1)
                    {
                        // Prefixing the current UTC timestamp keeps same-named samples apart:
                        // sales.csv is stored as <timestamp>_sales.csv, and that prefixed name is
                        // what the setting records.
                        long serverTimeTimestamp = Utility.ConvertToTimestamp(DateTime.UtcNow);

                        fileName = Convert.ToString(serverTimeTimestamp) + "_" + Path.GetFileName(file.FileName);    
                        if (!Directory.Exists(sampleFilesPath))
                            Directory.CreateDirectory(sampleFilesPath);
                        
                        path = Path.Combine(sampleFilesPath, fileName);
                        file.SaveAs(path);
                    }

                    Company company = companyService.GetCompany(MyHelper.CompanyCode);
                    
                    // formSettingID selects the setting being edited; frequencyunique holds this
                    // company's settings with the requested data type and frequency.
                    AutoImportSetting assignedfrequency = autoImportSettingService.GetAutoImportSetting(w => w.ID == formSettingID);
                    List<AutoImportSetting> frequencyunique = autoImportSettingService.GetMultipleAutoImportSetting(w => w.CompanyId == company.ID && w.dataType == formdataType && w.frequency == formfrequency);

                    // formImportTime must look like HH:mm; a value without a colon throws when
                    // time[1] is read, and the catch below answers with the CSV message.
                    String[] time = formImportTime.Split(':');

                    // add

                    if (assignedfrequency == null)
                    {
                        // Only one setting per company, data type and frequency is allowed; the
                        // refusal is returned as 200 with the text frequency assigned.
                        if (frequencyunique.Count > 0)
                            return new HttpStatusCodeResult(HttpStatusCode.OK, "frequency assigned");

                        AutoImportSetting autoImportSetting = new AutoImportSetting();

                        autoImportSetting.branchCodeIndex = saleStoreCode;
                        autoImportSetting.branchCode = StoreCode;
                        autoImportSetting.dateTimeFormat = saleDateTimeFormatValue;
                        autoImportSetting.dateTimeIndex = saleDateTime;
                        autoImportSetting.dateTime = dateTime;
                        autoImportSetting.saleTimeIndex = saleTime;

                        autoImportSetting.totalTransQtyIndex = saleTotalTransactionQuantity;
                        autoImportSetting.totalTransQty = TotalTransactionQuantity;

                        autoImportSetting.totalTransValueIndex = saleTotalTransactionValue;
                        autoImportSetting.totalTransValue = TotalTransactionValue;

                        autoImportSetting.frequency = formfrequency;
                        autoImportSetting.dataType = formdataType;
                        
                        autoImportSetting.FTPUserName = formuserNameInput;
                        autoImportSetting.FTPPassword = formpasswordInput;
                        autoImportSetting.FTPHost = formserverInput;
                        autoImportSetting.FTPPort = formportInput;
                        autoImportSetting.FTPDirectory = formdirectoryInput;
                        // Only the hour and minute of ImportDateTime are read later, when the cron
                        // expression is built: 09:05 becomes minute 5 and hour 9.
                        autoImportSetting.ImportedDateTime = new DateTime(1990, 01, 01, 00, 00, 00);
                        // set null for status when first setting created
                        autoImportSetting.status = null;
                        autoImportSetting.ImportDateTime = new DateTime(2080, 01, 01, Convert.ToInt16(time[0]), Convert.ToInt16(time[1]), 00);
                        autoImportSetting.ImportDay = formImportDay;
                        autoImportSetting.Email = failemailform;
                        autoImportSetting.encryptionMode = formEncryptionMode;
                        autoImportSetting.dataConnectionType = formDataConnectionType;
                        autoImportSetting.salesFileFormatType = salesFileFormatType;
                        autoImportSetting.isSftp = isSftp;
                        // FTP fields are stored from the parameters whatever isSftp holds; SFTP
                        // fields are added only when isSftp is SFTP.
                        if (isSftp == "SFTP")
                        {
                            // SFTP details arrive as a JSON string in the sftpSettingObj form
                            // field; blank fields leave the setting's current values, and the key
                            // file name and passphrase are stored as sent.
                            string sftpDetails = Request.Form["sftpSettingObj"];
                            string ppkFileName = Request.Form["ppkFileName"];
                            string ppkPassword = Request.Form["ppkFilePassword"];
                            var settingObjs = sftpDetails.Deserialize<SftpDetails>();
                            
                            if (!String.IsNullOrEmpty(settingObjs.sftpServer))
                            {
                                autoImportSetting.sftpServer = settingObjs.sftpServer;
                            }
                            if (!String.IsNullOrEmpty(settingObjs.sftpUsername))
                            {
                                autoImportSetting.sftpUsername = settingObjs.sftpUsername;
                            }
                            if (!String.IsNullOrEmpty(settingObjs.sftpPassword))
                            {
                                autoImportSetting.sftpPassword = settingObjs.sftpPassword;
                            }
                            if (!String.IsNullOrEmpty(settingObjs.sftpPort))
                            {
                                autoImportSetting.sftpPort = Convert.ToInt16(settingObjs.sftpPort);
                            }
                            if (!String.IsNullOrEmpty(settingObjs.sftpDirectory))
                            {
                                autoImportSetting.sftpDirectory = settingObjs.sftpDirectory;
                            }
                            autoImportSetting.ppkFilePath = ppkFileName;
                            autoImportSetting.ppkFilePassword = ppkPassword;
                        }

                        if (isFile == 1)
                        {
                            autoImportSetting.fileName = fileName;
                        }
                        // The trigger name below is read from CompanyId and ID after this create
                        // call, and the edit path rebuilds the same name to find the trigger.
                        autoImportSetting.CompanyId = company.ID;
                        autoImportSettingService.CreateAutoImportSetting(autoImportSetting);

                        // GetAllSchedulers lists the schedulers already created in this process,
                        // so the trigger is added to each of them; with none running, the setting
                        // is saved but nothing is scheduled.
                        ISchedulerFactory schedulerFactory = new global::Quartz.Impl.StdSchedulerFactory();

                        foreach (IScheduler scheduler in schedulerFactory.GetAllSchedulers().GetAwaiter().GetResult())
                        {
                            // ***************** 准备调度Job1 ***************** 
                            IJobDetail job3 = JobBuilder.Create<ImportJob>()
                                .WithIdentity("importJob", "importJobGroup")
                                .Build();

                            //***************** 准备调度trigger1 ***************** 
                            if (autoImportSetting.frequency == "Weekly")
                            {
                                // Day names map to Quartz's three-letter day-of-week codes; a name
                                // outside the seven leaves day empty, so the cron expression lacks
                                // its day-of-week field and building the trigger fails.
                                var day = "";
                                switch (autoImportSetting.ImportDay)
                                {
                                    case "Sunday":
                                        day = "SUN";
                                        break;
                                    case "Monday":
                                        day = "MON";
                                        break;
                                    case "Tuesday":
                                        day = "TUE";
                                        break;
                                    case "Wednesday":
                                        day = "WED";
                                        break;
                                    case "Thursday":
                                        day = "THU";
                                        break;
                                    case "Friday":
                                        day = "FRI";
                                        break;
                                    case "Saturday":
                                        day = "SAT";
                                        break;
                                }
                                String hour = autoImportSetting.ImportDateTime.Hour.ToString();
                                String minute = autoImportSetting.ImportDateTime.Minute.ToString();
                                // Quartz cron fields are seconds, minutes, hours, day of month,
                                // month and day of week, with ? in one of the two day fields:
                                // Monday at 09:05 gives 0 5 9 ? * MON, fired in UTC because of
                                // InTimeZone.
                                String utcTime = "0 " + minute + " " + hour + " ? * " + day;
                                ITrigger trigger3 = TriggerBuilder.Create()
                                .WithIdentity(autoImportSetting.CompanyId + "_" + autoImportSetting.ID)
                               .WithCronSchedule(utcTime, x => x.InTimeZone(TimeZoneInfo.Utc))
                                    .UsingJobData("companyId", autoImportSetting.CompanyId.ToString())
                                    .UsingJobData("dataType", autoImportSetting.dataType)
                                    .UsingJobData("frequency", autoImportSetting.frequency)
                                    .UsingJobData("importDateTime", Convert.ToString(autoImportSetting.ImportDateTime))
                                    .ForJob(job3)
                                    .Build();
                                // ScheduleJob with only a trigger stores just the trigger, so a
                                // job keyed importJob in importJobGroup must already exist in the
                                // scheduler; job3 is built only to supply that key to ForJob.
                                scheduler.ScheduleJob(trigger3).GetAwaiter().GetResult();
                            }
                            else
                            {
                                String hour = autoImportSetting.ImportDateTime.Hour.ToString();
                                String minute = autoImportSetting.ImportDateTime.Minute.ToString();
                                // Any frequency other than Weekly runs daily: 09:05 gives 0 5 9 *
                                // * ?, firing every day at that UTC time.
                                String utcTime = "0 " + minute + " " + hour + " * * ?";
                                ITrigger trigger3 = TriggerBuilder.Create()
                                .WithIdentity(autoImportSetting.CompanyId + "_" + autoImportSetting.ID)
                               .WithCronSchedule(utcTime, x => x.InTimeZone(TimeZoneInfo.Utc))
                                .UsingJobData("companyId", autoImportSetting.CompanyId.ToString())
                                .UsingJobData("dataType", autoImportSetting.dataType)
                                .UsingJobData("frequency", autoImportSetting.frequency)
                                .UsingJobData("importDateTime", Convert.ToString(autoImportSetting.ImportDateTime))
                                .ForJob(job3)
                                .Build();
                                scheduler.ScheduleJob(trigger3).GetAwaiter().GetResult();
                            }
                        }
                    }
                    else
                    {
                        // An edit is refused only when a setting with the requested data type and
                        // frequency exists and this setting's stored frequency differs; changing a
                        // Daily setting to Weekly while a Weekly one exists is refused, but
                        // re-saving a Weekly setting is allowed.
                        if (frequencyunique.Count >= 1)
                        {
                            if (assignedfrequency.frequency != formfrequency)
                                return new HttpStatusCodeResult(HttpStatusCode.OK, "frequency assigned");
                        }
                        assignedfrequency.branchCodeIndex = saleStoreCode;
                        assignedfrequency.branchCode = StoreCode;
                        assignedfrequency.dateTimeFormat = saleDateTimeFormatValue;
                        assignedfrequency.dateTimeIndex = saleDateTime;
                        assignedfrequency.dateTime = dateTime;

                        assignedfrequency.totalTransQtyIndex = saleTotalTransactionQuantity;
                        assignedfrequency.totalTransQty = TotalTransactionQuantity;

                        assignedfrequency.totalTransValueIndex = saleTotalTransactionValue;
                        assignedfrequency.totalTransValue = TotalTransactionValue;

                        assignedfrequency.frequency = formfrequency;
                        assignedfrequency.dataType = formdataType;

                        assignedfrequency.FTPUserName = formuserNameInput;
                        assignedfrequency.FTPPassword = formpasswordInput;
                        assignedfrequency.FTPHost = formserverInput;
                        assignedfrequency.FTPPort = formportInput;
                        assignedfrequency.FTPDirectory = formdirectoryInput;


                        // status and ImportedDateTime keep their stored values on edit; only the
                        // schedule and connection fields change.
                        assignedfrequency.ImportDateTime = new DateTime(2080, 01, 01, Convert.ToInt16(time[0]), Convert.ToInt16(time[1]), 00);
                        assignedfrequency.ImportDay = formImportDay;
                        // Without a new sample the stored file name is kept.
                        if (isFile == 1)
                        {
                            assignedfrequency.fileName = fileName;
                        }
                        assignedfrequency.CompanyId = company.ID;
                        assignedfrequency.Email = failemailform;
                        assignedfrequency.encryptionMode = formEncryptionMode;
                        assignedfrequency.dataConnectionType = formDataConnectionType;
                        assignedfrequency.salesFileFormatType = salesFileFormatType;
                        assignedfrequency.saleTimeIndex = saleTime;
                        assignedfrequency.isSftp = isSftp;
                        if (isSftp == "SFTP")
                        {
                            string sftpDetails = Request.Form["sftpSettingObj"];
                            string ppkFileName = Request.Form["ppkFileName"];
                            string ppkPassword = Request.Form["ppkFilePassword"];
                            var settingObjs = sftpDetails.Deserialize<SftpDetails>();

                            if (!String.IsNullOrEmpty(settingObjs.sftpServer))
                            {
                                assignedfrequency.sftpServer = settingObjs.sftpServer;
                            }
                            if (!String.IsNullOrEmpty(settingObjs.sftpUsername))
                            {
                                assignedfrequency.sftpUsername = settingObjs.sftpUsername;
                            }
                            if (!String.IsNullOrEmpty(settingObjs.sftpPassword))
                            {
                                assignedfrequency.sftpPassword = settingObjs.sftpPassword;
                            }
                            if (!String.IsNullOrEmpty(settingObjs.sftpPort))
                            {
                                assignedfrequency.sftpPort = Convert.ToInt16(settingObjs.sftpPort);
                            }
                            if (!String.IsNullOrEmpty(settingObjs.sftpDirectory))
                            {
                                assignedfrequency.sftpDirectory = settingObjs.sftpDirectory;
                            }
                            assignedfrequency.ppkFilePath = ppkFileName;
                            assignedfrequency.ppkFilePassword = ppkPassword;
                        }

                        // The setting is written before the scheduler is touched, so a later
                        // scheduling failure keeps the saved change but still returns 400.
                        autoImportSettingService.UpdateAutoImportSetting(assignedfrequency);
                        ISchedulerFactory schedulerFactory = new global::Quartz.Impl.StdSchedulerFactory();

                        // The existing trigger is found by the same CompanyId_ID name used at
                        // creation.
                        foreach (IScheduler scheduler in schedulerFactory.GetAllSchedulers().GetAwaiter().GetResult())
                        {
                            JobKey jobKey = new JobKey("importJob", "importJobGroup");
                            TriggerKey toBereplacedkey = new TriggerKey(assignedfrequency.CompanyId + "_" + assignedfrequency.ID);

                            IJobDetail retrievedJob = scheduler.GetJobDetail(jobKey).GetAwaiter().GetResult();
                            // Rescheduling happens only when the import job exists in this
                            // scheduler and its class is ImportJob; otherwise the saved setting
                            // keeps its old trigger.
                            if (retrievedJob != null)
                            {
                                if (retrievedJob.JobType.Name == "ImportJob")
                                {
                                    ITrigger oldTrigger = scheduler.GetTrigger(toBereplacedkey).GetAwaiter().GetResult();
                                    if (assignedfrequency.frequency == "Weekly")
                                    {
                                        var day = "";
                                        switch (assignedfrequency.ImportDay)
                                        {
                                            case "Sunday":
                                                day = "SUN";
                                                break;
                                            case "Monday":
                                                day = "MON";
                                                break;
                                            case "Tuesday":
                                                day = "TUE";
                                                break;
                                            case "Wednesday":
                                                day = "WED";
                                                break;
                                            case "Thursday":
                                                day = "THU";
                                                break;
                                            case "Friday":
                                                day = "FRI";
                                                break;
                                            case "Saturday":
                                                day = "SAT";
                                                break;
                                        }
                                        String hour = assignedfrequency.ImportDateTime.Hour.ToString();
                                        String minute = assignedfrequency.ImportDateTime.Minute.ToString();
                                        String utcTime = "0 " + minute + " " + hour + " ? * " + day;
                                        ITrigger trigger3 = TriggerBuilder.Create()
                                        .ForJob("importJob", "importJobGroup")
                                       .WithIdentity(assignedfrequency.CompanyId+ "_" + assignedfrequency.ID)
                                        .WithCronSchedule(utcTime, x => x.InTimeZone(TimeZoneInfo.Utc))
                                          .UsingJobData("companyId", assignedfrequency.CompanyId.ToString())
                                          .UsingJobData("dataType", assignedfrequency.dataType)
                                          .UsingJobData("frequency", assignedfrequency.frequency)
                                          .UsingJobData("importDateTime", Convert.ToString(assignedfrequency.ImportDateTime))
                                          .Build();
                                        // RescheduleJob replaces the trigger stored under
                                        // toBereplacedkey with one built from the new time and
                                        // day; when no trigger has that key, Quartz schedules
                                        // nothing and returns null.
                                        scheduler.RescheduleJob(toBereplacedkey, trigger3).GetAwaiter().GetResult();
                                    }
                                    else
                                    {
                                        String hour = assignedfrequency.ImportDateTime.Hour.ToString();
                                        String minute = assignedfrequency.ImportDateTime.Minute.ToString();
                                        String utcTime = "0 " + minute + " " + hour + " * * ?";
                                        ITrigger trigger3 = TriggerBuilder.Create()
                                        .ForJob("importJob", "importJobGroup")
                                        .WithIdentity(assignedfrequency.CompanyId + "_" + assignedfrequency.ID)
                                       .WithCronSchedule(utcTime, x => x.InTimeZone(TimeZoneInfo.Utc))
                                            .UsingJobData("companyId", assignedfrequency.CompanyId.ToString())
                                            .UsingJobData("dataType", assignedfrequency.dataType)
                                            .UsingJobData("frequency", assignedfrequency.frequency)
                                            .UsingJobData("importDateTime", Convert.ToString(assignedfrequency.ImportDateTime))
                                            .Build();
                                        scheduler.RescheduleJob(toBereplacedkey, trigger3).GetAwaiter().GetResult();
                                    }
                                }
                            }
                        }

                    }
                }
                catch
                {
                    // Covers failures in saving the sample, reading settings, parsing the time or
                    // building triggers, each reported with the same CSV message.
                    return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "Please upload a valid CSV file.");
                }

                return new HttpStatusCodeResult(HttpStatusCode.OK, "OK");
            }
            else
            {
                // Reached when a file is expected (isFile not 0) but none was posted.
                return new HttpStatusCodeResult(HttpStatusCode.BadRequest, "Please upload a valid CSV file.");
            }
        }


        /// <summary>
        /// Opens one FTP connection with the settings in the JSON and answers 0 when Connect
        /// succeeds, or 1 when setup or connecting throws inside the try.
        /// </summary>
        [HttpPost]
        public int TestImportFTPConnection(string data)
        {
            CompanySettingViewModel items = (CompanySettingViewModel)JsonConvert.DeserializeObject(data, typeof(CompanySettingViewModel));
            string FTPHost = items.ImportFTPServer;

            // User name and password are percent-decoded, so p%40ss reaches the server as p@ss.
            string UserName = Uri.UnescapeDataString(items.ImportFTPUsername);
            string FTPPassword = Uri.UnescapeDataString(items.ImportFTPPassword);
            
            string FTPDirectory = items.ImportFTPDirectory;
            string encryptionMode = items.encryptionMode;
            string dataConnectionType = items.dataConnectionType;
            string templatePort = "";
            if (!String.IsNullOrEmpty(items.ImportPort))
            {
                templatePort = items.ImportPort;
            }
            else
            {
                templatePort = "21";
            }

            // An empty port falls back to 21; a non-numeric port makes int.Parse throw before the
            // try below, so it is not turned into 1.
            int FTPPort = int.Parse(templatePort);

            FtpClient conn = new FtpClient(FTPHost, FTPPort, UserName, FTPPassword);
            int response;

            try
            {
                // Implicit and Explicit both switch TLS on with the certificate check shown; any
                // other value connects without encryption.
                if (encryptionMode == "Implicit")
                {
                    conn.EncryptionMode = FtpEncryptionMode.Implicit;
                    // The server certificate is accepted only when the SSL check reports no policy
                    // errors, so a self-signed or mismatched certificate makes Connect fail and
                    // the test return 1.
                    conn.ValidateCertificate += (control, e) =>
                    {
                        e.Accept = e.PolicyErrors == SslPolicyErrors.None;
                    };
                }
                else if (encryptionMode == "Explicit")
                {
                    conn.EncryptionMode = FtpEncryptionMode.Explicit;
                    conn.ValidateCertificate += (control, e) =>
                    {
                        e.Accept = e.PolicyErrors == SslPolicyErrors.None;
                    };
                }
                else //None
                {
                    conn.EncryptionMode = FtpEncryptionMode.None;
                }

                // Unknown or missing data connection types fall back to AutoPassive.
                if (dataConnectionType == "AutoActive")
                {
                    conn.DataConnectionType = FtpDataConnectionType.AutoActive;
                }
                else if (dataConnectionType == "AutoPassive")
                {
                    conn.DataConnectionType = FtpDataConnectionType.AutoPassive;
                }
                else if (dataConnectionType == "EPRT")
                {
                    conn.DataConnectionType = FtpDataConnectionType.EPRT;
                }
                else if (dataConnectionType == "EPSV")
                {
                    conn.DataConnectionType = FtpDataConnectionType.EPSV;
                }
                else if (dataConnectionType == "PASV")
                {
                    conn.DataConnectionType = FtpDataConnectionType.PASV;
                }
                else if (dataConnectionType == "PASVEX")
                {
                    conn.DataConnectionType = FtpDataConnectionType.PASVEX;
                }
                else if (dataConnectionType == "PORT")
                {
                    conn.DataConnectionType = FtpDataConnectionType.PORT;
                }
                else
                {
                    conn.DataConnectionType = FtpDataConnectionType.AutoPassive;
                }
                // Only the login connection is tried; no directory listing or file transfer is
                // attempted.
                conn.Connect();
                response = 0;
            }
            catch (Exception)
            {
                response = 1;
            }
            return response;
        }

        /// <summary>
        /// Tests an SFTP login with WinSCP from form fields: sftpSettingObj holds the connection
        /// details as JSON, and a key file may come with its name and passphrase. Returns 0 when
        /// the session opens, and 1 for a missing setting, a key path outside the company folder,
        /// or any exception.
        /// </summary>
        [HttpPost]
        public int TestImportSFTPConnection()
        {
            SessionOptions sessionOptions;
            try
            {
                string sftpSettingObj = Request.Form["sftpSettingObj"];

                // An empty or missing settings field fails the test at once.
                if(sftpSettingObj.IsNullOrEmpty())
                {
                    return 1;
                }

                HttpPostedFileBase ppkFile = Request.Files["ppkFile"];
                string ppkFileName = Request.Form["ppkFileName"];
                String ppkPassword = Request.Form["ppkFilePassword"];
                // Key files are kept per company under the application root, e.g.
                // <root>Ppk\<CompanyCode>\key.ppk, and the same folder plus the file name is
                // handed to WinSCP below.
                string folderPath = RCCPPATH + "Ppk\\" + MyHelper.CompanyCode + "\\";
                Utility.CreateMultipleDirectoryIfNotExists(folderPath);
                if (!ppkFileName.IsNullOrEmpty())
                {
                    string folderFullPath = Path.GetFullPath(folderPath);
                    string ppkFullPath = Path.GetFullPath(folderPath + ppkFileName);
                    // Both paths are resolved first, so a name such as ..\other.ppk that climbs
                    // out of the company folder is refused with 1 before anything is written.
                    if (!ppkFullPath.StartsWith(folderFullPath, StringComparison.OrdinalIgnoreCase))
                    {
                        return 1;
                    }
                    ppkFile.SaveAs(ppkFullPath);
                }

                // Setup session options
                sessionOptions = new SessionOptions
                {
                    Protocol = Protocol.Sftp,
                };

                // Blank fields leave WinSCP's own defaults in place; the port string must fit
                // Convert.ToInt16, or the catch returns 1.
                var settingObjs = sftpSettingObj.Deserialize<SftpDetails>();

                if(!String.IsNullOrEmpty(settingObjs.sftpServer))
                {
                    sessionOptions.HostName = settingObjs.sftpServer;
                }
                if (!String.IsNullOrEmpty(settingObjs.sftpUsername))
                {
                    sessionOptions.UserName = settingObjs.sftpUsername;
                }
                if (!String.IsNullOrEmpty(settingObjs.sftpPassword))
                {
                    sessionOptions.Password = settingObjs.sftpPassword;
                }
                if (!String.IsNullOrEmpty(settingObjs.sftpPort))
                {
                    sessionOptions.PortNumber = Convert.ToInt16(settingObjs.sftpPort);
                }
                sessionOptions.SshPrivateKeyPath = folderPath + ppkFileName;
                sessionOptions.PrivateKeyPassphrase = ppkPassword;
                sessionOptions.GiveUpSecurityAndAcceptAnySshHostKey = true;

                // Opening the session is the whole test; leaving the using block disposes the
                // session before the 0 reaches the caller.
                using (Session session = new Session())
                {
                    // Connect
                    session.Open(sessionOptions);
                    return 0;
                }
            }
            catch (Exception)
            {
                return 1;
            }
            
        }


        /// <summary>
        /// Physical root of the application; the log and key folders are built by appending folder
        /// names directly to it.
        /// </summary>
        private static string RCCPPATH = HttpRuntime.AppDomainAppPath;
    }

}
