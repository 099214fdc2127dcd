/*
 * Controller actions for marketing tracker reports and page access. The save actions read report
 * JSON and dates from the client, create or update a MarketingTrackerReport through
 * marketingTrackerReportService, and reply with a JSON string whose "val" is "OK", or
 * "Error"/"Failed" with a log identifier. saveExtReport writes a report's HTML as a .cshtml view
 * and its charts as .chart files under a dated, per-company folder, then returns a base64 key that
 * externalReport decodes to find those files again. The page access actions store per-company
 * overrides that differ from page defaults, reorder pages, and compare or store a serialized
 * snapshot of the page list for this server.
 */
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.Entity;
using System.Text;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using Telerik.Reporting.Services;
using System.Net;
using RestSharp;
using System.Xml.Serialization;
using System.Windows.Input;
using System.Web.UI;
using System.Runtime;

namespace TormeTo.Controllers {
    public partial class FensaTixController : Controller {

        public ViewModel.MarketingTrackerReportReturnData mapGraphDataSalesConv(List<IGrouping<long, FFBranchSummaryDailyReport>> fullData, List<IGrouping<long, FFBranchSummaryDailyReport>> before, List<IGrouping<long, FFBranchSummaryDailyReport>> during, List<IGrouping<long, FFBranchSummaryDailyReport>> after, MarketingTrackerReportReturnData results, List<IGrouping<long, FFBranchSummaryDailyReport>> prevCampaignFullPeriodData)
        {
            // Builds one x-axis label per group by converting the group key to a date, for example
            // "Mon 05/03"; the count and prevCount lists follow the same group order, so labels
            // and values line up by index.
            results.graphData.salesConv.Date = fullData.Select(s => Utility.ConvertToDateTime(s.Key).ToString("ddd dd/MM")).ToList();
            results.graphData.salesConv.count = fullData.Select(s => Math.Round(s.Average(ss => ss.SalesConversion), 2)).ToList();
            // Each period average is an average of per-group averages, not of raw rows: groups
            // averaging 2.5 and 3.0 give 2.75 whatever their row counts. An empty period gives 0
            // instead of letting Average throw on an empty sequence.
            var avgBefore = before.Select(s => s.Average(ss => ss.SalesConversion)).Count() > 0 ? Math.Round(before.Select(s => s.Average(ss => ss.SalesConversion)).Average(), 2) : 0;
            var avgDuring = during.Select(s => s.Average(ss => ss.SalesConversion)).Count() > 0 ? Math.Round(during.Select(s => s.Average(ss => ss.SalesConversion)).Average(), 2) : 0;
            var avgAfter = after.Select(s => s.Average(ss => ss.SalesConversion)).Count() > 0 ? Math.Round(after.Select(s => s.Average(ss => ss.SalesConversion)).Average(), 2) : 0;
            results.graphData.salesConv.avgBefore = avgBefore;
            results.graphData.salesConv.avgDuring = avgDuring;
            results.graphData.salesConv.avgAfter = avgAfter;

            // Values for the previous campaign are rounded per group like count, but get no labels
            // of their own.
            results.graphData.salesConv.prevCount = prevCampaignFullPeriodData.Select(s => Math.Round(s.Average(ss => ss.SalesConversion), 2)).ToList();
            return results;
        }

