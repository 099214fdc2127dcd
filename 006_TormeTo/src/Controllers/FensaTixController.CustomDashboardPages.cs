/*
 * Builds the view data for two dashboard pages: a custom dashboard and a report builder. The
 * dashboard computes default date ranges from UTC shifted by a caller-supplied hour offset. It
 * fills server, site and company pickers from the composite service. A parent company gets its
 * child companies as the company list, replacing the selector's own list. The report builder page
 * only sets a builder flag and the company name.
 */
using CsvHelper;
using CsvHelper.Configuration;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Transactions;
using System.Web.Configuration;
using System.Web.Mvc;
using Telerik.Reporting;
using Telerik.Reporting.Processing;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        public ActionResult CustomDashboard(double tmz = 0, bool exportAsPdf = false, bool exportAsJson = false)
        {
            // Takes the first server of the list fetched with the final flag set to true; First
            // throws if that list is empty.
            var thisServer = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, true).ServerList.First();

            ViewBag.ThisServer = thisServer.ServerGUID;
            ViewBag.exportAsPdf = exportAsPdf;
            ViewBag.exportAsJson = exportAsJson;

            // Example: tmz = 5.5 at 20:00 UTC on the 10th gives 01:30 on the 11th, so the report
            // date is the 10th and the week range runs from the 4th to the 10th.
            ViewBag.reportStartDate = System.DateTime.UtcNow.AddHours(tmz).AddDays(-1).Date.ToString("dd/MM/yyyy");
            ViewBag.rangeEndDate = System.DateTime.UtcNow.AddHours(tmz).AddDays(-1).Date.ToString("dd/MM/yyyy");
            ViewBag.rangeStartDate = System.DateTime.UtcNow.AddHours(tmz).AddDays(-1).Date.AddDays(-6).Date.ToString("dd/MM/yyyy");
            ViewBag.reportStartMonth = System.DateTime.UtcNow.AddHours(tmz).AddMonths(-1).Date.ToString("MMMM yyyy");

            var list = new ServerCompanySiteCounterSelector();
            list = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, false);

            var comp = companyService.ThisCompany();
            var response = companyService.CheckParentCompanyResponse(comp);
            ViewBag.CheckParentCompanyResponse = response;
            // A null response counts as not being a parent company.
            var isParentCompany = response != null && response.IsParentCompany;
            ViewBag.isParentCompany = isParentCompany;
            if (isParentCompany)
            {
                ViewBag.CompanyList = response.ChildCompanyList;
                // Overwrites the previous assignment, mapping each child company to a group with
                // only its ID, code and name set.
                ViewBag.CompanyList = response.ChildCompanyList
                   .Select(s => new ServerCompanySiteCounterGroup
                   {
                       CompanyID = s.ID,
                       CompanyCode = s.CompanyCode,
                       CompanyName = s.CompanyName
                   }).ToList();
            }
            else
                ViewBag.CompanyList = list.CompanyList;

            ViewBag.ServerList = list.ServerList;
            ViewBag.SiteList = list.SiteList;
            ViewBag.TodayDate = System.DateTime.UtcNow.AddHours(tmz).Date.ToString("dd/MM/yyyy");

            return View();
        }

        public ActionResult CustomReportBuilder()
        {
            ViewBag.IsBuilder = true;
            ViewBag.CompanyName = MyHelper.CompanyName;
            return View();
        }
    }
}
