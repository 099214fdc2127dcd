/*
 * Produces PDF copies of report pages from this same site and serves them for download. There are
 * two rendering paths: Utility.generatePDFSlimerjs, given a relative report URL, returns a URL or
 * an empty string; the other path starts the phantomjsgenerate executable with generate_pdf.js,
 * the page URL, an output path, an encrypted access token and the site host, then waits up to two
 * minutes. Most Generate actions have a matching Send action that rebuilds the same path from the
 * report name, MyHelper.CompanyName and yesterday's date. A Send call therefore finds the file
 * only if it runs for the same company on the same calendar day as its Generate call.
 */
using Newtonsoft.Json.Linq;
using RestSharp;
using TormeTo.Models;
using TormeTo.Helper;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.Mail;
using System.Web;
using System.Web.Mvc;
using System.Xml.Serialization;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Renders the company-wide weekly report through the Slimerjs helper and returns JSON with
        /// a url field, or the plain string "Failed". Other Slimerjs actions return the URL string
        /// directly, so clients must handle both response shapes.
        /// </summary>
        [Authorize]
        [HttpGet]
        public ActionResult GenerateCompanyReportPDF(string start, string end, bool pdf, string selectedRegionID = "")
        {
        	// A client that sends an empty JSON array means no region filter, and it is sent on as
        	// an empty parameter.
        	if (selectedRegionID == "[]")
        	{
        		selectedRegionID = "";
        	}

            // The pdf flag is concatenated as "True" or "False". start, end and region become
            // empty strings when null, so the report page receives blank values rather than the
            // text "null".
            var url = "FensaTix/newCompanyWideWeeklyStandardReport?start=" + Uri.EscapeDataString(start ?? "") + "&end=" + Uri.EscapeDataString(end ?? "") +
                      "&pdf=" + pdf + "&pdfCompanyCode=" + MyHelper.CompanyCode.Replace("&", "[amp]") +
                      // converts the & symbol to [amp]
                      "&selectedRegionID=" + Uri.EscapeDataString(selectedRegionID ?? "");


            // The folder comes back without the site root, and SendCompanyReportPDF prepends
            // Utility.Root() to the same value to find the file.
            var tempFolder = Utility.GetDirectoryLocation("Export PDF", "Company Weekly Report", "");
            // The name uses yesterday's date, not the start or end parameters, so runs for
            // different ranges on the same day produce the same file name.
            var fileName = "Company Weekly Report" + "-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            // An empty result is the only failure signal this action checks.
            var Url = Utility.generatePDFSlimerjs(tempFolder, fileName, url, "", 0);
            if (!string.IsNullOrEmpty(Url))
            {
                return Json(new { filename = "", url = Url, body = "", subject = "" }, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json("Failed", JsonRequestBehavior.AllowGet);
            }
        }

        /*============================================================================*/
        public ActionResult SendCompanyReportPDF()
        {
            // Recomputes folder and name independently of the Generate call, so the two must keep
            // identical naming logic.
            var tempFolder = Utility.GetDirectoryLocation("Export PDF", "Company Weekly Report", "");

            string filePath = Utility.Root() + tempFolder + "Company Weekly Report" + "-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(filePath, "application/force-download", "Company Weekly Report" + "-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        /*============================================================================*/

        [Authorize]
        [HttpGet]
        public ActionResult GenerateCustomReportPDF(long id)
        {
            // Same path that generate_pdf.js is told to write to below; it depends only on company
            // and yesterday's date, not on id.
            string filePath = FensaTix + "Custom Report\\" + MyHelper.CompanyName + "\\Custom Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            // Removing the earlier file first means that, if rendering fails, SendCustomReportPDF
            // cannot find a stale copy from an earlier run that day.
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }

            var accesstoken = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0); // store access token for service caller (phantomjs)
            string tempPath = ContentFolder + @"phantomjs\";

            var args3 = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/newDashboard?id=" + id + "\" \"" +
                "" + FensaTix + "Custom Report\\" + MyHelper.CompanyName + "\\" +
                "Custom Report-" + MyHelper.CompanyName + "-" +
                DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf" + "\" " + accesstoken + " \""
                + TormeToURLPDF.Split('/')[2] + "\"";
            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateCustomReportPDF", args3, "PhantomJSCheck");

            // The executable is resolved inside the phantomjs content folder.
            ProcessStartInfo processStartInfo3 = new ProcessStartInfo(tempPath + "phantomjsgenerate");
            processStartInfo3.Arguments = args3;
            processStartInfo3.CreateNoWindow = true;
            // Shell execution is off so the executable starts directly and CreateNoWindow takes
            // effect.
            processStartInfo3.UseShellExecute = false;
            // The working directory lets the relative script name generate_pdf.js resolve to the
            // phantomjs folder.
            processStartInfo3.WorkingDirectory = tempPath;

            Process process = Process.Start(processStartInfo3);
            // 120000 ms is two minutes; the request thread blocks for that long at most.
            process.WaitForExit(120000);
            if (!process.HasExited) process.Kill(); // used to kill the pdf generator when execution is more than 2 minutes

            string Url = FensaTix + "Custom Report\\" + MyHelper.CompanyName + "\\Custom Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            // The file name is returned whether or not the process wrote the file; a failed render
            // shows up only when the Send call cannot find it.
            return Json("Custom Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf", JsonRequestBehavior.AllowGet);
        }

        public ActionResult SendCustomReportPDF()
        {
            // Must match the output path passed to phantomjs in GenerateCustomReportPDF.
            string filePath = FensaTix + "Custom Report\\" + MyHelper.CompanyName + "\\Custom Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(filePath, "application/force-download", "Custom Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        /*============================================================================*/

        [Authorize]
        [HttpGet]
        public ActionResult GenerateCompanyDailyReportPDF(string date, bool pdf, string selectedRegionID = "")
        {
            // Daily output is keyed on yesterday's date, not on the date parameter, so two dates
            // requested on one day share a file.
            string filePath = FensaTix + "Company Daily Report\\" + MyHelper.CompanyName + "\\Company Daily Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }

            var accesstoken = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0); // store access token for service caller (phantomjs)
            string tempPath = ContentFolder + @"phantomjs\";

            // Unlike GenerateCompanyReportPDF, the company code here is URL-escaped rather than
            // having "&" replaced with "[amp]".
            var args3 = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/companyDailyReport?date=" + Uri.EscapeDataString(date ?? "") + "&pdf=" + pdf + "&pdfCompanyCode=" + Uri.EscapeDataString(MyHelper.CompanyCode) + "&selectedRegionID=" + Uri.EscapeDataString(selectedRegionID ?? "") + "\" \"" +
                "" + FensaTix + "Company Daily Report\\" + MyHelper.CompanyName + "\\" +
                "Company Daily Report-" + MyHelper.CompanyName + "-" +
                DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf" + "\" " + accesstoken + " \""
                + TormeToURLPDF.Split('/')[2] + "\"";
            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateCompanyDailyReportPDF", args3, "PhantomJSCheck");

            ProcessStartInfo processStartInfo3 = new ProcessStartInfo(tempPath + "phantomjsgenerate");
            processStartInfo3.Arguments = args3;
            processStartInfo3.CreateNoWindow = true;
            processStartInfo3.UseShellExecute = false;
            processStartInfo3.WorkingDirectory = tempPath;

            Process process = Process.Start(processStartInfo3);
            process.WaitForExit(120000);
            if (!process.HasExited) process.Kill(); // used to kill the pdf generator when execution is more than 2 minutes


            string Url = FensaTix + "Company Daily Report\\" + MyHelper.CompanyName + "\\Company Daily Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return Json("Company Daily Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf", JsonRequestBehavior.AllowGet);
        }

        public ActionResult SendCompanyDailyReportPDF()
        {
            string filePath = FensaTix + "Company Daily Report\\" + MyHelper.CompanyName + "\\Company Daily Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(filePath, "application/force-download", "Company Daily Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        /*============================================================================*/

        [Authorize]
        [HttpGet]
        public ActionResult GenerateStoreDailyPDF(int branchId, bool pdf, string date = "")
        {
            // The path contains no branchId, so a later run for another branch replaces this
            // company's file.
            string filePath = FensaTix + "Store Daily Report\\" + MyHelper.CompanyName + "\\Store Daily Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }

            var accesstoken = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0); // store access token for service caller (phantomjs)
            string tempPath = ContentFolder + @"phantomjs\";

            // branchId is an int and goes into the URL unescaped; date defaults to empty when
            // omitted.
            var args3 = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/StoreDailyReport?pdf=" + pdf + "&branchid=" + branchId + "&date=" + Uri.EscapeDataString(date ?? "") + "\" \"" +
                "" + FensaTix + "Store Daily Report\\" + MyHelper.CompanyName + "\\" +
                "Store Daily Report-" + MyHelper.CompanyName + "-" +
                DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf" + "\" " + accesstoken + " \""
                + TormeToURLPDF.Split('/')[2] + "\"";
            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateStoreDailyPDF", args3, "PhantomJSCheck");

            ProcessStartInfo processStartInfo3 = new ProcessStartInfo(tempPath + "phantomjsgenerate");
            processStartInfo3.Arguments = args3;
            processStartInfo3.CreateNoWindow = true;
            processStartInfo3.UseShellExecute = false;
            processStartInfo3.WorkingDirectory = tempPath;
            Process process = Process.Start(processStartInfo3);
            process.WaitForExit(120000);
            if (!process.HasExited) process.Kill(); // used to kill the pdf generator when execution is more than 2 minutes

            // The response is only the file name; SendStoreDailyReportPDF rebuilds the full path.
            return Json("Store Daily Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf", JsonRequestBehavior.AllowGet);
        }

        [HttpGet]
        public ActionResult GenerateZoneDailyPDF(int branchId, bool pdf, string date = "")
        {
            // Zone reports use the Slimerjs path and the same Export PDF folder scheme as the
            // weekly reports.
            var tempFolder = Utility.GetDirectoryLocation("Export PDF", "Zone Daily Report", "");
            var fileName = "Zone Daily Report" + "-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            // The query passes a branchid parameter to ZoneDailyReport, as in the store daily
            // report.
            var url = "FensaTix/ZoneDailyReport?pdf=" + pdf + "&branchid=" + branchId + "&date=" + Uri.EscapeDataString(date ?? "");

            var Url = Utility.generatePDFSlimerjs(tempFolder, fileName, url, "", 0);
            if (!string.IsNullOrEmpty(Url))
            {
                // The Slimerjs URL is returned as a bare JSON string.
                return Json(Url, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json("Failed", JsonRequestBehavior.AllowGet);
            }
        }

        public ActionResult SendZoneDailyReportPDF()
        {
            var tempFolder = Utility.GetDirectoryLocation("Export PDF", "Zone Daily Report", "");
            // Root plus the relative folder rebuilds the absolute path written by
            // GenerateZoneDailyPDF.
            var filePath = Utility.Root() + tempFolder + "Zone Daily Report" + "-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(filePath, "application/force-download", "Zone Daily Report" + "-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        public ActionResult SendStoreDailyReportPDF()
        {
            // Must match the output path written in GenerateStoreDailyPDF.
            string filePath = FensaTix + "Store Daily Report\\" + MyHelper.CompanyName + "\\Store Daily Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(filePath, "application/force-download", "Store Daily Report-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        /*============================================================================*/

        [Authorize]
        [HttpGet]
        public ActionResult GenerateOverviewPDF(string start, string end, bool pdf, string selectedRegionID = "")
        {
            // Folder and file prefix are "OverviewReport" without a space, unlike the other report
            // names.
            string filePath = FensaTix + "OverviewReport\\" + MyHelper.CompanyName + "\\OverviewReport-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);
            }

            var accesstoken = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0); // store access token for service caller (phantomjs)
            string tempPath = ContentFolder + @"phantomjs\";

            // Same argument layout as the other phantomjs actions, pointing at the Overview page
            // with start, end, region and escaped company code.
            var args3 = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/Overview?start=" + Uri.EscapeDataString(start ?? "") + "&end=" + Uri.EscapeDataString(end ?? "") + "&pdf=" + pdf + "&pdfCompanyCode=" + Uri.EscapeDataString(MyHelper.CompanyCode) + "&selectedRegionID=" + Uri.EscapeDataString(selectedRegionID ?? "") + "\" \"" +
                "" + FensaTix + "OverviewReport\\" + MyHelper.CompanyName + "\\" +
                "OverviewReport-" + MyHelper.CompanyName + "-" +
                DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf" + "\" " + accesstoken + " \""
                + TormeToURLPDF.Split('/')[2] + "\"";
            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateOverviewPDF", args3, "PhantomJSCheck");

            ProcessStartInfo processStartInfo3 = new ProcessStartInfo(tempPath + "phantomjsgenerate");
            processStartInfo3.Arguments = args3;
            processStartInfo3.CreateNoWindow = true;
            processStartInfo3.UseShellExecute = false;
            processStartInfo3.WorkingDirectory = tempPath;
            Process process = Process.Start(processStartInfo3);
            process.WaitForExit(120000);
            if (!process.HasExited) process.Kill(); // used to kill the pdf generator when execution is more than 2 minutes

            string Url = FensaTix + "OverviewReport\\" + MyHelper.CompanyName + "\\OverviewReport-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            // As with the other phantomjs actions, success is assumed once the process exits or is
            // killed.
            return Json("OverviewReport-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf", JsonRequestBehavior.AllowGet);
        }

        public ActionResult SendOverviewPDF()
        {
            // Must match the OverviewReport path written in GenerateOverviewPDF.
            string filePath = FensaTix + "OverviewReport\\" + MyHelper.CompanyName + "\\OverviewReport-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(filePath, "application/force-download", "OverviewReport-" + MyHelper.CompanyName + "-" +
                        DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        public ActionResult GenerateSampleJsonCall()
        {
            // Serves fixed sample files under the site root; nothing is generated despite the
            // name.
            var fileName = "Fensatix\\SampleJsonCall";
            string filePath = Utility.Root() + fileName + ".cs";
            return File(filePath, "application/force-download", "SampleJsonCall.cs");
        }
        public ActionResult GenerateSampleJsonCallDoc()
        {
            var fileName = "Fensatix\\SampleJsonCall";
            // Same base name as the .cs sample, with only the extension changing.
            string filePath = Utility.Root() + fileName + ".doc";
            return File(filePath, "application/force-download", "SampleJsonCall.doc");
        }
        [Authorize]
        [HttpGet]
        public ActionResult GenerateWeeklyReportPDF(string BranchId, string start, string end, bool pdf)
        {
            // Store weekly output is keyed on company and yesterday's date, not on BranchId or the
            // range.
            var tempFolder = Utility.GetDirectoryLocation("Export PDF", "Store Weekly Report", "");
            var fileName = "Store Weekly Report" + "-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            // BranchId is escaped without a null fallback, so a missing value makes
            // Uri.EscapeDataString throw ArgumentNullException, while start and end fall back to
            // empty.
            var url = "FensaTix/newWeeklyStandardReport?pdf=" + pdf + "&BranchId=" + Uri.EscapeDataString(BranchId) + "&start=" + Uri.EscapeDataString(start ?? "") + "&end=" + Uri.EscapeDataString(end ?? "");

            var Url = Utility.generatePDFSlimerjs(tempFolder, fileName, url, "", 0);
            if (!string.IsNullOrEmpty(Url))
            {
                return Json(Url, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json("Failed", JsonRequestBehavior.AllowGet);
            }
        }
        


        [Authorize]
        [HttpGet]
        public ActionResult SendWeeklyPdf()
        {
            var tempFolder = Utility.GetDirectoryLocation("Export PDF", "Store Weekly Report", "");
            // Because yesterday's date is computed separately here and in GenerateWeeklyReportPDF,
            // a Send after midnight looks for a name one day later than the one written.
            var filePath = Utility.Root() + tempFolder + "Store Weekly Report" + "-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(filePath, "application/force-download", "Store Weekly Report" + "-" + MyHelper.CompanyName + "-" +
                            DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }
    }
}