        public object saveMarketingTrackerReport(string marketingTrackerReportJSON, string dateJSON, bool edit = false, int throwError = 0)
        {
            try
            {
                // Passing throwError = 1 goes straight to the catch block, so the caller gets the
                // Error JSON with a log identifier.
                if (throwError == 1) throw new Exception();
                var company = companyService.GetCompany(MyHelper.CompanyCode);
                var marketingTrackerReportCreation = JsonConvert.DeserializeObject<MarketingTrackerReport>(marketingTrackerReportJSON);
                var date = JsonConvert.DeserializeObject<MarketingTrackerReportDateViewModel>(dateJSON); // need this for setting startdata and enddata
                // Start and end must be exactly "dd/MM/yyyy"; any other shape throws and ends in
                // the Error reply.
                var start = DateTime.ParseExact(date.startDate, "dd/MM/yyyy", null);
                var end = DateTime.ParseExact(date.endDate, "dd/MM/yyyy", null);
                var now = DateTime.Now;
                // Rebuilding the date from its day, month and year drops the time of day: day 5
                // and month 3 give "5/3/" plus the year, which parses to midnight of that day.
                string ___ = now.Day.ToString() + '/' + now.Month.ToString() + '/' + now.Year.ToString();
                var creationDate = DateTime.ParseExact(___, "d/M/yyyy", null);
                if (edit)
                {
                    // The saved report is loaded with its deleted sites too, so a branch removed
                    // earlier and chosen again is restored by the flag update below, not added
                    // twice.
                    var savedReport = marketingTrackerReportService.GetIncludingDeletedSite(marketingTrackerReportCreation.ID);
                    var oldSiteList = savedReport.SiteList.ToList();
                    var newSiteList = marketingTrackerReportCreation.SiteList.ToList();
                    var newSiteListID = newSiteList.Select(s => s.branchID);
                    // Anonymous types compare by value, so Except yields the branch IDs that are
                    // in the new list but not the old one, each only once.
                    var addBranchList = newSiteList.Select(s => new { branchID = s.branchID }).Except(oldSiteList.Select(s => new { branchID = s.branchID })).ToList();
                    addBranchList.ForEach(e => savedReport.SiteList.Add(new MarketingTrackerReportSiteList() { branchID = e.branchID, isDeleted = false }));
                    // Runs over the list copied before the additions, so only existing rows
                    // change: branches still chosen are set not deleted and the rest are flagged
                    // deleted rather than removed.
                    oldSiteList.ForEach(e => e.isDeleted = newSiteListID.Contains(e.branchID) ? false : true);


                    savedReport.Initiatives = marketingTrackerReportCreation.Initiatives;
                    savedReport.Name = marketingTrackerReportCreation.Name;
                    savedReport.startDate = start;
                    savedReport.endDate = end;       // sql server just take date no time ! so 2 dates are similar
                    savedReport.Budget = marketingTrackerReportCreation.Budget;
                    savedReport.compareTargetID = savedReport.compareTargetID; // cannot edit compare 
                    savedReport.compare = marketingTrackerReportCreation.compare;
                    savedReport.creationDate = creationDate;
                    marketingTrackerReportService.updateReport(savedReport);

                    marketingTrackerReportService.updateReport(savedReport);
                    // The reply carries the saved ID so the client can refer to the report, and
                    // elapsedTime is the current UTC time, not a duration.
                    var result = JsonConvert.SerializeObject(new { val = "OK", elapsedTime = DateTime.UtcNow.ToString("dd MMMM yyyy (dddd)"), dateRange = start.ToString("dd MMMM yyyy (dddd)") + " - " + end.ToString("dd MMM yyyy (dddd)"), name = marketingTrackerReportCreation.Name, id = savedReport.ID });
                    return result;
                }
                // A new report never has a compare target, which -1 stands for here; the site list
                // is taken over as sent by the client.
                var report = new MarketingTrackerReport()
                {
                    Name = marketingTrackerReportCreation.Name,
                    companyID = company.ID,
                    startDate = start,
                    endDate = end,
                    Budget = marketingTrackerReportCreation.Budget,
                    SiteList = marketingTrackerReportCreation.SiteList,
                    Initiatives = marketingTrackerReportCreation.Initiatives,
                    compare = marketingTrackerReportCreation.compare,
                    creationDate = creationDate,
                    compareTargetID = -1
                };

                marketingTrackerReportService.addReport(report);

                var resultNew = JsonConvert.SerializeObject(new { val = "OK", elapsedTime = DateTime.UtcNow.ToString("dd MMMM yyyy (dddd)"), dateRange = start.ToString("dd MMMM yyyy (dddd)") + " - " + end.ToString("dd MMM yyyy (dddd)"), name = marketingTrackerReportCreation.Name, id = report.ID });
                return resultNew;
            }
            catch (Exception err)
            {
                string message = Utility.log4netUniqueIdentifier(err);
                var result = JsonConvert.SerializeObject(new { val = "Error", message = message });
                return result;
            }


        }

