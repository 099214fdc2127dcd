using OfficeOpenXml;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Web;
using TormeTo.ViewModel;

namespace TormeTo.Helper
{
    public static partial class Utility
    {
        /// <summary>
        /// Writes each table as one worksheet of a new workbook, saved as path\fileName.xlsx under
        /// Root(). With a template, the workbook starts as a copy of path\template (when that file
        /// is there) and each table fills the sheet of the same name.
        /// </summary>
        public static ExportViewModel ExportToExcel(List<DataTableViewModel> tables, string path, string fileName, string template = null)
        {
            var result = new ExportViewModel();
            try
            {
                string folder = Root() + path;
                CreateMultipleDirectoryIfNotExists(folder);
                string target = folder + fileName + ".xlsx";
                string templatePath = string.IsNullOrEmpty(template) ? null : folder + template;
                using (var package = templatePath != null && File.Exists(templatePath)
                    ? new ExcelPackage(new FileInfo(target), new FileInfo(templatePath))
                    : new ExcelPackage(new FileInfo(target)))
                {
                    foreach (var table in tables)
                    {
                        string name = string.IsNullOrEmpty(table.SheetName) ? "Sheet" + (package.Workbook.Worksheets.Count + 1) : table.SheetName;
                        var sheet = package.Workbook.Worksheets[name] ?? package.Workbook.Worksheets.Add(name);
                        if (table.Table != null)
                            sheet.Cells[table.StartRow + 1, table.StartColumn + 1].LoadFromDataTable(table.Table, table.ShowHeader);
                    }
                    package.Save();
                }
                result.ExportedPath = (path + fileName + ".xlsx").Replace("\\", "/");
                result.IsSuccessful = true;
            }
            catch (Exception e)
            {
                WriteExceptionLog(e);
                result.ErrorMessage = ProcessExceptionDetails(e);
            }
            return result;
        }

        /// <summary>Whether the company's code is listed in the CompanyAverage setting (comma separated).</summary>
        public static bool IsCompanyAverage(string companyCode)
        {
            return !string.IsNullOrEmpty(companyCode) && GetConfig("CompanyAverage").Split(',').Select(s => s.Trim()).Contains(companyCode);
        }

        /// <summary>
        /// Posts the uploaded file to the file server at serverUrl as multipart form data, with the
        /// folder and file name it is to be kept under.
        /// </summary>
        public static FileTransferAPIViewModel CreateUploadFileRequestForHTTPPostedFile(HttpPostedFileBase file, string serverUrl, string targetFolder, string fileName)
        {
            var result = new FileTransferAPIViewModel();
            try
            {
                using (var client = new HttpClient())
                using (var form = new MultipartFormDataContent())
                {
                    form.Add(new StringContent(targetFolder ?? ""), "path");
                    form.Add(new StringContent(fileName ?? ""), "fileName");
                    form.Add(new StreamContent(file.InputStream), "file", fileName);
                    var response = client.PostAsync(serverUrl, form).Result;
                    result.Message = response.Content.ReadAsStringAsync().Result;
                    result.IsSuccessful = response.IsSuccessStatusCode;
                }
            }
            catch (Exception e)
            {
                WriteExceptionLog(e);
                result.Message = ProcessExceptionDetails(e);
            }
            return result;
        }

        /// <summary>
        /// Turns a list into a table with one column per ExportViewModel, named by its display
        /// name and filled from the property (or dictionary key) named by its DBColumnName.
        /// </summary>
        public class DataTableGenerator<T>
        {
            public DataTable GenerateDataTableWithFilter(List<T> data, List<ExportViewModel> columns, string nullText = "")
            {
                var table = new DataTable();
                foreach (var column in columns)
                    table.Columns.Add(column.DisplayColumnName ?? column.DBColumnName, typeof(object));
                foreach (var item in data)
                {
                    var row = table.NewRow();
                    for (int i = 0; i < columns.Count; i++)
                        row[i] = ReadValue(item, columns[i].DBColumnName) ?? nullText;
                    table.Rows.Add(row);
                }
                return table;
            }

            private static object ReadValue(object item, string name)
            {
                if (item == null)
                    return null;
                if (item is IDictionary dictionary)
                    return dictionary.Contains(name) ? dictionary[name] : null;
                var property = item.GetType().GetProperty(name);
                return property == null ? null : property.GetValue(item);
            }
        }

        /// <summary>
        /// Builds commands against one table for the connection given; the connection is opened
        /// when a command is generated.
        /// </summary>
        public class SQLCommandGenerator<T>
        {
            private readonly string tableName;
            private readonly SqlConnection connection;

            public SQLCommandGenerator(string tableName, SqlConnection connection)
            {
                this.tableName = tableName;
                this.connection = connection;
            }

            /// <summary>
            /// SELECT of the given columns (DBColumnName AS DisplayColumnName), or of every column
            /// when none are given, with the where and order clauses added as written (the WHERE and
            /// ORDER BY words may be left out).
            /// </summary>
            public SqlCommand GenerateSelectCommand(List<ExportViewModel> columnsToGet = null, string whereClause = null, string orderClause = null)
            {
                string columns = columnsToGet == null || columnsToGet.Count == 0 ? "*"
                    : string.Join(", ", columnsToGet.Select(c => Quote(c.DBColumnName) + (string.IsNullOrEmpty(c.DisplayColumnName) ? "" : " AS " + Quote(c.DisplayColumnName))));
                string sql = "SELECT " + columns + " FROM " + Quote(tableName)
                    + Clause("WHERE", whereClause) + Clause("ORDER BY", orderClause) + ";";
                if (connection.State != ConnectionState.Open)
                    connection.Open();
                return new SqlCommand(sql, connection);
            }

            private static string Quote(string name)
            {
                return "[" + name.Replace("]", "]]") + "]";
            }

            private static string Clause(string keyword, string clause)
            {
                if (string.IsNullOrWhiteSpace(clause))
                    return "";
                clause = clause.Trim();
                return clause.StartsWith(keyword, StringComparison.OrdinalIgnoreCase) ? " " + clause : " " + keyword + " " + clause;
            }
        }
    }
}
