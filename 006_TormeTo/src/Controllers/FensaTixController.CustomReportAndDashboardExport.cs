/*
 * Serves the custom dashboard page and turns it into a PDF. CustomReport loads a saved report that
 * belongs to the current company and works out its date range, shifted by the client's hour
 * offset. It fills ViewBag with the server, company and site lists and renders the shared
 * CustomDashboard view. ExportCustomDashboard runs an external headless renderer against a
 * dashboard URL, waits up to two minutes, and returns the output path as JSON.
 * GenerateCustomDashboardPDF does the same through a different utility helper, and the last two
 * actions render right-panel partials.
 */
using log4net;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web.Mvc;
using System.Web.Security;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        public ActionResult CustomReport(long cId, double tmz = 0, bool exportAsPdf = false)
        {
            #region Server
            // First() throws if the user can see no servers, so the page needs at least one.
            ServerCompanySiteCounterGroup thisServer = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role).ServerList.First();

            ViewBag.ThisServer = thisServer.ServerGUID;
            #endregion;

            #region Custom Report|Dashboard
            Company thisCompany = companyService.ThisCompany();

            // Filtering by company as well as id means an id from another company finds nothing
            // and takes the redirect below.
            CustomReport customReport = customReportService.GetCustomReport(w => w.ID == cId && w.CompanyId == thisCompany.ID);

            if (customReport.IsNull())
            {
                return Redirect("/FensaTix/CustomDashboard");
            }

            ViewBag.exportAsPdf = exportAsPdf;
            // tmz is an hour offset added to UTC; at 20:00 UTC with tmz=8 the local time is 04:00
            // the next day, and "yesterday" is taken from that shifted date.
            ViewBag.reportStartDate = DateTime.UtcNow.AddHours(tmz).AddDays(-1).Date.ToString("dd/MM/yyyy");
            var rangeEndDate = (DateTime.UtcNow.AddHours(tmz).AddDays(-1).Date);
            // A stored end date is used as is unless the report always shows the latest range, in
            // which case the end becomes today; with no stored end it falls back to yesterday.
            ViewBag.rangeEndDate = (customReport.ReportDateRangeEnd.HasValue && (!customReport.IsAlwaysLatestDateRange)) ? customReport.ReportDateRangeEnd.Value.ToString("dd/MM/yyyy") : (customReport.ReportDateRangeEnd.HasValue && customReport.IsAlwaysLatestDateRange) ? DateTime.UtcNow.AddHours(tmz).ToString("dd/MM/yyyy") : rangeEndDate.ToString("dd/MM/yyyy");
            // For an always-latest report the start keeps the stored span, counted back from now:
            // a stored range of 168 hours gives a start seven days before now.
            ViewBag.rangeStartDate = (customReport.ReportDateRangeStart.HasValue && (!customReport.IsAlwaysLatestDateRange)) ? customReport.ReportDateRangeStart.Value.ToString("dd/MM/yyyy") : (customReport.ReportDateRangeStart.HasValue && customReport.IsAlwaysLatestDateRange) ? DateTime.UtcNow.AddHours(tmz).AddHours(-1 * (customReport.ReportDateRangeEnd.Value - customReport.ReportDateRangeStart.Value).TotalHours).ToString("dd/MM/yyyy") : rangeEndDate.ToString("dd/MM/yyyy");
            ViewBag.reportStartMonth = DateTime.UtcNow.AddHours(tmz).AddMonths(-1).Date.ToString("MMMM yyyy");

            var serversitecount = new ServerCompanySiteCounterSelector();

            serversitecount = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, false, false);

            ParentCompanyViewModel pcvm = companyService.CheckParentCompanyResponse(thisCompany);

            ViewBag.CheckParentCompanyResponse = pcvm;
            ViewBag.isParentCompany = pcvm.IsParentCompany;

            if ((pcvm != null) && (pcvm.IsParentCompany))
            {
                ViewBag.CompanyList = pcvm.ChildCompanyList;
                List<Company> cl = pcvm.ChildCompanyList;
                // Child companies are mapped into the same group type that the other branch
                // supplies, so the view reads one shape either way.
                ViewBag.CompanyList = cl.Select(s => new ServerCompanySiteCounterGroup { CompanyID = s.ID, CompanyCode = s.CompanyCode, CompanyName = s.CompanyName }).ToList();
            }
            else
            {
                ViewBag.CompanyList = serversitecount.CompanyList;
            }

            ViewBag.ServerList = serversitecount.ServerList;
            ViewBag.SiteList = serversitecount.SiteList;

            ViewBag.CustomReportId = cId;
            ViewBag.CustomReportName = customReport.ReportName;

            #endregion
            return View("CustomDashboard");
        }

        [Authorize]
        [HttpGet]
        public JsonResult ExportCustomDashboard(int type = 0, string url = "")
        {
            APIRequestResponse innerAPIResponse = new APIRequestResponse();
            switch (type)
            {
                case 1:
                    #region First Screen
                    string sitename = MyHelper.CompanyName.Replace(" ", "").ToString();
                    // The name uses yesterday's UTC date plus the current time, so repeat exports
                    // within a day get different names.
                    string filedate = DateTime.UtcNow.AddDays(-1).ToString("yyyy-MM-dd_HHmmss");
                    string ExportDir = Utility.Root() + @"Export\CustomDashboard\";

                    Utility.CreateMultipleDirectoryIfNotExists(ExportDir);

                    string filename = ExportDir + sitename + "-" + filedate + ".pdf";

                    // Removing an older file of the same name means a path returned later cannot
                    // point at leftover output.
                    Utility.DeleteFileIfExists(filename);

                    string username = MyHelper.UserName;
                    string AccessTkn = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", username, MyHelper.CompanyName, MyHelper.Role);
                    // Double quotes are stripped so the URL cannot close its quoted argument
                    // early.
                    string safeUrl = (url ?? "").Replace("\"", "");
                    // Trailing backslashes are doubled so they do not escape the closing quote,
                    // e.g. a URL ending in "x\" is passed as "x\\".
                    safeUrl += new string('\\', safeUrl.Length - safeUrl.TrimEnd('\\').Length);
                    string pjsParameter = "generate_pdf.js \"" + TormeToURLPDF + safeUrl + "\"" + " \"" + filename + "\" " + AccessTkn + " \"" + TormeToURLPDF.Split('/')[2] + "\"";

                    Utility.CheckFunctionIsStillUsing("FensaTix-ExportCustomDashboard", pjsParameter, "PhantomJSCheck");

                    string pjsLocation = ContentFolder + @"phantomjs\";

                    try
                    {
                        ProcessStartInfo start = new ProcessStartInfo(pjsLocation + @"phantomjsgenerate");
                        start.Arguments = pjsParameter;
                        start.CreateNoWindow = true;
                        start.UseShellExecute = false;
                        start.WorkingDirectory = pjsLocation;

                        Process p = Process.Start(start);
                        // The wait is capped at 120000 ms (two minutes), after which a
                        // still-running renderer is killed.
                        p.WaitForExit(120000);

                        if (p.HasExited == false)//kill it if is running
                        {
                            p.Kill();
                        }

                        // The output path is returned whether or not the renderer wrote the file,
                        // so callers must check that it exists.
                        innerAPIResponse.Data = new { pid = p.Id, exportLocation = filename, token = AccessTkn, pjsParameter };
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        // Failures come back as a status code and message inside the JSON body
                        // instead of as a thrown error.
                        innerAPIResponse.statusCode = 500;
                        innerAPIResponse.errorMessage = ex.GetExceptionDetails();
                    }
                    break;

                // Type 2 and any other value return an empty response.
                case 2:
                    break;

                default:
                    break;
            }

            return innerAPIResponse.ToJsonResult();
        }

        [Authorize]
        [HttpGet]
        public ActionResult GenerateCustomDashboardPDF(string URL = "")
        {
            #region User is trying the slimerjs script
            // This name is based on server local time, unlike the UTC-based name in
            // ExportCustomDashboard.
            string filedate = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd_HHmmss");
            string filename = MyHelper.CompanyName.Replace(" ", "").ToString() + "-" + filedate + ".pdf";

            string ExportDir = Utility.GetDirectoryLocation("ExportPDF", "Custom Dashboard Report", "");
            string resultPDF = Utility.generatePDFSlimerjs(ExportDir, filename, URL, "");

            // An empty result from the helper counts as failure and falls through to the "Failed"
            // response.
            if (!string.IsNullOrEmpty(resultPDF))
            {
                return new JsonResult()
                {
                    Data = new { filename = "", resultPDF = resultPDF, token = "", pjsParameter = "" },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            #endregion
            return new JsonResult()
            {
                Data = "Failed",
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Gives the widget selector yesterday's date under the client offset and the
        /// parent-company flag, which it uses to choose what it offers.
        /// </summary>
        public ActionResult DashboardWidgetSelector(double tmz = 0)
        {
            ViewBag.reportStartDate = DateTime.UtcNow.AddHours(tmz).AddDays(-1).Date.ToString("dd/MM/yyyy");
            Company thisCompany = companyService.ThisCompany();
            ParentCompanyViewModel pcvm = companyService.CheckParentCompanyResponse(thisCompany);
            ViewBag.isParentCompany = pcvm.IsParentCompany;

            return PartialView("~/Views/RightPanel/DashboardWidgetSelector.cshtml");
        }

        public ActionResult LiveOccupancyNotificationSetting()
        {
            return PartialView("~/Views/RightPanel/LiveOccupancyNotificationSetting.cshtml");
        }
    }
}