        public object saveActivityTrackerReport(string marketingTrackerReportJSON, string dateJSON)
        {
            try
            {
                var company = companyService.GetCompany(MyHelper.CompanyCode);
                var marketingTrackerReportCreation = JsonConvert.DeserializeObject<MarketingTrackerReport>(marketingTrackerReportJSON);
                var date = JsonConvert.DeserializeObject<MarketingTrackerReportDateViewModel>(dateJSON);
                // Activity reports keep the time of day, so these dates must be "dd/MM/yyyy
                // HH:mm"; invariant culture keeps the parse independent of server settings.
                var start = DateTime.ParseExact(date.startDate, "dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                var end = DateTime.ParseExact(date.endDate, "dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture);
                var now = DateTime.Now;
                string ___ = now.Day.ToString() + '/' + now.Month.ToString() + '/' + now.Year.ToString();
                var creationDate = DateTime.ParseExact(___, "d/M/yyyy", null);
                // Activity reports reuse the marketing report entity with a zero budget, one
                // initiative and comparison turned off.
                var report = new MarketingTrackerReport()
                {
                    Name = marketingTrackerReportCreation.Name,
                    companyID = company.ID,
                    startDate = start,
                    endDate = end,
                    Budget = 0,
                    SiteList = marketingTrackerReportCreation.SiteList,
                    Initiatives = 1,
                    compare = false,
                    creationDate = creationDate,
                    compareTargetID = -1
                };
                marketingTrackerReportService.addReport(report);
                var resultNew = JsonConvert.SerializeObject(new { val = "OK", elapsedTime = DateTime.UtcNow.ToString("dd MMMM yyyy (dddd)"), dateRange = start.ToString("dd MMMM yyyy (dddd)") + " - " + end.ToString("dd MMM yyyy (dddd)"), name = marketingTrackerReportCreation.Name, id = report.ID });
                return resultNew;
            }
            catch (Exception err)
            {
                string message = Utility.log4netUniqueIdentifier(err);
                var result = JsonConvert.SerializeObject(new { val = "Error", message = message });
                return result;
            }
        }

        public object saveMarketingTrackerReportComment(string comment)
        {
            try
            {
                // The JSON must carry reportID and comment; only the comment field of the stored
                // report is replaced.
                var commentReport = JsonConvert.DeserializeObject<marketingReportComment>(comment);
                var report = marketingTrackerReportService.Get(commentReport.reportID);
                report.comment = commentReport.comment;
                marketingTrackerReportService.updateReport(report);
                return JsonConvert.SerializeObject(new { val = "OK" });
            }
            catch (Exception e)
            {
                string message = Utility.log4netUniqueIdentifier(e);
                return JsonConvert.SerializeObject(new { val = "Failed", message = message });
            }
        }

        public object deleteMarketingTrackerReport(long id)
        {
            try
            {
                // Any failure in the delete is caught and returned as "Failed" with a log
                // identifier, not thrown to the client.
                marketingTrackerReportService.deleteReport(id);
                return JsonConvert.SerializeObject(new { val = "OK" });
            }
            catch (Exception e)
            {
                string message = Utility.log4netUniqueIdentifier(e);
                return JsonConvert.SerializeObject(new { val = "Failed", message = message });
            }
        }

