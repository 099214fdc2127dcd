/*
 * Builds PDF copies of the site opening and closing, company opening and closing, site comparison,
 * time comparison and accuracy report pages, and serves them for download. Each report has a
 * generate action and a send action. The generate action has an external renderer load a report
 * URL and write a PDF into a folder keyed by the current company name, then returns the file name
 * as JSON. The send action rebuilds the same path and streams that file. Both actions derive the
 * name from yesterday's date on every call, so a download must follow its generation on the same
 * server day.
 */
using TormeTo.Helper;
using TormeTo.Models;
using System;
using System.Net.Http;
using System.Web;
using System.Web.Mvc;
using System.Diagnostics;
using System.IO;
using MongoDB.Driver.Linq;
using log4net;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using Z.EntityFramework.Extensions;
using MongoDB.Driver;
using System.Web.Hosting;


using Newtonsoft.Json;
using Itenso.TimePeriod;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        //Site Opening and Closing

        [AuthorizeAttribute]
        [HttpGet]
        public ActionResult GenerateStoreHourReportPDF(int BranchId, string start, string end, bool pdf)
        {
            string OutputFileLocation = FensaTix + "Site Opening and Closing Report\\" + MyHelper.CompanyName + "\\Site Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf ";

            // The name carries yesterday's date, so there is one file per company per day. Any
            // earlier output from the same day is removed first, so a render that fails leaves no
            // older PDF to be downloaded in its place.
            if (System.IO.File.Exists(OutputFileLocation))
            {
                System.IO.File.Delete(OutputFileLocation);
            }

            // The token is built from the current company code, user name and company name. It is
            // handed to the script as a bare argument, after the URL and the output path.
            var myToken = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);
            string path = ContentFolder + "phantomjs\\";
            var arg = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/StoreHourReport?pdf=" + pdf + "&BranchId=" + BranchId + "&start=" + Uri.EscapeDataString(start ?? "") + "&end=" + Uri.EscapeDataString(end ?? "") + "\" \"" + FensaTix + "Site Opening and Closing Report\\" + MyHelper.CompanyName + "\\Site Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + myToken + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

            // Receives this action's label and the complete argument string before the renderer is
            // started.
            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateStoreHourReportPDF", arg, "PhantomJSCheck");

            //create a new process that will convert the file to PDF
            var procStartInfo = new ProcessStartInfo(path + "phantomjsgenerate");
            procStartInfo.Arguments = arg;
            procStartInfo.CreateNoWindow = true;
            // With UseShellExecute false, the executable is launched directly and CreateNoWindow
            // takes effect.
            procStartInfo.UseShellExecute = false;
            // The working directory is the phantomjs folder, so the relative script name
            // generate_pdf.js resolves there.
            procStartInfo.WorkingDirectory = path;

            System.Diagnostics.Process generatePDFProc;
            generatePDFProc = System.Diagnostics.Process.Start(procStartInfo);
            // Blocks the request for at most 120000 ms. A renderer still running after that is
            // killed, and the file name is returned either way, so the caller only learns whether
            // the PDF exists when it downloads.
            generatePDFProc.WaitForExit(120000);//2 mins
            if (!generatePDFProc.HasExited) generatePDFProc.Kill();

            return new JsonResult
            {
                Data = "Site Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf",
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [AuthorizeAttribute]
        [HttpGet]
        public ActionResult SendStoreHourPdf()
        {
            // Must match the output path written by GenerateStoreHourReportPDF. Both rebuild it
            // from MyHelper.CompanyName and yesterday's date, so if midnight passes between the
            // two calls, this points at a different day's file.
            string path = FensaTix + "Site Opening and Closing Report\\" + MyHelper.CompanyName + "\\Site Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(path, "application/force-download", "Site Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        //Company Site Opening and Closing
        [AuthorizeAttribute]
        [HttpGet]
        public ActionResult GenerateCompanyStoreHourReportPDF(string date, bool pdf, string selectedRegionID = "")
        {
            string OutputFileLocation = FensaTix + "Company Opening and Closing Report\\" + MyHelper.CompanyName + "\\Company Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            if (System.IO.File.Exists(OutputFileLocation))
            {
                System.IO.File.Delete(OutputFileLocation);
            }

            var myToken = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);
            string path = ContentFolder + "phantomjs\\";

            // Unlike the site report, the company code travels in the URL as pdfCompanyCode. An
            // empty selectedRegionID still produces the parameter, with no value, rather than
            // dropping it.
            var arg = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/CompanyStoreHourReport?selectedDate=" + Uri.EscapeDataString(date ?? "") + "&pdf=" + pdf + "&pdfCompanyCode=" + Uri.EscapeDataString(MyHelper.CompanyCode) + "&selectedRegionID=" + Uri.EscapeDataString(selectedRegionID) + "\" \"" + FensaTix + "Company Opening and Closing Report\\" + MyHelper.CompanyName + "\\Company Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + myToken + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateCompanyStoreHourReportPDF", arg, "PhantomJSCheck");

            //create a new process that will convert the file to PDF
            var procStartInfo = new ProcessStartInfo(path + "phantomjsgenerate");
            procStartInfo.Arguments = arg;
            procStartInfo.CreateNoWindow = true;
            procStartInfo.UseShellExecute = false;
            procStartInfo.WorkingDirectory = path;

            var OutputFileLocationForDownLoad = FensaTix + "Company Opening and Closing Report\\" + MyHelper.CompanyName + "\\Company Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            System.Diagnostics.Process generatePDFProc;
            generatePDFProc = System.Diagnostics.Process.Start(procStartInfo);
            // Same two-minute limit and kill as the site report. The JSON name below is returned
            // whether or not the PDF was written.
            generatePDFProc.WaitForExit(120000);//2 mins
            if (!generatePDFProc.HasExited) generatePDFProc.Kill();
            return new JsonResult
            {
                Data = "Company Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf",
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        public ActionResult SendCompanyStoreHourReportPDF()
        {
            // Rebuilds the path used by GenerateCompanyStoreHourReportPDF from the company name
            // and yesterday's date. A call on a later day looks for a file that was never
            // produced.
            string path = FensaTix + "Company Opening and Closing Report\\" + MyHelper.CompanyName + "\\Company Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            return File(path, "application/force-download", "Company Opening and Closing Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }


        //Compare Site Pemcorm
        [AuthorizeAttribute]
        [HttpGet]
        public ActionResult GenerateStoreComparisonReportPDF(string start, string end, string groupOneList, string groupTwoList, string groupOneName, string groupTwoName)
        {
            // The folder comes from Utility.GetDirectoryLocation. It is passed to
            // Utility.generatePDFSlimerjs along with a file name and a URL relative to the site,
            // and the helper's return value decides the response.
            string FilePath = Utility.GetDirectoryLocation("Export PDF", "Company Site Comparison Report", "");
            string FileName = "Company Site Comparison Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            // Query values are appended as received, without escaping. The dates, group lists and
            // group names must therefore already be URL-safe when they reach this action.
            string UrlSinged = "FensaTix/StoreComparisonReport?pdf=true&start=" + start + "&end=" + end + "&groupOneList=" + groupOneList + "&groupTwoList=" + groupTwoList + "&groupOneName=" + groupOneName + "&groupTwoName=" + groupTwoName;
            string OutputResult = Utility.generatePDFSlimerjs(FilePath, FileName, UrlSinged, "", 0);
            // A non-empty result from the helper is passed back unchanged. A null or empty result
            // becomes the literal string Failed, which the caller can test for.
            if (!string.IsNullOrEmpty(OutputResult))
                return new JsonResult { Data = OutputResult, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            else
                return new JsonResult { Data = "Failed", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        //Compare Site Pemcorm
        public ActionResult SendStoreComparisonReportPDF()
        {
            string FilePath = Utility.GetDirectoryLocation("Export PDF", "Company Site Comparison Report", "");
            // Prefixes Utility.Root() to the same folder value that was handed to the generator,
            // then appends the name built there. The browser is offered the file under a name
            // starting with Store Comparison Report, not the stored name.
            string path = Utility.Root() + FilePath + "Company Site Comparison Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            return File(path, "application/force-download", "Store Comparison Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        //Compare Time
        [AuthorizeAttribute]
        [HttpGet]
        public ActionResult GenerateStoreTimeComparisonReportPDF(string periodOneList, string periodTwoList, long branchId, string periodOneName, string periodTwoName)
        {
            string FilePath = Utility.GetDirectoryLocation("Export PDF", "Time Comparison Report", "");
            string FileName = "Time Comparison Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            // branchId is a long and is formatted as digits. The period lists and names are
            // appended unescaped, as in the site comparison report.
            string UrlSinged = "FensaTix/StoreTimeComparisonReport?pdf=true&branchId=" + branchId + "&periodOneList=" + periodOneList + "&periodTwoList=" + periodTwoList + "&periodOneName=" + periodOneName + "&periodTwoName=" + periodTwoName ;
            // Uses the same helper and the same Failed fallback as the site comparison report.
            // Only the folder, the file name and the report URL differ.
            string OutputResult = Utility.generatePDFSlimerjs(FilePath, FileName, UrlSinged, "", 0);
            if (!string.IsNullOrEmpty(OutputResult))
                return new JsonResult { Data = OutputResult, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            else
                return new JsonResult { Data = "Failed", JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        //Compare Time
        public ActionResult SendStoreTimeComparisonReportPDF()
        {
            string FilePath = Utility.GetDirectoryLocation("Export PDF", "Time Comparison Report", "");
            // Rebuilt from the same folder and daily name as the generator. The download name
            // offered to the browser also starts with Store Comparison Report.
            string path = Utility.Root() + FilePath + "Time Comparison Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            return File(path, "application/force-download", "Store Comparison Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }

        //Accuracy Report
        [AuthorizeAttribute]
        [HttpGet]
        public ActionResult GenerateAccuracyReportPDF(int id)
        {
            // One accuracy PDF per company per day, whatever the id. Generating for a second id on
            // the same day deletes and replaces the first.
            string OutputFileLocation = FensaTix + "Accuracy Report\\" + MyHelper.CompanyName + "\\Accuracy Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            if (System.IO.File.Exists(OutputFileLocation))
            {
                System.IO.File.Delete(OutputFileLocation);
            }

            var myToken = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);

            string path = ContentFolder + "phantomjs\\";

            //http://localhost:19751/FensaTix/VerifyStudyReport?VerifyStudyReportId=10192&MenuId=0&indexlist=position10
            var arg = "generate_pdf.js \"" + TormeToURLPDF + "FensaTix/VerifyStudyReport?VerifyStudyReportId=" + id + "&MenuId=0&indexlist=position10\" \"" + FensaTix + "Accuracy Report\\" + MyHelper.CompanyName + "\\Accuracy Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf\" " + myToken + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

            // The URL built above renders VerifyStudyReport, with id as VerifyStudyReportId and
            // fixed MenuId and indexlist values.
            Utility.CheckFunctionIsStillUsing("FensaTix-GenerateAccuracyReportPDF", arg, "PhantomJSCheck");

            //create a new process that will convert the file to PDF
            var procStartInfo = new ProcessStartInfo(path + "phantomjsgenerate");
            procStartInfo.Arguments = arg;
            procStartInfo.CreateNoWindow = true;
            procStartInfo.UseShellExecute = false;
            procStartInfo.WorkingDirectory = path;

            System.Diagnostics.Process generatePDFProc;
            generatePDFProc = System.Diagnostics.Process.Start(procStartInfo);
            // Waits up to two minutes and then kills a renderer that is still running, as in the
            // other phantomjs reports.
            generatePDFProc.WaitForExit(120000);//2 mins
            if (!generatePDFProc.HasExited) generatePDFProc.Kill();

            string path2 = FensaTix + "Accuracy Report\\" + MyHelper.CompanyName + "\\Accuracy Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";

            // Only the file name is returned. The client fetches the file through
            // SendAccuracyReportPdf on the same day.
            return new JsonResult
            {
                Data = "Accuracy Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf",
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        [AuthorizeAttribute]
        [HttpGet]
        public ActionResult SendAccuracyReportPdf()
        {
            // Rebuilds the generator's output path from the company name and yesterday's date. No
            // id is involved, so it returns whichever accuracy report was generated last that day.
            string path = FensaTix + "Accuracy Report\\" + MyHelper.CompanyName + "\\Accuracy Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf";
            return File(path, "application/force-download", "Accuracy Report-" + MyHelper.CompanyName + "-" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + ".pdf");
        }
    }
}
