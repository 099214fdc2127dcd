/*
 * Builds HTML report pages from templates and converts them to PDF files, and also serves footfall
 * and store-front conversion data as JSON for GET requests. GeneratePdfTest first checks that the
 * target path stays under the company folder and removes day-old PDF and HTML files there. It then
 * picks one of five builders by page title and passes the written HTML to Utility.createPDF,
 * reporting success only if the PDF file then exists. Each builder reads a template line by line,
 * swaps {token} markers for fixed text, image file names or generated table rows, and writes the
 * result in one go. getStoreFrontConversionCombine joins daily camera counts with outside traffic
 * to get a turn-in rate, and the JSON actions hand query values to ffCompositeService and wrap
 * what it returns.
 */
using CsvHelper.Configuration;
using Itenso.TimePeriod;
using TormeTo.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;
using Microsoft.Win32;
using TormeTo.Services.SingularService;
using System.Net.Mail;
using System.Xml.Schema;
using System.Globalization;
using System.Text;
using System.IO;
using System.Data;
using System.Linq.Expressions;
using Telerik.Reporting.Processing;
using PdfReport = Telerik.Reporting.Report;
using Telerik.Reporting.Drawing;
using System.IO.Compression;
using Telerik.Reporting;
using CsvHelper;
using Newtonsoft.Json;
using log4net;

namespace TormeTo.Controllers
{  
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Returns true only when the PDF for pageTitle exists after conversion. Any failure gives
        /// false, including an unknown title, a path outside the company folder or a caught
        /// exception. ViewBag.date is always set, but ViewBag.Pdf is set only on success.
        /// </summary>
        public bool GeneratePdfTest(string pageTitle)
        {
            bool status = false;
            var currentDate = DateTime.Now;
            string fileName;

            string year = currentDate.Year.ToString();
            string hour =Utility.beautifyDateTime(currentDate.Hour);
            string minute = Utility.beautifyDateTime(currentDate.Minute);
            string second = Utility.beautifyDateTime(currentDate.Second);
            string day = Utility.beautifyDateTime(currentDate.Day);
            string month = Utility.beautifyDateTime(currentDate.Month);

            fileName = hour + "." + minute + "." + second + "@" + day + "." + month + "." + year;
            ViewBag.date = fileName;

            string htmlLocation;
            bool htmlStatus;

            FileInfo[] files;           
           

            try
            {
                // pageTitle is joined straight into the path, so a value containing ".." could
                // resolve outside the company folder. The check below rejects such a path before
                // any directory is created or any file is deleted.
                htmlLocation = FensaTix + MyHelper.CompanyName +"\\" + pageTitle + ".html";
                if (!IsInsideFolder(FensaTix + MyHelper.CompanyName, htmlLocation))
                    return status;
                // This must run before the GetFiles calls, which would throw if the company folder
                // did not exist yet.
                Utility.CreateMultipleDirectoryIfNotExists(FensaTix + MyHelper.CompanyName);

                #region Clean Directory
                // Clean Directory            
                if (!String.IsNullOrEmpty(MyHelper.CompanyName))
                {
                    // Only files whose creation time is more than a day old are removed. The whole
                    // block is skipped when CompanyName is empty, so the FensaTix root itself is
                    // not pruned here.
                    files = new DirectoryInfo(FensaTix + MyHelper.CompanyName).GetFiles("*.pdf");
                    // Both sides use UTC, so a daylight-saving shift does not change a file's
                    // apparent age. For example, a file created 25 hours ago is over the one-day
                    // limit and is deleted, while one created 23 hours ago is kept.
                    foreach (FileInfo file in files.Where(file => DateTime.UtcNow - file.CreationTimeUtc > TimeSpan.FromDays(1)))
                    {
                        file.Delete();
                    }
                    // The same age rule applies to the intermediate HTML files that the builders
                    // write.
                    files = new DirectoryInfo(FensaTix + MyHelper.CompanyName).GetFiles("*.html");
                    foreach (FileInfo file in files.Where(file => DateTime.UtcNow - file.CreationTimeUtc > TimeSpan.FromDays(1)))
                    {
                        file.Delete();
                    }
                }
                #endregion

                // htmlStatus stays false when pageTitle matches none of the five names, and then
                // no builder runs.
                htmlStatus = false;
                // The comparison is exact and case-sensitive, so "weeklystandardreport" falls
                // through every branch.
                if (pageTitle == "WeeklyStandardReport")
                    htmlStatus = createPDFHTMLWeeklyStandard(htmlLocation, pageTitle);
                else if (pageTitle == "EffectivenessReport")
                    htmlStatus = createPDFHTMLEffectiveness(htmlLocation, pageTitle);
                else if (pageTitle == "CompanyWideFootfallPDFReport")
                {
                    htmlStatus = createPDFHTMLCompanyWide(htmlLocation);
                }
                else if (pageTitle == "CrossShoppingPDFReport")
                {
                    htmlStatus = createPDFHTMLCrossShopping(htmlLocation);
                }
                else if (pageTitle == "SalesConversionPDFReport")
                {
                    htmlStatus = createPDFHTMLSalesConversion(htmlLocation);
                }

                // Conversion is tried whenever the HTML file exists, whatever the builder
                // returned.
                if (System.IO.File.Exists(htmlLocation))
                {                    
                    // The PDF is written beside the HTML with the same base name.
                    string pdfLocation = FensaTix + MyHelper.CompanyName + "\\" + pageTitle + ".pdf";
                    // The returned value overwrites htmlStatus but does not decide status. Success
                    // is judged by whether the PDF file exists afterwards.
                    htmlStatus = Utility.createPDF(htmlLocation, null, pdfLocation, false);         

                    if (System.IO.File.Exists(pdfLocation))
                    {
                        status = true;
                        // This path mirrors the disk location under a /FensaTix/ URL with forward
                        // slashes, for the view to link to.
                        ViewBag.Pdf = "/FensaTix/" + MyHelper.CompanyName + "/" + pageTitle + ".pdf";
                    }
                }


            }
            catch (Exception e)
            {
                // The log is appended to, never truncated, and lives in the FensaTix root rather
                // than the company folder.
                using (StreamWriter w = System.IO.File.AppendText(FensaTix + "log.txt"))
                {
                    // Each entry holds the stack trace, the message and the inner message. The
                    // inner message ends without a line break, so the next entry's stack trace
                    // starts on the same line.
                    w.Write(e.StackTrace + "\r\n");
                    w.Write(e.Message + "\r\n");
                    w.Write(e.InnerException != null ? e.InnerException.Message : string.Empty);
                }

                e.Message.ToString();                
            }
            // false here also covers every exception caught above.
            return status;
        }

