/*
 * Produces report PDFs on disk and hands them out as downloads. In the first path,
 * CreateTelerikReportForDownload turns a JSON request into a Telerik report run and writes the PDF
 * under the FensaTix root, in a folder per report kind and per company. It can pass that file to
 * AddCommentToReport to stamp a comment box on the last page, and it returns the resulting path.
 * DownloadReportPdf then streams a path back only if it resolves inside the FensaTix root. In the
 * second path, the two Generate actions run an external phantomjsgenerate process that prints a
 * web page to a fixed file name. The matching Send action must then rebuild the same name from the
 * company name and yesterday's date, on the same calendar day.
 */
using System;
using System.Data.SqlClient;
using System.Dynamic;
using System.IO;
using System.Web.Mvc;
using AutoMapper;
using Ionic.Zip;
using TormeTo.Helper;
using TormeTo.ViewModel;
using System.Web.Configuration;
using System.Web.Script.Serialization;
using System.Transactions;
using Z.EntityFramework.Extensions;
using LinqKit;
using System.ServiceProcess;
using System.Web;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Telerik.Reporting.Processing;
using Telerik.Reporting;
using System.Data.Entity;
using System.Net.Mail;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Returns 404 unless IsInReportFolder accepts the path. Otherwise it streams the file as a
        /// forced download. The download name is the last backslash-separated segment, so FensaTix
        /// + "Mall Daily Report\\X\\Mall Daily Report-X-&lt;yesterday&gt;.pdf" downloads as "Mall
        /// Daily Report-X-&lt;yesterday&gt;.pdf".
        /// </summary>
        [Authorize]
        [HttpGet]
        public ActionResult DownloadReportPdf(string filePath)
        {
            if (!IsInReportFolder(filePath))
            {
                return HttpNotFound();
            }
            string fullName = filePath;
            // Only backslashes are split on, so a path written with forward slashes yields its
            // whole remainder as the download name.
            string[] bits = fullName.Split('\\');
            string fileName = bits[bits.Length - 1];
            return File(fullName, "application/force-download", fileName);
        }
        /// <summary>
        /// Both the root and the candidate go through GetFullPath, which resolves ".." segments. A
        /// path such as root + "..\\other.pdf" therefore normalises outside the root and fails the
        /// prefix test. GetFullPath throws on malformed input, and the catch turns that into false.
        /// </summary>
        private bool IsInReportFolder(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            try
            {
                // An empty or null FensaTix makes the current process directory the allowed root.
                var baseDir = System.IO.Path.GetFullPath(string.IsNullOrEmpty(FensaTix) ? "." : FensaTix);
                // The trailing separator stops a sibling folder that shares the prefix from
                // matching. For example, root "D:\\Reports\\" does not match
                // "D:\\ReportsOld\\a.pdf".
                if (!baseDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    baseDir += System.IO.Path.DirectorySeparatorChar;
                var full = System.IO.Path.GetFullPath(path);
                return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the written PDF path, the "-commentadded" copy's path when a comment is
        /// supplied, or the literal string "ERROR" when anything inside the try throws. Callers
        /// must test for that sentinel rather than catch an exception.
        /// </summary>
        public string CreateTelerikReportForDownload(string data)
        {
            // Deserialisation and the field reads sit outside the try block, so a failure here
            // propagates to the caller instead of becoming "ERROR".
            var reportModel = data.Deserialize<ReportViewModel>();
            var date = reportModel.Date;
            var toDate = reportModel.toDate;
            var date2 = reportModel.Date2;
            var toDate2 = reportModel.toDate2;
            var dateFormat = reportModel.dateFormat;
            var weekNumber = reportModel.weekNumber;
            var comment = reportModel.comment;
            var reportName = reportModel.reportName;
            var branchId = reportModel.branchId;
            var region = reportModel.region;
            var language = reportModel.language;
            var stores = reportModel.stores;
            var userRole = reportModel.userRole;
            var month = reportModel.Month;
            var branchName = reportModel.BranchName;
            var isEmailScheduler = reportModel.isEmailScheduler;

            var username = MyHelper.UserName;
            var compCode = MyHelper.CompanyCode;
            var compName = MyHelper.CompanyName;

            // If reportName matches no case, this stays empty and TypeName is never set. The
            // render or the FileStream on an empty path then throws inside the try, and the method
            // returns "ERROR".
            var pdfFile = "";
            try
            {
                var rep = new Telerik.Reporting.Processing.ReportProcessor();

                var deviceInfo = new System.Collections.Hashtable();

                var reportSource = new Telerik.Reporting.TypeReportSource();

                // Each case picks the report class and builds the output path as FensaTix +
                // "<Folder>\\<company>\\<Folder>-<company>-<yesterday as yyyy-MM-dd>.pdf".
                // FensaTix is concatenated directly, so it needs its own trailing separator.
                switch (reportName)
                {
                    case "CompanySalesConversionWeekly":
                        {
                            reportSource.TypeName = typeof(SalesConversionWeekly).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Company Weekly Report\\" + compName
                                      + "\\Company Weekly Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    case "MallDaily":
                        {
                            reportSource.TypeName = typeof(MallDailyReport).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Mall Daily Report\\" + compName
                                      + "\\Mall Daily Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    case "MallMonthly":
                        {
                            reportSource.TypeName = typeof(MallMonthlyReport).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Mall Monthly Report\\" + compName
                                      + "\\Mall Monthly Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    case "CompanySalesConversionDaily":
                        {
                            reportSource.TypeName = typeof(SalesConversionDaily).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Company Daily Report\\" + compName
                                      + "\\Company Daily Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    // Produces exactly the same path as CompanySalesConversionDaily. A later run
                    // of either report on the same day overwrites the other's file.
                    case "CompanyDaily":
                        {
                            reportSource.TypeName = typeof(CompanyDailyReport).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Company Daily Report\\" + compName
                                      + "\\Company Daily Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    case "CounterDaily":
                        {
                            reportSource.TypeName = typeof(CounterDailyReport).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Counter Daily Report\\" + compName
                                      + "\\Counter Daily Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    // The folder and file name match StoreDailyReport below, so these two report
                    // kinds also overwrite each other within a day.
                    case "StoreDailyDataIntegrity":
                        {
                            reportSource.TypeName = typeof(DataIntegrityReport).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Store Daily Report\\"
                                      + MyHelper.CompanyName + "\\Store Daily Report-"
                                      + MyHelper.CompanyName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    case "MallWeekly":
                        {
                            reportSource.TypeName = typeof(MallWeeklyReport).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Mall Weekly Report\\" + compName
                                      + "\\Mall Weekly Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    case "StoreDailyReport":
                        {
                            reportSource.TypeName = typeof(SiteDaily).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Store Daily Report\\" + compName
                                      + "\\Store Daily Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    case "SiteSalesConversionDaily":
                        {
                            reportSource.TypeName = typeof(SiteSalesConversionDaily).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Store Sales Conversion Report\\" + compName
                                      + "\\Store Sales Conversion Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    // Shares its path with SiteSalesConversionDaily and with the PhantomJS store
                    // report. It also overwrites the file that SendSalesConversionReportPDF
                    // serves.
                    case "SiteSalesConversionWeekly":
                        {
                            reportSource.TypeName = typeof(SiteSalesConversionWeekly).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Store Sales Conversion Report\\" + compName
                                      + "\\Store Sales Conversion Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    case "StoreHourReport":
                        {
                            reportSource.TypeName = typeof(SiteTimeOptimisationReport).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Store Hour Report\\" + compName
                                      + "\\Store Hour Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    case "CompanyStoreHourReport":
                        {
                            reportSource.TypeName = typeof(CompanyTimeOptimisationReport).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Company Store Hour Report\\" + compName
                                      + "\\Company Store Hour Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    case "CompanyMonthlyReport":
                        {
                            reportSource.TypeName = typeof(CompanyMonthlyReport).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Company Monthly Report\\" + compName
                                      + "\\Company Monthly Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                    case "ExperienceCentreReport":
                        {
                            reportSource.TypeName = typeof(ExperienceCentreReport).AssemblyQualifiedName;
                            pdfFile = FensaTix + "Experience Centre Report\\" + compName
                                      + "\\Experience Centre Report-" + compName + "-"
                                      + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
                            break;
                        }
                }

                // Viewer preferences embedded in the PDF by the Telerik PDF renderer: fit and
                // centre the window, and use the application's default print scaling.
                deviceInfo["ViewerFitWindow"] = true;
                deviceInfo["ViewerCenterWindow"] = true;
                deviceInfo["ViewerPrintScaling"] = "AppDefault";

                // Several values are passed under more than one name: date as Date and StartDate,
                // toDate as endDate and EndDate. Whichever of these names the chosen report class
                // declares receives the value.
                reportSource.Parameters.Add("CompanyCode", compCode);
                reportSource.Parameters.Add("CompanyName", compName);
                reportSource.Parameters.Add("Region", "");
                // A null or empty language falls back to "en-GB".
                reportSource.Parameters.Add("Language", string.IsNullOrEmpty(language) ? "en-GB" : language);
                reportSource.Parameters.Add("dateFormat", dateFormat);
                reportSource.Parameters.Add("Week", weekNumber);
                reportSource.Parameters.Add("Region", region);
                reportSource.Parameters.Add("BranchID", branchId);
                reportSource.Parameters.Add("Stores", stores);
                reportSource.Parameters.Add("Month", month);
                reportSource.Parameters.Add("userRole", userRole);
                reportSource.Parameters.Add("BranchName", branchName);
                reportSource.Parameters.Add("UserName", username);
                reportSource.Parameters.Add("isEmailScheduler", isEmailScheduler);
                reportSource.Parameters.Add("Date", date);
                reportSource.Parameters.Add("endDate", toDate);
                reportSource.Parameters.Add("StartDate", date);
                reportSource.Parameters.Add("EndDate", toDate);
                reportSource.Parameters.Add("StartDate2", date2);
                reportSource.Parameters.Add("EndDate2", toDate2);

                reportSource.Parameters.Add(new Telerik.Reporting.Parameter());
                // Rendering to "PDF" yields the whole document in memory as DocumentBytes. Nothing
                // touches the disk until the write below.
                RenderingResult result = rep.RenderReport("PDF", reportSource, deviceInfo);

                //Check Dir is Exist
                if (!System.IO.Directory.Exists(FensaTix + "Company Weekly Report\\" + compName))
                    System.IO.Directory.CreateDirectory(FensaTix + "Company Weekly Report\\" + compName);
                // Creates the folder for every report kind for the current company, not only the
                // chosen one. Without this, a first run would make the FileStream below throw
                // DirectoryNotFoundException. The "Company Sales Conversion Report" folder used by
                // the PhantomJS actions is not created here.
                if (!System.IO.Directory.Exists(FensaTix + "Mall Daily Report\\" + compName))
                    System.IO.Directory.CreateDirectory(FensaTix + "Mall Daily Report\\" + compName);
                if (!System.IO.Directory.Exists(FensaTix + "Mall Weekly Report\\" + compName))
                    System.IO.Directory.CreateDirectory(FensaTix + "Mall Weekly Report\\" + compName);
                if (!System.IO.Directory.Exists(FensaTix + "Mall Monthly Report\\" + compName))
                    System.IO.Directory.CreateDirectory(FensaTix + "Mall Monthly Report\\" + compName);
                if (!System.IO.Directory.Exists(FensaTix + "Company Daily Report\\" + compName))
                    System.IO.Directory.CreateDirectory(FensaTix + "Company Daily Report\\" + compName);
                if (!System.IO.Directory.Exists(FensaTix + "Store Daily Report\\" + compName))
                    System.IO.Directory.CreateDirectory(FensaTix + "Store Daily Report\\" + compName);
                if (!System.IO.Directory.Exists(FensaTix + "Store Sales Conversion Report\\" + compName))
                    System.IO.Directory.CreateDirectory(FensaTix + "Store Sales Conversion Report\\" + compName);
                if (!System.IO.Directory.Exists(FensaTix + "Counter Daily Report\\" + compName))
                    System.IO.Directory.CreateDirectory(FensaTix + "Counter Daily Report\\" + compName);
                if (!System.IO.Directory.Exists(FensaTix + "Store Hour Report\\" + compName))
                    System.IO.Directory.CreateDirectory(FensaTix + "Store Hour Report\\" + compName);
                if (!System.IO.Directory.Exists(FensaTix + "Company Store Hour Report\\" + compName))
                    System.IO.Directory.CreateDirectory(FensaTix + "Company Store Hour Report\\" + compName);
                if (!System.IO.Directory.Exists(FensaTix + "Company Monthly Report\\" + compName))
                    System.IO.Directory.CreateDirectory(FensaTix + "Company Monthly Report\\" + compName);
                if (!System.IO.Directory.Exists(FensaTix + "Experience Centre Report\\" + compName))
                    System.IO.Directory.CreateDirectory(FensaTix + "Experience Centre Report\\" + compName);

                //Generate Report in PDF
                using (FileStream fs = new FileStream(pdfFile, FileMode.Create))
                {
                    // FileMode.Create truncates an existing file, so a rerun on the same day
                    // replaces the earlier PDF.
                    fs.Write(result.DocumentBytes, 0, result.DocumentBytes.Length);
                    fs.Flush();
                    fs.Close();
                }

                // Only null or empty skips stamping. A whitespace-only comment still produces a
                // "-commentadded" copy.
                if (comment == "" || comment == null)
                {
                    return pdfFile;
                }

                // The stamped copy is a separate file. The unstamped PDF stays on disk, and only
                // the new path is returned.
                var file = AddCommentToReport(comment, pdfFile);

                return file;
            }
            catch (Exception ex)
            {
                // Logs the report name, the user, the raw request text and the deserialised model
                // before returning the sentinel.
                ex.WriteExceptionLog("GenerateTelerikReportPDF-" + reportName, MyHelper.UserName, data, reportModel);
                return "ERROR";
            }
        }
        /// <summary>
        /// Reads an existing PDF and writes a copy beside it with "-commentadded" before the
        /// extension. For example, "...\\Mall Daily Report-X-&lt;yesterday&gt;.pdf" becomes
        /// "...\\Mall Daily Report-X-&lt;yesterday&gt;-commentadded.pdf", because ChangeExtension
        /// with null strips ".pdf". It draws a "Comments :" label and a bordered text box on the
        /// last page only, then returns the new path.
        /// </summary>
        public string AddCommentToReport(string comment, string filePath)
        {
            var CompCode = MyHelper.CompanyCode;
            var compName = MyHelper.CompanyName;
            // The two leading spaces indent the text away from the box's left border.
            comment = "  " + comment;

            var pdffile = System.IO.Path.ChangeExtension(filePath, null) + "-commentadded.pdf";
            var reader = new PdfReader(filePath);
            var noPages = reader.NumberOfPages;
            // The stamper owns the output stream, and closing the stamper later writes and closes
            // that file.
            PdfStamper stamper = new PdfStamper(reader, new FileStream(pdffile, FileMode.Create));
            PdfContentByte canvas = stamper.GetOverContent(noPages);
            // The label and box go on the under-content layer of the last page. Report content
            // already on that page is painted over them where they overlap.
            PdfContentByte backgroundcanvas = stamper.GetUnderContent(noPages);

            // The standard Times Roman font with the CP1252 encoding is not embedded, so comment
            // characters outside the Windows-1252 set cannot be shown.
            BaseFont bf = BaseFont.CreateFont(BaseFont.TIMES_ROMAN, BaseFont.CP1252, false);
            iTextSharp.text.Font header = new iTextSharp.text.Font(bf, 9, iTextSharp.text.Font.NORMAL);

            Phrase phrase = new Phrase("Comments : ", header);
            // Coordinates are PDF points measured from the bottom-left corner, so the label sits
            // 50 points in and 130 points up.
            ColumnText.ShowTextAligned(backgroundcanvas, Element.ALIGN_LEFT,
                phrase, 50, 130, 0);

            Phrase innerphrase = new Phrase(comment, header);

            var x = 50F;
            var y = 125F;
            var width = 550F;
            var height = 90F;

            // The constructor takes two corner points (llx, lly, urx, ury), not a width and a
            // height. The box therefore spans x 50 to 550 and y between 90 and 125, a 500 by 35
            // point area just below the label.
            var innerRect = new iTextSharp.text.Rectangle(x, y, width, height);
            innerRect.Border = iTextSharp.text.Rectangle.BOX;
            innerRect.BorderColor = BaseColor.BLACK;
            innerRect.BorderWidth = 1;

            backgroundcanvas.Rectangle(innerRect);
            var cttop = new ColumnText(backgroundcanvas);
            cttop.SetSimpleColumn(innerRect);
            cttop.AddElement(new Paragraph(innerphrase));
            // Go is called once with no follow-up column, so comment text that does not fit the
            // 35-point-high box is not drawn.
            cttop.Go();


            // The stamper must close before the reader, because it still reads page data while
            // writing the output file.
            stamper.Close();
            reader.Close();
            return pdffile;
        }

        /// <summary>
        /// Deletes any existing file for today's name, then launches phantomjsgenerate. Its
        /// arguments are generate_pdf.js, the report page URL, the output path, an encrypted access
        /// token and the host. The action waits up to two minutes and returns only the file name as
        /// JSON, whether or not a PDF was produced. SendCompanySalesConversionReportPDF then serves
        /// that name.
        /// </summary>
        [Authorize]
        [HttpGet]
        public ActionResult GenerateCompanySalesConversionReportPDF(string start, string end, bool pdf, string selectedRegionID = "")
        {
            var path = FensaTix + "Company Sales Conversion Report\\" + MyHelper.CompanyName
                       + "\\Company Sales Conversion Report-" + MyHelper.CompanyName + "-"
                       + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            // Deleting first means that a failed generation leaves no file, rather than an older
            // same-day file that the Send action would serve.
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }

            var encrypttext = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);

            var path2 = ContentFolder + "phantomjs\\";

            var cmdargs = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/CompanyWideSalesConversionReport?start=" + Uri.EscapeDataString(start ?? "") + "&end=" + Uri.EscapeDataString(end ?? "") +
                          "&pdf=" + pdf + "&pdfCompanyCode=" + Uri.EscapeDataString(MyHelper.CompanyCode) + "&selectedRegionID=" + Uri.EscapeDataString(selectedRegionID) + "\" \"" +
                          FensaTix + "Company Sales Conversion Report\\" + MyHelper.CompanyName
                          + "\\Company Sales Conversion Report-" + MyHelper.CompanyName + "-"
                          + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + encrypttext +
                          " \"" + TormeToURLPDF.Split('/')[2] + "\"";
            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateCompanySalesConversionReportPDF", cmdargs, "PhantomJSCheck");

            var _startInfo = new System.Diagnostics.ProcessStartInfo(path2 + "phantomjsgenerate");
            _startInfo.Arguments = cmdargs;
            _startInfo.CreateNoWindow = true;
            _startInfo.UseShellExecute = false;
            _startInfo.WorkingDirectory = path2;

            System.Diagnostics.Process _process = System.Diagnostics.Process.Start(_startInfo);
            // 120000 ms is two minutes. A process still running after that is killed, and its PDF
            // may be missing or incomplete.
            _process.WaitForExit(120000);
            if (!_process.HasExited) _process.Kill();

            var filepath = FensaTix + "Company Sales Conversion Report\\" + MyHelper.CompanyName
                             + "\\Company Sales Conversion Report-" + MyHelper.CompanyName + "-"
                             + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            // Only the bare file name goes back to the client. The Send action rebuilds the full
            // path itself from the company name and yesterday's date.
            return new JsonResult
            {
                Data = "Company Sales Conversion Report-" + MyHelper.CompanyName + "-"
                             + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf",
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };


        }

        /// <summary>
        /// The store variant of the PhantomJS flow, with BranchId passed in the page query. The
        /// output name contains no branch, so runs for different branches on the same day write to
        /// one file, and the last run wins.
        /// </summary>
        [Authorize]
        [HttpGet]
        public ActionResult GenerateSalesConversionReportPDF(int BranchId, string start, string end, bool pdf)
        {
            var path = FensaTix + "Store Sales Conversion Report\\" + MyHelper.CompanyName
                       + "\\Store Sales Conversion Report-" + MyHelper.CompanyName + "-"
                       + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }

            var encrypttext = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);

            var path2 = ContentFolder + "phantomjs\\";

            var cmdargs = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/StoreSalesConversionReport?pdf=" + pdf + "&BranchId=" + BranchId +
                          "&start=" + Uri.EscapeDataString(start ?? "") + "&end=" + Uri.EscapeDataString(end ?? "") + "\" \"" + FensaTix + "Store Sales Conversion Report\\" + MyHelper.CompanyName
                          + "\\Store Sales Conversion Report-" + MyHelper.CompanyName + "-"
                          + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + encrypttext +
                          " \"" + TormeToURLPDF.Split('/')[2] + "\"";
            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateSalesConversionReportPDF", cmdargs, "PhantomJSCheck");

            var _startInfo = new System.Diagnostics.ProcessStartInfo(path2 + "phantomjsgenerate");
            _startInfo.Arguments = cmdargs;
            _startInfo.CreateNoWindow = true;
            _startInfo.UseShellExecute = false;
            _startInfo.WorkingDirectory = path2;

            System.Diagnostics.Process _process = System.Diagnostics.Process.Start(_startInfo);
            _process.WaitForExit(120000);
            if (!_process.HasExited) _process.Kill();

            var filepath = FensaTix + "Store Sales Conversion Report\\" + MyHelper.CompanyName
                             + "\\Store Sales Conversion Report-" + MyHelper.CompanyName + "-"
                             + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            return new JsonResult
            {
                Data = "Store Sales Conversion Report-" + MyHelper.CompanyName + "-"
                             + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf",
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };


        }
        /// <summary>
        /// Rebuilds the path that GenerateSalesConversionReportPDF wrote, from the company name and
        /// yesterday's date. If midnight passes between the two calls, or generation failed, the
        /// file is not found, and the download fails when the result executes.
        /// </summary>
        public ActionResult SendSalesConversionReportPDF()
        {
            var filepath = FensaTix + "Store Sales Conversion Report\\" + MyHelper.CompanyName
                           + "\\Store Sales Conversion Report-" + MyHelper.CompanyName + "-"
                           + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(filepath, "application/force-download", "Store Sales Conversion Report-" + MyHelper.CompanyName + "-"
                         + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }
        /// <summary>
        /// Same pairing as above, for the file written by GenerateCompanySalesConversionReportPDF.
        /// It must run on the same calendar day and for the same company name.
        /// </summary>
        public ActionResult SendCompanySalesConversionReportPDF()
        {
            var filepath = FensaTix + "Company Sales Conversion Report\\" + MyHelper.CompanyName
                           + "\\Company Sales Conversion Report-" + MyHelper.CompanyName + "-"
                           + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(filepath, "application/force-download", "Company Sales Conversion Report-" + MyHelper.CompanyName + "-"
                         + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }
    }
}
