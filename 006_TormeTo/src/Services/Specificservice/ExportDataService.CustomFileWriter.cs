/*
 * Exports a list of ExportedData rows as CSV text or as an Excel worksheet, laid out by a column
 * template in which each "@Name" placeholder stands for one field. The template and delimiter come
 * from the export settings passed in, or, for automatic runs, from a stored customisation found by
 * export setting or by company. The template is turned once into header names. Then each export
 * type named in info.exportType is produced. CSV fills the template once per row and appends the
 * lines to path. Excel builds a typed DataTable from the header names and saves it as a worksheet
 * at xlsPath.
 */
using TormeTo.Services.CompositeService;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using OfficeOpenXml;

namespace TormeTo.Services.SpecificService
{
    public partial class ExportDataService : IExportDataService
    {
        /// <summary>
        /// Builds the header and rows from DataToExport and writes them in every type listed in
        /// info.exportType. path receives the CSV output and xlsPath the workbook. comCode is used
        /// to find the company only when MyHelper.CompanyCode is empty. isAuto chooses the stored
        /// customisation over info's own delimiter and template.
        /// </summary>
        public void CustomWriteIntoFile(string path, ExportInfo info, List<ExportedData> DataToExport, string xlsPath, string comCode = "", bool isAuto = false)
        {
            var dateformat = info.dateformat;
            // The company found here supplies the ID for the customisation fallback and for the
            // header check before each CSV write. Both read company.ID, so a company must be found
            // for every call.
            Company company = MyHelper.CompanyCode != "" ? companyService.GetCompany(MyHelper.CompanyCode) : companyService.GetCompany(comCode);
            AutoExportFileCustomisation customisation = null;
            // A customisation tied to this export setting wins. The company-wide customisation is
            // looked up only when none exists for the setting.
            customisation = AutoExportFileCustomisationService.GetAutoExportFileCustomisation(w => w.AutoExportSettingID == info.AutoExportID);
            if (customisation == null)
            {
                customisation = AutoExportFileCustomisationService.GetAutoExportFileCustomisation(w => w.CompanyId == company.ID);
            }

            char delimeter;
            string textToInject;
            // Automatic runs read the delimiter and template from the customisation, and manual
            // runs read them from info. Either way, delimeter is used only to split the header in
            // the Excel paths. CSV lines keep whatever separators the template itself contains.
            if (isAuto)
            {
                // A missing or empty setting falls back to a comma. Otherwise Convert.ToChar needs
                // the stored text to be exactly one character long.
                delimeter = customisation.delimeter == null || customisation.delimeter == "" ? ',' : Convert.ToChar(customisation.delimeter);
                textToInject = customisation.customiseFileColumn;
            }
            else
            {
                delimeter = info.delimeter;
                textToInject = info.fileColumn;
            }
            // With nothing to export, MaxTag stays 0 and CSVTagReplace stays empty, so an "@Tags"
            // placeholder then vanishes from the header.
            int MaxTag = 0;
            string CSVTagReplace = "";
            if (DataToExport.Count != 0)
            {
                // MaxTag is the largest tag count of any row, so every row is given the same
                // number of tag columns. For rows with counts 1, 3 and 2 it is 3, and the header
                // text becomes "Tag,Tag,Tag". When no row has tags, a single "Tag" column is still
                // produced.
                MaxTag = DataToExport.OrderByDescending(o => o.SiteTagsCount).FirstOrDefault().SiteTagsCount;
                if (MaxTag == 0)
                {
                    CSVTagReplace += "Tag";
                }
                else
                {
                    // Commas go between the entries but not after the last one, so MaxTag 2 yields
                    // "Tag,Tag".
                    for (int i = 0; i < MaxTag; i++)
                    {
                        if (i == MaxTag - 1)
                        {
                            CSVTagReplace += "Tag";
                        }
                        else
                        {
                            CSVTagReplace += "Tag,";
                        }
                    }
                }
            }
            // Only the Excel paths fill this table; the CSV paths write text straight to the
            // stream.
            DataTable dt = new DataTable();
            // Turns the template into header text by removing the "@" from each placeholder. A few
            // are renamed: @CompanyCode becomes Company, @BranchName Site, @CameraName Counter,
            // @WeekNumber Week, @TransactionNumber "No. of Transaction", and @Tags the tag list
            // built above. Separators and any other text pass through unchanged. For example, the
            // template "@BranchName;@ValueIn;@Tags" with MaxTag 2 yields "Site;ValueIn;Tag,Tag".
            string columns = textToInject.Replace("@CompanyCode", "Company").Replace("@BranchName", "Site")
                  .Replace("@BranchId", "BranchId").Replace("@BranchCode", "BranchCode").Replace("@CameraName", "Counter")
                  .Replace("@ValueIn", "ValueIn").Replace("@ValueOut", "ValueOut").Replace("@OutsideTraffic", "OutsideTraffic")
                  .Replace("@TurnInRate", "TurnInRate").Replace("@SalesConversion", "SalesConversion").Replace("@DateTime", "DateTime")
                  .Replace("@WeekNumber", "Week").Replace("@DateRange", "DateRange").Replace("@Month", "Month")
                  .Replace("@AvgVisitDuration", "AvgVisitDuration").Replace("@NewCustomer", "NewCustomer")
                  .Replace("@ReturningCustomer", "ReturningCustomer").Replace("@Date", "Date")
                  .Replace("@Time", "Time").Replace("@VerifitcationStatus", "VerifitcationStatus").Replace("@VisitDuration(<15mins)", "VisitDuration(<15mins)").Replace("@VisitDuration(15-30mins)", "VisitDuration(15-30mins)").
                                Replace("@VisitDuration(>30mins)", "VisitDuration(>30mins)").Replace("@ReturnInWeek", "ReturnInWeek")
                                .Replace("@AggregationStatus", "AggregationStatus")
                                .Replace("@ZoneID", "ZoneID").Replace("@Longitude", "Longitude").Replace("@Latitude", "Latitude")
                                .Replace("@CameraSerial", "CameraSerial").Replace("@Tags", CSVTagReplace).Replace("@Day", "Day").Replace("@SalesAmount", "SalesAmount").Replace("@TransactionNumber", "No. of Transaction").Replace("@AvgTransactionValue", "AvgTransactionValue").Replace("@CoverageDays", "CoverageDays");


            // info.exportType may list several types separated by commas, and each is matched
            // without regard to case and produced in turn. A single value takes the else branch
            // below, which repeats the same CSV and Excel steps. A "txt" entry or an unknown name
            // writes nothing.
            var ExportTypes = info.exportType.Split(',');
            if (ExportTypes.Count() > 1)
            {
                foreach (var item in ExportTypes)
                {
                    if (item.ToLower() == "csv")
                    {
                        // Opens path for appending in UTF-8. An existing file keeps its contents
                        // and gains a new header and new rows after them.
                        using (StreamWriter sw = new StreamWriter(path, true, Encoding.UTF8, 1024))
                        {
                            // For the company with ID 17023 no header line is written, only the
                            // data rows.
                            if (company.ID != 17023)
                            {
                                // Trailing commas are trimmed, so a template ending in a comma
                                // separator does not leave an empty last header column.
                                sw.WriteLine(columns.TrimEnd(','));
                            }
                            for (int i = 0; i < DataToExport.Count; i++)
                            {
                                // CSVTag collects this row's tag values in the same comma-joined
                                // shape as the tag header.
                                string CSVTag = "";
                                // Rows are filled from info.fileColumn rather than from
                                // textToInject. When it is null it is set to the active template,
                                // which also changes the info object the caller passed in.
                                if (info.fileColumn == null)
                                {
                                    info.fileColumn = textToInject;
                                }
                                // Tag values are built only when the row template contains the
                                // @Tags placeholder.
                                if (info.fileColumn.Contains("@Tags"))
                                {
                                    // A row with tags contributes SiteTags[j] for every j below
                                    // MaxTag, comma-joined; an empty entry adds nothing, not even
                                    // its comma. A row without tags gets one " - " per tag column,
                                    // so with MaxTag 3 it becomes " - , - , - ".
                                    for (int j = 0; j < MaxTag; j++)
                                    {
                                        if (DataToExport[i].SiteTagsCount > 0)
                                        {
                                            if (!string.IsNullOrEmpty(DataToExport[i].SiteTags[j]))
                                            {
                                                if (j == MaxTag - 1)
                                                {
                                                    CSVTag += DataToExport[i].SiteTags[j];
                                                }
                                                else
                                                {
                                                    CSVTag += DataToExport[i].SiteTags[j] + ",";
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (j == MaxTag - 1)
                                            {
                                                CSVTag += " - ";
                                            }
                                            else
                                            {
                                                CSVTag += " - ,";
                                            }
                                        }
                                    }
                                }
                                // Each placeholder is replaced by the row's value as text. Order
                                // matters where one name starts another. @DateTime and @DateRange
                                // are replaced before @Date; otherwise @Date would consume their
                                // prefix and leave "Time" or "Range" behind. @DateRange takes the
                                // same DateTime text as @DateTime. @Date and @Time format
                                // ValueDateTime with info.dateformat and info.timeformat.
                                string retString = info.fileColumn.Replace("@CompanyCode", DataToExport[i].Company.DefaultValueIfNull("Null")).Replace("@BranchName", DataToExport[i].Site.DefaultValueIfNull("Null"))
                                    .Replace("@BranchId", DataToExport[i].BranchId.ToString().DefaultValueIfNull("Null")).Replace("@BranchCode", DataToExport[i].branchCode.DefaultValueIfNull("Null")).Replace("@CameraName", DataToExport[i].Counter.DefaultValueIfNull("Null"))
                                    .Replace("@ValueIn", DataToExport[i].ValueIn.ToString().DefaultValueIfNull("Null")).Replace("@ValueOut", DataToExport[i].ValueOut.ToString().DefaultValueIfNull("Null"))
                                    .Replace("@OutsideTraffic", DataToExport[i].OutsideTraffic.ToString().DefaultValueIfNull("Null")).Replace("@TurnInRate", DataToExport[i].TurnInRate.ToString().DefaultValueIfNull("Null"))
                                    .Replace("@SalesConversion", DataToExport[i].SalesConversion.ToString().DefaultValueIfNull("Null")).Replace("@DateTime", DataToExport[i].DateTime.DefaultValueIfNull("Null"))
                                    .Replace("@DateRange", DataToExport[i].DateTime.DefaultValueIfNull("Null")).Replace("@Date", DataToExport[i].ValueDateTime.ToString(info.dateformat).DefaultValueIfNull("Null"))
                                    .Replace("@Time", DataToExport[i].ValueDateTime.ToString(info.timeformat).DefaultValueIfNull("Null")).Replace("@Day", DataToExport[i].Day.DefaultValueIfNull("Null"))
                                    .Replace("@WeekNumber", DataToExport[i].Week.ToString().DefaultValueIfNull("Null"))
                                                .Replace("@Month", DataToExport[i].Month.DefaultValueIfNull("Null")).Replace("@AvgVisitDuration", DataToExport[i].AvgVisitDuration.ToString().DefaultValueIfNull("Null"))
                                                .Replace("@NewCustomer", DataToExport[i].NewCustomer.ToString().DefaultValueIfNull("Null")).Replace("@ReturningCustomer", DataToExport[i].ReturningCustomer.ToString().DefaultValueIfNull("Null"))
                                                .Replace("@VerifitcationStatus", DataToExport[i].VerificationStatus.DefaultValueIfNull("Null")).Replace("@VisitDuration(<15mins)", DataToExport[i].LessThanFifteen.ToString().DefaultValueIfNull("Null"))
                                                .Replace("@VisitDuration(15-30mins)", DataToExport[i].LessThanThirty.ToString().DefaultValueIfNull("Null")).Replace("@VisitDuration(>30mins)", DataToExport[i].OverThirty.ToString().DefaultValueIfNull("Null"))
                                                .Replace("@ReturnInWeek", DataToExport[i].ReturnInWeek.ToString().DefaultValueIfNull("Null")).Replace("@AggregationStatus", DataToExport[i].AggregationStatus.DefaultValueIfNull("Null"))
                                                .Replace("@ZoneID", DataToExport[i].ZoneID.DefaultValueIfNull("Null")).Replace("@Longitude", DataToExport[i].Longitude.ToString().DefaultValueIfNull("Null"))
                                                .Replace("@Latitude", DataToExport[i].Latitude.ToString().DefaultValueIfNull("Null")).Replace("@CameraSerial", DataToExport[i].CameraSerial.DefaultValueIfNull("Null")).Replace("@SalesAmount", DataToExport[i].SalesAmount.ToString().DefaultValueIfEmptyOrNull("Null")).Replace("@TransactionNumber", DataToExport[i].TransactionCount.ToString().DefaultValueIfEmptyOrNull("Null")).Replace("@AvgTransactionValue", DataToExport[i].AvgTransactionValue.ToString().DefaultValueIfEmptyOrNull("Null")).Replace("@Tags", CSVTag.DefaultValueIfEmptyOrNull("   ")).Replace("@CoverageDays", DataToExport[i].CoverageDays.ToString().DefaultValueIfEmptyOrNull("NULL"));
                                // Trailing commas are removed from each data line, as with the
                                // header, so an empty tag list at the end of a line leaves no
                                // dangling separator.
                                sw.WriteLine(retString.TrimEnd(','));
                            }
                        }
                    }
                    else if (item.ToLower() == "excel")
                    {
                        // The multi-type path splits the header on the configured delimiter.
                        // The tag names inside it are always comma-joined, so each entry is
                        // split on commas as well to keep every "Tag" separate.
                        List<string> ExportParameter = columns.TrimEnd(delimeter).Split(delimeter).SelectMany(p => p.Split(',')).ToList();
                        // tagNumber numbers the expanded Tag entries, giving DataTable column
                        // names Tag1, Tag2 and so on, because a DataTable cannot hold two columns
                        // with the same name.
                        int tagNumber = 1;
                        // Each header name picks a column type. Text fields become string, counts,
                        // rates and amounts double, Week, "No. of Transaction" and CoverageDays
                        // int, and BranchId long. A name in none of these lists adds no column.
                        foreach (var parameter in ExportParameter)
                        {
                            if (parameter == "Company" || parameter == "Site" || parameter == "Counter" || parameter == "BranchCode" || parameter == "DateRange" || parameter == "Month" || parameter == "VerifitcationStatus" || parameter == "AggregationStatus" || parameter == "ZoneID" || parameter == "CameraSerial" || parameter == "Day")
                            {
                                dt.Columns.Add(parameter, typeof(string));
                            }
                            else if (parameter == "ValueIn" || parameter == "ValueOut" || parameter == "OutsideTraffic" || parameter == "TurnInRate" || parameter == "SalesConversion" || parameter == "AvgVisitDuration" || parameter == "NewCustomer" || parameter == "ReturningCustomer" || parameter == "VisitDuration(<15mins)" || parameter == "VisitDuration(15-30mins)" || parameter == "VisitDuration(>30mins)" || parameter == "ReturnInWeek" || parameter == "Longitude" || parameter == "Latitude" || parameter == "SalesAmount" || parameter == "AvgTransactionValue")
                            {
                                dt.Columns.Add(parameter, typeof(double));
                            }
                            else if (parameter == "DateTime" || parameter == "Date" || parameter == "Time")
                            {
                                // Period 2 keeps the date-like columns as text, because its
                                // DateTime values are copied unparsed below. All other periods use
                                // DateTime columns.
                                if (info.period == 2)
                                {
                                    dt.Columns.Add(parameter, typeof(string));
                                }
                                else
                                {
                                    dt.Columns.Add(parameter, typeof(DateTime));
                                }
                            }
                            else if (parameter == "Week" || parameter == "No. of Transaction" || parameter == "CoverageDays")
                            {
                                dt.Columns.Add(parameter, typeof(int));
                            }
                            else if (parameter == "BranchId")
                            {
                                dt.Columns.Add(parameter, typeof(long));
                            }
                            else if (parameter == "Tag")
                            {
                                dt.Columns.Add(parameter + tagNumber.ToString(), typeof(string));
                                tagNumber++;
                            }
                        }
                        // There is one table row per exported item. Values are placed by header
                        // position, so row[j] lines up with the j-th entry of ExportParameter and
                        // with the j-th column added above.
                        for (int i = 0; i < DataToExport.Count; i++)
                        {
                            // id counts the Tag entries already filled in this row, so the n-th
                            // Tag column takes SiteTags[n-1].
                            var id = 0;
                            var row = new object[ExportParameter.Count()];
                            for (int j = 0; j < ExportParameter.Count(); j++)
                            {
                                var parameter = ExportParameter[j];

                                // Several cases give the value as text even for numeric columns.
                                // The DataTable converts each value to its column type when the
                                // row is added.
                                switch (parameter)
                                {
                                    case "BranchName":
                                        row[j] = DataToExport[i].Site.ToString();
                                        break;
                                    case "BranchId":
                                        row[j] = DataToExport[i].BranchId.ToString();
                                        break;
                                    case "BranchCode":
                                        row[j] = DataToExport[i].branchCode.ToString();
                                        break;
                                    case "CameraSerial":
                                        row[j] = DataToExport[i].CameraSerial.ToString();
                                        break;
                                    case "CameraName":
                                        row[j] = DataToExport[i].Counter.ToString();
                                        break;
                                    case "No. of Transaction":
                                        row[j] = DataToExport[i].TransactionCount.ToString();
                                        break;
                                    case "DateTime":
                                        // Period 0 parses the text with the date and time formats
                                        // joined by a space, for example "dd/MM/yyyy HH:mm".
                                        // Period 2 keeps the text as is for its string column.
                                        // Every other period parses it with the date format alone.
                                        // ParseExact throws when the text does not match the
                                        // format.
                                        if (info.period == 0)
                                            row[j] = DateTime.ParseExact(DataToExport[i].DateTime, $"{info.dateformat} {info.timeformat}", CultureInfo.InvariantCulture);
                                        else if (info.period == 2)
                                            row[j] = DataToExport[i].DateTime;
                                        else
                                            row[j] = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat, CultureInfo.InvariantCulture);
                                        break;
                                    case "DateRange":
                                        row[j] = DataToExport[i].DateTime;
                                        break;
                                    case "Day":
                                        row[j] = DataToExport[i].Day;
                                        break;
                                    // Date and Time both take the full ValueDateTime. The two
                                    // columns differ only in the number format applied to the
                                    // sheet further down.
                                    case "Date":
                                        row[j] = DataToExport[i].ValueDateTime;
                                        break;
                                    case "Time":
                                        row[j] = DataToExport[i].ValueDateTime;
                                        break;
                                    case "Tag":
                                        var tag = "";
                                        // Missing SiteTags, or an index past the last tag, leaves
                                        // the tag empty.
                                        if (DataToExport[i].SiteTags != null && id < DataToExport[i].SiteTags.Count())
                                        {
                                            tag = DataToExport[i].SiteTags[id].ToString();
                                        }
                                        // An empty or missing tag shows as " - ", matching the
                                        // placeholder the CSV output uses for untagged rows.
                                        row[j] = string.IsNullOrEmpty(tag) ? " - " : tag.ToString();
                                        // id advances even for an empty tag, so the next Tag
                                        // column reads the next index.
                                        id++;
                                        break;
                                    case "VisitDuration(<15mins)":
                                        row[j] = DataToExport[i].LessThanFifteen.ToString();
                                        break;
                                    case "VisitDuration(15-30mins)":
                                        row[j] = DataToExport[i].LessThanThirty.ToString();
                                        break;
                                    case "VisitDuration(>30mins)":
                                        row[j] = DataToExport[i].OverThirty.ToString();
                                        break;
                                    default:
                                        // Any other header entry is read by reflection, so its
                                        // name must equal a public property of ExportedData. A
                                        // property value of null becomes an empty string.
                                        var property = DataToExport[i].GetType().GetProperty(parameter);
                                        var theValue = property.GetValue(DataToExport[i]);
                                        row[j] = theValue == null ? "" : theValue.ToString();
                                        break;
                                }
                            }
                            // Rows.Add fills the columns in order, so the array positions must
                            // follow the order in which the columns were added.
                            dt.Rows.Add(row);
                        }
                        ExcelTextFormat format = new ExcelTextFormat();
                        format.Delimiter = ',';
                        // Opens or creates the workbook at xlsPath and adds a sheet named
                        // Countings to it.
                        using (var excel = new ExcelPackage(new FileInfo(xlsPath)))
                        {
                            var worksheet = excel.Workbook.Worksheets.Add("Countings");
                            // Worksheet columns are 1-based, so the header at list index k is
                            // sheet column k + 1. Each Tag is a separate list entry, which keeps
                            // these positions in step with the sheet.
                            int col = 0;
                            int deleteindex = Array.IndexOf(ExportParameter.ToArray(), "DateRange");
                            int deleteindex2 = Array.IndexOf(ExportParameter.ToArray(), "DateTime");
                            // Formats are set on the date columns before the data is loaded, keyed
                            // by info.period. Period 3 leaves them alone, and 2 only widens the
                            // DateRange column. Period 1 applies the date format to the DateTime
                            // column, and 0 applies the date and time format.
                            if (deleteindex != -1 || deleteindex2 != -1)
                            {
                                switch (info.period)
                                {
                                    case 3:
                                        break;
                                    case 2:
                                        col = Array.IndexOf(ExportParameter.ToArray(), "DateRange") + 1;
                                        worksheet.Column(col).AutoFit();
                                        break;
                                    case 1:
                                        col = Array.IndexOf(ExportParameter.ToArray(), "DateTime") + 1;
                                        worksheet.Column(col).Style.Numberformat.Format = info.dateformat;
                                        worksheet.Column(col).AutoFit();
                                        break;
                                    case 0:
                                        col = Array.IndexOf(ExportParameter.ToArray(), "DateTime") + 1;
                                        worksheet.Column(col).Style.Numberformat.Format = info.dateformat + " " + info.timeformat;
                                        worksheet.Column(col).AutoFit();
                                        break;
                                }
                            }
                            // A Date column shows ValueDateTime with the date format only,
                            // whatever the period.
                            var deleteindex3 = Array.IndexOf(ExportParameter.ToArray(), "Date");
                            if (deleteindex3 != -1)
                            {
                                col = Array.IndexOf(ExportParameter.ToArray(), "Date") + 1;
                                worksheet.Column(col).Style.Numberformat.Format = info.dateformat;
                                worksheet.Column(col).AutoFit();
                            }
                            // A Time column shows the same ValueDateTime with only the time
                            // format, so Date and Time split one value across two cells.
                            var deleteindex4 = Array.IndexOf(ExportParameter.ToArray(), "Time");
                            if (deleteindex4 != -1)
                            {
                                col = Array.IndexOf(ExportParameter.ToArray(), "Time") + 1;
                                worksheet.Column(col).Style.Numberformat.Format = info.timeformat;
                                worksheet.Column(col).AutoFit();
                            }
                            // Writes the DataTable starting at A1, with its column names as the
                            // first row and the data beneath them, under the column formats set
                            // above.
                            worksheet.Cells["A1"].LoadFromDataTable(dt, true);
                            // Saves the package to xlsPath.
                            excel.Save();
                        }
                    }
                    else if (item.ToLower() == "txt")
                    {
                    }
                }
            }
            else
            {
                // With a single export type the same steps run directly, without the loop over
                // types.
                if (info.exportType.ToLower() == "csv")
                {
                    // Appends to path as in the multi-type branch, so a repeated call adds another
                    // header and set of rows after the first.
                    using (StreamWriter sw = new StreamWriter(path, true, Encoding.UTF8, 1024))
                    {
                        // Skips the header for company ID 17023, so only the data rows are
                        // written.
                        if (company.ID != 17023)
                        {
                            sw.WriteLine(columns.TrimEnd(','));
                        }
                        for (int i = 0; i < DataToExport.Count; i++)
                        {
                            string CSVTag = "";
                            // The null check fills info.fileColumn from the active template, so
                            // the row text always comes from info.fileColumn.
                            if (info.fileColumn == null)
                            {
                                info.fileColumn = textToInject;
                            }
                            if (info.fileColumn.Contains("@Tags"))
                            {
                                // With MaxTag 2, a row tagged A and B gives "A,B" and a row with
                                // no tags gives " - , - ".
                                for (int j = 0; j < MaxTag; j++)
                                {
                                    if (DataToExport[i].SiteTagsCount > 0)
                                    {
                                        if (!string.IsNullOrEmpty(DataToExport[i].SiteTags[j]))
                                        {
                                            if (j == MaxTag - 1)
                                            {
                                                CSVTag += DataToExport[i].SiteTags[j];
                                            }
                                            else
                                            {
                                                CSVTag += DataToExport[i].SiteTags[j] + ",";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (j == MaxTag - 1)
                                        {
                                            CSVTag += " - ";
                                        }
                                        else
                                        {
                                            CSVTag += " - ,";
                                        }
                                    }
                                }
                            }
                            // Uses the same placeholder filling and ordering as the multi-type CSV
                            // branch. @TransactionNumber is filled from TransactionCount and
                            // @WeekNumber from Week. @CoverageDays is passed "NULL" in upper case,
                            // where the others pass "Null".
                            string retString = info.fileColumn.Replace("@CompanyCode", DataToExport[i].Company.DefaultValueIfNull("Null")).Replace("@BranchName", DataToExport[i].Site.DefaultValueIfNull("Null"))
                                .Replace("@BranchId", DataToExport[i].BranchId.ToString().DefaultValueIfNull("Null")).Replace("@BranchCode", DataToExport[i].branchCode.DefaultValueIfNull("Null")).Replace("@CameraName", DataToExport[i].Counter.DefaultValueIfNull("Null"))
                                .Replace("@ValueIn", DataToExport[i].ValueIn.ToString().DefaultValueIfNull("Null")).Replace("@ValueOut", DataToExport[i].ValueOut.ToString().DefaultValueIfNull("Null"))
                                .Replace("@OutsideTraffic", DataToExport[i].OutsideTraffic.ToString().DefaultValueIfNull("Null")).Replace("@TurnInRate", DataToExport[i].TurnInRate.ToString().DefaultValueIfNull("Null"))
                                .Replace("@SalesConversion", DataToExport[i].SalesConversion.ToString().DefaultValueIfNull("Null")).Replace("@DateTime", DataToExport[i].DateTime.DefaultValueIfNull("Null"))
                                .Replace("@DateRange", DataToExport[i].DateTime.DefaultValueIfNull("Null")).Replace("@Date", DataToExport[i].ValueDateTime.ToString(info.dateformat).DefaultValueIfNull("Null"))
                                .Replace("@Time", DataToExport[i].ValueDateTime.ToString(info.timeformat).DefaultValueIfNull("Null")).Replace("@Day", DataToExport[i].Day.DefaultValueIfNull("Null"))
                                .Replace("@WeekNumber", DataToExport[i].Week.ToString().DefaultValueIfNull("Null"))
                                            .Replace("@Month", DataToExport[i].Month.DefaultValueIfNull("Null")).Replace("@AvgVisitDuration", DataToExport[i].AvgVisitDuration.ToString().DefaultValueIfNull("Null"))
                                            .Replace("@NewCustomer", DataToExport[i].NewCustomer.ToString().DefaultValueIfNull("Null")).Replace("@ReturningCustomer", DataToExport[i].ReturningCustomer.ToString().DefaultValueIfNull("Null"))
                                            .Replace("@VerifitcationStatus", DataToExport[i].VerificationStatus.DefaultValueIfNull("Null")).Replace("@VisitDuration(<15mins)", DataToExport[i].LessThanFifteen.ToString().DefaultValueIfNull("Null"))
                                            .Replace("@VisitDuration(15-30mins)", DataToExport[i].LessThanThirty.ToString().DefaultValueIfNull("Null")).Replace("@VisitDuration(>30mins)", DataToExport[i].OverThirty.ToString().DefaultValueIfNull("Null"))
                                            .Replace("@ReturnInWeek", DataToExport[i].ReturnInWeek.ToString().DefaultValueIfNull("Null")).Replace("@AggregationStatus", DataToExport[i].AggregationStatus.DefaultValueIfNull("Null"))
                                            .Replace("@ZoneID", DataToExport[i].ZoneID.DefaultValueIfNull("Null")).Replace("@Longitude", DataToExport[i].Longitude.ToString().DefaultValueIfNull("Null"))
                                            .Replace("@Latitude", DataToExport[i].Latitude.ToString().DefaultValueIfNull("Null")).Replace("@CameraSerial", DataToExport[i].CameraSerial.DefaultValueIfNull("Null")).Replace("@SalesAmount", DataToExport[i].SalesAmount.ToString().DefaultValueIfEmptyOrNull("Null")).Replace("@TransactionNumber", DataToExport[i].TransactionCount.ToString().DefaultValueIfEmptyOrNull("Null")).Replace("@AvgTransactionValue", DataToExport[i].AvgTransactionValue.ToString().DefaultValueIfEmptyOrNull("Null")).Replace("@Tags", CSVTag.DefaultValueIfEmptyOrNull("   ")).Replace("@CoverageDays", DataToExport[i].CoverageDays.ToString().DefaultValueIfEmptyOrNull("NULL"));
                            // Each finished line drops its trailing commas before it is written.
                            sw.WriteLine(retString.TrimEnd(','));
                        }
                    }
                }
                else if (info.exportType.ToLower() == "excel")
                {
                    // The header is split on the configured delimiter after trimming a trailing
                    // one, and each entry on commas as well, which keeps the expanded "Tag"
                    // entries separate whatever the configured delimiter is.
                    List<string> ExportParameter = columns.TrimEnd(',', delimeter).Split(delimeter).SelectMany(p => p.Split(',')).ToList();
                    // Restarts tag numbering at Tag1 for this table.
                    int tagNumber = 1;
                    // Column types follow the same name lists as the multi-type Excel branch; the
                    // two lists must be kept in step for both outputs to match.
                    foreach (var parameter in ExportParameter)
                    {
                        if (parameter == "Company" || parameter == "Site" || parameter == "Counter" || parameter == "BranchCode" || parameter == "DateRange" || parameter == "Month" || parameter == "VerifitcationStatus" || parameter == "AggregationStatus" || parameter == "ZoneID" || parameter == "CameraSerial" || parameter == "Day")
                        {
                            dt.Columns.Add(parameter, typeof(string));
                        }
                        else if (parameter == "ValueIn" || parameter == "ValueOut" || parameter == "OutsideTraffic" || parameter == "TurnInRate" || parameter == "SalesConversion" || parameter == "AvgVisitDuration" || parameter == "NewCustomer" || parameter == "ReturningCustomer" || parameter == "VisitDuration(<15mins)" || parameter == "VisitDuration(15-30mins)" || parameter == "VisitDuration(>30mins)" || parameter == "ReturnInWeek" || parameter == "Longitude" || parameter == "Latitude" || parameter == "SalesAmount" || parameter == "AvgTransactionValue")
                        {
                            dt.Columns.Add(parameter, typeof(double));
                        }
                        else if (parameter == "DateTime" || parameter == "Date" || parameter == "Time")
                        {
                            // Date-like columns hold text only for period 2, because that period's
                            // DateTime value is copied as text.
                            if (info.period == 2)
                            {
                                dt.Columns.Add(parameter, typeof(string));
                            }
                            else
                            {
                                dt.Columns.Add(parameter, typeof(DateTime));
                            }
                        }
                        else if (parameter == "Week" || parameter == "No. of Transaction" || parameter == "CoverageDays")
                        {
                            dt.Columns.Add(parameter, typeof(int));
                        }
                        else if (parameter == "BranchId")
                        {
                            dt.Columns.Add(parameter, typeof(long));
                        }
                        else if (parameter == "Tag")
                        {
                            dt.Columns.Add(parameter + tagNumber.ToString(), typeof(string));
                            tagNumber++;
                        }
                    }

                    // Values are placed by header position, in the same order in which the columns
                    // were added.
                    for (int i = 0; i < DataToExport.Count; i++)
                    {
                        // Per-row tag cursor, reset for every row so that each row starts from its
                        // first tag.
                        var id = 0;
                        var row = new object[ExportParameter.Count()];

                        for (int j = 0; j < ExportParameter.Count(); j++)
                        {

                            var parameter = ExportParameter[j];

                            switch (parameter)
                            {
                                case "BranchName":
                                    row[j] = DataToExport[i].Site.ToString();
                                    break;
                                case "BranchId":
                                    row[j] = DataToExport[i].BranchId.ToString();
                                    break;
                                case "BranchCode":
                                    row[j] = DataToExport[i].branchCode.ToString();
                                    break;
                                case "CameraSerial":
                                    row[j] = DataToExport[i].CameraSerial.ToString();
                                    break;
                                case "CameraName":
                                    row[j] = DataToExport[i].Counter.ToString();
                                    break;
                                case "No. of Transaction":
                                    row[j] = DataToExport[i].TransactionCount.ToString();
                                    break;
                                // Parsing depends on info.period exactly as in the multi-type
                                // Excel branch: date and time for 0, raw text for 2, date only
                                // otherwise.
                                case "DateTime":
                                    if (info.period == 0)
                                        row[j] = DateTime.ParseExact(DataToExport[i].DateTime, $"{info.dateformat} {info.timeformat}", CultureInfo.InvariantCulture);
                                    else if (info.period == 2)
                                        row[j] = DataToExport[i].DateTime;
                                    else
                                        row[j] = DateTime.ParseExact(DataToExport[i].DateTime, info.dateformat, CultureInfo.InvariantCulture);
                                    break;
                                case "DateRange":
                                    row[j] = DataToExport[i].DateTime;
                                    break;
                                case "Day":
                                    row[j] = DataToExport[i].Day;
                                    break;
                                case "Date":
                                    row[j] = DataToExport[i].ValueDateTime;
                                    break;
                                case "Time":
                                    row[j] = DataToExport[i].ValueDateTime;
                                    break;
                                case "Tag":
                                    var tag = "";

                                    // A null or empty tag list, or an id past the last index,
                                    // leaves tag empty or null, which is written as " - ".
                                    if (DataToExport[i].SiteTags != null)
                                    {
                                        if (DataToExport[i].SiteTags.Count() > 0)
                                        {
                                            if (id > DataToExport[i].SiteTags.Count() - 1)
                                            {
                                                tag = null;
                                            }
                                            else
                                            {
                                                tag = DataToExport[i].SiteTags[id].ToString();
                                            }

                                        }
                                    }
                                    row[j] = string.IsNullOrEmpty(tag) ? " - " : tag.ToString();
                                    // Moves to the next tag for the following Tag column.
                                    id++;
                                    break;
                                case "VisitDuration(<15mins)":
                                    row[j] = DataToExport[i].LessThanFifteen.ToString();
                                    break;
                                case "VisitDuration(15-30mins)":
                                    row[j] = DataToExport[i].LessThanThirty.ToString();
                                    break;
                                case "VisitDuration(>30mins)":
                                    row[j] = DataToExport[i].OverThirty.ToString();
                                    break;
                                default:
                                    // Any name without a case here is read as a public property of
                                    // ExportedData by that name, such as "ValueIn" or "Company".
                                    // If no such property exists, GetProperty returns null and the
                                    // GetValue call throws a NullReferenceException.
                                    var property = DataToExport[i].GetType().GetProperty(parameter);
                                    var theValue = property.GetValue(DataToExport[i]);
                                    // A null property value becomes empty text in the cell.
                                    if (theValue == null)
                                    {
                                        row[j] = "";
                                    }
                                    else
                                    {
                                        row[j] = theValue.ToString();
                                    }

                                    break;
                            }
                        }

                        // Adds the row, converting each value to its column type.
                        dt.Rows.Add(row);
                    }
                    ExcelTextFormat format = new ExcelTextFormat();
                    format.Delimiter = ',';
                    // Opens or creates the workbook at xlsPath and adds a Countings sheet.
                    using (var excel = new ExcelPackage(new FileInfo(xlsPath)))
                    {
                        var worksheet = excel.Workbook.Worksheets.Add("Countings");
                        int col = 0;
                        int deleteindex = Array.IndexOf(ExportParameter.ToArray(), "DateRange");
                        int deleteindex2 = Array.IndexOf(ExportParameter.ToArray(), "DateTime");
                        // Formatting depends on the period: 0 gets the date and time format, 1 the
                        // date format, 2 only autofits DateRange, and 3 does nothing.
                        if (deleteindex != -1 || deleteindex2 != -1)
                        {
                            switch (info.period)
                            {
                                case 3:
                                    break;
                                case 2:
                                    col = Array.IndexOf(ExportParameter.ToArray(), "DateRange") + 1;
                                    worksheet.Column(col).AutoFit();
                                    break;
                                case 1:
                                    col = Array.IndexOf(ExportParameter.ToArray(), "DateTime") + 1;
                                    worksheet.Column(col).Style.Numberformat.Format = info.dateformat;
                                    worksheet.Column(col).AutoFit();
                                    break;
                                case 0:
                                    col = Array.IndexOf(ExportParameter.ToArray(), "DateTime") + 1;
                                    worksheet.Column(col).Style.Numberformat.Format = info.dateformat + " " + info.timeformat;
                                    worksheet.Column(col).AutoFit();
                                    break;
                            }
                        }
                        // The Date column gets the date format at its 1-based sheet position.
                        var deleteindex3 = Array.IndexOf(ExportParameter.ToArray(), "Date");
                        if (deleteindex3 != -1)
                        {
                            col = Array.IndexOf(ExportParameter.ToArray(), "Date") + 1;
                            worksheet.Column(col).Style.Numberformat.Format = info.dateformat;
                            worksheet.Column(col).AutoFit();
                        }
                        // The Time column gets the time format at its 1-based sheet position.
                        var deleteindex4 = Array.IndexOf(ExportParameter.ToArray(), "Time");
                        if (deleteindex4 != -1)
                        {
                            col = Array.IndexOf(ExportParameter.ToArray(), "Time") + 1;
                            worksheet.Column(col).Style.Numberformat.Format = info.timeformat;
                            worksheet.Column(col).AutoFit();
                        }
                        // Loads the column names and rows from A1 downward, then saves the
                        // workbook.
                        worksheet.Cells["A1"].LoadFromDataTable(dt, true);
                        excel.Save();
                    }
                }
                else if (info.exportType.ToLower() == "txt")
                {
                }
            }
        }
    }
}