        /// <summary>
        /// Returns true when path resolves to a location below folder. Path.GetFullPath makes both
        /// absolute and collapses "." and ".." segments, so "C:\R\Co\..\Other\a.html" becomes
        /// "C:\R\Other\a.html" and fails for folder "C:\R\Co".
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            // Trailing separators are trimmed and exactly one is added back. Folder "C:\R\Co" thus
            // becomes "C:\R\Co\", and a sibling such as "C:\R\Company2\x" no longer matches by
            // prefix. An empty or null folder means the current directory, and the folder path
            // itself does not match because it lacks the final separator.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            // The comparison ignores case, in line with Windows file names.
            return fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Writes the weekly standard report to htmlLocation from the template FensaTix + pageTitle
        /// + "Template.html". It returns true once the whole file is written. Every inserted value
        /// is a literal in this method: a title, a date range, a week-52 table of seven identical
        /// rows and seven chart image names.
        /// </summary>
        public bool createPDFHTMLWeeklyStandard(string htmlLocation, string pageTitle)
        {
            bool status = false;
            // These are declared outside try so that finally can dispose them whichever step
            // fails.
            StreamReader sr = null;
            FileStream fs = null;
            try
            {
                string htmlTemplate = string.Empty;
                string line = string.Empty;

                htmlTemplate = FensaTix + pageTitle + "Template.html";
                // The old output is removed before the template is opened. If the template then
                // cannot be read, no earlier HTML is left for GeneratePdfTest to convert.
                Utility.DeleteFileIfExists(htmlLocation);

                StringBuilder htmlSB = new StringBuilder();
              
                //Read the Source file and Open the Target File
                sr = new StreamReader(htmlTemplate, Encoding.Default);
                // The template is decoded with Encoding.Default unless it starts with a byte order
                // mark, which StreamReader detects. The output is always UTF-8.
                fs = System.IO.File.Create(htmlLocation);
             
                //Read text and perform the search and replace to get the final output for this page 
                while ((line = sr.ReadLine()) != null)
                {
                    /* List all keywords and Value need to be inserted to them */

                    /* Index */
                #region Index

                    // Title
                    string topTitle = "KINGSTON WEEKLY REPORT";
                    // Everything in these regions is rebuilt for every template line. A
                    // replacement only changes lines that contain its token.
                    string topTitleDate =  "10/11/2014 to 16/11/2014";
                    line = line.Replace("{topTitle}", topTitle);
                    line = line.Replace("{topTitleDate}", topTitleDate);

                #endregion

                    /* Weekly Standard */
                #region Weekly Standard

                    // data table

                    // dummy data
                    int week = 52;
                    string day = "Monday";
                    int loop = 7;
                    
                    // The first header row spans two rows for the week label and groups Footfall
                    // and Conversion over two columns each. The second header row names those four
                    // columns.
                    string dataTable = "<tr><th rowspan=\"2\" style=\"width:75px; \">Week " + week.ToString() + "</th><th colspan=\"2\">Footfall</th><th colspan=\"2\">Conversion</th></tr>";
                    dataTable = dataTable + "<tr><th style=\"width:89px; \">Today<span style=\"font-size:9px; font-weight:default; \"> (Last Week)</span></th><th style=\"width:61px; \">Changes</th><th style=\"width:61px; \">Today</th><th style=\"width:72px; \">Changes</th></tr>";

                    // graph images
                    string lastWeekTrend = "lastWeekTrendWeeklyStandard.png";
                    string thisWeek = "thisWeekWeeklyStandard.png";
                    string dailyTrend = "dailyTrendWeeklyStandard.png";
                    string weeklyTrend = "weeklyTrendWeeklyStandard.png";
                    string dwellTime = "dwellTimeWeeklyStandard.png";
                    string returningCustomer = "returningCustomerWeeklyStandard.png";
                    string crossShopping = "crossShoppingWeeklyStandard.png";

                    // change arrow
                    string changesArrow = "redArrowDown";
                    string changesArrow2 = "redArrowDown";
                    
                    // Appends seven rows with the same day and figures: 10 with 15 in brackets,
                    // change 5, conversion 50% and change 1.1%. The double 1.1 is concatenated
                    // using the current culture, so a comma-decimal culture shows "1,1%".
                    for (int i = 0; i < loop; i++)
                    {
                        dataTable = dataTable + "<tr>"
                                        + "<td style=\"padding: 2px 5px; \">" + day + "</td>"
                                        + "<td style=\"text-align:center; \">" + 10 + " <span style=\"font-size:9px; font-weight:default;\">(" + 15 + ")</span></td>"
                                        + "<td style=\"text-align:center; \"><span class=\"" + changesArrow + "\"></span>" + 5 + "</td>"
                                        + "<td style=\"text-align:center; \">" + 50 + "%</td>"
                                        + "<td style=\"text-align:center; \"><span class=\"" + changesArrow2 + "\"></span>" + 1.1 + "%</td></tr>";
                    }
                    
                    
                    // A token must sit on a single template line, because replacement works per
                    // line. If a token appears on several lines, each line gets a full copy of the
                    // table.
                    line = line.Replace("{dataTable}", dataTable);
                    line = line.Replace("{lastWeekTrend}", lastWeekTrend);
                    line = line.Replace("{thisWeek}", thisWeek);
                    line = line.Replace("{dailyTrend}", dailyTrend);
                    line = line.Replace("{weeklyTrend}", weeklyTrend);
                    line = line.Replace("{dwellTime}", dwellTime);
                    line = line.Replace("{returningCustomer}", returningCustomer);
                    line = line.Replace("{crossShopping}", crossShopping);

                #endregion

                    // ReadLine strips line endings, so Environment.NewLine is added back after
                    // each line. The output therefore ends with a newline even when the template
                    // does not.
                    htmlSB.Append(line);
                    htmlSB.Append(Environment.NewLine);
                }

                // UTF8Encoding.GetBytes returns only the encoded text and not the preamble. The
                // file therefore starts directly with the template content.
                byte[] info = new UTF8Encoding(true).GetBytes(htmlSB.ToString());
                fs.Write(info, 0, info.Length);

                //Dispose File stream, stream reader, string and string builder
                fs.Dispose();
                // Nulling fs after disposing it stops finally from disposing it again. The reader
                // is closed in finally, and DiscardBufferedData only clears its buffer.
                fs = null;
                sr.DiscardBufferedData();
                // status is set only after the full write, so an exception anywhere above leaves
                // the result false.
                status = true;

            }
            catch (Exception e)
            {
                // Logging matches GeneratePdfTest: it appends to FensaTix + "log.txt" and does not
                // rethrow.
                using (StreamWriter w = System.IO.File.AppendText(FensaTix + "log.txt"))
                {
                    w.Write(e.StackTrace + "\r\n");
                    w.Write(e.Message + "\r\n");
                    w.Write(e.InnerException != null ? e.InnerException.Message : string.Empty);
                }

                e.Message.ToString();
            }
            finally
            {
                // This runs on both paths. The reader is always closed here, and the stream only
                // when the normal path did not reach fs = null.
                if (fs != null)
                    fs.Dispose();
                if (sr != null)
                    sr.Dispose();
            }
            return status;
        }       

