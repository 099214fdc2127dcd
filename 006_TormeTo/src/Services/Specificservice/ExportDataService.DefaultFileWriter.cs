/*
 * Writes a list of exported counting records to an Excel workbook, a CSV file and/or a
 * pipe-separated text file. The column layout comes from info.period (0 to 4) and, for period 1,
 * from dailyType. info.exportType is split on commas. With two or more pieces, each recognised
 * piece writes its own file in list order. With one piece, the whole string picks the same three
 * writers, so each layout appears twice in the method and both copies must be changed together.
 * The Excel writer builds a DataTable, matching columns to row values by position, and loads it
 * into a new "Countings" sheet at xlsPath. The CSV writer appends a header and comma-joined rows
 * to path, and the text writer appends headerless pipe-joined rows to txtPath.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using OfficeOpenXml;
using System.Data;

namespace TormeTo.Services.SpecificService
{
    public partial class ExportDataService:IExportDataService
    {
        /// <summary>
        /// Writes the records to each requested format and returns nothing. path receives the CSV,
        /// txtPath the text file and xlsPath the workbook, and a path is touched only when its
        /// format is requested. dailyType "0" gives one row per record; for period 1, "1" gives one
        /// row per branch with a column per day. Nothing here catches exceptions, so a parse or
        /// file error stops the call and any later format in the list is never written: with
        /// exportType "excel,csv", a failed workbook step leaves the CSV unwritten.
        /// </summary>
        public void DefaultWriteIntoFile(string path, ExportInfo info, List<ExportedData> DataToExport, string txtPath, string xlsPath, string dailyType="0")
        {
            // Declared once for the whole call and filled only by the Excel branches. If
            // exportType names excel twice, the second pass adds the same column names to this
            // table again and Columns.Add throws DuplicateNameException.
            DataTable dt = new DataTable();

            // Pieces are not trimmed, so each must be exactly excel, csv or txt, in any letter
            // case. "excel,csv" gives two pieces that both match. In "excel, csv" the second piece
            // is " csv", which matches no branch, so no CSV is written. A null exportType throws
            // here.
            string[] types = info.exportType.Split(',');
            // Two or more pieces take the loop below, which writes the formats in list order. A
            // single piece with no comma falls to the else branch, which tests the whole string. A
            // trailing comma still counts: "excel," splits into "excel" and an empty piece, takes
            // this loop, writes the workbook and skips the empty piece.
            if (types.Count() > 1)
            {
                foreach (string type in types)
                {
                    // Excel output is built in two stages: a DataTable is shaped for the period
                    // and filled with typed values, then the table is loaded into the workbook.
                    if (type.ToLower() == "excel")
                    {
                        // Each layout's column order is also the order of the values passed to
                        // Rows.Add further down, because Rows.Add assigns by position. A column
                        // added or moved here must be matched there, in the CSV and text headers
                        // and rows, and again in the single-format branch. The DateTime column is
                        // DateTime-typed, so Excel receives a date value and not text.
                        if (info.period == 4)
                        {
                            dt.Columns.Add("Company", typeof(string));
                            dt.Columns.Add("Site", typeof(string));
                            dt.Columns.Add("Counter", typeof(string));
                            // BranchId goes into an Int64 column, so Rows.Add converts the
                            // record's BranchId to a 64-bit integer.
                            dt.Columns.Add("BranchId", typeof(Int64));
                            dt.Columns.Add("BranchCode", typeof(string));
                            dt.Columns.Add("DateTime", typeof(DateTime));
                            dt.Columns.Add("ValueIn", typeof(Double));
                            dt.Columns.Add("ValueOut", typeof(Double));
                        }
                        else if (info.period == 0)
                        {
                            // Period 0 extends the period 4 layout with four columns after
                            // ValueOut: OutsideTraffic, TurnInRate, SalesConversion and
                            // VerificationStatus.
                            dt.Columns.Add("Company", typeof(string));
                            dt.Columns.Add("Site", typeof(string));
                            dt.Columns.Add("Counter", typeof(string));
                            dt.Columns.Add("BranchId", typeof(Int64));
                            dt.Columns.Add("BranchCode", typeof(string));
                            dt.Columns.Add("DateTime", typeof(DateTime));
                            dt.Columns.Add("ValueIn", typeof(Double));
                            dt.Columns.Add("ValueOut", typeof(Double));
                            dt.Columns.Add("OutsideTraffic", typeof(Double));
                            dt.Columns.Add("TurnInRate", typeof(Double));
                            dt.Columns.Add("SalesConversion", typeof(Double));
                            dt.Columns.Add("VerificationStatus", typeof(string));
                        }
                        else if (info.period == 1)
                        {
                            // For period 1, dailyType "0" builds a long table with one row per
                            // record and a parsed DateTime column. dailyType "1" builds a wide
                            // table with one column per calendar day. Any other value adds no
                            // columns here, so the sheet gets no data.
                            if(dailyType == "0")
                            {
                                dt.Columns.Add("Company", typeof(string));
                                dt.Columns.Add("Site", typeof(string));
                                dt.Columns.Add("Counter", typeof(string));
                                dt.Columns.Add("BranchId", typeof(Int64));
                                dt.Columns.Add("BranchCode", typeof(string));
                                dt.Columns.Add("DateTime", typeof(DateTime));
                                dt.Columns.Add("ValueIn", typeof(Double));
                                dt.Columns.Add("ValueOut", typeof(Double));
                                dt.Columns.Add("OutsideTraffic", typeof(Double));
                                dt.Columns.Add("TurnInRate", typeof(Double));
                                dt.Columns.Add("AvgVisitDuration", typeof(Double));
                                dt.Columns.Add("NewCustomer", typeof(Double));
                                dt.Columns.Add("ReturningCustomer", typeof(Double));
                                dt.Columns.Add("SalesConversion", typeof(Double));
                                dt.Columns.Add("VerificationStatus", typeof(string));
                                // The row code below fills the three visit-duration columns from
                                // LessThanFifteen, LessThanThirty and OverThirty, in that order.
                                dt.Columns.Add("VisitDuration(<15mins)", typeof(Double));
                                dt.Columns.Add("VisitDuration(15-30mins)", typeof(Double));
                                dt.Columns.Add("VisitDuration(>30mins)", typeof(Double));
                                dt.Columns.Add("ReturnInWeek", typeof(Double));
                                dt.Columns.Add("AggregationStatus", typeof(string));
                                dt.Columns.Add("ZoneID", typeof(string));
                            }
                            else if(dailyType == "1")
                            {
                                // On the multi-format path, fromdate and todate must be full
                                // dd/MM/yyyy dates, or ParseExact throws FormatException.
                                DateTime SelectedMonth = DateTime.ParseExact(info.fromdate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                                DateTime SelectedMonthEnd = DateTime.ParseExact(info.todate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                                dt.Columns.Add("Company", typeof(string));
                                dt.Columns.Add("Site", typeof(string));
                                dt.Columns.Add("Counter", typeof(string));
                                dt.Columns.Add("BranchId", typeof(Int64));
                                dt.Columns.Add("BranchCode", typeof(string));
                                // Both bounds are inclusive, because the loop runs while date is
                                // before the day after todate. A range from the 1st to the 3rd of
                                // a month yields the 1st, 2nd and 3rd: three day columns after the
                                // five fixed ones, eight in all. A todate earlier than fromdate
                                // yields no day columns. ParseExact with a date-only pattern gives
                                // midnight, so each AddDays(1) step lands on the next midnight.
                                for (DateTime date = SelectedMonth; date < SelectedMonthEnd.AddDays(1); date = date.AddDays(1))
                                {
                                    // The header text comes from info.dateformat through ToString,
                                    // which uses the current culture. Each record's DateTime
                                    // string is later looked up by this name, so both strings must
                                    // come out the same way. If dateformat does not tell days
                                    // apart, two days get the same name and Columns.Add throws
                                    // DuplicateNameException.
                                    string day = date.ToString(info.dateformat);
                                    dt.Columns.Add(day.ToString(), typeof(string));
                                }
                            }
                        }
                        else if (info.period == 2)
                        {
                            // Period 2 has no DateTime-typed column: Week is an int, and DateRange
                            // holds the record's DateTime text as a plain string.
                            dt.Columns.Add("Company", typeof(string));
                            dt.Columns.Add("Site", typeof(string));
                            dt.Columns.Add("Counter", typeof(string));
                            dt.Columns.Add("BranchId", typeof(Int64));
                            dt.Columns.Add("BranchCode", typeof(string));
                            dt.Columns.Add("Week", typeof(int));
                            dt.Columns.Add("DateRange", typeof(string));
                            dt.Columns.Add("ValueIn", typeof(Double));
                            dt.Columns.Add("ValueOut", typeof(Double));
                            dt.Columns.Add("OutsideTraffic", typeof(Double));
                            dt.Columns.Add("TurnInRate", typeof(Double));
                            dt.Columns.Add("AvgVisitDuration", typeof(Double));
                            dt.Columns.Add("SalesConversion", typeof(Double));
                            dt.Columns.Add("VisitDuration(<15mins)", typeof(Double));
                            dt.Columns.Add("VisitDuration(15-30mins)", typeof(Double));
                            dt.Columns.Add("VisitDuration(>30mins)", typeof(Double));
                            dt.Columns.Add("ReturnInWeek", typeof(Double));
                        }
                        else if (info.period == 3)
                        {
                            // Period 3 also has no DateTime-typed column; Month is stored as text
                            // and is the sixth column.
                            dt.Columns.Add("Company", typeof(string));
                            dt.Columns.Add("Site", typeof(string));
                            dt.Columns.Add("Counter", typeof(string));
                            dt.Columns.Add("BranchId", typeof(Int64));
                            dt.Columns.Add("BranchCode", typeof(string));
                            dt.Columns.Add("Month", typeof(string));
                            dt.Columns.Add("ValueIn", typeof(Double));
                            dt.Columns.Add("ValueOut", typeof(Double));
                            dt.Columns.Add("OutsideTraffic", typeof(Double));
                            dt.Columns.Add("TurnInRate", typeof(Double));
                            dt.Columns.Add("AvgVisitDuration", typeof(Double));
                            dt.Columns.Add("SalesConversion", typeof(Double));
                            dt.Columns.Add("VisitDuration(<15mins)", typeof(Double));
                            dt.Columns.Add("VisitDuration(15-30mins)", typeof(Double));
                            dt.Columns.Add("VisitDuration(>30mins)", typeof(Double));
                            dt.Columns.Add("ReturnInWeek", typeof(Double));
                        }

                        // For period 1 with dailyType "1", none of the branches below matches, so
                        // this loop adds no rows and leaves the table empty for the pivot step
                        // after it. Each Rows.Add converts its values to the column types. A value
                        // that cannot be converted, such as non-numeric text bound for a Double
                        // column, makes Rows.Add throw.
                        for (int i = 0; i < DataToExport.Count; i++)
                        {
                            // Reset for each record. Only periods 4, 0 and 1 fill it, with the
                            // parsed date that goes into the DateTime column.
                            DateTime dtValue = new DateTime();

                            if (info.period == 4)
                            {
                                // The parse pattern joins the two formats with one space. With
                                // dateformat dd/MM/yyyy and timeformat HH:mm it is "dd/MM/yyyy
                                // HH:mm". The record text then needs a two-digit day, month, hour
                                // and minute, one space, and literal slashes and a colon, since
                                // InvariantCulture reads / and : as those characters. A mismatch
                                // throws FormatException and ends the whole export.
                                dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat + " " + info.timeformat, CultureInfo.InvariantCulture);
                                // Eight values for the eight period 4 columns, with the parsed
                                // dtValue in sixth place.
                                dt.Rows.Add(DataToExport[i].Company, DataToExport[i].Site, DataToExport[i].Counter, DataToExport[i].BranchId, DataToExport[i].branchCode, dtValue, DataToExport[i].ValueIn, DataToExport[i].ValueOut);
                            }
                            else if (info.period == 0)
                            {
                                dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat + " " + info.timeformat, CultureInfo.InvariantCulture);
                                // Twelve values matching the twelve period 0 columns in order,
                                // with dtValue again in sixth place.
                                dt.Rows.Add(DataToExport[i].Company, DataToExport[i].Site, DataToExport[i].Counter, DataToExport[i].BranchId, DataToExport[i].branchCode, dtValue, DataToExport[i].ValueIn, DataToExport[i].ValueOut, DataToExport[i].OutsideTraffic, DataToExport[i].TurnInRate, DataToExport[i].SalesConversion, DataToExport[i].VerificationStatus);
                            }
                            else if (info.period == 1 && dailyType == "0")
                            {
                                // Period 1 records carry a date with no time part, so only
                                // dateformat is used, and a record that includes a time of day
                                // fails to parse. The parsed value is midnight of that day.
                                dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat, CultureInfo.InvariantCulture);
                                // Twenty-one values in column order. ZoneID goes in unchanged, so
                                // here a null or empty ZoneID is not replaced by 0 as it is in the
                                // CSV and text writers.
                                dt.Rows.Add(DataToExport[i].Company, DataToExport[i].Site, DataToExport[i].Counter, DataToExport[i].BranchId, DataToExport[i].branchCode, dtValue, DataToExport[i].ValueIn, DataToExport[i].ValueOut, DataToExport[i].OutsideTraffic, DataToExport[i].TurnInRate, DataToExport[i].AvgVisitDuration, DataToExport[i].NewCustomer, DataToExport[i].ReturningCustomer, DataToExport[i].SalesConversion, DataToExport[i].VerificationStatus, DataToExport[i].LessThanFifteen, DataToExport[i].LessThanThirty, DataToExport[i].OverThirty, DataToExport[i].ReturnInWeek, DataToExport[i].AggregationStatus, DataToExport[i].ZoneID);
                            }
                            else if (info.period == 2)
                            {
                                // The record's DateTime text fills the DateRange column as is,
                                // without parsing, and Week is converted into the int column.
                                dt.Rows.Add(DataToExport[i].Company, DataToExport[i].Site, DataToExport[i].Counter, DataToExport[i].BranchId, DataToExport[i].branchCode, DataToExport[i].Week, DataToExport[i].DateTime, DataToExport[i].ValueIn, DataToExport[i].ValueOut, DataToExport[i].OutsideTraffic, DataToExport[i].TurnInRate, DataToExport[i].AvgVisitDuration, DataToExport[i].SalesConversion, DataToExport[i].LessThanFifteen, DataToExport[i].LessThanThirty, DataToExport[i].OverThirty, DataToExport[i].ReturnInWeek);
                            }
                            else if (info.period == 3)
                            {
                                // Month goes in as text, unparsed, so any value the record holds
                                // is accepted.
                                dt.Rows.Add(DataToExport[i].Company, DataToExport[i].Site, DataToExport[i].Counter, DataToExport[i].BranchId, DataToExport[i].branchCode, DataToExport[i].Month, DataToExport[i].ValueIn, DataToExport[i].ValueOut, DataToExport[i].OutsideTraffic, DataToExport[i].TurnInRate, DataToExport[i].AvgVisitDuration, DataToExport[i].SalesConversion, DataToExport[i].LessThanFifteen, DataToExport[i].LessThanThirty, DataToExport[i].OverThirty, DataToExport[i].ReturnInWeek);
                            }
                        }

                        // Runs only for period 1 with dailyType "1". The row loop above has added
                        // nothing in that case, so the table is empty when this block starts.
                        if (info.period == 1 && dailyType == "1")
                        {
                            // One row per distinct branch in first-seen order; day cells hold ValueIn.
                            List<long> distinctBranchId = DataToExport.Select(w => (long)w.BranchId).Distinct().ToList();
                            for (int i = 0; i < distinctBranchId.Count(); i++)
                            {
                                // Each branch rescans the whole list, so the cost grows with the
                                // number of branches times the number of records.
                                List<ExportedData> dataList = DataToExport.Where(w => w.BranchId == distinctBranchId[i]).ToList();
                                // The branch's first record supplies Company, Site, Counter and
                                // branchCode for the whole row. The day columns start unset, and a
                                // day with no record for this branch is left without a value.
                                dt.Rows.Add(dataList[0].Company, dataList[0].Site, dataList[0].Counter, distinctBranchId[i], dataList[0].branchCode);
                                for (int day = 0; day < dataList.Count(); day++)
                                {
                                    // The record's DateTime text must equal one of the headers
                                    // made from the from/to range with info.dateformat. For a
                                    // record outside that range, or formatted differently, the
                                    // name indexer returns null and reading Ordinal throws
                                    // NullReferenceException.
                                    int ColumnIndex = dt.Columns[dataList[day].DateTime].Ordinal;
                                    // Row i is the row just added for branch i, one row per branch
                                    // in the same order. With branch ids 7 then 3 in the data, row
                                    // 0 is branch 7 and row 1 is branch 3. Two records for the
                                    // same branch and day write the same cell, and the later one
                                    // wins.
                                    dt.Rows[i][ColumnIndex] = dataList[day].ValueIn;
                                }
                            }
                        }

                        // An existing file at xlsPath is opened and added to, not replaced. If it
                        // already has a sheet named Countings, Worksheets.Add throws, so a repeat
                        // export to the same path fails here.
                        using (var xlPck = new ExcelPackage(new FileInfo(xlsPath)))
                        {
                            ExcelWorksheet worksheet = xlPck.Workbook.Worksheets.Add("Countings");
                            // Columns A to E hold Company, Site, Counter, BranchId and BranchCode
                            // in every layout. Index 6 is therefore column F: the DateTime column
                            // for periods 0 and 4 and for long-format period 1. For period 3 the
                            // index becomes 5, column E. For period 2, column F is Week, and in
                            // the wide period 1 table it is the first day column.
                            int COLINDEX = 6;
                            if (info.period == 3)
                            {
                                COLINDEX = 5;
                            }
                            // Periods 0 and 4 carry a time of day, so their column gets date plus
                            // time format. Period 1 gets the date pattern alone; periods 2 and 3
                            // have no date column. The
                            // pattern is the same .NET-style string used for parsing and is handed
                            // to Excel as a number format.
                            if (info.period == 0 || info.period == 4)
                                worksheet.Column(COLINDEX).Style.Numberformat.Format = info.dateformat + " " + info.timeformat;
                            else if (info.period == 1)
                                worksheet.Column(COLINDEX).Style.Numberformat.Format = info.dateformat;
                            // With the second argument true, row 1 receives the DataTable column
                            // names as headers. The records start in row 2, in the table's column
                            // order from column A.
                            worksheet.Cells["A1"].LoadFromDataTable(dt, true);
                            // AutoFit runs after the table is loaded because it sizes the column
                            // from the cell contents; only this one column is resized.
                            worksheet.Column(COLINDEX).AutoFit();
                            // Save writes the package to xlsPath. Disposing the package at the end
                            // of the using block releases it even if Save throws.
                            xlPck.Save();
                        }
                    }
                    else if (type.ToLower() == "csv")
                    {
                        // Opened in append mode with UTF-8 and a 1024-character buffer. A missing
                        // file is created, and an existing one keeps its content, so each call
                        // adds its header line again after any rows already there.
                        using (StreamWriter csvFile = new StreamWriter(path, true, Encoding.UTF8, 1024))
                        {
                            // The header depends only on period. For period 1 it is the long
                            // layout whatever dailyType is, because the CSV never pivots. A period
                            // outside 0 to 4 writes no header.
                            if (info.period == 4)
                            {
                                csvFile.Write("Company,Site,Counter,BranchId,BranchCode,DateTime,ValueIn,ValueOut");
                                csvFile.WriteLine("");
                            }
                            else if (info.period == 0)
                            {
                                csvFile.Write("Company,Site,Counter,BranchId,BranchCode,DateTime,ValueIn,ValueOut,OutsideTraffic,TurnInRate,SalesConversion,VerificationStatus");
                                csvFile.WriteLine("");
                            }
                            else if (info.period == 1)
                            {
                                csvFile.Write("Company,Site,Counter,BranchId,BranchCode,DateTime,ValueIn,ValueOut,OutsideTraffic,TurnInRate,AvgVisitDuration,NewCustomer,ReturningCustomer,SalesConversion,VerificationStatus,VisitDuration(<15mins),VisitDuration(15-30mins),VisitDuration(>30mins),ReturnInWeek,AggregationStatus,ZoneID");
                                csvFile.WriteLine("");
                            }
                            else if (info.period == 2)
                            {
                                csvFile.Write("Company,Site,Counter,BranchId,BranchCode,Week,DateRange,ValueIn,ValueOut,OutsideTraffic,TurnInRate,AvgVisitDuration,SalesConversion,VisitDuration(<15mins),VisitDuration(15-30mins),VisitDuration(>30mins),ReturnInWeek");
                                csvFile.WriteLine("");
                            }
                            else if (info.period == 3)
                            {
                                csvFile.Write("Company,Site,Counter,BranchId,BranchCode,Month,ValueIn,ValueOut,OutsideTraffic,TurnInRate,AvgVisitDuration,SalesConversion,VisitDuration(<15mins),VisitDuration(15-30mins),VisitDuration(>30mins),ReturnInWeek");
                                csvFile.WriteLine("");
                            }

                            // Each record is written in two or more Write calls, then ended by the
                            // WriteLine after the branches. A record whose period matches no
                            // branch still gets that line end, so it shows as an empty line.
                            for (int i = 0; i < DataToExport.Count; i++)
                            {
                                DateTime dtValue = new DateTime();
                                if (info.period == 4)
                                {
                                    // Text fields are written as they are, and a null one becomes
                                    // an empty field because string concatenation treats null as
                                    // empty. The DateTime text is copied unchanged, not
                                    // reformatted.
                                    csvFile.Write(DataToExport[i].Company + "," + DataToExport[i].Site + "," + DataToExport[i].Counter + "," + DataToExport[i].BranchId.ToString() + "," + DataToExport[i].branchCode + "," + DataToExport[i].DateTime + ",");
                                    // Matches the DateTime text against the same pattern the Excel
                                    // writer uses. A mismatch throws FormatException after the
                                    // first six fields of the row are already in the writer, which
                                    // stops the export.
                                    dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat + " " + info.timeformat, CultureInfo.InvariantCulture);
                                    // Numbers use the parameterless ToString, which for .NET
                                    // numeric types follows the current culture, so the decimal
                                    // separator depends on the machine's culture settings.
                                    csvFile.Write(DataToExport[i].ValueIn.ToString() + "," + DataToExport[i].ValueOut.ToString());
                                }
                                else if (info.period == 0)
                                {
                                    csvFile.Write(DataToExport[i].Company + "," + DataToExport[i].Site + "," + DataToExport[i].Counter + "," + DataToExport[i].BranchId.ToString() + "," + DataToExport[i].branchCode + "," + DataToExport[i].DateTime + ",");
                                    dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat + " " + info.timeformat, CultureInfo.InvariantCulture);
                                    csvFile.Write(DataToExport[i].ValueIn.ToString() + "," + DataToExport[i].ValueOut.ToString() + "," + DataToExport[i].OutsideTraffic.ToString() + "," + DataToExport[i].TurnInRate.ToString() + "," + DataToExport[i].SalesConversion.ToString() + "," + DataToExport[i].VerificationStatus);
                                }
                                else if (info.period == 1)
                                {
                                    csvFile.Write(DataToExport[i].Company + "," + DataToExport[i].Site + "," + DataToExport[i].Counter + "," + DataToExport[i].BranchId.ToString() + "," + DataToExport[i].branchCode + "," + DataToExport[i].DateTime + ",");
                                    // Period 1 parses a date-only value here for either dailyType,
                                    // so the CSV writer needs the same date-only text as the long
                                    // Excel table.
                                    dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat, CultureInfo.InvariantCulture);

                                    // A null or empty ZoneID is written as 0.
                                    string ZoneID = "";
                                    if (DataToExport[i].ZoneID == null || string.IsNullOrEmpty(DataToExport[i].ZoneID))
                                    {
                                        ZoneID = "0";
                                    }
                                    else
                                    {
                                        ZoneID = DataToExport[i].ZoneID;
                                    }

                                    csvFile.Write(DataToExport[i].ValueIn.ToString() + "," + DataToExport[i].ValueOut.ToString() + "," + DataToExport[i].OutsideTraffic.ToString() + "," + DataToExport[i].TurnInRate.ToString() + "," + DataToExport[i].AvgVisitDuration.ToString() + "," + DataToExport[i].NewCustomer.ToString() + "," + DataToExport[i].ReturningCustomer.ToString() + "," + DataToExport[i].SalesConversion.ToString() + "," + DataToExport[i].VerificationStatus + "," + DataToExport[i].LessThanFifteen.ToString() + "," + DataToExport[i].LessThanThirty.ToString() + "," + DataToExport[i].OverThirty.ToString() + "," + DataToExport[i].ReturnInWeek.ToString() + "," + DataToExport[i].AggregationStatus + "," + ZoneID);
                                }
                                else if (info.period == 2)
                                {
                                    // Week is written before the DateTime text, which in period 2
                                    // holds the date range; neither is parsed.
                                    csvFile.Write(DataToExport[i].Company + "," + DataToExport[i].Site + "," + DataToExport[i].Counter + "," + DataToExport[i].BranchId.ToString() + "," + DataToExport[i].branchCode + "," + DataToExport[i].Week.ToString() + "," + DataToExport[i].DateTime + ",");
                                    csvFile.Write(DataToExport[i].ValueIn.ToString() + "," + DataToExport[i].ValueOut.ToString() + "," + DataToExport[i].OutsideTraffic.ToString() + "," + DataToExport[i].TurnInRate.ToString() + "," + DataToExport[i].AvgVisitDuration.ToString() + "," + DataToExport[i].SalesConversion.ToString() + "," + DataToExport[i].LessThanFifteen.ToString() + "," + DataToExport[i].LessThanThirty.ToString() + "," + DataToExport[i].OverThirty.ToString() + "," + DataToExport[i].ReturnInWeek.ToString());
                                }
                                else if (info.period == 3)
                                {
                                    // Month text is written unparsed; the ten numeric fields that
                                    // follow keep the header order.
                                    csvFile.Write(DataToExport[i].Company + "," + DataToExport[i].Site + "," + DataToExport[i].Counter + "," + DataToExport[i].BranchId.ToString() + "," + DataToExport[i].branchCode + "," + DataToExport[i].Month + ",");
                                    csvFile.Write(DataToExport[i].ValueIn.ToString() + "," + DataToExport[i].ValueOut.ToString() + "," + DataToExport[i].OutsideTraffic.ToString() + "," + DataToExport[i].TurnInRate.ToString() + "," + DataToExport[i].AvgVisitDuration.ToString() + "," + DataToExport[i].SalesConversion.ToString() + "," + DataToExport[i].LessThanFifteen.ToString() + "," + DataToExport[i].LessThanThirty.ToString() + "," + DataToExport[i].OverThirty.ToString() + "," + DataToExport[i].ReturnInWeek.ToString());
                                }

                                csvFile.WriteLine("");
                            }
                        }
                    }
                    else if (type.ToLower() == "txt")
                    {
                        // File.AppendText creates the file if needed and otherwise appends,
                        // writing UTF-8. Unlike the CSV writer, this writes no header, so the text
                        // file holds only pipe-separated records.
                        using (StreamWriter sw = File.AppendText(txtPath))
                        {
                            for (int i = 0; i < DataToExport.Count; i++)
                            {
                                DateTime dtValue = new DateTime();
                                // temp is the same combined pattern used to parse, so each value
                                // is parsed and written back with one pattern. The round trip can
                                // change the text: with a pattern that uses d for the day, a day
                                // written 05 parses and is written back as 5.
                                string temp = info.dateformat + " " + info.timeformat;
                                if (info.period == 0 || info.period == 4)
                                {
                                    // Unlike the Excel and CSV writers, this parse and the
                                    // ToString below use the current culture, so / and : in the
                                    // pattern stand for that culture's date and time separators. A
                                    // value that does not match throws FormatException before any
                                    // of this record is written.
                                    dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat + " " + info.timeformat, CultureInfo.CurrentCulture);
                                    sw.Write(DataToExport[i].Company + "|" + DataToExport[i].Site + "|" + DataToExport[i].Counter + "|" + DataToExport[i].BranchId.ToString() + "|" + DataToExport[i].branchCode + "|" + dtValue.ToString(temp) + "|" + DataToExport[i].ValueIn.ToString() + "|" + DataToExport[i].ValueOut.ToString());
                                }
                                else if (info.period == 1)
                                {
                                    // Period 1 text output copies the DateTime text unparsed, so
                                    // this writer accepts values the long-format CSV and Excel
                                    // writers would reject.
                                    sw.Write(DataToExport[i].Company + "|" + DataToExport[i].Site + "|" + DataToExport[i].Counter + "|" + DataToExport[i].BranchId.ToString() + "|" + DataToExport[i].branchCode + "|" + DataToExport[i].DateTime + "|");

                                    // A null or empty ZoneID is written as 0, matching the CSV
                                    // writer.
                                    string ZoneID = "";
                                    if (DataToExport[i].ZoneID == null || string.IsNullOrEmpty(DataToExport[i].ZoneID))
                                    {
                                        ZoneID = "0";
                                    }
                                    else
                                    {
                                        ZoneID = DataToExport[i].ZoneID;
                                    }

                                    sw.Write(DataToExport[i].ValueIn.ToString() + "|" + DataToExport[i].ValueOut.ToString() + "|" + DataToExport[i].OutsideTraffic.ToString() + "|" + DataToExport[i].TurnInRate.ToString() + "|" + DataToExport[i].AvgVisitDuration.ToString() + "|" + DataToExport[i].NewCustomer.ToString() + "|" + DataToExport[i].ReturningCustomer.ToString() + "|" + DataToExport[i].SalesConversion.ToString() + "|" + DataToExport[i].VerificationStatus + "|" + DataToExport[i].LessThanFifteen.ToString() + "|" + DataToExport[i].LessThanThirty.ToString() + "|" + DataToExport[i].OverThirty.ToString() + "|" + DataToExport[i].ReturnInWeek.ToString() + "|" + DataToExport[i].AggregationStatus + "|" + ZoneID);
                                }
                                else if (info.period == 2)
                                {
                                    // Period 2 and 3 lines follow the CSV field order, with | as
                                    // the separator.
                                    sw.Write(DataToExport[i].Company + "|" + DataToExport[i].Site + "|" + DataToExport[i].Counter + "|" + DataToExport[i].BranchId.ToString() + "|" + DataToExport[i].branchCode + "|" + DataToExport[i].Week.ToString() + "|" + DataToExport[i].DateTime + "|");
                                    sw.Write(DataToExport[i].ValueIn.ToString() + "|" + DataToExport[i].ValueOut.ToString() + "|" + DataToExport[i].OutsideTraffic.ToString() + "|" + DataToExport[i].TurnInRate.ToString() + "|" + DataToExport[i].AvgVisitDuration.ToString() + "|" + DataToExport[i].SalesConversion.ToString() + "|" + DataToExport[i].LessThanFifteen.ToString() + "|" + DataToExport[i].LessThanThirty.ToString() + "|" + DataToExport[i].OverThirty.ToString() + "|" + DataToExport[i].ReturnInWeek.ToString());
                                }
                                else if (info.period == 3)
                                {
                                    sw.Write(DataToExport[i].Company + "|" + DataToExport[i].Site + "|" + DataToExport[i].Counter + "|" + DataToExport[i].BranchId.ToString() + "|" + DataToExport[i].branchCode + "|" + DataToExport[i].Month + "|");
                                    sw.Write(DataToExport[i].ValueIn.ToString() + "|" + DataToExport[i].ValueOut.ToString() + "|" + DataToExport[i].OutsideTraffic.ToString() + "|" + DataToExport[i].TurnInRate.ToString() + "|" + DataToExport[i].AvgVisitDuration.ToString() + "|" + DataToExport[i].SalesConversion.ToString() + "|" + DataToExport[i].LessThanFifteen.ToString() + "|" + DataToExport[i].LessThanThirty.ToString() + "|" + DataToExport[i].OverThirty.ToString() + "|" + DataToExport[i].ReturnInWeek.ToString());
                                }

                                // Ends each record, including one whose period matches none of the
                                // branches, which therefore appears as an empty line.
                                sw.WriteLine("");
                            }
                        }
                    }
                }
            }
            else
            {
                // Tests the whole exportType in any letter case. A value matching none of excel,
                // csv or txt, including an empty string, writes nothing and returns. The layouts
                // below repeat those of the multi-format loop and must be kept the same.
                if (info.exportType.ToLower() == "excel")
                {
                    if (info.period == 4)
                    {
                        dt.Columns.Add("Company", typeof(string));
                        dt.Columns.Add("Site", typeof(string));
                        dt.Columns.Add("Counter", typeof(string));
                        dt.Columns.Add("BranchId", typeof(Int64));
                        dt.Columns.Add("BranchCode", typeof(string));
                        dt.Columns.Add("DateTime", typeof(DateTime));
                        dt.Columns.Add("ValueIn", typeof(Double));
                        dt.Columns.Add("ValueOut", typeof(Double));
                    }
                    else if (info.period == 0)
                    {
                        dt.Columns.Add("Company", typeof(string));
                        dt.Columns.Add("Site", typeof(string));
                        dt.Columns.Add("Counter", typeof(string));
                        dt.Columns.Add("BranchId", typeof(Int64));
                        dt.Columns.Add("BranchCode", typeof(string));
                        dt.Columns.Add("DateTime", typeof(DateTime));
                        dt.Columns.Add("ValueIn", typeof(Double));
                        dt.Columns.Add("ValueOut", typeof(Double));
                        dt.Columns.Add("OutsideTraffic", typeof(Double));
                        dt.Columns.Add("TurnInRate", typeof(Double));
                        dt.Columns.Add("SalesConversion", typeof(Double));
                        dt.Columns.Add("VerificationStatus", typeof(string));
                    }
                    else if (info.period == 1)
                    {
                        // As in the multi-format branch, "0" gives the long layout and "1" the
                        // day-per-column layout; other values leave the table without columns.
                        if (dailyType == "0")
                        {
                            dt.Columns.Add("Company", typeof(string));
                            dt.Columns.Add("Site", typeof(string));
                            dt.Columns.Add("Counter", typeof(string));
                            dt.Columns.Add("BranchId", typeof(Int64));
                            dt.Columns.Add("BranchCode", typeof(string));
                            dt.Columns.Add("DateTime", typeof(DateTime));
                            dt.Columns.Add("ValueIn", typeof(Double));
                            dt.Columns.Add("ValueOut", typeof(Double));
                            dt.Columns.Add("OutsideTraffic", typeof(Double));
                            dt.Columns.Add("TurnInRate", typeof(Double));
                            dt.Columns.Add("AvgVisitDuration", typeof(Double));
                            dt.Columns.Add("NewCustomer", typeof(Double));
                            dt.Columns.Add("ReturningCustomer", typeof(Double));
                            dt.Columns.Add("SalesConversion", typeof(Double));
                            dt.Columns.Add("VerificationStatus", typeof(string));
                            dt.Columns.Add("VisitDuration(<15mins)", typeof(Double));
                            dt.Columns.Add("VisitDuration(15-30mins)", typeof(Double));
                            dt.Columns.Add("VisitDuration(>30mins)", typeof(Double));
                            dt.Columns.Add("ReturnInWeek", typeof(Double));
                            dt.Columns.Add("AggregationStatus", typeof(string));
                            dt.Columns.Add("ZoneID", typeof(string));
                        }
                        else if(dailyType == "1")
                        {
                            // This pattern is fixed and does not follow info.dateformat. fromdate
                            // and todate need a two-digit day and month, a four-digit year and
                            // slashes, or ParseExact throws FormatException before any file is
                            // written.
                            DateTime SelectedMonth = DateTime.ParseExact(info.fromdate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                            DateTime SelectedMonthEnd = DateTime.ParseExact(info.todate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                            dt.Columns.Add("Company", typeof(string));
                            dt.Columns.Add("Site", typeof(string));
                            dt.Columns.Add("Counter", typeof(string));
                            dt.Columns.Add("BranchId", typeof(Int64));
                            dt.Columns.Add("BranchCode", typeof(string));
                            // Same inclusive range as the other branch: the last column is the
                            // todate day itself. The headers are formatted with info.dateformat so
                            // that records can be matched to them by name.
                            for (DateTime date = SelectedMonth; date < SelectedMonthEnd.AddDays(1); date = date.AddDays(1))
                            {
                                string day = date.ToString(info.dateformat);
                                dt.Columns.Add(day.ToString(), typeof(string));
                            }
                        }
                    }
                    else if (info.period == 2)
                    {
                        dt.Columns.Add("Company", typeof(string));
                        dt.Columns.Add("Site", typeof(string));
                        dt.Columns.Add("Counter", typeof(string));
                        dt.Columns.Add("BranchId", typeof(Int64));
                        dt.Columns.Add("BranchCode", typeof(string));
                        dt.Columns.Add("Week", typeof(int));
                        dt.Columns.Add("DateRange", typeof(string));
                        dt.Columns.Add("ValueIn", typeof(Double));
                        dt.Columns.Add("ValueOut", typeof(Double));
                        dt.Columns.Add("OutsideTraffic", typeof(Double));
                        dt.Columns.Add("TurnInRate", typeof(Double));
                        dt.Columns.Add("AvgVisitDuration", typeof(Double));
                        dt.Columns.Add("SalesConversion", typeof(Double));
                        dt.Columns.Add("VisitDuration(<15mins)", typeof(Double));
                        dt.Columns.Add("VisitDuration(15-30mins)", typeof(Double));
                        dt.Columns.Add("VisitDuration(>30mins)", typeof(Double));
                        dt.Columns.Add("ReturnInWeek", typeof(Double));
                    }
                    else if (info.period == 3)
                    {
                        dt.Columns.Add("Company", typeof(string));
                        dt.Columns.Add("Site", typeof(string));
                        dt.Columns.Add("Counter", typeof(string));
                        dt.Columns.Add("BranchId", typeof(Int64));
                        dt.Columns.Add("BranchCode", typeof(string));
                        dt.Columns.Add("Month", typeof(string));
                        dt.Columns.Add("ValueIn", typeof(Double));
                        dt.Columns.Add("ValueOut", typeof(Double));
                        dt.Columns.Add("OutsideTraffic", typeof(Double));
                        dt.Columns.Add("TurnInRate", typeof(Double));
                        dt.Columns.Add("AvgVisitDuration", typeof(Double));
                        dt.Columns.Add("SalesConversion", typeof(Double));
                        dt.Columns.Add("VisitDuration(<15mins)", typeof(Double));
                        dt.Columns.Add("VisitDuration(15-30mins)", typeof(Double));
                        dt.Columns.Add("VisitDuration(>30mins)", typeof(Double));
                        dt.Columns.Add("ReturnInWeek", typeof(Double));
                    }

                    // Here the per-record rows require dailyType "0" for every period, not only
                    // period 1. With any other dailyType, periods 0, 2, 3 and 4 get their header
                    // row but no records.
                    if(dailyType == "0")
                    {
                        for (int i = 0; i < DataToExport.Count; i++)
                        {
                            DateTime dtValue = new DateTime();
                            if (info.period == 4)
                            {
                                dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat + " " + info.timeformat, CultureInfo.InvariantCulture);
                                dt.Rows.Add(DataToExport[i].Company, DataToExport[i].Site, DataToExport[i].Counter, DataToExport[i].BranchId, DataToExport[i].branchCode, dtValue, DataToExport[i].ValueIn, DataToExport[i].ValueOut);
                            }
                            else if (info.period == 0)
                            {
                                dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat + " " + info.timeformat, CultureInfo.InvariantCulture);
                                dt.Rows.Add(DataToExport[i].Company, DataToExport[i].Site, DataToExport[i].Counter, DataToExport[i].BranchId, DataToExport[i].branchCode, dtValue, DataToExport[i].ValueIn, DataToExport[i].ValueOut, DataToExport[i].OutsideTraffic, DataToExport[i].TurnInRate, DataToExport[i].SalesConversion, DataToExport[i].VerificationStatus);
                            }
                            else if (info.period == 1)
                            {
                                // dailyType is already "0" here, so period 1 always takes the long
                                // layout in this loop.
                                dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat, CultureInfo.InvariantCulture);
                                dt.Rows.Add(DataToExport[i].Company, DataToExport[i].Site, DataToExport[i].Counter, DataToExport[i].BranchId, DataToExport[i].branchCode, dtValue, DataToExport[i].ValueIn, DataToExport[i].ValueOut, DataToExport[i].OutsideTraffic, DataToExport[i].TurnInRate, DataToExport[i].AvgVisitDuration, DataToExport[i].NewCustomer, DataToExport[i].ReturningCustomer, DataToExport[i].SalesConversion, DataToExport[i].VerificationStatus, DataToExport[i].LessThanFifteen, DataToExport[i].LessThanThirty, DataToExport[i].OverThirty, DataToExport[i].ReturnInWeek, DataToExport[i].AggregationStatus, DataToExport[i].ZoneID);
                            }
                            else if (info.period == 2)
                            {
                                // Period 2 puts the DateTime text into the DateRange column
                                // unparsed.
                                dt.Rows.Add(DataToExport[i].Company, DataToExport[i].Site, DataToExport[i].Counter, DataToExport[i].BranchId, DataToExport[i].branchCode, DataToExport[i].Week, DataToExport[i].DateTime, DataToExport[i].ValueIn, DataToExport[i].ValueOut, DataToExport[i].OutsideTraffic, DataToExport[i].TurnInRate, DataToExport[i].AvgVisitDuration, DataToExport[i].SalesConversion, DataToExport[i].LessThanFifteen, DataToExport[i].LessThanThirty, DataToExport[i].OverThirty, DataToExport[i].ReturnInWeek);
                            }
                            else if (info.period == 3)
                            {
                                dt.Rows.Add(DataToExport[i].Company, DataToExport[i].Site, DataToExport[i].Counter, DataToExport[i].BranchId, DataToExport[i].branchCode, DataToExport[i].Month, DataToExport[i].ValueIn, DataToExport[i].ValueOut, DataToExport[i].OutsideTraffic, DataToExport[i].TurnInRate, DataToExport[i].AvgVisitDuration, DataToExport[i].SalesConversion, DataToExport[i].LessThanFifteen, DataToExport[i].LessThanThirty, DataToExport[i].OverThirty, DataToExport[i].ReturnInWeek);
                            }
                        }
                    }
                    else if(dailyType == "1")
                    {
                        // Collects BranchId into a list of long, one entry per record with
                        // duplicates kept; the next step removes the duplicates.
                        List<long> branchIdList = new List<long>();
                        foreach (ExportedData item in DataToExport)
                        {
                            branchIdList.Add(item.BranchId);
                        }
                        // Distinct keeps the order of first appearance, which fixes the row order
                        // of the pivot: branch ids 7, 3, 7 give rows for 7 then 3.
                        List<long> distinctBranchId = branchIdList.Distinct().ToList();
                        // This branch tests dailyType alone. The day columns it looks up by name
                        // are built only for period 1, so dailyType "1" is meant to go with period
                        // 1.
                        for (int i = 0; i < distinctBranchId.Count(); i++)
                        {
                            List<ExportedData> dataList = DataToExport.Where(w => w.BranchId == distinctBranchId[i]).ToList();
                            // dt holds no rows before this loop, so the row added here for branch
                            // i sits at index i and the inner loop can address it as dt.Rows[i].
                            dt.Rows.Add(dataList[0].Company, dataList[0].Site, dataList[0].Counter, distinctBranchId[i], dataList[0].branchCode);
                            for(int day = 0; day<dataList.Count();day++)
                            {
                                string dayColumn = dataList[day].DateTime;
                                // Looks the column up by the record's DateTime text. Text that
                                // matches no day header makes the indexer return null, and reading
                                // Ordinal then throws NullReferenceException.
                                int ColumnIndex = dt.Columns[dayColumn].Ordinal;
                                // A later record for the same branch and day overwrites the
                                // earlier ValueIn.
                                dt.Rows[i][ColumnIndex] = dataList[day].ValueIn;
                            }
                        }
                    }

                    // Same workbook step as in the multi-format branch: an existing file is
                    // opened, and if it already has a Countings sheet, Add throws.
                    using (var xlPck = new ExcelPackage(new FileInfo(xlsPath)))
                    {
                        ExcelWorksheet worksheet = xlPck.Workbook.Worksheets.Add("Countings");
                        // Index 6 is column F, the DateTime column where one exists; period 3 uses
                        // 5, column E.
                        int COLINDEX = 6;
                        if (info.period == 3)
                        {
                            COLINDEX = 5;
                        }
                        // Periods 0 and 4 carry a time of day, so their column gets date plus time
                        // format. Period 1 gets the date pattern alone; periods 2 and 3 have no
                        // date column.
                        if (info.period == 0 || info.period == 4)
                            worksheet.Column(COLINDEX).Style.Numberformat.Format = info.dateformat + " " + info.timeformat;
                        else if (info.period == 1)
                            worksheet.Column(COLINDEX).Style.Numberformat.Format = info.dateformat;
                        // Headers go in row 1 and records start in row 2.
                        worksheet.Cells["A1"].LoadFromDataTable(dt, true);
                        worksheet.Column(COLINDEX).AutoFit();
                        // Save writes the workbook to xlsPath before the package is disposed.
                        xlPck.Save();
                    }
                }
                else if (info.exportType.ToLower() == "csv")
                {
                    // Appends to path like the multi-format CSV writer, so the header is added
                    // again on every call.
                    using (StreamWriter csvFile = new StreamWriter(path, true, Encoding.UTF8, 1024))
                    {
                        if (info.period == 4)
                        {
                            csvFile.Write("Company,Site,Counter,BranchId,BranchCode,DateTime,ValueIn,ValueOut");
                            csvFile.WriteLine("");
                        }
                        else if (info.period == 0)
                        {
                            csvFile.Write("Company,Site,Counter,BranchId,BranchCode,DateTime,ValueIn,ValueOut,OutsideTraffic,TurnInRate,SalesConversion,VerificationStatus");
                            csvFile.WriteLine("");
                        }
                        else if (info.period == 1)
                        {
                            csvFile.Write("Company,Site,Counter,BranchId,BranchCode,DateTime,ValueIn,ValueOut,OutsideTraffic,TurnInRate,AvgVisitDuration,NewCustomer,ReturningCustomer,SalesConversion,VerificationStatus,VisitDuration(<15mins),VisitDuration(15-30mins),VisitDuration(>30mins),ReturnInWeek,AggregationStatus,ZoneID");
                            csvFile.WriteLine("");
                        }
                        else if (info.period == 2)
                        {
                            csvFile.Write("Company,Site,Counter,BranchId,BranchCode,Week,DateRange,ValueIn,ValueOut,OutsideTraffic,TurnInRate,AvgVisitDuration,SalesConversion,VisitDuration(<15mins),VisitDuration(15-30mins),VisitDuration(>30mins),ReturnInWeek");
                            csvFile.WriteLine("");
                        }
                        else if (info.period == 3)
                        {
                            csvFile.Write("Company,Site,Counter,BranchId,BranchCode,Month,ValueIn,ValueOut,OutsideTraffic,TurnInRate,AvgVisitDuration,SalesConversion,VisitDuration(<15mins),VisitDuration(15-30mins),VisitDuration(>30mins),ReturnInWeek");
                            csvFile.WriteLine("");
                        }

                        // Rows follow the same field order as the header, and every record ends
                        // with the WriteLine at the bottom of the loop.
                        for (int i = 0; i < DataToExport.Count; i++)
                        {
                            DateTime dtValue = new DateTime();
                            if (info.period == 4)
                            {
                                csvFile.Write(DataToExport[i].Company + "," + DataToExport[i].Site + "," + DataToExport[i].Counter + "," + DataToExport[i].BranchId.ToString() + "," + DataToExport[i].branchCode + "," + DataToExport[i].DateTime + ",");
                                // Throws FormatException on DateTime text that does not match
                                // dateformat plus a space plus timeformat, with this record
                                // already half written.
                                dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat + " " + info.timeformat, CultureInfo.InvariantCulture);
                                csvFile.Write(DataToExport[i].ValueIn.ToString() + "," + DataToExport[i].ValueOut.ToString());
                            }
                            else if (info.period == 0)
                            {
                                csvFile.Write(DataToExport[i].Company + "," + DataToExport[i].Site + "," + DataToExport[i].Counter + "," + DataToExport[i].BranchId.ToString() + "," + DataToExport[i].branchCode + "," + DataToExport[i].DateTime + ",");
                                dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat + " " + info.timeformat, CultureInfo.InvariantCulture);
                                csvFile.Write(DataToExport[i].ValueIn.ToString() + "," + DataToExport[i].ValueOut.ToString() + "," + DataToExport[i].OutsideTraffic.ToString() + "," + DataToExport[i].TurnInRate.ToString() + "," + DataToExport[i].SalesConversion.ToString() + "," + DataToExport[i].VerificationStatus);
                            }
                            else if (info.period == 1)
                            {
                                csvFile.Write(DataToExport[i].Company + "," + DataToExport[i].Site + "," + DataToExport[i].Counter + "," + DataToExport[i].BranchId.ToString() + "," + DataToExport[i].branchCode + "," + DataToExport[i].DateTime + ",");
                                // Period 1 is parsed date-only for either dailyType, while the
                                // text itself is copied unchanged into the line.
                                dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat, CultureInfo.InvariantCulture);

                                // A null or empty ZoneID becomes 0, as in the other CSV writer.
                                string ZoneID = "";
                                if (DataToExport[i].ZoneID == null || string.IsNullOrEmpty(DataToExport[i].ZoneID))
                                {
                                    ZoneID = "0";
                                }
                                else
                                {
                                    ZoneID = DataToExport[i].ZoneID;
                                }

                                csvFile.Write(DataToExport[i].ValueIn.ToString() + "," + DataToExport[i].ValueOut.ToString() + "," + DataToExport[i].OutsideTraffic.ToString() + "," + DataToExport[i].TurnInRate.ToString() + "," + DataToExport[i].AvgVisitDuration.ToString() + "," + DataToExport[i].NewCustomer.ToString() + "," + DataToExport[i].ReturningCustomer.ToString() + "," + DataToExport[i].SalesConversion.ToString() + "," + DataToExport[i].VerificationStatus + "," + DataToExport[i].LessThanFifteen.ToString() + "," + DataToExport[i].LessThanThirty.ToString() + "," + DataToExport[i].OverThirty.ToString() + "," + DataToExport[i].ReturnInWeek.ToString() + "," + DataToExport[i].AggregationStatus + "," + ZoneID);
                            }
                            else if (info.period == 2)
                            {
                                // DateTime here is the period 2 date-range text, written after
                                // Week.
                                csvFile.Write(DataToExport[i].Company + "," + DataToExport[i].Site + "," + DataToExport[i].Counter + "," + DataToExport[i].BranchId.ToString() + "," + DataToExport[i].branchCode + "," + DataToExport[i].Week.ToString() + "," + DataToExport[i].DateTime + ",");
                                csvFile.Write(DataToExport[i].ValueIn.ToString() + "," + DataToExport[i].ValueOut.ToString() + "," + DataToExport[i].OutsideTraffic.ToString() + "," + DataToExport[i].TurnInRate.ToString() + "," + DataToExport[i].AvgVisitDuration.ToString() + "," + DataToExport[i].SalesConversion.ToString() + "," + DataToExport[i].LessThanFifteen.ToString() + "," + DataToExport[i].LessThanThirty.ToString() + "," + DataToExport[i].OverThirty.ToString() + "," + DataToExport[i].ReturnInWeek.ToString());
                            }
                            else if (info.period == 3)
                            {
                                csvFile.Write(DataToExport[i].Company + "," + DataToExport[i].Site + "," + DataToExport[i].Counter + "," + DataToExport[i].BranchId.ToString() + "," + DataToExport[i].branchCode + "," + DataToExport[i].Month + ",");
                                csvFile.Write(DataToExport[i].ValueIn.ToString() + "," + DataToExport[i].ValueOut.ToString() + "," + DataToExport[i].OutsideTraffic.ToString() + "," + DataToExport[i].TurnInRate.ToString() + "," + DataToExport[i].AvgVisitDuration.ToString() + "," + DataToExport[i].SalesConversion.ToString() + "," + DataToExport[i].LessThanFifteen.ToString() + "," + DataToExport[i].LessThanThirty.ToString() + "," + DataToExport[i].OverThirty.ToString() + "," + DataToExport[i].ReturnInWeek.ToString());
                            }

                            csvFile.WriteLine("");
                        }
                    }
                }
                else if (info.exportType.ToLower() == "txt")
                {
                    // Appends headerless pipe-separated lines to txtPath, creating the file if
                    // needed.
                    using(StreamWriter sw = File.AppendText(txtPath))
                    {
                        for (int i = 0; i < DataToExport.Count; i++)
                        {
                            DateTime dtValue = new DateTime();
                            // Parsing and formatting both use this pattern and the current
                            // culture, so / and : follow the machine's separators, not the
                            // invariant ones used by the Excel and CSV writers.
                            string temp = info.dateformat + " " + info.timeformat;
                            if (info.period == 0 || info.period == 4)
                            {
                                // A value that does not match throws FormatException before
                                // anything of this record is written.
                                dtValue = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat + " " + info.timeformat, CultureInfo.CurrentCulture);
                                sw.Write(DataToExport[i].Company + "|" + DataToExport[i].Site + "|" + DataToExport[i].Counter + "|" + DataToExport[i].BranchId.ToString() + "|" + DataToExport[i].branchCode + "|" + dtValue.ToString(temp) + "|" + DataToExport[i].ValueIn.ToString() + "|" + DataToExport[i].ValueOut.ToString());
                            }
                            else if (info.period == 1)
                            {
                                // Period 1 copies the DateTime text without parsing it.
                                sw.Write(DataToExport[i].Company + "|" + DataToExport[i].Site + "|" + DataToExport[i].Counter + "|" + DataToExport[i].BranchId.ToString() + "|" + DataToExport[i].branchCode + "|" + DataToExport[i].DateTime + "|");

                                // A null or empty ZoneID is written as 0.
                                string ZoneID = "";
                                if (DataToExport[i].ZoneID == null || string.IsNullOrEmpty(DataToExport[i].ZoneID))
                                {
                                    ZoneID = "0";
                                }
                                else
                                {
                                    ZoneID = DataToExport[i].ZoneID;
                                }

                                sw.Write(DataToExport[i].ValueIn.ToString() + "|" + DataToExport[i].ValueOut.ToString() + "|" + DataToExport[i].OutsideTraffic.ToString() + "|" + DataToExport[i].TurnInRate.ToString() + "|" + DataToExport[i].AvgVisitDuration.ToString() + "|" + DataToExport[i].NewCustomer.ToString() + "|" + DataToExport[i].ReturningCustomer.ToString() + "|" + DataToExport[i].SalesConversion.ToString() + "|" + DataToExport[i].VerificationStatus + "|" + DataToExport[i].LessThanFifteen.ToString() + "|" + DataToExport[i].LessThanThirty.ToString() + "|" + DataToExport[i].OverThirty.ToString() + "|" + DataToExport[i].ReturnInWeek.ToString() + "|" + DataToExport[i].AggregationStatus + "|" + ZoneID);
                            }
                            else if (info.period == 2)
                            {
                                // Period 2 and 3 lines mirror the CSV rows, with | in place of
                                // commas.
                                sw.Write(DataToExport[i].Company + "|" + DataToExport[i].Site + "|" + DataToExport[i].Counter + "|" + DataToExport[i].BranchId.ToString() + "|" + DataToExport[i].branchCode + "|" + DataToExport[i].Week.ToString() + "|" + DataToExport[i].DateTime + "|");
                                sw.Write(DataToExport[i].ValueIn.ToString() + "|" + DataToExport[i].ValueOut.ToString() + "|" + DataToExport[i].OutsideTraffic.ToString() + "|" + DataToExport[i].TurnInRate.ToString() + "|" + DataToExport[i].AvgVisitDuration.ToString() + "|" + DataToExport[i].SalesConversion.ToString() + "|" + DataToExport[i].LessThanFifteen.ToString() + "|" + DataToExport[i].LessThanThirty.ToString() + "|" + DataToExport[i].OverThirty.ToString() + "|" + DataToExport[i].ReturnInWeek.ToString());
                            }
                            else if (info.period == 3)
                            {
                                sw.Write(DataToExport[i].Company + "|" + DataToExport[i].Site + "|" + DataToExport[i].Counter + "|" + DataToExport[i].BranchId.ToString() + "|" + DataToExport[i].branchCode + "|" + DataToExport[i].Month + "|");
                                sw.Write(DataToExport[i].ValueIn.ToString() + "|" + DataToExport[i].ValueOut.ToString() + "|" + DataToExport[i].OutsideTraffic.ToString() + "|" + DataToExport[i].TurnInRate.ToString() + "|" + DataToExport[i].AvgVisitDuration.ToString() + "|" + DataToExport[i].SalesConversion.ToString() + "|" + DataToExport[i].LessThanFifteen.ToString() + "|" + DataToExport[i].LessThanThirty.ToString() + "|" + DataToExport[i].OverThirty.ToString() + "|" + DataToExport[i].ReturnInWeek.ToString());
                            }

                            // Ends every record, so a record whose period matches no branch leaves
                            // an empty line.
                            sw.WriteLine("");
                        }
                    }
                }
            }
        }
    }
}