        public ActionResult externalReport(string param)
        {
            var result = new externalReport();
            // The parameter is the base64 text returned by saveExtReport, holding report key,
            // company code and yyyyMMdd folder date joined by "|".
            var decoded = Utility.DecodeFrom64(param);
            var seprator = decoded.Split('|');
            var id = seprator[0];//Report's key
            var code = seprator[1];//company code
            var year = seprator[2];//date
            // Each part must be a non-empty file name with no invalid characters and not "." or
            // "..", so it cannot step out of its folder.
            if (!IsPathSegment(id) || !IsPathSegment(code) || !IsPathSegment(year))
                return HttpNotFound();
            var pathPrefix = RCCPPATH + "\\Views\\extReport\\d" + year + "\\" + code + "\\";
            var vPath = "//extReport//d" + year + "//" + code + "/Report//";
            var contentPath = pathPrefix + "\\Report\\";
            var chartPath = pathPrefix + "\\chart\\";
            var extReportBase = Path.GetFullPath(RCCPPATH + "\\Views\\extReport\\");
            // Second guard: the resolved chart folder must still lie under Views\extReport,
            // otherwise the request gets 404.
            if (!Path.GetFullPath(chartPath).StartsWith(extReportBase, StringComparison.OrdinalIgnoreCase))
                return HttpNotFound();
            // Chart files were saved as key-index.chart, so a prefix search on the key collects
            // every chart of the report.
            var selectedChart = Directory.GetFiles(chartPath, id + "*", SearchOption.AllDirectories);
            var newList = new List<string>();
            foreach (var file in selectedChart)
            {
                var text = System.IO.File.ReadAllText(file);
                // Escaped double quotes become single quotes and HTML entities are decoded before
                // the chart JSON is passed to the view.
                text = text.Replace(@"\""", "\'");
                text = HttpUtility.HtmlDecode(text);

                newList.Add(text);
            }
            // The view receives the virtual path of the saved .cshtml so it can render the stored
            // report body.
            result.Report = vPath + "/" + id + ".cshtml";
            result.extReportChart = newList;
            return View(result);
        }

        /// <summary>
        /// True only for a value usable as one file or folder name; null and empty fail.
        /// </summary>
        private static bool IsPathSegment(string value)
        {
            return !string.IsNullOrEmpty(value) && value.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && value != "." && value != "..";
        }

        [HttpPost]
        public string saveExtReport(string html, string chart)
        {
            try
            {
                var result = "";
                var time = DateTime.UtcNow;
                // Files go into a folder per UTC day in yyyyMMdd form, and the same text ends up
                // in the returned key.
                var year = time.ToString("yyyyMMdd");
                var randomBytes = new byte[4];
                using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
                    rng.GetBytes(randomBytes);
                // Masking with int.MaxValue clears the sign bit, so the key is "rep" plus a number
                // from 0 up to 2147483647.
                var UniqKey = "rep" + (BitConverter.ToInt32(randomBytes, 0) & int.MaxValue);
                // The HTML is stored as a Razor view, so each "@" is doubled to render as a
                // literal "@" rather than start Razor code.
                var contentText = HttpUtility.UrlDecode(html).Replace("@", "@@");
                var pathPrefix = RCCPPATH + "\\Views\\extReport\\d" + year + "\\" + MyHelper.CompanyCode + "\\";
                var contentPath = pathPrefix + "\\Report\\";
                var chartPath = pathPrefix + "\\chart\\";
                if (!System.IO.Directory.Exists(contentPath))
                    System.IO.Directory.CreateDirectory(contentPath);
                if (!System.IO.Directory.Exists(chartPath))
                    System.IO.Directory.CreateDirectory(chartPath);
                var htmlFieldName = "\\" + UniqKey + ".cshtml";
                var htmlFieldPath = contentPath + htmlFieldName;
                // If the random key already exists in today's folder, the file is overwritten by
                // the write below.
                if (!System.IO.File.Exists(htmlFieldPath))
                    System.IO.File.Create(htmlFieldPath).Close();
                System.IO.File.WriteAllText(htmlFieldPath, contentText);
                var index = 0;
                var chartText = HttpUtility.UrlDecode(chart);

                // The chart text must be a JSON array; each element is written back as JSON into
                // its own file numbered from 0.
                var jsonValues = JsonConvert.DeserializeObject<object[]>(chartText);
                foreach (var c in jsonValues)
                {
                    var cText = JsonConvert.SerializeObject(c);

                    var ChartHtmlFieldPath = chartPath + "\\" + UniqKey + "-" + index.ToString() + ".chart";
                    if (!System.IO.File.Exists(ChartHtmlFieldPath))
                        System.IO.File.Create(ChartHtmlFieldPath).Close();
                    System.IO.File.WriteAllText(ChartHtmlFieldPath, cText);
                    index++;
                }

                // The return value is what externalReport expects; on failure the log identifier
                // is returned as plain text instead.
                result = Utility.EncodeTo64(UniqKey + "|" + MyHelper.CompanyCode + "|" + year);
                return result;
            }
            catch (Exception x)
            {
                string message = Utility.log4netUniqueIdentifier(x);
                return message;
            }
        }


        [AllowAnonymous]
        public ActionResult sharedReport(string link, string token)
        {
            var resultModel = new sharedReport();
            // URL decoding turns "+" into a space, so spaces are put back as "+" before the token
            // is handed to the view.
            token = token.Replace(" ", "+");
            resultModel.Link = link;
            resultModel.Pass = token;
            return View(resultModel);

        }

        [AllowAnonymous]
        public string returnHelper()
        {
            return MyHelper.extReport;
        }

        public object getShareReportToken()
        {
            // The token is built from the current company code and user name with the role
            // "admin".
            var token = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", "", MyHelper.UserName, "admin", 1);
            var result = JsonConvert.SerializeObject(new { val = token, url = tormeToURL });
            return result;
        }
        #region CongigureServers' Page Access

        public ActionResult PageAccessControlNew() {
            return View();
        }

        /// <summary>
        /// SaveOrLoad 1 loads the overrides for company ID, 2 saves one for pageID, and any other
        /// value returns an empty list. A save also returns an empty list, since result is filled
        /// only by a load.
        /// </summary>
        public JsonResult PageAccessCompanies(long ID, int SaveOrLoad = 0, int credential = 0, int pageID = 0) {
            List<FFPageAccessCompany> result = new List<FFPageAccessCompany>();
            if (SaveOrLoad == 1) {
                //Load
                result = ffPageAccessCompanyService.GetMany(w => w.CompanyId == ID).ToList();
            } else if (SaveOrLoad == 2) {
                //Save
                //Clear session 
                System.Web.HttpContext.Current.Session["PageAccess"] = null;
                // credential 2 grants admin access only, 3 grants admin and user access, and other
                // non-zero values grant neither; zero skips the save.
                if (credential != 0 && pageID != 0) {
                    var companyInfo = companyService.GetCompany(ID);
                    var TemporaryEntity = new FFPageAccessCompany() {
                        CompanyId = ID,
                        Page = pageID,
                        DefaultAdminAccess = (credential == 2 || credential == 3) ? true : false,
                        DefaultUserAccess = (credential == 3) ? true : false,
                    };

                    //To compare data to reduce access the database
                    var defaultPage = pagesService.GetAllPages(false).ToList();
                    // An override is stored only for a known page and only when it differs from
                    // the page defaults. Existing rows for this company and page are deleted
                    // first, so choosing the default leaves no row at all.
                    if (defaultPage.Find(f => f.pageID == pageID) != null) {
                        var currentPage = defaultPage.Find(f => f.pageID == pageID);
                        var editRequired = (currentPage.AdminDefault != TemporaryEntity.DefaultAdminAccess || currentPage.UserDefault != TemporaryEntity.DefaultUserAccess) ? true : false;
                        var response = ffPageAccessCompanyService.GetMany(w => w.CompanyId == ID && w.Page == TemporaryEntity.Page);
                        var createRequired = (response.Count().Equals(0)) ? true : false;
                        //Prepare to remove registered if any 
                        if (!createRequired) {
                            foreach (FFPageAccessCompany t in response) {
                                ffPageAccessCompanyService.DeletePage(t.ID);
                            }
                        }
                        if (editRequired)
                            ffPageAccessCompanyService.CreatePage(TemporaryEntity);
                    }
                }
            }

            // Only company, page and access flags are copied into new objects for the JSON reply;
            // the row ID is not sent.
            var customResult = new List<FFPageAccessCompany>();
            foreach (var company in result) {
                customResult.Add(new FFPageAccessCompany() {
                    CompanyId = company.CompanyId,
                    DefaultAdminAccess = company.DefaultAdminAccess,
                    DefaultResellerAccess = company.DefaultResellerAccess,
                    DefaultUserAccess = company.DefaultUserAccess,
                    Page = company.Page
                });
            }
            JsonResult toReturn = new JsonResult() {
                Data = customResult,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return toReturn;
        }
        /// <summary>
        /// order is a comma-separated list of page IDs; found pages get ranks 0, 1, 2 in list
        /// order, unknown IDs take no rank, and a non-numeric entry throws.
        /// </summary>
        public HttpStatusCode saveSortPage(string order) {
            string[] lists = order.Split(',');
            var pages = pagesService.GetAllPages(true).ToList();
            int order_rank = 0;
            foreach (var page in lists) {
                Pages target = pages.Find(f => f.pageID == Convert.ToInt16(page));
                if (target != null) {
                    target.sortOrder = order_rank;
                    order_rank += 1;
                }
            }
            pagesService.SavePages();
            return HttpStatusCode.OK;
        }
        public JsonResult syncServerPA(int status = 0) {
            ResponseVM response = new ResponseVM();
            // Status 1 only compares this server's stored snapshot with a fresh serialization of
            // the pages; a missing server gives null and reads as "Not Synced". Both outcomes go
            // back as success.
            if (status == 1) {
                //Check whether the page access stored for this server matches the current pages
                var pages = pagesService.GetAllPages(false).ToList();
                //This server base
                var master = Utility.ConvertModelToString(pages);

                var selected = serverIdentificationService.ThisServer()?.PageAccess;
                bool same = master.Equals(selected);
                if (same)
                    response = ResponseVM.CreateSuccess("Synced");
                else
                    response = ResponseVM.CreateSuccess("Not Synced");
            } else {
                var pages = pagesService.GetAllPages(false).ToList();
                var thisServer = serverIdentificationService.ThisServer();
                // Any other status stores a new snapshot only when this server's GUID equals this
                // fixed value; every other server gets "Bad Request".
                if (thisServer.GUID == "36E75A14-4908-439B-ACE0-1658BE480864") {
                    thisServer.PageAccess = Utility.ConvertModelToString(pages);
                    serverIdentificationService.UpdateServerIdentification(thisServer);
                    response.SetSuccess("");
                } else
                    response.SetFail("Bad Request");
            }
            return response.ToJsonResult();
        }
        #endregion
    }
}