        /// <summary>
        /// Writes the effectiveness report from FensaTix + pageTitle + "Template.html" with a fixed
        /// title and four chart image names. Unlike the weekly builder, the values are set once
        /// before the read loop.
        /// </summary>
        public bool createPDFHTMLEffectiveness(string htmlLocation, string pageTitle)
        {
            bool status = false;
            StreamReader sr = null;
            FileStream fs = null;
            try
            {
                string htmlTemplate = string.Empty;
                string line = string.Empty;

                // Template name is "<pageTitle>Template.html" in the FensaTix root.
                htmlTemplate = FensaTix + pageTitle + "Template.html";
                // The old file is deleted before the reader is created. A missing template
                // therefore throws before File.Create and leaves no HTML behind.
                if (System.IO.File.Exists(htmlLocation))
                    System.IO.File.Delete(htmlLocation);

                StringBuilder htmlSB = new StringBuilder();
                //Read the Source file and Open the Target File
                sr = new StreamReader(htmlTemplate, Encoding.Default);
                fs = System.IO.File.Create(htmlLocation);

                // index images
                string topTitle = "KINGSTON EFFECTIVENESS REPORT";
                // These are bare file names, inserted exactly as written.
                string inOutTrafficEffectiveness = "inOutTrafficEffectiveness.png";
                string storeFrontConversionEffectiveness = "storeFrontConversionEffectiveness.png";
                string dwellTimeEffectiveness = "dwellTimeEffectiveness.png";
                string returningCustomerEffectiveness = "returningCustomerEffectiveness.png";

                //Read text and perform the search and replace to get the final output for this page 
                while ((line = sr.ReadLine()) != null)
                {
                    // All five replacements run on every template line.
                    line = line.Replace("{topTitle}", topTitle);
                    line = line.Replace("{inOutTrafficEffectiveness}", inOutTrafficEffectiveness);
                    line = line.Replace("{storeFrontConversionEffectiveness}", storeFrontConversionEffectiveness);
                    line = line.Replace("{dwellTimeEffectiveness}", dwellTimeEffectiveness);
                    line = line.Replace("{returningCustomerEffectiveness}", returningCustomerEffectiveness);

                    htmlSB.Append(line);
                    htmlSB.Append(Environment.NewLine);
                }

                // Content is assembled in memory first, so the new file stays empty until this
                // single write.
                byte[] info = new UTF8Encoding(true).GetBytes(htmlSB.ToString());
                fs.Write(info, 0, info.Length);

                //Dispose File stream, stream reader, string and string builder
                fs.Dispose();
                fs = null;
                sr.DiscardBufferedData();
                status = true;

            }
            catch (Exception e)
            {
                using (StreamWriter w = System.IO.File.AppendText(FensaTix + "log.txt"))
                {
                    w.Write(e.StackTrace + "\r\n");
                    w.Write(e.Message + "\r\n");
                    w.Write(e.InnerException != null ? e.InnerException.Message : string.Empty);
                }

                e.Message.ToString();
            }
            finally
            {
                if (fs != null)
                    fs.Dispose();
                if (sr != null)
                    sr.Dispose();
            }
            return status;
        }

