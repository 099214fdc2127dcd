/*
 * Renders report pages to PDF on the server and then lets the browser download them. Five Generate
 * actions each delete any earlier file for the current company, build a command line, and run
 * phantomjsgenerate from the phantomjs content folder with a two-minute limit. The command line
 * holds the page address, the output path, an access token and the host name. Those actions return
 * only the file name as JSON, and the matching Send action rebuilds the same path from the company
 * name and yesterday's date and streams it. GenerateEffectivenessPDF instead hands the work to
 * Utility.generatePDFSlimerjs and returns that helper's result.
 */
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Web.Mvc;
using System.Web;
using System.IO;
using TormeTo.Helper;
using TormeTo.Models;
using Newtonsoft.Json;
using System.Net.Mail;
using System.Web.Configuration;
using System.Linq.Expressions;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Renders the weekly standard report for one branch; BranchId is appended to the page
        /// query string unescaped, which is harmless for an int.
        /// </summary>
        [Authorize]
        [HttpGet]
        public ActionResult GenerateStoreWeeklyReportPDF(int BranchId)
        {
            // The file sits in a per-company folder and is stamped with yesterday's date as
            // yyyy-MM-dd. The same pieces are rebuilt in the argument below and in
            // SendStoreWeeklyPdf, so all three must change together. Because the date is
            // recomputed on each call, a Send finds the file only on the same calendar day as its
            // Generate.
            var outputPath = FensaTix + "Store Weekly Report\\" + MyHelper.CompanyName + "\\Store Weekly Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf ";
            // Deleting first means a failed render leaves no report from an earlier run for
            // SendStoreWeeklyPdf to serve.
            if (System.IO.File.Exists(outputPath))
            {
                System.IO.File.Delete(outputPath);
            }
            // Built from the current company code, user name and company name with the role
            // "admin"; it goes to the renderer as the third argument after the script name.
            string token = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin");
            // This folder holds both the executable and generate_pdf.js; it is also the working
            // directory, so the bare script name resolves inside it.
            string path = ContentFolder + "phantomjs\\";

            #region Generate PDF
            string argument = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/NewWeeklyStandardReport" + "?MenuId=1&indexlist=position7&status=pdf&BranchId=" + BranchId + "\" \"" + FensaTix + "Store Weekly Report\\" + MyHelper.CompanyName + "\\Store Weekly Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + token + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

            // Receives a label naming this action and the complete argument string before the
            // renderer starts.
            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateStoreWeeklyReportPDF", argument, "PhantomJSCheck");

            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(path + "phantomjsgenerate", argument);
            start.CreateNoWindow = true;
            // With UseShellExecute false the executable is launched directly, which is what lets
            // CreateNoWindow and WorkingDirectory take effect.
            start.UseShellExecute = false;
            start.WorkingDirectory = path;
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(start);
            // Waits at most 120000 ms, two minutes, so a stuck renderer cannot hold the request
            // open indefinitely.
            p.WaitForExit(120000);
            // A renderer still running after the wait is killed; the JSON result below is returned
            // whether or not it finished.
            if (!p.HasExited) p.Kill();
            #endregion

            var downloadLink = FensaTix + "Store Weekly Report\\" + MyHelper.CompanyName + "\\Store Weekly Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            // Only the file name goes back to the caller; the bytes are fetched through
            // SendStoreWeeklyPdf, which recomputes this same name.
            return new JsonResult { Data = "Store Weekly Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf", JsonRequestBehavior = JsonRequestBehavior.AllowGet };

        }

        /// <summary>
        /// Streams the file written by GenerateStoreWeeklyReportPDF. Nothing is passed in, so the
        /// path matches only for the same company name and calendar day.
        /// </summary>
        [Authorize]
        [HttpGet]
        public ActionResult SendStoreWeeklyPdf()
        {
            var outputPath = FensaTix + "Store Weekly Report\\" + MyHelper.CompanyName + "\\Store Weekly Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            // Supplying a download name as the third argument makes the response an attachment
            // saved under that name.
            return File(outputPath, "application/force-download", "Store Weekly Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        /// <summary>
        /// Follows the same delete, render and return-name sequence as the store weekly report, for
        /// the health check page and with no branch filter.
        /// </summary>
        [Authorize]
        [HttpGet]
        public ActionResult GenerateHealthCheckPDF()
        {
            // The folder and file name must stay identical to those in SendHealthCheckPdf.
            var outputPath = FensaTix + "Health Check Report\\" + MyHelper.CompanyName + "\\Health Check Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            if (System.IO.File.Exists(outputPath))
            {
                System.IO.File.Delete(outputPath);
            }

            string token = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin");
            string path = ContentFolder + "phantomjs\\";

            #region Generate PDF
            // The page query is fixed; only the output path and token vary with the company and
            // user.
            string argument = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/PeltaRaHealthCheckReport?MenuId=1&indexlist=position10" + "\" \"" + FensaTix + "Health Check Report\\" + MyHelper.CompanyName + "\\Health Check Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + token + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateHealthCheckPDF", argument, "PhantomJSCheck");

            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(path + "phantomjsgenerate", argument);
            start.CreateNoWindow = true;
            start.UseShellExecute = false;
            start.WorkingDirectory = path;
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(start);
            // Same two-minute limit as the other renderer runs.
            p.WaitForExit(120000);
            if (!p.HasExited) p.Kill();
            #endregion

            var downloadLink = FensaTix + "Health Check Report\\" + MyHelper.CompanyName + "\\Health Check Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            var port = Request.Url.Port.ToString();
            // Returns the name that SendHealthCheckPdf reconstructs to stream the PDF.
            return new JsonResult { Data = "Health Check Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [Authorize]
        [HttpGet]
        public ActionResult SendHealthCheckPdf()
        {
            // Rebuilt from the company name and yesterday's date, so it finds the file only on the
            // day GenerateHealthCheckPDF ran.
            var outputPath = FensaTix + "Health Check Report\\" + MyHelper.CompanyName + "\\Health Check Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(outputPath, "application/force-download", "Health Check Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        /// <summary>
        /// The four date strings are optional and default to null; each is sent as an empty query
        /// value when absent.
        /// </summary>
        [Authorize]
        [HttpGet]
        public ActionResult GenerateEffectivenessPDF(int branchId, string start = null, string end = null, string cstart = null, string cend = null)
        {
            // SendEffectivenessPdf asks for the same location and prefixes Utility.Root() to it,
            // so the two must use the same arguments.
            var outputPath = Utility.GetDirectoryLocation("Export PDF", "Sites Effectiveness Report", "");

            // Follows the naming pattern the other reports use in their paths: company name plus
            // yesterday's date.
            var fileName = "Effectiveness Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            // Each date passes through Uri.EscapeDataString, so "a b/c" travels as "a%20b%2Fc".
            // The ?? "" turns null into an empty value, not the text "null". The URL is relative,
            // without the TormeToURLPDF prefix the phantomjs actions use.
            var URL = "FensaTix/EffectivenessReport?pdf=true&MenuId=1&indexlist=position8&startdate=" + Uri.EscapeDataString(start ?? "") +"&enddate="+Uri.EscapeDataString(end ?? "")+ "&cstartdate=" + Uri.EscapeDataString(cstart ?? "") + "&cenddate=" + Uri.EscapeDataString(cend ?? "") + "&BranchId=" + branchId;

            var returnResult = Utility.generatePDFSlimerjs(outputPath, fileName, URL, "", 0);
            // A null or empty helper result is reported as the literal string "Failed"; anything
            // else is returned to the caller unchanged.
            if (!string.IsNullOrEmpty(returnResult))
            {
                return new JsonResult { Data = returnResult, JsonRequestBehavior = JsonRequestBehavior.AllowGet };

            }
            else
            {
                return new JsonResult { Data = "Failed", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// pdf reaches the page query as "True" or "False" through bool.ToString(), and
        /// selectedRegionID defaults to an empty string.
        /// </summary>
        [Authorize]
        [HttpGet]
        public ActionResult GenerateCompanyEffectivenessPDF(string start, string end, string cstart, string cend, bool pdf, string selectedRegionID = "")
        {
            // The same folder and file name are rebuilt in SendCompanyEffectivenessPdf.
            var outputPath = FensaTix + "Company Effectiveness Report\\" + MyHelper.CompanyName + "\\Company Effectiveness Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            if (System.IO.File.Exists(outputPath))
            {
                System.IO.File.Delete(outputPath);
            }

            string token = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin");
            string path = ContentFolder + "phantomjs\\";

            #region Generate PDF
            // The company code is not percent-encoded here. Each & becomes [amp], so "A&B" is sent
            // as "A[amp]B" and cannot split the query string. selectedRegionID has no ?? fallback,
            // and EscapeDataString throws ArgumentNullException on null.
            string argument = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/CompanyEffectivenessReport?startdate=" + Uri.EscapeDataString(start ?? "") + "&enddate=" + Uri.EscapeDataString(end ?? "") + "&cstartdate=" + Uri.EscapeDataString(cstart ?? "") + "&cenddate=" + Uri.EscapeDataString(cend ?? "") + "&pdf=" + pdf.ToString() + "&pdfCompanyCode=" + MyHelper.CompanyCode.Replace("&","[amp]") + "&selectedRegionID=" + Uri.EscapeDataString(selectedRegionID) + "\" \"" + FensaTix + "Company Effectiveness Report\\" + MyHelper.CompanyName + "\\Company Effectiveness Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + token + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateCompanyEffectivenessPDF", argument, "PhantomJSCheck");

            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(path + "phantomjsgenerate", argument);
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.WorkingDirectory = path;
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(startInfo);
            // Same two-minute wait-then-kill as the other renders.
            p.WaitForExit(120000);
            if (!p.HasExited) p.Kill();
            #endregion

            var downloadLink = FensaTix + "Company Effectiveness Report\\" + MyHelper.CompanyName + "\\Company Effectiveness Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            // Returns only the name; SendCompanyEffectivenessPdf serves the file.
            return new JsonResult { Data = "Company Effectiveness Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf", JsonRequestBehavior = JsonRequestBehavior.AllowGet };

        }

        /// <summary>
        /// Serves the file produced through Utility.generatePDFSlimerjs by
        /// GenerateEffectivenessPDF.
        /// </summary>
        [Authorize]
        [HttpGet]
        public ActionResult SendEffectivenessPdf()
        {
            var outputPath = Utility.GetDirectoryLocation("Export PDF", "Sites Effectiveness Report", "");
            // Root is prepended to the shared location before the file name is appended. The name
            // must match the one GenerateEffectivenessPDF passed to the helper.
            outputPath = Utility.Root() + outputPath + "Effectiveness Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(outputPath, "application/force-download", "Effectiveness Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        [Authorize]
        [HttpGet]
        public ActionResult SendCompanyEffectivenessPdf()
        {
            // Must mirror the output path built in GenerateCompanyEffectivenessPDF.
            var outputPath = FensaTix + "Company Effectiveness Report\\" + MyHelper.CompanyName + "\\Company Effectiveness Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(outputPath, "application/force-download", "Company Effectiveness Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        /// <summary>
        /// Renders the Statistics page as the dashboard PDF. The dates are sent as start and end,
        /// not startdate and enddate as in the effectiveness pages.
        /// </summary>
        [Authorize]
        [HttpGet]
        public ActionResult GenerateDashboardPDF(string start, string end, bool pdf, string selectedRegionID = "")
        {

            // Matched by SendDashboardPdf, which rebuilds this path on download.
            var outputPath = FensaTix + "Dashboard Report\\" + MyHelper.CompanyName + "\\Dashboard Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            if (System.IO.File.Exists(outputPath))
            {
                System.IO.File.Delete(outputPath);
            }

            string token = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin");
            string path = ContentFolder + "phantomjs\\";

            #region Generate PDF
            // Unlike the [amp] substitution in the company effectiveness action, the company code
            // here is fully escaped, so "A&B" becomes "A%26B".
            string argument = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/Statistics?start=" + Uri.EscapeDataString(start ?? "") + "&end=" + Uri.EscapeDataString(end ?? "") + "&pdf=" + pdf.ToString() + "&pdfCompanyCode=" + Uri.EscapeDataString(MyHelper.CompanyCode) + "&selectedRegionID=" + Uri.EscapeDataString(selectedRegionID) + "\" \"" + FensaTix + "Dashboard Report\\" + MyHelper.CompanyName + "\\Dashboard Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + token + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateDashboardPDF", argument, "PhantomJSCheck");

            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(path + "phantomjsgenerate", argument);
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.WorkingDirectory = path;
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(startInfo);
            p.WaitForExit(120000);
            // A renderer still running after two minutes is killed, and the name below is returned
            // regardless.
            if (!p.HasExited) p.Kill();
            #endregion

            var downloadLink = FensaTix + "Dashboard Report\\" + MyHelper.CompanyName + "\\Dashboard Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return new JsonResult { Data = "Dashboard Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        [Authorize]
        [HttpGet]
        public ActionResult SendCompanySalesConversionSummaryReportPDF()
        {
            // Must match the path written by GenerateCompanySalesConversionSummaryPDF below.
            var outputPath = FensaTix + "Company Sales Conversion Summary Report\\" + MyHelper.CompanyName + "\\Company Sales Conversion Summary Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(outputPath, "application/force-download", "Company Sales Conversion Summary Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        /// <summary>
        /// Takes the same parameters as the dashboard action and renders the
        /// CompanySalesConversionSummary page.
        /// </summary>
        [Authorize]
        [HttpGet]
        public ActionResult GenerateCompanySalesConversionSummaryPDF(string start, string end, bool pdf, string selectedRegionID = "")
        {
            // Cleared first so that SendCompanySalesConversionSummaryReportPDF cannot serve an
            // earlier file after a failed render.
            var outputPath = FensaTix + "Company Sales Conversion Summary Report\\" + MyHelper.CompanyName + "\\Company Sales Conversion Summary Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            if (System.IO.File.Exists(outputPath))
            {
                System.IO.File.Delete(outputPath);
            }

            string token = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin");
            string path = ContentFolder + "phantomjs\\";

            #region Generate PDF
            // Query parameters and argument order match the dashboard action, including the fully
            // escaped company code.
            string argument = "generate_pdf.js \"" + TormeToURLPDF + "/FensaTix/CompanySalesConversionSummary?start=" + Uri.EscapeDataString(start ?? "") + "&end=" + Uri.EscapeDataString(end ?? "") + "&pdf=" + pdf.ToString() + "&pdfCompanyCode=" + Uri.EscapeDataString(MyHelper.CompanyCode) + "&selectedRegionID=" + Uri.EscapeDataString(selectedRegionID) + "\" \"" + FensaTix + "Company Sales Conversion Summary Report\\" + MyHelper.CompanyName + "\\Company Sales Conversion Summary Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + token + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateCompanySalesConversionSummaryPDF", argument, "PhantomJSCheck");

            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo(path + "phantomjsgenerate", argument);
            startInfo.CreateNoWindow = true;
            startInfo.UseShellExecute = false;
            startInfo.WorkingDirectory = path;
            System.Diagnostics.Process p = System.Diagnostics.Process.Start(startInfo);
            p.WaitForExit(120000);
            // Same two-minute cap on the renderer process.
            if (!p.HasExited) p.Kill();
            #endregion

            var downloadLink = FensaTix + "Company Sales Conversion Summary Report\\" + MyHelper.CompanyName + "\\Company Sales Conversion Summary Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            // The name returned here is what SendCompanySalesConversionSummaryReportPDF rebuilds
            // to serve the file.
            return new JsonResult { Data = "Company Sales Conversion Summary Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf", JsonRequestBehavior = JsonRequestBehavior.AllowGet };

        }

        [Authorize]
        [HttpGet]
        public ActionResult SendDashboardPdf()
        {
            // Rebuilt from the company name and yesterday's date to match the file
            // GenerateDashboardPDF wrote that day.
            var outputPath = FensaTix + "Dashboard Report\\" + MyHelper.CompanyName + "\\Dashboard Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(outputPath, "application/force-download", "Dashboard Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }
    }
}
