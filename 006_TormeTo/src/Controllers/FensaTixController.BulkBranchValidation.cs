/*
 * Accepts one or more uploaded Excel workbooks, reads the "Branch Data" sheet of each into a
 * DataTable, and checks each data row column by column. Each row builds one branch plus its seven
 * weekday operating hours, any special-date hours, region tags and one IT setting per counter.
 * These child records are linked to their branch by BranchCode and CompanyID rather than by an ID.
 * The flag isValid and the message errDetail are shared across all checks: any failed check sets
 * both and breaks out of the row scan for that sheet. Only when the flag is still true after the
 * last file is scanned are all collected lists passed together to BulkInsertBranch, and the
 * outcome is returned as JSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using OfficeOpenXml;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Only authenticated requests reach the action, and it answers with a JSON object of the
        /// shape { isValid, msg }, or an empty object when nothing was uploaded.
        /// </summary>
        [Authorize]
        public JsonResult BulkValidateBranch()
        {
            // The company resolved here supplies CompanyId for every branch and child record. If
            // it is null, the first dereference inside the try block below throws, and the outer
            // catch returns the exception message.
            Company company = companyService.GetCompany(MyHelper.CompanyCode);
            // Only a user that is not soft-deleted counts; when none matches, branches are stored
            // with UserId 0 further down.
            User user = userService.GetUser(w => w.UserName == MyHelper.UserName && w.IsDeleted == false);
            // Stays an empty object when the request carries no files, so the client then receives
            // "{}" with no isValid field.
            object result = new object();
            // Starts false and is overwritten by almost every check. If no row qualifies as a data
            // row, it never becomes true, and the response is isValid false with an empty message.
            bool isValid = false;

            if (Request.Files.Count > 0)
            {

                try
                {
                    // dirLoc has no trailing separator; Path.Combine below adds one when joining
                    // it with the file name.
                    string dirLoc = RCCPPATH + "Uploads";

                    Utility.CreateDirectoryIfNotExists(RCCPPATH + @"Uploads\");

                    DataTable dt = new DataTable();
                    var files = Request.Files;
                    // Collects branches from every accepted row of every uploaded file. It also
                    // serves as the in-upload duplicate list for the branch code check, so a code
                    // repeated in two rows, or in two files, is rejected.
                    List<FFBranch> insertBranchList = new List<FFBranch>();
                    // Existing branches of the company are loaded once before any row is read.
                    // Each new code is compared against this snapshot.
                    List<FFBranch> existedBranchList = ffBranchService.GetBranches(w => w.CompanyId == company.ID).ToList();
                    // Seven entries are added per branch, one for each weekday, including days
                    // off.
                    List<BulkBranchOperatingHour> bulkBranchWH = new List<BulkBranchOperatingHour>();
                    // One entry per calendar day covered by each special-hours line, so a
                    // three-day range adds three entries.
                    List<BulkBranchSpecialOperatingHour> bulkBranchSpecialWH = new List<BulkBranchSpecialOperatingHour>();
                    List<BulkBranchRegionTag> bulkBranchRegionTag = new List<BulkBranchRegionTag>();
                    // Holds one entry per estimated counter of each branch, each carrying the
                    // branch's shared network, proxy, server and key code values.
                    List<ITSettingViewModel> bulkITSetting = new List<ITSettingViewModel>();
                    // Holds the message for the first failed check; it reaches the client only
                    // when isValid ends false.
                    string errDetail = "";
                    for (int i = 0; i < files.Count; i++)
                    {
                        // Each posted file is processed in turn into the same collections, so rows
                        // from several workbooks can end up in one insert.
                        HttpPostedFileBase file = files[i];
                        string fname;

                        // Checking for Internet Explorer
                        if (Request.Browser.Browser.ToUpper() == "IE" || Request.Browser.Browser.ToUpper() == "INTERNETEXPLORER")
                        {
                            // Internet Explorer can post the full client path as the file name, so
                            // only the part after the last backslash is kept.
                            string[] testfiles = file.FileName.Split(new char[] { '\\' });
                            fname = testfiles[testfiles.Length - 1];
                        }
                        else
                        {
                            fname = file.FileName;
                        }

                        // Get the complete folder path and store the file inside it.
                        fname = Path.GetFileName(fname);
                        // The upload is written into the Uploads folder under its own name before
                        // being opened, because the ExcelPackage below is built from a FileInfo on
                        // disk.
                        fname = Path.Combine(dirLoc, fname);
                        file.SaveAs(fname);

                        FileInfo fileInfo = new FileInfo(fname);
                        // Opens the saved workbook. Every sheet other than "Branch Data" is left
                        // unread.
                        ExcelPackage package = new ExcelPackage(fileInfo);

                        ExcelWorksheet ws = package.Workbook.Worksheets["Branch Data"];

                        // A fresh table per file, so columns and rows from an earlier workbook
                        // never mix with the current one.
                        dt = new DataTable();
                        bool hasHeader = true; // adjust accordingly
                                               // add DataColumns to DataTable
                        foreach (ExcelRangeBase firstRowCell in ws.Cells[1, 1, 1, ws.Dimension.End.Column])
                        {
                            // Header texts become the column names. DataTable rejects two columns
                            // with the same name, so a repeated header text throws and ends in the
                            // outer catch.
                            dt.Columns.Add(hasHeader ? firstRowCell.Text
                                : String.Format("Column {0}", firstRowCell.Start.Column));
                        }
                        // With the header on sheet row 1, the DataTable's row 0 holds sheet row 2.
                        // Every error message below relies on this offset.
                        int startRow = hasHeader ? 2 : 1;
                        for (int rowNum = startRow; rowNum <= ws.Dimension.End.Row; rowNum++)
                        {
                            // Each row is read across the full used width of the sheet, so every
                            // DataRow has the same column count as the header.
                            ExcelRange wsRow = ws.Cells[rowNum, 1, rowNum, ws.Dimension.End.Column];
                            DataRow row = dt.NewRow();
                            foreach (ExcelRangeBase cell in wsRow)
                            {
                                // Cells are placed by their sheet column, and the value is their
                                // displayed Text, so numbers and dates arrive as formatted in
                                // Excel. Cells never visited keep DBNull, whose ToString is "",
                                // and the IsNullOrEmpty checks below treat them as blank.
                                row[cell.Start.Column - 1] = cell.Text;
                            }
                            dt.Rows.Add(row);
                        }
                        // Counts DataTable rows, including skipped ones, so that index + 2 is
                        // always the sheet row number shown in messages.
                        int index = 0;
                        // The same 1900-01-01 value is stored as both deleteDate and
                        // LastPredictionDateTime of each new branch.
                        DateTime temp = new DateTime(1900, 1, 1);

                        // DataTable rows 0 and 1, which are sheet rows 2 and 3, are never treated
                        // as data, and neither is a row with an empty first cell. For example, the
                        // first accepted row has index 2, and its errors read "Row: 4".
                        foreach (DataRow row in dt.Rows)
                        {
                            // Branch
                            if (index > 1 && row[0].ToString() != "")
                            {
                                // Columns are read by fixed position: 0 name, 1 code, 2 country, 3
                                // abbreviation, 5 time zone, 6 to 26 weekday hours, 27 special
                                // hours, 28 and 29 coordinates, 30 region tags, 31 to 36 time
                                // server, speeds and video window, and 37 to 46 IT settings.
                                FFBranch newBranch = new FFBranch();

                                // Branch Name
                                string branchName = row[0].ToString().Trim();
                                // The name is trimmed before its 15-character limit is applied, so
                                // surrounding spaces do not count. A name longer than 15
                                // characters fails with "Column Branch Name".
                                if (branchName.Length > 15 || string.IsNullOrEmpty(branchName))
                                {
                                    isValid = false;
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Branch Name";
                                    break;
                                }
                                isValid = true;
                                newBranch.BranchName = branchName;

                                // Branch Code
                                string tmpBranchCode = row[1].ToString();
                                // Unlike the name, the code is not trimmed, so spaces count toward
                                // the 15-character limit and take part in the duplicate
                                // comparison.
                                if (tmpBranchCode.Length > 15 || string.IsNullOrEmpty(tmpBranchCode))
                                {
                                    isValid = false;
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Branch Code";
                                    break;
                                }
                                // Rejects a code already used by an earlier row of this upload or
                                // by an existing branch of the same company. The comparison is
                                // exact and case-sensitive, so "AB01" and "ab01" are treated as
                                // different codes.
                                if (insertBranchList.Where(w => w.BranchCode == tmpBranchCode).ToList().Count > 0 || existedBranchList.Where(w => w.BranchCode == tmpBranchCode).ToList().Count > 0)
                                {
                                    isValid = false;
                                    // This message embeds the code inside <b> tags, so the client
                                    // is expected to render msg as HTML.
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Branch Code | Please ensure the same branch code is not being used in the same company account. Branch code matched: <b>" + tmpBranchCode + "</b> ";
                                    break;
                                }
                                isValid = true;
                                newBranch.BranchCode = tmpBranchCode;

                                // Country
                                string cn = row[2].ToString();
                                // Country and its abbreviation are only checked for presence; any
                                // non-empty text is accepted.
                                if (string.IsNullOrEmpty(cn))
                                {
                                    isValid = false;
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Country Name";
                                    break;
                                }
                                isValid = true;
                                newBranch.Country = cn;

                                //Country Abbr
                                string cna = row[3].ToString();
                                if (string.IsNullOrEmpty(cna))
                                {
                                    isValid = false;
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Country Abbr";
                                    break;
                                }
                                isValid = true;
                                newBranch.CountryAbbr = cna;


                                // Timezone and Offset
                                string tz = row[5].ToString();
                                // Only presence is checked here. The name is then converted by the
                                // Utility helper, and the stored Offset is derived from the
                                // TimeZoneInfo it returns.
                                if (string.IsNullOrEmpty(tz))
                                {
                                    isValid = false;
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Time Zone";
                                    break;
                                }
                                isValid = true;
                                newBranch.Timezone = tz;
                                TimeZoneInfo t = Utility.OlsonTimeZoneToTimeZoneInfo(tz);
                                newBranch.Offset = Utility.ToTmzOffset(t);

                                // CompanyId must be set before the child records below are built,
                                // since they copy it from the branch.
                                newBranch.CompanyId = company.ID;
                                newBranch.UpdatedDateTime = DateTime.UtcNow;
                                newBranch.UserId = user != null ? user.ID : 0;
                                // Latitude
                                string lat = row[28].ToString();
                                // Latitude is mandatory: a blank cell, text that does not convert,
                                // and a value outside -90 to 90 all fail with the same "Column
                                // Latitude" message. The range is inclusive, so 90 is accepted and
                                // 90.5 is not.
                                double realLat = 0;
                                if (!string.IsNullOrEmpty(lat))
                                {
                                    try
                                    {
                                        realLat = Convert.ToDouble(lat);
                                        if (realLat >= -90 && realLat <= 90)
                                        {
                                            isValid = true;
                                            newBranch.Latitude = realLat;
                                        }
                                        else
                                        {
                                            isValid = false;
                                            errDetail = "Row: " + (index + 2).ToString() + ", Column Latitude";
                                            // This break leaves the DataRow loop, not just the try
                                            // block. The remaining rows of this sheet are not
                                            // read.
                                            break;
                                        }
                                    }
                                    catch
                                    {
                                        isValid = false;
                                        errDetail = "Row: " + (index + 2).ToString() + ", Column Latitude";
                                        break;
                                    }
                                }
                                else
                                {
                                    isValid = false;
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Latitude";
                                    break;
                                }

                                // Longitude
                                string lon = row[29].ToString();
                                // Longitude follows the same three-way rule as latitude, with an
                                // inclusive range of -180 to 180.
                                double realLong = 0;
                                if (!string.IsNullOrEmpty(lon))
                                {
                                    try
                                    {
                                        realLong = Convert.ToDouble(lon);
                                        if (realLong >= -180 && realLong <= 180)
                                        {
                                            isValid = true;
                                            newBranch.Longitude = realLong;
                                        }
                                        else
                                        {
                                            isValid = false;
                                            errDetail = "Row: " + (index + 2).ToString() + ", Column Longitude";
                                            break;
                                        }
                                    }
                                    catch
                                    {
                                        isValid = false;
                                        errDetail = "Row: " + (index + 2).ToString() + ", Column Longitude";
                                        break;
                                    }
                                }
                                else
                                {
                                    isValid = false;
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Longitude";
                                    break;
                                }

                                newBranch.deleteDate = temp;
                                #region IT Setting
                                // Column 31 chooses the server type. Only the exact text "Local
                                // NTP Server" sets isLocalTimeServer; any other non-empty text
                                // counts as not local.
                                string timeServerType = row[31].ToString();
                                if (string.IsNullOrEmpty(timeServerType))
                                {
                                    isValid = false;
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Internet Time Server or Local Time Server";
                                    break;
                                }
                                isValid = true;
                                newBranch.isLocalTimeServer = timeServerType == "Local NTP Server" ? true : false;

                                string timeServerAddress = row[32].ToString();
                                // The template prompt text is rejected as an address only when the
                                // type is local. For any other type, only an empty cell fails.
                                if (string.IsNullOrEmpty(timeServerAddress) || (timeServerType == "Local NTP Server" && timeServerAddress == "Please key in your local NTP Server address"))
                                {
                                    isValid = false;
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Time Server Address";
                                    break;
                                }
                                isValid = true;
                                newBranch.timeServerAddress = timeServerAddress;

                                // Speeds must be whole numbers: "100" converts, while "100.5" or
                                // "100 Mbps" throw and fail with the speed column message.
                                string downloadSpeed = row[33].ToString();
                                if (string.IsNullOrEmpty(downloadSpeed))
                                {
                                    isValid = false;
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Download Speed";
                                    break;
                                }
                                else
                                {
                                    try
                                    {
                                        isValid = true;
                                        newBranch.DownloadSpeed = Convert.ToInt32(downloadSpeed);
                                    }
                                    catch
                                    {
                                        isValid = false;
                                        errDetail = "Row: " + (index + 2).ToString() + ", Column Download Speed";
                                        break;
                                    }
                                }

                                string uploadSpeed = row[34].ToString();
                                if (string.IsNullOrEmpty(uploadSpeed))
                                {
                                    isValid = false;
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Upload Speed";
                                    break;
                                }
                                else
                                {
                                    try
                                    {
                                        isValid = true;
                                        newBranch.UploadSpeed = Convert.ToInt32(uploadSpeed);
                                    }
                                    catch
                                    {
                                        isValid = false;
                                        errDetail = "Row: " + (index + 2).ToString() + ", Column Upload Speed";
                                        break;
                                    }
                                }

                                // The video upload window needs both cells in "H:mm" form on the
                                // same day, with the start strictly before the end. For example,
                                // "08:00" and "18:30" pass, "22:00" and "06:00" fail, equal times
                                // fail, and a value without ':' throws and is caught below.
                                try
                                {
                                    string videoUploadStart = row[35].ToString();
                                    string videoUploadEnd = row[36].ToString();
                                    if (!string.IsNullOrEmpty(videoUploadStart) && !string.IsNullOrEmpty(videoUploadEnd))
                                    {
                                        int startHour = Convert.ToInt32(videoUploadStart.Split(':').ToList()[0]);
                                        int startMinute = Convert.ToInt32(videoUploadStart.Split(':').ToList()[1]);
                                        int endHour = Convert.ToInt32(videoUploadEnd.Split(':').ToList()[0]);
                                        int endMinute = Convert.ToInt32(videoUploadEnd.Split(':').ToList()[1]);

                                        DateTime startTime = new DateTime(1900, 1, 1, startHour, startMinute, 0);
                                        DateTime endTime = new DateTime(1900, 1, 1, endHour, endMinute, 0);
                                        if (startTime < endTime)
                                        {
                                            // Times are normalised on storage, so "8:5" is saved
                                            // as "08:05".
                                            newBranch.VideoUploadStartTime = startTime.ToString("HH:mm");
                                            newBranch.VideoUploadEndTime = endTime.ToString("HH:mm");
                                        }
                                        else
                                        {
                                            isValid = false;
                                            errDetail = "Row: " + (index + 2).ToString() + ", Column Video Start / End Time";
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        isValid = false;
                                        errDetail = "Row: " + (index + 2).ToString() + ", Column Video Start / End Time";
                                        break;
                                    }
                                }
                                catch
                                {
                                    isValid = false;
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Video Start / End Time";
                                    break;
                                }

                                // A fixed value that every branch created by this upload receives.
                                newBranch.WindowSize = 21;

                                newBranch.LastPredictionDateTime = temp;

                                // Generates a key code and regenerates it until no existing
                                // ITSetting has the same code. After every 10 consecutive
                                // collisions, the code length grows by one, starting from 5. The
                                // loop ends only when a free code is found.
                                bool loop = true;
                                int executeTime = 0;
                                int keyCodeLen = 5;
                                string keycode = Utility.GUIDGenerator(keyCodeLen);
                                while (loop)
                                {
                                    ITSetting keyCheck = itSettingService.GetITSetting(w => w.KeyCode == keycode);
                                    if (keyCheck == null)
                                        loop = false;
                                    else
                                    {
                                        keycode = Utility.GUIDGenerator(keyCodeLen);
                                        executeTime++;
                                        if (executeTime == 10)
                                        {
                                            keyCodeLen++;
                                            executeTime = 0;
                                        }
                                    }
                                }
                                // The same key code is copied into every counter's IT setting for
                                // this branch further down.
                                newBranch.KeyCode = keycode;
                                #endregion
                                // The branch joins the list before its region, hours and IT
                                // settings are checked. That is early enough for the duplicate
                                // check of later rows to see its code. A later failure in this row
                                // still blocks the whole insert, because insertion happens only
                                // when isValid ends true.
                                insertBranchList.Add(newBranch);

                                #region Region
                                try
                                {
                                    if (!string.IsNullOrEmpty(row[30].ToString()))
                                    {
                                        // Tags are split on commas and lower-cased but not
                                        // trimmed, so "North, South" yields "north" and " south".
                                        List<string> excelList = row[30].ToString().Split(',').ToList();
                                        List<BulkBranchRegionTag> tempBBRegion = new List<BulkBranchRegionTag>();
                                        foreach (var e in excelList)
                                        {
                                            BulkBranchRegionTag tag = new BulkBranchRegionTag();
                                            tag.Tag = e.ToString().ToLower();
                                            tag.BranchCode = newBranch.BranchCode;
                                            tag.CompanyID = newBranch.CompanyId;
                                            tempBBRegion.Add(tag);
                                        }
                                        bulkBranchRegionTag.AddRange(tempBBRegion);
                                    }
                                }
                                catch
                                {
                                    isValid = false;
                                    errDetail = "Row: " + (index + 2).ToString() + ", Column Region tag";
                                    break;
                                }
                                #endregion

                                #region Operating Hours
                                // Days off are stored with fixed whole-day times of 00:00 to 23:55
                                // on 1900-01-01.
                                DateTime startOHTime = new DateTime(1900, 1, 1, 0, 0, 0);
                                DateTime endOHTime = new DateTime(1900, 1, 1, 23, 55, 0);

                                // Each weekday uses three columns: a flag, a start and an end. A
                                // flag of "no", in any case, makes the day a day off and ignores
                                // the two times. Any other flag text, including blank, means the
                                // times are validated.
                                bool wd = row[6].ToString().ToLower() == "no" ? true : false;
                                string wdOperateStart = row[7].ToString();
                                string wdOperateEnd = row[8].ToString();
                                BulkBranchOperatingHour bbWorkingDay = new BulkBranchOperatingHour();
                                bbWorkingDay.BranchCode = newBranch.BranchCode;
                                bbWorkingDay.CompanyID = newBranch.CompanyId;
                                // Day numbers follow System.DayOfWeek values, so Monday is 1 and
                                // Sunday, handled last, is 0.
                                bbWorkingDay.DayOfWeek = 1;
                                if (!wd)
                                {
                                    // The helper returns the entry it fills, so the result is
                                    // reassigned and its IsValid decides whether the row
                                    // continues.
                                    bbWorkingDay = Utility.IsOperatingHourValid(wdOperateStart, wdOperateEnd, bbWorkingDay);
                                    isValid = bbWorkingDay.IsValid;
                                    if (isValid)
                                    {
                                        bbWorkingDay.IsDayOff = false;
                                    }
                                    else
                                    {
                                        isValid = bbWorkingDay.IsValid;
                                        errDetail = "Row: " + (index + 2).ToString() + ", Monday operating date time";
                                        // The message names the weekday, not a column, so Monday
                                        // errors read "Row: n, Monday operating date time".
                                        break;
                                    }
                                }
                                else
                                {
                                    bbWorkingDay.IsValid = true;
                                    bbWorkingDay.StartTime = startOHTime;
                                    bbWorkingDay.EndTime = endOHTime;
                                    bbWorkingDay.IsDayOff = true;
                                }
                                // Day-off and working entries are both added, so each accepted
                                // branch contributes exactly seven entries.
                                bulkBranchWH.Add(bbWorkingDay);

                                // Tuesday uses columns 9 to 11 under the same flag rule.
                                bool tu = row[9].ToString().ToLower() == "no" ? true : false;
                                string tuOperateStart = row[10].ToString();
                                string tuOperateEnd = row[11].ToString();
                                BulkBranchOperatingHour bbTueDay = new BulkBranchOperatingHour();
                                bbTueDay.BranchCode = newBranch.BranchCode;
                                bbTueDay.CompanyID = newBranch.CompanyId;
                                bbTueDay.DayOfWeek = 2;
                                if (!tu)
                                {
                                    bbTueDay = Utility.IsOperatingHourValid(tuOperateStart, tuOperateEnd, bbTueDay);
                                    isValid = bbTueDay.IsValid;
                                    if (isValid)
                                    {
                                        bbTueDay.IsDayOff = false;
                                    }
                                    else
                                    {
                                        isValid = bbTueDay.IsValid;
                                        errDetail = "Row: " + (index + 2).ToString() + ", Tuesday operating date time";
                                        break;
                                    }
                                }
                                else
                                {
                                    bbTueDay.IsValid = true;
                                    bbTueDay.StartTime = startOHTime;
                                    bbTueDay.EndTime = endOHTime;
                                    bbTueDay.IsDayOff = true;
                                }
                                bulkBranchWH.Add(bbTueDay);

                                // Wednesday uses columns 12 to 14 under the same flag rule.
                                bool we = row[12].ToString().ToLower() == "no" ? true : false;
                                string weOperateStart = row[13].ToString();
                                string weOperateEnd = row[14].ToString();
                                BulkBranchOperatingHour bbWedDay = new BulkBranchOperatingHour();
                                bbWedDay.BranchCode = newBranch.BranchCode;
                                bbWedDay.CompanyID = newBranch.CompanyId;
                                bbWedDay.DayOfWeek = 3;
                                if (!we)
                                {
                                    bbWedDay = Utility.IsOperatingHourValid(weOperateStart, weOperateEnd, bbWedDay);
                                    isValid = bbWedDay.IsValid;
                                    if (isValid)
                                    {
                                        bbWedDay.IsDayOff = false;
                                    }
                                    else
                                    {
                                        isValid = bbWedDay.IsValid;
                                        errDetail = "Row: " + (index + 2).ToString() + ", Wednesday operating date time";
                                        break;
                                    }
                                }
                                else
                                {
                                    bbWedDay.IsValid = true;
                                    bbWedDay.StartTime = startOHTime;
                                    bbWedDay.EndTime = endOHTime;
                                    bbWedDay.IsDayOff = true;
                                }
                                bulkBranchWH.Add(bbWedDay);

                                // Thursday uses columns 15 to 17 under the same flag rule.
                                bool th = row[15].ToString().ToLower() == "no" ? true : false;
                                string thOperateStart = row[16].ToString();
                                string thOperateEnd = row[17].ToString();
                                BulkBranchOperatingHour bbThuDay = new BulkBranchOperatingHour();
                                bbThuDay.BranchCode = newBranch.BranchCode;
                                bbThuDay.CompanyID = newBranch.CompanyId;
                                bbThuDay.DayOfWeek = 4;
                                if (!th)
                                {
                                    bbThuDay = Utility.IsOperatingHourValid(thOperateStart, thOperateEnd, bbThuDay);
                                    isValid = bbThuDay.IsValid;
                                    if (isValid)
                                    {
                                        bbThuDay.IsDayOff = false;
                                    }
                                    else
                                    {
                                        isValid = bbThuDay.IsValid;
                                        errDetail = "Row: " + (index + 2).ToString() + ", Thursday operating date time";
                                        break;
                                    }
                                }
                                else
                                {
                                    bbThuDay.IsValid = true;
                                    bbThuDay.StartTime = startOHTime;
                                    bbThuDay.EndTime = endOHTime;
                                    bbThuDay.IsDayOff = true;
                                }
                                bulkBranchWH.Add(bbThuDay);

                                // Friday uses columns 18 to 20 under the same flag rule.
                                bool fr = row[18].ToString().ToLower() == "no" ? true : false;
                                string frOperateStart = row[19].ToString();
                                string frOperateEnd = row[20].ToString();
                                BulkBranchOperatingHour bbFriDay = new BulkBranchOperatingHour();
                                bbFriDay.BranchCode = newBranch.BranchCode;
                                bbFriDay.CompanyID = newBranch.CompanyId;
                                bbFriDay.DayOfWeek = 5;
                                if (!fr)
                                {
                                    bbFriDay = Utility.IsOperatingHourValid(frOperateStart, frOperateEnd, bbFriDay);
                                    isValid = bbFriDay.IsValid;
                                    if (isValid)
                                    {
                                        bbFriDay.IsDayOff = false;
                                    }
                                    else
                                    {
                                        isValid = bbFriDay.IsValid;
                                        errDetail = "Row: " + (index + 2).ToString() + ", Friday operating date time";
                                        break;
                                    }
                                }
                                else
                                {
                                    bbFriDay.IsValid = true;
                                    bbFriDay.StartTime = startOHTime;
                                    bbFriDay.EndTime = endOHTime;
                                    bbFriDay.IsDayOff = true;
                                }
                                bulkBranchWH.Add(bbFriDay);

                                // Saturday uses columns 21 to 23 under the same flag rule.
                                bool sa = row[21].ToString().ToLower() == "no" ? true : false;
                                string saOperateStart = row[22].ToString();
                                string saOperateEnd = row[23].ToString();
                                BulkBranchOperatingHour bbSatDay = new BulkBranchOperatingHour();
                                bbSatDay.BranchCode = newBranch.BranchCode;
                                bbSatDay.CompanyID = newBranch.CompanyId;
                                bbSatDay.DayOfWeek = 6;
                                if (!sa)
                                {
                                    bbSatDay = Utility.IsOperatingHourValid(saOperateStart, saOperateEnd, bbSatDay);
                                    isValid = bbSatDay.IsValid;
                                    if (isValid)
                                    {
                                        bbSatDay.IsDayOff = false;
                                    }
                                    else
                                    {
                                        isValid = bbSatDay.IsValid;
                                        errDetail = "Row: " + (index + 2).ToString() + ", Saturday operating date time";
                                        break;
                                    }
                                }
                                else
                                {
                                    bbSatDay.IsValid = true;
                                    bbSatDay.StartTime = startOHTime;
                                    bbSatDay.EndTime = endOHTime;
                                    bbSatDay.IsDayOff = true;
                                }
                                bulkBranchWH.Add(bbSatDay);

                                // Sunday uses columns 24 to 26 and is stored as day 0.
                                bool su = row[24].ToString().ToLower() == "no" ? true : false;
                                string suOperateStart = row[25].ToString();
                                string suOperateEnd = row[26].ToString();
                                BulkBranchOperatingHour bbSunDay = new BulkBranchOperatingHour();
                                bbSunDay.BranchCode = newBranch.BranchCode;
                                bbSunDay.CompanyID = newBranch.CompanyId;
                                bbSunDay.DayOfWeek = 0;
                                if (!su)
                                {
                                    bbSunDay = Utility.IsOperatingHourValid(suOperateStart, suOperateEnd, bbSunDay);
                                    isValid = bbSunDay.IsValid;
                                    if (isValid)
                                    {
                                        bbSunDay.IsDayOff = false;
                                    }
                                    else
                                    {
                                        isValid = bbSunDay.IsValid;
                                        errDetail = "Row: " + (index + 2).ToString() + ", Sunday operating date time";
                                        break;
                                    }
                                }
                                else
                                {
                                    bbSunDay.IsValid = true;
                                    bbSunDay.StartTime = startOHTime;
                                    bbSunDay.EndTime = endOHTime;
                                    bbSunDay.IsDayOff = true;
                                }
                                bulkBranchWH.Add(bbSunDay);

                                // Special hours are optional. Each line of the cell has the form
                                // "dd/MM/yyyy-dd/MM/yyyy|flag|start-end|comment", for example
                                // "24/12/2030-26/12/2030|yes|09:00-13:00|Holiday".
                                string sot = row[27].ToString();
                                if (!string.IsNullOrEmpty(sot))
                                {
                                    // Counts lines within the cell, starting at 1, so messages
                                    // point to the exact line that failed.
                                    int spoh_index = 0;
                                    try
                                    {
                                        // All three newline styles are split on, so lines typed
                                        // with Alt+Enter in Excel and text pasted from other
                                        // sources both separate correctly.
                                        List<string> sotList = sot.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None).ToList();
                                        foreach (var eachSoh in sotList)
                                        {
                                            spoh_index += 1;
                                            List<string> eachSoh_List = eachSoh.Split('|').ToList();
                                            // Dates must match "dd/MM/yyyy" exactly. "1/1/2030" or
                                            // a missing '-' throws, and the catch below reports it
                                            // together with the line number.
                                            string startDate = eachSoh_List[0].Split('-')[0];
                                            string endDate = eachSoh_List[0].Split('-')[1];
                                            DateTime temp_startDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                                            DateTime temp_endDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                                            // The range must not run backwards, and its start must
                                            // lie after DateTime.UtcNow. The parsed date is
                                            // midnight, so a start date of today is already
                                            // rejected.
                                            if (temp_startDate <= temp_endDate && temp_startDate > DateTime.UtcNow)
                                            {
                                                // Expands the range into one entry per day,
                                                // inclusive of both ends, so "24/12/2030-26/12/2030"
                                                // produces entries for the 24th, 25th and 26th.
                                                for (var temp_start_date = temp_startDate; temp_start_date <= temp_endDate; temp_start_date = temp_start_date.AddDays(1))
                                                {
                                                    BulkBranchSpecialOperatingHour tempBBSpecialOpentingHour = new BulkBranchSpecialOperatingHour();
                                                    // As with weekdays, a flag of "no" marks the date as
                                                    // a day off.
                                                    bool isDayoff = eachSoh_List[1].ToLower() == "no" ? true : false;
                                                    tempBBSpecialOpentingHour.IsDayOff = isDayoff;
                                                    tempBBSpecialOpentingHour.Date = temp_start_date;
                                                    tempBBSpecialOpentingHour.StartTimeString = eachSoh_List[2].Split('-')[0];
                                                    tempBBSpecialOpentingHour.EndTimeString = eachSoh_List[2].Split('-')[1];
                                                    tempBBSpecialOpentingHour.Comment = eachSoh_List[3];

                                                    // The helper returns the entry, carrying IsValid and
                                                    // ErrorDetails, which are appended to the message
                                                    // when the date fails.
                                                    tempBBSpecialOpentingHour = Utility.IsSpecialOperatingHourValid(tempBBSpecialOpentingHour);
                                                    tempBBSpecialOpentingHour.BranchCode = newBranch.BranchCode;
                                                    tempBBSpecialOpentingHour.CompanyID = newBranch.CompanyId;
                                                    if (tempBBSpecialOpentingHour.IsValid)
                                                    {
                                                        bulkBranchSpecialWH.Add(tempBBSpecialOpentingHour);
                                                    }
                                                    else
                                                    {
                                                        isValid = false;
                                                        errDetail = "Row: " + (index + 2).ToString() + ", Special operating hour row: " + spoh_index.ToString() + " invalid. | " + tempBBSpecialOpentingHour.ErrorDetails;
                                                        // This break only leaves the per-day loop. The check
                                                        // after the loop and the one after the catch pass
                                                        // the failure out through the line loop and then the
                                                        // row loop.
                                                        break;
                                                    }
                                                }
                                                if (!isValid)
                                                    break;
                                            }
                                            else
                                            {
                                                // Chooses the message for the rejection: a backwards
                                                // range gets its own text, and every other rejection
                                                // is reported as a start in the past.
                                                if (temp_startDate > temp_endDate)
                                                {
                                                    errDetail = "Row: " + (index + 2).ToString() + ", Special operating hour row: " + spoh_index.ToString() + ". Start date should be earlier than end date.";
                                                }
                                                else
                                                {
                                                    errDetail = "Row: " + (index + 2).ToString() + ", Special operating hour row: " + spoh_index.ToString() + " invalid. | Special operating date time cannot be earlier than current date time";
                                                }
                                                isValid = false;
                                                break;
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        isValid = false;
                                        // The exception text and stack trace go straight into the
                                        // message returned to the client.
                                        errDetail = "Row: " + (index + 2).ToString() + ", Special operating hour row: " + spoh_index.ToString() + ". Caught exception: " + e.Message + ". " + e.StackTrace;
                                        break;
                                    }
                                    if (!isValid)
                                        break;
                                }
                                else
                                {
                                    // With no special hours, the row ends this section valid,
                                    // since every earlier failure has already broken out of the
                                    // row.
                                    isValid = true;
                                }
                                #endregion

                                // IT settings are checked only for rows that passed everything
                                // above.
                                if (isValid)
                                {
                                    try
                                    {
                                        #region Validation BEFORE insert
                                        string serverAddress = row[37].ToString();
                                        bool result0 = Uri.TryCreate(serverAddress, UriKind.Absolute, out Uri uriResult)
                                            && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);

                                        if(result0 == false)
                                        {
                                            isValid = false;
                                            errDetail = "Row: " + (index + 2).ToString() + " | IT Setting | Invalid server address";
                                            break;
                                        }

                                        // Column 39 set to "yes", in any case, switches on the
                                        // static-IP checks. Any other value means counters get
                                        // placeholder addresses.
                                        bool isStaticIP = row[39].ToString().ToLower() == "yes" ? true : false;

                                        string ips = row[40].ToString();
                                        // Column 40 holds the counter IP list, one per line, and
                                        // it is required only when static IP is on.
                                        if(isStaticIP && string.IsNullOrEmpty(ips))
                                        {
                                            isValid = false;
                                            errDetail = "Row: " + (index + 2).ToString() + " | IT Setting | Please specific counter static IP";
                                            break;
                                        }

                                        string psi = row[41].ToString();
                                        // Subnet, gateway and both DNS values are checked only for
                                        // having exactly four dot-separated parts, and only when
                                        // static IP is on.
                                        if (isStaticIP && (string.IsNullOrEmpty(psi) || psi.Split('.').Length != 4))
                                        {
                                            isValid = false;
                                            errDetail = "Row: " + (index + 2).ToString() + " | IT Setting | Please specific a valid store subnet mask address";
                                            break;
                                        }

                                        string psip = row[42].ToString();
                                        if (isStaticIP && (string.IsNullOrEmpty(psip) || psip.Split('.').Length != 4))
                                        {
                                            isValid = false;
                                            errDetail = "Row: " + (index + 2).ToString() + " | IT Setting | Please specific a valid store gateway address";
                                            break;
                                        }

                                        bool isProxy = false;
                                        string proxys = row[43].ToString();
                                        // The proxy cell needs three lines: "host[:port]",
                                        // username and password. Without a port, 80 is used. Fewer
                                        // than three lines, or a port that is not a number,
                                        // throws, and the catch below reports it.
                                        ProxyVM pvm = new ProxyVM();
                                        if (!string.IsNullOrEmpty(proxys))
                                        {
                                            List<string> plist = proxys.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None).ToList();
                                            pvm.ProxyAddress = plist[0].Contains(":") ? plist[0].Split(':')[0] : plist[0];
                                            pvm.ProxyPort = plist[0].Contains(":") ? Convert.ToInt32(plist[0].Split(':')[1]) : 80;
                                            pvm.ProxyUserName = plist[1];
                                            pvm.ProxyPassword = plist[2];
                                            // The proxy is marked usable only when the Utility
                                            // check accepts the parsed values; its fields are
                                            // copied into each counter setting below.
                                            bool isProxyValid = Utility.IsProxyInformationValid(pvm);
                                            if (!isProxyValid)
                                            {
                                                isValid = false;
                                                errDetail = "Row: " + (index + 2).ToString() + " | IT Setting | Proxy information invalid";
                                                break;
                                            }
                                            else
                                                isProxy = true;
                                        }

                                        string prdns = row[44].ToString();
                                        if (isStaticIP && (string.IsNullOrEmpty(prdns) || prdns.Split('.').Length != 4))
                                        {
                                            isValid = false;
                                            errDetail = "Row: " + (index + 2).ToString() + " | IT Setting | Please specific a valid store primary DNS address";
                                            break;
                                        }

                                        string psdns = row[45].ToString();
                                        if (isStaticIP && (string.IsNullOrEmpty(psdns) || psdns.Split('.').Length != 4))
                                        {
                                            isValid = false;
                                            errDetail = "Row: " + (index + 2).ToString() + " | IT Setting | Please specific a valid store secondary DNS address";
                                            break;
                                        }

                                        // A blank or non-numeric MTU cell throws here, during
                                        // conversion, and is reported by the IT Setting catch
                                        // rather than by the check that follows.
                                        long mtu = Convert.ToInt64(row[46].ToString());
                                        if (string.IsNullOrEmpty(mtu.ToString()))
                                        {
                                            isValid = false;
                                            errDetail = "Row: " + (index + 2).ToString() + " | IT Setting | Please specific store MTU";
                                            break;
                                        }


                                        // The estimated counter count decides how many IT settings
                                        // the branch gets. A non-numeric value throws into the
                                        // catch below.
                                        int estCounter = Convert.ToInt32(row[38].ToString());

                                        List<ITSettingViewModel> bulkSiteIT = new List<ITSettingViewModel>();
                                        if (isStaticIP && ips != "")
                                        {
                                            List<string> listSA = ips.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None).ToList();
                                            // With static IP, the number of IP lines must equal
                                            // the counter count. For example, a count of 3 needs
                                            // exactly three lines.
                                            if (estCounter == listSA.Count)
                                            {
                                                foreach (var sip in listSA)
                                                {
                                                    ITSettingViewModel it = new ITSettingViewModel();
                                                    it.BranchName = newBranch.BranchName;
                                                    it.BranchCode = newBranch.BranchCode;
                                                    if ((sip.Contains(":") && sip.Split(':')[0].Split('.').Length == 4) || (!sip.Contains(":") && sip.Split('.').Length == 4))
                                                        it.IP = sip.Contains(":") ? sip.Split(':')[0] : sip;
                                                    else
                                                    {
                                                        isValid = false;
                                                        errDetail = "Row: " + (index + 2).ToString() + " | IT Setting | Invalid IP address.";
                                                        // This break only leaves the IP loop. The isValid
                                                        // check after the branches then breaks out of the
                                                        // row.
                                                        break;
                                                    }
                                                    it.Port = sip.Contains(":") ? Convert.ToInt32(sip.Split(':')[1]) : 80;
                                                    it.IsStaticIP = isStaticIP;
                                                    it.Subnet = psi;
                                                    it.Gateway = psip;
                                                    it.DNS1 = prdns;
                                                    it.DNS2 = psdns;
                                                    it.isProxy = isProxy;
                                                    if (isProxy)
                                                    {
                                                        it.ProxyAddress = pvm.ProxyAddress;
                                                        it.ProxyUsername = pvm.ProxyUserName;
                                                        it.ProxyPassword = pvm.ProxyPassword;
                                                        it.ProxyPort = pvm.ProxyPort;
                                                    }
                                                    it.BranchCode = newBranch.BranchCode;
                                                    it.BranchName = newBranch.BranchName;
                                                    it.MTU = mtu;
                                                    it.Server = serverAddress;
                                                    it.KeyCode = keycode;
                                                    bulkSiteIT.Add(it);
                                                }
                                            }
                                            else
                                            {
                                                isValid = false;
                                                errDetail = "Row: " + (index + 2).ToString() + " | IT Setting | Provided static IP in spreadsheet does not match with the given estimated counter count.";
                                                break;
                                            }

                                        }
                                        else if (!isStaticIP)
                                        {
                                            for (int cc = 0; cc < estCounter; cc++)
                                            {
                                                ITSettingViewModel it = new ITSettingViewModel();
                                                it.BranchName = newBranch.BranchName;
                                                it.BranchCode = newBranch.BranchCode;
                                                it.IP = "0.0.0.0";
                                                it.Port = 80;
                                                it.IsStaticIP = isStaticIP;
                                                it.Subnet = psi;
                                                it.Gateway = psip;
                                                it.DNS1 = prdns;
                                                it.DNS2 = psdns;
                                                it.isProxy = isProxy;
                                                if (isProxy)
                                                {
                                                    it.ProxyAddress = pvm.ProxyAddress;
                                                    it.ProxyUsername = pvm.ProxyUserName;
                                                    it.ProxyPassword = pvm.ProxyPassword;
                                                    it.ProxyPort = pvm.ProxyPort;
                                                }
                                                it.BranchCode = newBranch.BranchCode;
                                                it.BranchName = newBranch.BranchName;
                                                it.MTU = mtu;
                                                it.Server = serverAddress;
                                                it.KeyCode = keycode;
                                                bulkSiteIT.Add(it);
                                            }
                                        }
                                        else
                                        {
                                            isValid = false;
                                            errDetail = "Row: " + (index + 2).ToString() + " | IT Setting | Counter IP error.";
                                            break;
                                        }
                                        // Counter settings are added only when every counter of
                                        // the row passed, so a row never contributes a partial
                                        // set.
                                        if (isValid)
                                        {
                                            bulkITSetting.AddRange(bulkSiteIT);
                                        }
                                        else
                                            break;

                                        #endregion
                                    }
                                    catch (Exception e)
                                    {
                                        isValid = false;
                                        // Any exception in the IT section is reported with its
                                        // message and stack trace under the same row number.
                                        errDetail = "Row: " + (index + 2).ToString() + " | IT Setting | " + e.Message + " | " + e.StackTrace;
                                        break;
                                    }
                                }

                            }
                            // Increments for every DataTable row, including skipped ones, which
                            // keeps index + 2 aligned with the sheet row.
                            index++;
                        }
                    }
                    // Reflects the last value the checks left. Insertion happens only when the
                    // scan of every file ended without a failure being recorded last.
                    if (isValid)
                    {
                        BulkInsertBranchVM bulkInsertVM = new BulkInsertBranchVM
                        {
                            BranchList = insertBranchList,
                            BranchOperatingHours = bulkBranchWH,
                            BranchSpecialOperatingHours = bulkBranchSpecialWH,
                            SiteTagList = bulkBranchRegionTag,
                            SiteITSettingList = bulkITSetting
                        };
                        // All five collections are handed over together in one call, together with
                        // the company. The response takes its success flag from the result.
                        BulkInsertResponse bir = BulkInsertBranch(bulkInsertVM, company);
                        // When the insert returns no error detail, the message reports the branch
                        // count, for example "12 entry(s) inserted into database."; otherwise the
                        // error detail is returned.
                        result = new { isValid = bir.IsSuccess, msg = bir.ErrorDetail == null ? insertBranchList.Count.ToString() + " entry(s) inserted into database." : bir.ErrorDetail };
                    }
                    else
                        result = new { isValid, msg = errDetail };

                    // AllowGet lets the JSON be returned even if the action is called with a GET
                    // request.
                    var returnResult = new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                    return returnResult;
                }
                catch (Exception ex)
                {
                    // Reports unexpected failures, such as an unreadable workbook or a duplicate
                    // header, with the exception text. isValid here is whatever value the checks
                    // last set before the exception.
                    result = new { isValid, msg = ex.Message + "\n" + ex.StackTrace };
                    var returnResult = new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                    return returnResult;
                }
            }
            else
            {
                // Reached when the request has no files; the empty result object is serialised
                // as-is.
                var returnResult = new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                return returnResult;
            }
        }
    }
}