        /// <summary>
        /// Company-wide footfall builder that uses the fixed template FensaTix +
        /// "CompanyWideFootfallPDFReport.html". It inserts logo and arrow paths, this-week and
        /// last-week figures as text, five chart image names and a 52-row table.
        /// </summary>
        public bool createPDFHTMLCompanyWide(string htmlLocation)
        {
            bool status = false;
            StreamReader sr = null;
            FileStream fs = null;
            try
            {
                string htmlTemplate = string.Empty;
                string line = string.Empty;

                htmlTemplate = FensaTix + "CompanyWideFootfallPDFReport.html";
                string DailyAnalyticTable1 = string.Empty;
                // Builds 52 identical six-cell rows with 350 in the second cell and 45 in the
                // last.
                for (int i = 0; i < 52; i++)
                {
                    DailyAnalyticTable1 = DailyAnalyticTable1 + "<tr><td style='padding-left:5px;'></td><td align='center'>350</td><td align='center'></td><td align='center'><span style='font-size:8px;'> <img src=''/></span></td><td align='center'></td><td align='center'>45</td></tr>";
                }

                if (System.IO.File.Exists(htmlLocation))
                    System.IO.File.Delete(htmlLocation);

                //Create String Builder
                StringBuilder htmlSB = new StringBuilder();

                //Read the Source file and Open the Target File
                sr = new StreamReader(htmlTemplate, Encoding.Default);
                fs = System.IO.File.Create(htmlLocation);
                
                //Read text and perform the search and replace to get the final output for this page 
                while ((line = sr.ReadLine()) != null)
                {
                    /* List all keywords and Value need to be inserted to them */
                    line = line.Replace("{footfallLogo}", "../Images/fensatixlogo.png");
                    line = line.Replace("{title}", "FOOTFALL TRAFFIC REPORT");

                    #region 1) Company Wide Footfall vs Store Front Footfall

                    // The "../Images/" paths point one folder above the generated file, which sits
                    // in the company subfolder.
                    line = line.Replace("{arrowUp}", "../Images/arrowUp.png");
                    line = line.Replace("{arrowDown}", "../Images/arrowDown.png");                    
                    
                    line = line.Replace("{FootfallThisWeek}", "486");
                    line = line.Replace("{FootfallLastWeek}", "450");
                    line = line.Replace("{FootfallDiff}", "-7.4%");

                    line = line.Replace("{StoreFrontThisWeek}", "486");
                    line = line.Replace("{StoreFrontLastWeek}", "450");
                    line = line.Replace("{StoreFrontDiff}", "-7.4%");

                    #endregion

                    #region 2) Amount of Footfall by branches
                    
                    // Plain file names, so these images are expected beside the generated HTML.
                    line = line.Replace("{footfallMap}", "footfallMap.png");
                    line = line.Replace("{20HighestFootfallGraph}", "lastWeekHighest.png");
                    line = line.Replace("{20LowestFootfallGraph}", "lastWeekLowest.png");
                    line = line.Replace("{biggestRiseGraph}", "lastWeekRise.png");
                    line = line.Replace("{biggestDropGraph}", "lastWeekDrop.png");

                    #endregion


                    #region 3) Daily Analytic of Footfall by Branches
                    
                    // The same 52-row string fills both table tokens.
                    line = line.Replace("{DailyAnalyticTable1}", DailyAnalyticTable1);
                    line = line.Replace("{DailyAnalyticTable2}", DailyAnalyticTable1);                    

                    #endregion
                    
                    htmlSB.Append(line);
                    htmlSB.Append(Environment.NewLine);
                }

                byte[] info = new UTF8Encoding(true).GetBytes(htmlSB.ToString());
                fs.Write(info, 0, info.Length);

                //Dispose File stream, stream reader, string and string builder
                fs.Dispose();
                fs = null;
                sr.DiscardBufferedData();
                status = true;

            }
            catch (Exception e)
            {
                using (StreamWriter w = System.IO.File.AppendText(FensaTix + "log.txt"))
                {
                    w.Write(e.StackTrace + "\r\n");
                    w.Write(e.Message + "\r\n");
                    w.Write(e.InnerException != null ? e.InnerException.Message : string.Empty);
                }

                e.Message.ToString();
            }
            finally
            {
                if (fs != null)
                    fs.Dispose();
                if (sr != null)
                    sr.Dispose();
            }
            return status;
        }

