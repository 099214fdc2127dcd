/*
 * Imports people-count and sales figures from an uploaded CSV into the database, using column
 * positions that the caller posts along with the file. The upload is saved to disk, and
 * vImportContent then picks one of three paths: hourly camera counts, daily camera summaries, or
 * point-of-sale transactions in one of two layouts. Each path parses the whole file into a list
 * before it touches the database, and it replaces stored rows that share a key with an imported
 * row. A hourly or daily row that fails to parse aborts the request with HTTP 400. A bad sales row
 * is counted, logged and skipped, and the log goes to a per-company daily text file whose relative
 * path is returned as JSON with the skip count.
 */
#region using

using TormeTo.Helper;
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

#endregion

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region Manual Import Setting

        [HttpPost]
        public ActionResult UploadImportSetting(HttpPostedFileBase file, string hourlyValueDateTime, string hourlyIn, string hourlyOut, string hourlyOutsideTraffic, string hourlyCameraid, string hourlyBranchCode
                                                , string dailyValueDateTime, string dailyIn, string dailyOut, string dailyOutsideTraffic, string dailyTurnInRate, string dailyDwellTime, string dailyNewCustomer, string dailyReturningCustomer, string dailyCameraId, string dailyBranchCode
                                                , string saleStoreCode, string saleDateTime, string saleTotalTransactionQuantity, string saleTotalTransactionValue, string vImportContent, int saleDateTimeFormatValue, string saleTime, string salesFileFormatType)
        {
            // Counts sales rows skipped because a field could not be used. Only the two sales
            // layouts increment it, so hourly and daily imports always report 0.
            int count = 0;
            // The first entry is a fixed heading, so a count above one means at least one row was
            // skipped, and only then is a log file written at the end.
            List<string> logController = new List<string>();
            logController.Add("The following lines are the row of data that are not being processed:");
            // Relative log path returned as pathId. It stays empty when the full log path does not
            // contain the marker text searched for below.
            string datetimefilename = "";
            string filePath = "";
            try
            {
                // With no file, the whole import is bypassed and the action still returns JSON
                // with a count of 0.
                if (file != null)
                {
                    // The file is stored under ImportCSV with the client's file name and a .csv
                    // extension, so uploads with the same name target the same path.
                    string fileName = Path.Combine(Server.MapPath("~/Fensatix/ImportCSV"), GetCsvUploadFileName(file));

                    file.SaveAs(fileName);

                    StreamReader sr = new StreamReader(System.IO.File.OpenRead(fileName));

                    int startline = 0;

                    bool passhvalue = false;
                    bool passdvalue = false;
                    bool passSvalue = false;

                    // "0" selects hourly, "1" selects daily, and any other value, including null,
                    // selects sales.
                    if (vImportContent == "0")
                    {
                        passhvalue = true;
                    }
                    else if (vImportContent == "1")
                    {
                        passdvalue = true;
                    }
                    else
                    {
                        passSvalue = true;
                    }

                    string line = sr.ReadLine();
                    startline = startline + 1;
                    sr.Dispose();

                    if (passhvalue == true)
                    {
                        // read csv file
                        StreamReader sr1 = new StreamReader(System.IO.File.OpenRead(fileName));

                        // Rows are only collected here and written after the loop. A 400 returned
                        // for any line therefore leaves the database untouched by this upload.
                        List<FFCameraHourlyValue> Flist = new List<FFCameraHourlyValue>();
                        int lineCount = 0;
                        // Indexes start at -1 and are set from the request when the first line
                        // arrives. The header text itself is never inspected, so the posted
                        // positions must match the file's layout.
                        int valueDateTimeIndex = -1, valueInIndex = -1, valueOutIndex = -1, outsideTrafficIndex = -1, cameraidIndex = -1;

                        while (!sr1.EndOfStream)
                        {
                            string line1 = sr1.ReadLine();
                            lineCount++;
                            if (lineCount == 1)
                            {
                                valueDateTimeIndex = Convert.ToInt16(hourlyValueDateTime);
                                valueInIndex = Convert.ToInt16(hourlyIn);
                                valueOutIndex = Convert.ToInt16(hourlyOut);
                                outsideTrafficIndex = Convert.ToInt16(hourlyOutsideTraffic);
                                cameraidIndex = Convert.ToInt16(hourlyCameraid);
                            }
                            else
                            {
                                //continue rest of line data
                                string[] newLine = line1.Split(',');

                                DateTime dateTime = DateTime.Now;

                                try
                                {
                                    // The parse uses en-US rules, so a slash date is read month
                                    // first. A negative date index falls back to column 0, and a
                                    // row shorter than the index also lands in the catch.
                                    dateTime = DateTime.Parse(newLine[valueDateTimeIndex >= 0 ? valueDateTimeIndex : 0], CultureInfo.CreateSpecificCulture("en-US"));
                                }
                                catch
                                {
                                    // The reader is closed before each early return. The saved
                                    // upload stays on disk.
                                    sr1.Dispose();
                                    return new HttpStatusCodeResult(400, "Date Time Format is not correct. Line " + lineCount);
                                }

                                long valueTimestamp = 0;
                                int valueIn = 0;
                                int valueout = 0;
                                int outsideTraffic = 0;
                                int valueCameraid = 0;

                                // A negative camera index skips every data row without any error.
                                // Index 0 yields 0, which is rejected like a non-numeric value, so
                                // the camera column must be at position 1 or later.
                                if (cameraidIndex >= 0)
                                {
                                    try
                                    {
                                        valueCameraid = cameraidIndex > 0 ? int.Parse(newLine[cameraidIndex]) : 0;
                                        if (valueCameraid == 0)
                                        {
                                            // The exception exists only to send a zero id into the
                                            // catch below, so it shares the same 400 message.
                                            throw new Exception();
                                        }
                                    }
                                    catch
                                    {
                                        sr1.Dispose();
                                        return new HttpStatusCodeResult(400, "Camera ID is not correct. Line " + lineCount);
                                    }
                                }
                                else
                                {
                                    continue;
                                }

                                // This second parse uses the current culture and sits outside any
                                // inner try. A failure here reaches the outer catch and returns
                                // the generic invalid-CSV message without a line number. When it
                                // succeeds, its result replaces the en-US value in dateTime.
                                if (valueDateTimeIndex >= 0)
                                {
                                    valueTimestamp = Utility.ConvertToTimestamp(DateTime.Parse(newLine[valueDateTimeIndex]));

                                    dateTime = DateTime.Parse(newLine[valueDateTimeIndex]);
                                }

                                try
                                {
                                    // Counts whose index is 0 or negative stay 0. A mapped value
                                    // that is absent or not an integer aborts the whole import
                                    // with the line number.
                                    valueIn = valueInIndex > 0 ? int.Parse(newLine[valueInIndex]) : 0;
                                    valueout = valueOutIndex > 0 ? int.Parse(newLine[valueOutIndex]) : 0;
                                    outsideTraffic = outsideTrafficIndex > 0 ? int.Parse(newLine[outsideTrafficIndex]) : 0;
                                }
                                catch
                                {
                                    sr1.Dispose();
                                    return new HttpStatusCodeResult(400, "Value IN, Value Out, Value Outside Traffic incorrect. Line " + lineCount);
                                }

                                // The DayOfWeek cast gives 0 for Sunday through 6 for Saturday.
                                int day = (int)dateTime.DayOfWeek;

                                // valueTimestamp stays 0 when the date index is negative, so no
                                // hourly rows are kept in that case. Rows whose converted
                                // timestamp is not positive are also dropped quietly.
                                if (valueTimestamp > 0)
                                {
                                    // ValueTimestamp records the import moment, while Timestamp
                                    // holds the converted reading time. Every imported row in all
                                    // three paths is marked with PatchStatus "I".
                                    FFCameraHourlyValue data = new FFCameraHourlyValue()
                                    {
                                        ValueDateTime = dateTime,
                                        ValueIn = valueIn,
                                        ValueOut = valueout,
                                        OutsideTraffic = outsideTraffic,
                                        CameraId = valueCameraid,
                                        ValueTimestamp = DateTime.Now,
                                        Day = day,
                                        Timestamp = valueTimestamp,
                                        PatchStatus = "I"
                                    };
                                    Flist.Add(data);
                                }
                            }
                        }
                        // The reader is closed before the database work, because any return after
                        // this point no longer disposes it.
                        sr1.Dispose();
                        try
                        {
                            // Each row is upserted. A stored row with the same camera and
                            // ValueDateTime is deleted and the new one inserted, so importing the
                            // same file twice replaces rather than duplicates.
                            foreach (FFCameraHourlyValue f in Flist)
                            {
                                var deleteoldvalue = ffCameraHourlyValueService.getdatabyCameraIdandValueDateTime(f.CameraId, f.ValueDateTime);
                                if (deleteoldvalue != null)
                                {
                                    ffCameraHourlyValueService.DeleteByCameraIdandValueDateTime(f.CameraId, f.ValueDateTime);
                                    ffCameraHourlyValueService.UploadImportCSVSetting(f);
                                }
                                else
                                {
                                    if (f.CameraId != 0)
                                    {
                                        ffCameraHourlyValueService.UploadImportCSVSetting(f);
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // Any exception while writing returns 400. This method does not roll
                            // back rows already written before the failing one.
                            return new HttpStatusCodeResult(400, "Insert Database Failed.");
                        }
                    }
                    else if (passdvalue == true)
                    {
                        // read csv file
                        StreamReader sr1 = new StreamReader(System.IO.File.OpenRead(fileName));

                        // Daily rows follow the same collect-then-write order as the hourly path,
                        // so a parse error leaves the database unchanged.
                        List<FFReportSummaryDaily> Flist = new List<FFReportSummaryDaily>();
                        int lineCount = 0;
                        int valueDateTimeIndex = -1, valueInIndex = -1, valueoutIndex = -1, outsideTrafficIndex = -1, turnInRateIndex = -1, dwellTimeIndex = -1, newCusIndex = -1, retCusIndex = -1, cameraidIndex = -1;

                        while (!sr1.EndOfStream)
                        {
                            string line1 = sr1.ReadLine();
                            lineCount++;
                            if (lineCount == 1)
                            {
                                valueDateTimeIndex = Convert.ToInt16(dailyValueDateTime);
                                valueInIndex = Convert.ToInt16(dailyIn);
                                valueoutIndex = Convert.ToInt16(dailyOut);
                                outsideTrafficIndex = Convert.ToInt16(dailyOutsideTraffic);
                                turnInRateIndex = Convert.ToInt16(dailyTurnInRate);
                                dwellTimeIndex = Convert.ToInt16(dailyDwellTime);
                                newCusIndex = Convert.ToInt16(dailyNewCustomer);
                                retCusIndex = Convert.ToInt16(dailyReturningCustomer);
                                cameraidIndex = Convert.ToInt16(dailyCameraId);
                            }
                            else
                            {
                                string[] newLine = line1.Split(',');
                                long date = 0;
                                int valueIn = 0;
                                int valueout = 0;
                                int outsideTraffic = 0;
                                double turnInRate = 0;
                                double dwellTime = 0;
                                int newCus = 0;
                                int retCus = 0;
                                long valueCameraid = 0;
                                long branchId = 0;
                                long companyId = 0;
                                string companyCode = "";
                                string cameraName = "";

                                // The camera rules match the hourly path: a negative index skips
                                // the row, and 0 or an unparsable id aborts with the line number.
                                if (cameraidIndex >= 0)
                                {
                                    try
                                    {
                                        valueCameraid = cameraidIndex > 0 ? int.Parse(newLine[cameraidIndex]) : 0;
                                        if (valueCameraid == 0)
                                        {
                                            throw new Exception();
                                        }
                                    }
                                    catch
                                    {
                                        sr1.Dispose();
                                        return new HttpStatusCodeResult(400, "Camera ID incorrect. Line " + lineCount);
                                    }
                                }
                                else
                                {
                                    continue;
                                }

                                // When the camera is found, its branch, name and company fill the
                                // row. When it is not found, those fields stay 0 or empty and the
                                // row is still imported with only the camera id.
                                FFCamera localcamera = ffCameraService.GetCameraById(valueCameraid);
                                if (localcamera != null)
                                {
                                    branchId = localcamera.BranchId; cameraName = localcamera.CameraName;
                                    companyCode = localcamera.CompanyCode;
                                    Company companyObj = ffCompositeService.GetCompanyByCompanyCode(companyCode);
                                    companyId = companyObj.ID;
                                }

                                try
                                {
                                    // The date is parsed with the current culture. With a negative
                                    // date index the date stays 0, and the row is dropped at the
                                    // check further down.
                                    if (valueDateTimeIndex >= 0)
                                    {
                                        date = Utility.ConvertToTimestamp(DateTime.Parse(newLine[valueDateTimeIndex]));
                                    }
                                }
                                catch
                                {
                                    sr1.Dispose();
                                    return new HttpStatusCodeResult(400, "Date Time Format incorrect. Line " + lineCount);
                                }

                                try
                                {
                                    // Turn-in rate and dwell time are parsed as doubles with the
                                    // current culture's decimal separator. A failure in any of
                                    // these seven values returns the "Date Error" message with the
                                    // line number.
                                    valueIn = valueInIndex > 0 ? int.Parse(newLine[valueInIndex]) : 0;
                                    valueout = valueoutIndex > 0 ? int.Parse(newLine[valueoutIndex]) : 0;
                                    outsideTraffic = outsideTrafficIndex > 0 ? int.Parse(newLine[outsideTrafficIndex]) : 0;
                                    turnInRate = turnInRateIndex > 0 ? double.Parse(newLine[turnInRateIndex]) : 0;
                                    dwellTime = dwellTimeIndex > 0 ? double.Parse(newLine[dwellTimeIndex]) : 0;
                                    newCus = newCusIndex > 0 ? int.Parse(newLine[newCusIndex]) : 0;
                                    retCus = retCusIndex > 0 ? int.Parse(newLine[retCusIndex]) : 0;
                                }
                                catch
                                {
                                    sr1.Dispose();
                                    return new HttpStatusCodeResult(400, "Date Error. Line " + lineCount);
                                }

                                if (date > 0)
                                {
                                    // The returning-customer column is stored in WeeklyCustomer.
                                    FFReportSummaryDaily data = new FFReportSummaryDaily()
                                    {
                                        Date = date,
                                        ValueIn = valueIn,
                                        ValueOut = valueout,
                                        OutsideTraffic = outsideTraffic,
                                        CameraId = valueCameraid,
                                        TurnInRate = turnInRate,
                                        AverageDwellTime = dwellTime,
                                        NewCustomer = newCus,
                                        WeeklyCustomer = retCus,
                                        CompanyId = companyId,
                                        BranchId = branchId,
                                        CameraName = cameraName,
                                        PatchStatus = "I"
                                    };
                                    Flist.Add(data);
                                }
                            }
                        }
                        sr1.Dispose();
                        try
                        {
                            // The daily upsert finds a stored row by camera and date, deletes it
                            // by its ID, then inserts the new row.
                            foreach (FFReportSummaryDaily f in Flist)
                            {
                                var deleteoldvalue = ffReportSummaryDailyService.getIdbyCameraIdandDate(f.CameraId, f.Date);
                                if (deleteoldvalue != null)
                                {
                                    ffReportSummaryDailyService.DeleteById(deleteoldvalue.ID);
                                    ffReportSummaryDailyService.CreateFFReportSummaryDaily(f);
                                }
                                else
                                {
                                    if(f.CameraId != 0)
                                    {
                                        ffReportSummaryDailyService.CreateFFReportSummaryDaily(f);
                                    }        
                                }
                            }
                        }
                        catch
                        {
                            return new HttpStatusCodeResult(400, "Insert Database Failed.");
                        }
                    }
                    else if (passSvalue == true)
                    {
                        // Sales uploads are saved a second time under SalesCSV with the same name,
                        // and the reader below opens that copy.
                        fileName = Path.Combine(Server.MapPath("~/Fensatix/SalesCSV"), GetCsvUploadFileName(file));
                        file.SaveAs(fileName);

                        // read csv file
                        StreamReader sr1 = new StreamReader(System.IO.File.OpenRead(fileName));

                        int lineCount = 0;
                        List<FFEPosTransactionData> Flist = new List<FFEPosTransactionData>();
                        List<FFEPosTransactionData> errorlist = new List<FFEPosTransactionData>();

                        int valueDateTimeIndex = -1;
                        int valueDateIndex = -1;
                        int valueTimeIndex = -1;
                        int valueTotalTransQtyIndex = -1;
                        int valueAverageSalesIndex = -1;
                        int valueTotalTransValIndex = -1;
                        int valueBranchCodeIndex = -1;

                        // Whatever the user's role, branch codes are matched only against branches
                        // of the company named by MyHelper.CompanyCode.
                        Company defaultCompany = companyService.GetCompany(MyHelper.CompanyCode);

                        // The branch list is loaded once and serves both the per-row lookup and
                        // the scope of the delete query after parsing.
                        List<FFBranch> branches = ffBranchService.GetBranches(w => w.CompanyId == defaultCompany.ID).ToList();

                        var saleFileForm = salesFileFormatType;
                        {
                            // Only "ffcFormat" and "oracleFormat" read the file. Any other value
                            // imports nothing and falls through to the JSON result with a count of
                            // 0.
                            if (saleFileForm == "ffcFormat")
                            {
                                while (!sr1.EndOfStream)
                                {
                                    string line1 = sr1.ReadLine();
                                    lineCount++;
                                    if (lineCount == 1)
                                    {
                                        // The ffc layout maps a store code, a combined date-time
                                        // field, a transaction quantity and a transaction value.
                                        // It has no separate time column.
                                        valueBranchCodeIndex = Convert.ToInt16(saleStoreCode);
                                        valueDateTimeIndex = Convert.ToInt16(saleDateTime);                                       
                                        valueTotalTransQtyIndex = Convert.ToInt16(saleTotalTransactionQuantity);
                                        valueTotalTransValIndex = Convert.ToInt16(saleTotalTransactionValue); 
                                    }
                                    else
                                    {
                                        //continue rest of line data
                                        string[] newLine = line1.Split(',');
                                        string branchCode = string.Empty;
                                        long date = 0;
                                        double totalTransactionValue = 0;
                                        double averageTransactionValue = 0;
                                        int totalTransactionQty = 0;
                                        long branchId = 0;

                                        // A negative branch index skips every row silently,
                                        // without incrementing count or logging.
                                        if (valueBranchCodeIndex >= 0)
                                        {
                                            // The branch code is read before the try, so a row
                                            // shorter than the index reaches the outer catch and
                                            // fails the whole request. Find returns null when no
                                            // branch matches, and dereferencing ID then throws, so
                                            // that row is counted, logged with its line number and
                                            // skipped. Both role branches perform the same lookup.
                                            if (MyHelper.Role == "superadmin") { branchCode = newLine[valueBranchCodeIndex]; try { branchId = branches.Find(f => f.BranchCode == branchCode && f.CompanyId == defaultCompany.ID).ID; } catch { count++; logController.Add("Missing branch code in CSV file. (Line " + lineCount + ")"); continue; } }
                                            else { branchCode = newLine[valueBranchCodeIndex]; try { branchId = branches.Find(f => f.BranchCode == branchCode && f.CompanyId == defaultCompany.ID).ID; } catch { count++; logController.Add("Missing branch code in CSV file. (Line " + lineCount + ")"); continue; } }
                                        }
                                        else
                                        {
                                            continue;
                                        }

                                        try
                                        {
                                            if (valueDateTimeIndex >= 0)
                                            {
                                                String strDate = "";
                                                // The request's format number, 1 to 14, selects a
                                                // date pattern. Any other number leaves the pattern
                                                // empty, so only a time pattern remains and rows
                                                // fail as invalid dates.
                                                switch (saleDateTimeFormatValue)
                                                {
                                                    case 1: strDate = "M/d/yyyy"; break;
                                                    case 2: strDate = "M/d/yy"; break;
                                                    case 3: strDate = "MM/dd/yy"; break;
                                                    case 4: strDate = "MM/dd/yyyy"; break;
                                                    case 5: strDate = "dd-MMM-yy"; break;
                                                    case 6: strDate = "MMMM d, yyyy"; break;
                                                    case 7: strDate = "d-MMM-yyyy"; break;
                                                    case 8: strDate = "dd/MM/yyyy"; break;
                                                    case 9: strDate = "dd/MM/yy"; break;
                                                    case 10: strDate = "d/M/yy"; break;
                                                    case 11: strDate = "yyyy-MM-dd"; break;
                                                    case 12: strDate = "dd MMMM yyyy"; break;
                                                    case 13: strDate = "d MMMM yyyy"; break;
                                                    case 14: strDate = "d.M.yyyy"; break;
                                                }
                                                var strFormat = newLine[valueDateTimeIndex];
                                                // The field must hold a date followed by a time, and
                                                // the number of colon-separated parts decides
                                                // whether seconds are expected. For example, "…
                                                // 9:15:30" splits into 3 parts and gets " H:mm:ss",
                                                // while "… 9:15" gives 2 parts and " H:mm". The
                                                // single H accepts one- or two-digit hours.
                                                string[] tArray = newLine[valueDateTimeIndex].Split(':');
                                                if (tArray.Count() >= 3)
                                                {
                                                    strDate += " H:mm:ss";
                                                }
                                                else
                                                {
                                                    strDate += " H:mm";
                                                }
                                                // The exact parse uses the invariant culture. Its
                                                // result is turned into a current-culture string and
                                                // parsed again before conversion to a timestamp.
                                                var formattedDate = DateTime.ParseExact(strFormat, strDate, CultureInfo.InvariantCulture).ToString();
                                                date = Utility.ConvertToTimestamp(DateTime.Parse(formattedDate));
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            // Date problems, including an empty pattern or a short
                                            // row, skip only this row. The rest of the file
                                            // continues.
                                            count++;
                                            logController.Add("Invalid Date / Time format in the CSV file. (Line " + lineCount + ")");
                                            continue;
                                        }

                                        try
                                        {
                                            // The quantity is read only when its index is above
                                            // zero, and it is parsed as an integer under the
                                            // current culture.
                                            totalTransactionQty = valueTotalTransQtyIndex > 0 ? int.Parse(newLine[valueTotalTransQtyIndex]) : 0;
                                        }
                                        catch
                                        {
                                            count++;
                                            logController.Add("Invalid data for Total Transaction Quantity in the CSV file. (Line " + lineCount + ")");
                                            continue;
                                        }

                                        try
                                        {
                                            // The invariant culture means "." is always the
                                            // decimal separator, whatever the server's regional
                                            // settings are.
                                            totalTransactionValue = valueTotalTransValIndex > 0 ? double.Parse(newLine[valueTotalTransValIndex], CultureInfo.InvariantCulture) : 0;
                                        }
                                        catch
                                        {
                                            count++;
                                            logController.Add("Invalid data for Total Transaction Value in the CSV file. (Line " + lineCount + ")");
                                            continue;
                                        }

                                        // valueAverageSalesIndex starts at -1 and is never set
                                        // from the request, so the else branch runs. It truncates
                                        // value divided by quantity to two decimals: 250.00 / 3 =
                                        // 83.333…, times 100 = 8333.3, cast to 8333, giving 83.33.
                                        // A quantity of 0 gives 0.
                                        if (valueAverageSalesIndex > 0)
                                            averageTransactionValue = double.Parse(newLine[valueAverageSalesIndex], CultureInfo.InvariantCulture);
                                        else
                                            averageTransactionValue = totalTransactionQty > 0 ? (int)((totalTransactionValue / totalTransactionQty) * 100.0) / 100.0 : 0;

                                        // A negative date index leaves date at 0, and such rows
                                        // are dropped without being counted or logged.
                                        if (date > 0)
                                        {
                                            FFEPosTransactionData data = new FFEPosTransactionData()
                                            {
                                                BranchCode = branchCode,
                                                Timestamp = date,
                                                SalesAmount = totalTransactionValue,
                                                TransactionCount = totalTransactionQty,
                                                AverageAmount = averageTransactionValue,
                                                PatchStatus = "I",
                                                BranchId = branchId
                                            };
                                            Flist.Add(data);
                                        }
                                    }
                                }
                                sr1.Dispose();
                                // At most one line read means the file was empty or held only the
                                // header. The response is 400 even though the file has already
                                // been saved.
                                if (lineCount <= 1)
                                {
                                    return new HttpStatusCodeResult(400, "No data found in the CSV file. Please upload a valid CSV file.");
                                }
                                // When every data row was skipped, no database work happens, and
                                // the action continues to the log and JSON result.
                                if (Flist.Count > 0)
                                try
                                {
                                    List<FFEPosTransactionData> refreshdataEOD = new List<FFEPosTransactionData>();

                                    // The smallest and largest imported timestamps bound the query
                                    // for stored rows that might be replaced.
                                    long minTime = Flist.Min(m => m.Timestamp);
                                    long maxTime = Flist.Max(m => m.Timestamp);

                                    List<long> branchList = branches.Select(s => s.ID).ToList();

                                    // Loads stored transactions for any branch of the default
                                    // company whose timestamp falls inside the imported range,
                                    // ends included.
                                    var combinedList = ffEPosTransactionDataService.GetMany(w => branchList.Contains(w.BranchId) && w.Timestamp >= minTime && w.Timestamp <= maxTime);
                                    // Anonymous types compare by value, so Intersect yields the
                                    // distinct (Timestamp, BranchCode, BranchId) keys found both
                                    // in storage and in the file. A stored row for the same branch
                                    // at the same timestamp matches an imported one.
                                    var keysInBoth = combinedList.Select(s => new { s.Timestamp, s.BranchCode, s.BranchId }).Intersect(Flist.Select(ss => new { ss.Timestamp, ss.BranchCode, ss.BranchId })).ToList();

                                    // Every stored row that carries a shared key is deleted before
                                    // the whole imported list is inserted. Stored rows in the
                                    // range with other keys stay in place.
                                    var result = combinedList.Where(w => keysInBoth.Contains(new { w.Timestamp, w.BranchCode, w.BranchId })).ToList();
                                    ffEPosTransactionDataService.BulkDeleteTransactionData2(result);

                                    ffEPosTransactionDataService.BulkInsertTransactionData2(Flist);
                                }
                                catch
                                {
                                    // The line number in this message is the total number of lines
                                    // read, not the row that failed.
                                    return new HttpStatusCodeResult(400, "Failed to import data from CSV file into database. (Line " + lineCount + ")");
                                }
                            }
                            else if (saleFileForm == "oracleFormat")
                            {
                                while (!sr1.EndOfStream)
                                {
                                    string line1 = sr1.ReadLine();
                                    lineCount++;
                                    if (lineCount == 1)
                                    {
                                        // The oracle layout has separate date and time columns and
                                        // no quantity column.
                                        valueBranchCodeIndex = Convert.ToInt16(saleStoreCode);
                                        valueDateIndex = Convert.ToInt16(saleDateTime);
                                        valueTimeIndex = Convert.ToInt16(saleTime);                                     
                                        valueTotalTransValIndex = Convert.ToInt16(saleTotalTransactionValue);  
                                    }
                                    else
                                    {
                                        //continue rest of line data
                                        string[] newLine = line1.Split(',');
                                        string branchCode = string.Empty;
                                        long date = 0;
                                        double totalTransactionValue = 0;
                                        double averageTransactionValue = 0;
                                        long branchId = 0;
                                        // The quantity is fixed at 1, so each row counts as one
                                        // transaction, and its average equals its value truncated
                                        // to two decimals.
                                        int totalTransactionQty = 1;
                                        string dateTime = string.Empty;

                                        if (valueBranchCodeIndex >= 0)
                                        {
                                            if (MyHelper.Role == "superadmin") { branchCode = newLine[valueBranchCodeIndex]; try { branchId = branches.Find(f => f.BranchCode == branchCode && f.CompanyId == defaultCompany.ID).ID; } catch { count++; logController.Add("Missing branch code in CSV file. (Line " + lineCount + ")"); continue; } }
                                            else { branchCode = newLine[valueBranchCodeIndex]; try { branchId = branches.Find(f => f.BranchCode == branchCode && f.CompanyId == defaultCompany.ID).ID; } catch { count++; logController.Add("Missing branch code in CSV file. (Line " + lineCount + ")"); continue; } }
                                        }
                                        else
                                        {
                                            continue;
                                        }

                                        try
                                        {
                                            if (valueDateIndex >= 0)
                                            {                                              
                                                String strDate = "";
                                                switch (saleDateTimeFormatValue)
                                                {
                                                    case 1: strDate = "M/d/yyyy"; break;
                                                    case 2: strDate = "M/d/yy"; break;
                                                    case 3: strDate = "MM/dd/yy"; break;
                                                    case 4: strDate = "MM/dd/yyyy"; break;
                                                    case 5: strDate = "dd-MMM-yy"; break;
                                                    case 6: strDate = "MMMM d, yyyy"; break;
                                                    case 7: strDate = "d-MMM-yyyy"; break;
                                                    case 8: strDate = "dd/MM/yyyy"; break;
                                                    case 9: strDate = "dd/MM/yy"; break;
                                                    case 10: strDate = "d/M/yy"; break;
                                                    case 11: strDate = "yyyy-MM-dd"; break;
                                                    case 12: strDate = "dd MMMM yyyy"; break;
                                                    case 13: strDate = "d MMMM yyyy"; break;
                                                    case 14: strDate = "d.M.yyyy"; break;
                                                }                                            

                                                // The time field is expected as six digits, HHmmss.
                                                // For example, "093015" becomes "09:30:15" and is
                                                // appended to the date field, parsed with "
                                                // HH:mm:ss". A shorter time field throws inside the
                                                // try and the row is logged as an invalid date.
                                                if (valueTimeIndex >= 0)
                                                {
                                                    strDate += " HH:mm:ss";
                                                    string timeStr = newLine[valueTimeIndex];
                                                    string tHH = timeStr.Substring(0, 2);
                                                    string tMM = timeStr.Substring(2, 2);
                                                    string tss = timeStr.Substring(4, 2);
                                                    string t = tHH + ":" + tMM + ":" + tss;
                                                    string d = newLine[valueDateIndex];
                                                    dateTime = d + " " + t;
                                                }

                                                // With a negative time index, dateTime stays empty,
                                                // so this parse throws and every row is logged as an
                                                // invalid date.
                                                var formattedDate = DateTime.ParseExact(dateTime, strDate, CultureInfo.InvariantCulture).ToString();
                                                date = Utility.ConvertToTimestamp(DateTime.Parse(formattedDate));
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            count++;
                                            logController.Add("Invalid Date / Time format in the CSV file. (Line " + lineCount + ")");
                                            continue;
                                        }

                                        try
                                        {
                                            // The transaction value is parsed with the invariant
                                            // culture, the same as in the ffc layout.
                                            totalTransactionValue = valueTotalTransValIndex > 0 ? double.Parse(newLine[valueTotalTransValIndex], CultureInfo.InvariantCulture) : 0;
                                        }
                                        catch
                                        {
                                            count++;
                                            logController.Add("Invalid data for Total Transaction Value in the CSV file. (Line " + lineCount + ")");
                                            continue;
                                        }

                                        // The average follows the same two-decimal truncation as
                                        // in the ffc layout, with a divisor of 1.
                                        if (valueAverageSalesIndex > 0)
                                            averageTransactionValue = double.Parse(newLine[valueAverageSalesIndex], CultureInfo.InvariantCulture);
                                        else
                                            averageTransactionValue = totalTransactionQty > 0 ? (int)((totalTransactionValue / totalTransactionQty) * 100.0) / 100.0 : 0;

                                        if (date > 0)
                                        {
                                            FFEPosTransactionData data = new FFEPosTransactionData()
                                            {
                                                BranchCode = branchCode,
                                                Timestamp = date,
                                                SalesAmount = totalTransactionValue,
                                                TransactionCount = totalTransactionQty,
                                                AverageAmount = averageTransactionValue,
                                                PatchStatus = "I",
                                                BranchId = branchId
                                            };
                                            Flist.Add(data);
                                        }
                                    }
                                }
                                sr1.Dispose();
                                // A file that is empty or holds only the header is rejected with
                                // 400, the same as in the ffc layout.
                                if (lineCount <= 1)
                                {
                                    return new HttpStatusCodeResult(400, "No data found in the CSV file. Please upload a valid CSV file.");
                                }
                                if (Flist.Count > 0)
                                try
                                {
                                    List<FFEPosTransactionData> refreshdataEOD = new List<FFEPosTransactionData>();

                                    long minTime = Flist.Min(m => m.Timestamp);
                                    long maxTime = Flist.Max(m => m.Timestamp);

                                    List<long> branchList = branches.Select(s => s.ID).ToList();

                                    // The replacement step matches the ffc layout: keys shared
                                    // with stored rows in the time range are deleted, then all
                                    // parsed rows are inserted.
                                    var combinedList = ffEPosTransactionDataService.GetMany(w => branchList.Contains(w.BranchId) && w.Timestamp >= minTime && w.Timestamp <= maxTime);
                                    var keysInBoth = combinedList.Select(s => new { s.Timestamp, s.BranchCode, s.BranchId }).Intersect(Flist.Select(ss => new { ss.Timestamp, ss.BranchCode, ss.BranchId })).ToList();

                                    var result = combinedList.Where(w => keysInBoth.Contains(new { w.Timestamp, w.BranchCode, w.BranchId })).ToList();
                                    ffEPosTransactionDataService.BulkDeleteTransactionData2(result);

                                    ffEPosTransactionDataService.BulkInsertTransactionData2(Flist);
                                }
                                catch
                                {
                                    return new HttpStatusCodeResult(400, "Failed to import data from CSV file into database. (Line " + lineCount + ")");
                                }
                            }
                        }                       
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception not handled above ends here with a generic 400. The uploaded file
                // remains on disk.
                return new HttpStatusCodeResult(400, "Please upload a valid CSV file.");
            }

            // The log is named per company and per day, so every upload on the same day for the
            // same company writes to the same file.
            string strDate2 = DateTime.Now.ToString("yyyy-MM-dd");
            // Created individual and company's folder structure
            string path1 = (FensaTix + "Manual Import Error Log" + "\\" + MyHelper.CompanyName);
            string logFileName = "\\Manual Import Log-" + MyHelper.CompanyName + "-" + strDate2 + ".txt";
            filePath = path1 + logFileName;
            string stringToCheck = "Fensatix";
            // The search is case-sensitive and uses the first occurrence. pathId becomes
            // everything after it, for example "\Manual Import Error Log\<company>\Manual Import
            // Log-<company>-<date>.txt" when the prefix ends with that folder. The value is
            // computed even when no log is written.
            var loc = filePath.IndexOf(stringToCheck);
            if (loc != -1)
            {
                datetimefilename = filePath.Substring(loc + stringToCheck.Length);
            }

            // A file is written only when something beyond the heading was logged, which happens
            // only for skipped sales rows.
            if (logController.Count > 1)
            {
                if (!(Directory.Exists(path1))) //if it doesn't exist create
                {
                    Directory.CreateDirectory(path1);
                }

                // Both branches leave the file holding exactly this request's lines. An earlier
                // log for the same company and day is replaced, not appended to.
                if (!System.IO.File.Exists(filePath))
                {
                    // Create a file to write to.
                    using (StreamWriter sw = System.IO.File.CreateText(filePath))
                    {
                        foreach (string line in logController)
                        {
                            sw.WriteLine(line);
                        }
                    }
                }
                else
                {
                    System.IO.File.WriteAllLines(filePath, logController);
                }
            }
            // countId is the number of skipped sales rows, and pathId points the client to the
            // log.
            return Json(new { countId = count, pathId = datetimefilename });
        }

        /// <summary>
        /// Keeps only the final name segment of the client-supplied path and forces a .csv
        /// extension, so "C:\data\traffic.txt" becomes "traffic.csv".
        /// </summary>
        private static string GetCsvUploadFileName(HttpPostedFileBase file)
        {
            return Path.ChangeExtension(Path.GetFileName(file.FileName), ".csv");
        }

        #endregion
    }
}