        /// <summary>
        /// Cross-shopping builder that uses the fixed template CrossShoppingPDFReport.html. It
        /// fills a top-ten table, a top-twenty table split over two columns and one ranking table
        /// per name in store. It also inserts image names and a month label.
        /// </summary>
        public bool createPDFHTMLCrossShopping(string htmlLocation)
        {
            bool status = false;
            StreamReader sr = null;
            FileStream fs = null;
            try
            {
                string htmlTemplate = string.Empty;
                string line = string.Empty;

                htmlTemplate = FensaTix + "CrossShoppingPDFReport.html";
                string TopTenStores = string.Empty;
                string TopTwentyPair1 = string.Empty;
                string TopTwentyPair2 = string.Empty;

                // Builds ten empty three-cell rows.
                for (int i = 0; i < 10; i++)
                {
                    TopTenStores = TopTenStores + "<tr><td align='center'></td><td style='padding-left:3px;'></td><td align='center'></td></tr>";
                }

                // The 20 records are split at middle = 20 / 2 = 10, so indexes 0–9 go to the first
                // column and 10–19 to the second. An odd count such as 21 would give 10 and 11.
                int records = 20;
                int middle = records / 2;
                for (int i = 0; i < records; i++)
                {
                    if (i < middle)
                    {
                        TopTwentyPair1 = TopTwentyPair1 + "<tr><td align='center'></td><td style='padding-left:3px;'></td><td align='center'></td></tr>";
                    }
                    else
                    {
                        TopTwentyPair2 = TopTwentyPair2 + "<tr><td align='center'></td><td style='padding-left:3px;'></td><td align='center'></td></tr>";
                    }
                    
                }

                // Top 10 cross shopper distribution
                string[] store = { "Lafayette", "Cedar Rapids", "Long Beach", "Round Rock", "Santa Rosa", "Layton Hills", "Lakewood", "Riverside", "Utah", "Lubbock", "Odessa", "Greeley" };
                // One distribution block is emitted per entry in store, so the array length (12)
                // sets the number of blocks.
                string CrossShoppersDistribution = string.Empty;
                string emptyData = string.Empty;
                // This string opens a table and its header row, and every block closes it after
                // emptyData. The title string and "</table>" must therefore stay paired.
                string top10Title = "<table class='graphReportTable' style='max-height:241px;height:241px;'>" 
                                    + "<tr><th style='width: 47px;'>Rank</th><th style='width: 190px;'>Branch</th><th style='width: 115px;'>Cross Shopper(%)</th></tr>";
                // Builds ten empty body rows that every block shares.
                for (int i = 0; i < 10; i++)
                {
                    emptyData = emptyData + "<tr><td align='center'></td><td style='padding-left:3px;'></td><td align='center'></td></tr>";
                }

                // Even indexes float right and odd ones float left with a 40px margin, so blocks
                // appear in pairs. Index 0 also carries the section heading and a fixed 350px
                // height. A spacer and page-break paragraph follow the blocks at indexes 4 and 10,
                // after the fifth and eleventh names. These checks use literal indexes and do not
                // move if the array changes.
                for (int i = 0; i < store.Length; i++)
                {
                    if (i % 2 == 0)
                    {
                        if (i == 0)
                        {
                            CrossShoppersDistribution = CrossShoppersDistribution 
                                                        + "<div class='crossShopperDiv' style='float:right;height:350px;margin-left:10px;'><span class='title'>Cross Shoppers Distribution<br/><br/><span class='title'>" 
                                                        + store[i] + "</span><br/>" 
                                                        + top10Title + emptyData + "</table></div>";
                        }
                        else if(( i == 4) || (i == 10))
                        {
                            CrossShoppersDistribution = CrossShoppersDistribution
                                                        + "<div class='crossShopperDiv' style='float:right;'><span class='title'>" + store[i] + "</span><br/>" + top10Title + emptyData + "</table></div>"
                                                        + "<div style='height:100px;border:0px;'></div>"
                                                        + "<p style='page-break-after:always;'>";
                        }
                        else
                        {
                            CrossShoppersDistribution = CrossShoppersDistribution 
                                                        + "<div class='crossShopperDiv' style='float:right;'><span class='title'>" + store[i] + "</span><br/>" + top10Title + emptyData + "</table></div>";
 
                        }
                    }
                    else
                    {
                        CrossShoppersDistribution = CrossShoppersDistribution
                                                    + "<div class='crossShopperDiv' style='float:left;margin-left:40px;'><span class='title'>" + store[i] + "</span><br/>" + top10Title + emptyData + "</table></div>";
                    }

                }

                // The old output is removed only after all strings are built, since building them
                // does not touch the disk.
                if (System.IO.File.Exists(htmlLocation))
                    System.IO.File.Delete(htmlLocation);

                //Create String Builder
                StringBuilder htmlSB = new StringBuilder();

                //Read the Source file and Open the Target File
                sr = new StreamReader(htmlTemplate, Encoding.Default);
                fs = System.IO.File.Create(htmlLocation);

                //Read text and perform the search and replace to get the final output for this page 
                while ((line = sr.ReadLine()) != null)
                {
                    /* List all keywords and Value need to be inserted to them */
                    line = line.Replace("{footfallLogo}", "../Images/fensatixlogo.png");
                    line = line.Replace("{title}", "FOOTFALL TRAFFIC REPORT");
                    // The month label is literal text and is not derived from the report data.
                    line = line.Replace("{dateTime}", "December 2014");

                    #region 1) Cross Shoppers Breakdown

                    line = line.Replace("{CrossShoppersBreakdown}", "CrossShoppersBreakdown.png");

                    #endregion

                    #region 2) Cross Shoppers Breakdown by Store

                    line = line.Replace("{CrossShoppersBreakdownByStore}", "CrossShoppersBreakdownByStore.png");

                    #endregion


                    #region 3) Top 10 Stores with Highest Percentage of Cross Shoppers

                    line = line.Replace("{TopTenStores}", TopTenStores);                   

                    #endregion

                    #region 4) Top 20 Popular Branch Crossers

                    line = line.Replace("{TopTwentyPair1}", TopTwentyPair1);
                    line = line.Replace("{TopTwentyPair2}", TopTwentyPair2);

                    #endregion

                    #region 5) Cross Shoppers Distribution

                    // The whole set of blocks lands on whichever template line carries this token.
                    line = line.Replace("{CrossShoppersDistribution}", CrossShoppersDistribution);                    

                    #endregion


                        // Despite the indentation, these lines are still inside the while loop, so
                        // every template line is appended once.
                        htmlSB.Append(line);
                        htmlSB.Append(Environment.NewLine);
                    }

                byte[] info = new UTF8Encoding(true).GetBytes(htmlSB.ToString());
                fs.Write(info, 0, info.Length);

                //Dispose File stream, stream reader, string and string builder
                fs.Dispose();
                fs = null;
                sr.DiscardBufferedData();
                status = true;

            }
            catch (Exception e)
            {
                using (StreamWriter w = System.IO.File.AppendText(FensaTix + "log.txt"))
                {
                    w.Write(e.StackTrace + "\r\n");
                    w.Write(e.Message + "\r\n");
                    w.Write(e.InnerException != null ? e.InnerException.Message : string.Empty);
                }

                e.Message.ToString();
            }
            finally
            {
                if (fs != null)
                    fs.Dispose();
                if (sr != null)
                    sr.Dispose();
            }
            return status;
        }
        /// <summary>
        /// Sales conversion builder that uses the fixed template SalesConversionPDFReport.html. It
        /// inserts a day label, three conversion figures, two difference texts, arrow images and
        /// two 22-row tables.
        /// </summary>
        public bool createPDFHTMLSalesConversion(string htmlLocation)
        {
            bool status = false;
            StreamReader sr = null;
            FileStream fs = null;
            try
            {
                string htmlTemplate = string.Empty;
                string line = string.Empty;

                htmlTemplate = FensaTix + "SalesConversionPDFReport.html";                

                if (System.IO.File.Exists(htmlLocation))
                    System.IO.File.Delete(htmlLocation);

                //Create String Builder
                StringBuilder htmlSB = new StringBuilder();

                //Read the Source file and Open the Target File
                sr = new StreamReader(htmlTemplate, Encoding.Default);
                fs = System.IO.File.Create(htmlLocation);
                string SalesConversionTable1 = string.Empty, SalesConversionTable2 = string.Empty;
                // middle = 44 / 2 = 22. The loop below uses the literal 44 instead of records, so
                // both must change together to keep the halves even.
                int records = 44;
                int middle = records / 2;
                string today = "";
                double lastWeekSalesConversionPercentage = -3.2;
                double yesterdaySalesConversionPercentage = -0.6;
                double toDaySalesConversionPercentage = 1.3;
                // Indexes 0–21 go to the first table and 22–43 to the second, and each row has six
                // empty cells.
                for (int i = 0; i < 44; i++)
                {
                    if (i < middle)
                    {
                        SalesConversionTable1 = SalesConversionTable1 + "<tr><td align='center'></td><td style='padding-left:3px;'></td><td align='center'></td><td align='center'></td><td align='center'></td><td></td></tr>";
                    }
                    else
                    {
                        SalesConversionTable2 = SalesConversionTable2 + "<tr><td align='center'></td><td style='padding-left:3px;'></td><td align='center'></td><td align='center'></td><td align='center'></td><td></td></tr>";
                    }
                }

                //Read text and perform the search and replace to get the final output for this page 
                while ((line = sr.ReadLine()) != null)
                {
                    /* List all keywords and Value need to be inserted to them */
                    line = line.Replace("{footfallLogo}", "../Images/fensatixlogo.png");
                    line = line.Replace("{title}", "FOOTFALL TRAFFIC REPORT");
                    line = line.Replace("{dateTime}", "16/12/2014");

                    line = line.Replace("{SalesConversionGraph}", "SalesConversionGraph.png");

                    line = line.Replace("{ThisDaySalesConversion}", "22.0");
                    line = line.Replace("{LastWeekSalesConversion}", "21.8");
                    line = line.Replace("{YesterdaySalesConversion}", "20.5");

                    // ToString("0.0") rounds to one decimal using the current culture's separator,
                    // so -0.6 prints as "-0.6" or "-0,6". No percent sign is added, unlike the
                    // literal on the next line.
                    line = line.Replace("{LastWeekSalesConversionDifferent}", yesterdaySalesConversionPercentage.ToString("0.0"));
                    line = line.Replace("{YesterdaySalesConversionDifferent}", "+1.3%");

                    line = line.Replace("{changesOfArrow1}", "../Images/arrowDown.png");
                    line = line.Replace("{changesOfArrow2}", "../Images/arrowUp.png");

                    line = line.Replace("{salesConversionTable1}", SalesConversionTable1);
                    line = line.Replace("{salesConversionTable2}", SalesConversionTable2);


                    htmlSB.Append(line);
                    htmlSB.Append(Environment.NewLine);
                }

                byte[] info = new UTF8Encoding(true).GetBytes(htmlSB.ToString());
                fs.Write(info, 0, info.Length);

                //Dispose File stream, stream reader, string and string builder
                fs.Dispose();
                fs = null;
                sr.DiscardBufferedData();
                status = true;

            }
            catch (Exception e)
            {
                using (StreamWriter w = System.IO.File.AppendText(FensaTix + "log.txt"))
                {
                    w.Write(e.StackTrace + "\r\n");
                    w.Write(e.Message + "\r\n");
                    w.Write(e.InnerException != null ? e.InnerException.Message : string.Empty);
                }

                e.Message.ToString();
            }
            finally
            {
                if (fs != null)
                    fs.Dispose();
                if (sr != null)
                    sr.Dispose();
            }
            return status;
        }

        /// <summary>
        /// Builds a StoreFrontConversionCombine for one camera over startDate..endDate. It combines
        /// per-day in/out totals from GetCountingDay with daily store-front rows from
        /// ffCameraWifiValueService, then fills TurnInRate on those rows. camera must be a numeric
        /// id string, because Convert.ToInt64 otherwise throws and nothing here catches it.
        /// </summary>
        public StoreFrontConversionCombine getStoreFrontConversionCombine(string camera, DateTime startDate, DateTime endDate)
        {            
            var camId = Convert.ToInt64(camera);            
            var ffCamera = this.ffCameraService.GetCamera(v => v.ID == camId);
            string branchName = ffCamera.BranchName;
            var viewModel = new DayViewModel();            
            viewModel.CameraName = ffCamera.CameraName;           
            viewModel.BranchName = branchName;                    
            // With InvariantCulture the '/' in the format is written literally, whatever the
            // server culture.
            viewModel.dateFrom = startDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
            viewModel.dateTo = endDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

            var camCountings = new List<FFCountingQuarterHourViewModel>();
            // Only one summary is added, so the loop below runs once.
            camCountings.Add(this.ffCompositeService.GetCountingDay(viewModel));       

            
            var camCountings2 = new List<FFCameraCountingValueDayViewModel>();

            foreach (var countingSummary in camCountings)
            {
                // Built from branch, camera and the dashed date range, e.g.
                // "Fensatix\csv\B_C_01-02-2015_07-02-2015day.csv". It is not used further in this
                // method.
                string countingFile = "Fensatix\\csv\\" + countingSummary.Camera.BranchName + "_" + countingSummary.Camera.CameraName + "_" + viewModel.dateFrom.Replace("/", "-") + "_" + viewModel.dateTo.Replace("/", "-") + "day.csv";
                // Groups the readings by calendar day. GroupBy keeps the order in which each day
                // first appears, so the days follow the service's ordering.
                var countings2 = countingSummary.Countings.GroupBy(g => new { Date = g.ValueDateTime.Date });
                foreach (var countingGroup in countings2)
                {
                    //retrieve sum of countingGroup > Camera
                    int sumIn = countingGroup.Sum(g => g.ValueIn);
                    // The sums are per day; for example, readings of 3, 5 and 2 in give ValueIn
                    // 10.
                    int sumOut = countingGroup.Sum(g => g.ValueOut);
                    // Day comes from the group's first reading. CameraName receives the camera id
                    // string passed in, not ffCamera.CameraName.
                    camCountings2.Add(new FFCameraCountingValueDayViewModel() { Date = countingGroup.Key.Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), ValueIn = sumIn, ValueOut = sumOut,Day = countingGroup.FirstOrDefault().Day, StartDate = viewModel.dateFrom, EndDate = viewModel.dateTo,BranchName = branchName,CameraName = camera});
                }
            }
                        
            StoreFrontConversionCombine result = new StoreFrontConversionCombine();
            result.StoreFrontConversion = ffCameraWifiValueService.GetStoreFrontConversionDailyData(ffCamera.ID, startDate, endDate);
            result.Countings = camCountings2;
            // Rows are paired by index, so both lists must cover the same days in the same order.
            // Countings needs at least as many entries as StoreFrontConversion, or the indexer
            // throws. The rate is ValueIn × 100 / OutsideTraffic in float, so 50 and 120 give
            // 41.67 instead of integer 41. It stays 0 when outside traffic is 0 or when ValueIn
            // exceeds it, which keeps the rate between 0 and 100.
            for (int i = 0; i < result.StoreFrontConversion.Count; i++)
            {
                result.StoreFrontConversion[i].TurnInRate = 0;
                if (result.StoreFrontConversion[i].OutsideTraffic != 0 && result.Countings[i].ValueIn <= result.StoreFrontConversion[i].OutsideTraffic)
                    result.StoreFrontConversion[i].TurnInRate = result.Countings[i].ValueIn * 100f / result.StoreFrontConversion[i].OutsideTraffic;
            }            

            return result;
        }    
         /// <summary>
         /// GET endpoint that returns a branch's daily store-front data from GetDailyCounting as
         /// JSON. It first records the view through CacheRecentView under "Marketing
         /// Effectiveness".
         /// </summary>
         [HttpGet]       
        public JsonResult StoreFrontConversionDailyData(long branch, DateTime startDate, DateTime endDate)
        {
            var reportArea = "Marketing Effectiveness";
            var branchId = branch;
            DateTime? endDateNormal = null;
            // endDateWifi is startDate plus seven days, and endDateNormal is passed as null.
            DateTime? endDateWifi = startDate.AddDays(7);
            DateTime endDateCam = endDate.AddDays(7);
            var rightNow = DateTime.Now.Date;
            // The last argument depends on how recent endDate is. If endDate plus seven days falls
            // after yesterday, endDate itself is passed; otherwise endDate plus seven days is
            // passed. For example, an endDate three days ago gives four days ahead, so endDate is
            // passed. An endDate ten days ago gives three days ago, so the shifted date is passed.
            CacheRecentView(reportArea,
                                 branchId, endDateNormal, endDateWifi,
                                 endDateCam > (rightNow.AddDays(-1))
                                     ? endDate
                                     : endDate.AddDays(7));

            // DateTime is a value type, so these are independent copies.
            DateTime tempStartDate = startDate;
            DateTime tempEndDate = endDate;
            StoreFrontConversionCombine model = ffCompositeService.GetDailyCounting(branch, tempStartDate, tempEndDate);            
            // AllowGet is needed because MVC's JsonResult otherwise throws
            // InvalidOperationException for GET requests.
            return new JsonResult { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [HttpGet]       
        public JsonResult ComparePrevYearMonthlyFootfallData(long branchId)
        {
            // branchId is passed on without checking its value.
            var model = ffCompositeService.GetComparePrevYearMonthlyFootfall(branchId);
            return new JsonResult { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// branchId takes precedence, so when both ids are positive only the branch query runs. If
        /// neither is positive, Data is an empty string, which serialises as "" and not as an
        /// object.
        /// </summary>
        [HttpGet]        
        public JsonResult ComparePrevYearFootfallData(long branchId = 0, long cameraId = 0)
        {
            if (branchId > 0)
            {
                var model = ffCompositeService.GetComparePrevYearFootfall(branchId);
                return new JsonResult { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            else if (cameraId > 0)
            {
                var model = ffCompositeService.GetComparePrevYearFootfallByCam(cameraId);
                return new JsonResult { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            return new JsonResult { Data = "", JsonRequestBehavior = JsonRequestBehavior.AllowGet };            
        }

        [HttpGet]        
        public JsonResult ComparePrevYearDailyFootFallData(long branchId, string startDate, string endDate)
        {
            // The dates are passed on as the strings received, and this action does not parse
            // them.
            var model = ffCompositeService.GetComparePrevYearDailyFootfall(branchId, startDate, endDate);
            return new JsonResult { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
        
        /// <summary>
        /// Branch takes precedence over camera as above. The camera path ignores startDate and
        /// endDate, and with neither id positive the response is an empty string.
        /// </summary>
        [HttpGet]       
        public JsonResult StoreFrontConversionDailyDataNew(string startDate, string endDate, long branchId = 0, long cameraId = 0)
        {
            if (branchId > 0)
            {
                var model = ffCompositeService.GetDailyCounting(startDate, endDate, branchId);
                return new JsonResult { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            else if (cameraId > 0)
            {
                var model = ffCompositeService.GetDailyCountingByCam(cameraId);
                return new JsonResult { Data = model, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            return new JsonResult { Data = "", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
    }
}
