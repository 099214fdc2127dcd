/*
 * Builds the pages for the verification tracker, hourly counting data integrity, an internal AJAX
 * call runner and the effectiveness report, filling ViewBag with the lists each Razor view needs.
 * Access is gated from values on MyHelper, which carry the current user's role, user name and
 * company code. The verification tracker gathers data issue categories, a server, company and site
 * selector, firmware versions and, for one specific account, tuner lists. The effectiveness report
 * resolves the cameras the user may see and turns them into a store list for the branch picker.
 */
using TormeTo.App_Code;
using TormeTo.App_Code.FootfallCounterSupportTicketing.App_Code;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Telerik.Reporting.Processing;
using Telerik.Reporting;
using System.Data;
using System.DirectoryServices;
using System.IO;
using System.Linq.Expressions;
using System.Security.Principal;
using System.ServiceProcess;

using System.Data.Entity;
using NReco.VideoInfo;
using LinqKit;
using Quartz.Impl;
using Quartz;

using Newtonsoft.Json;
using WinSCP;
using Quartz.Impl.Triggers;

using System.Drawing.Imaging;

using System.Windows.Forms;
using QRCoder;

using System.IO.Compression;
using System.Web.Routing;
using System.Net.Mail;
using Microsoft.Web.Administration;


using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using MongoDB.Bson;


using System.Web.Caching;
using System.Net.Http;
using System.Net.Http.Headers;


using MongoDB.Driver;
using System.Security.Cryptography;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region XBusinessReportController
        #region AjaxCall
        #region VerificationTracker

        [ActionName("VerificationTracker")]
        public ActionResult VerificationTracker(bool pdf = false)
        {
            // Lets the request through when the role is superadmin or the user name is meta;
            // anyone matching neither gets the login view.
            if (MyHelper.Role != "superadmin" && MyHelper.UserName != "meta") { return View("~/Views/Account/Login.cshtml"); }

            List<String> dataIssueCategoryList = new List<String>();
            List<String> FFCdataIssueCategoryList = new List<String>();

            try
            {
                // Category lists come from update control rows keyed by Control name; Distinct
                // removes repeated values, and the FFC list also drops the INVESTIGATED category.
                dataIssueCategoryList = updateControlService.GetUpdateControls(w => w.Control == "CustomerDataIssueCategory").Select(s => s.Value).Distinct().ToList<string>();
                FFCdataIssueCategoryList = updateControlService.GetUpdateControls(w => w.Control == "FFCDataIssueCategory" && w.Value != "INVESTIGATED").Select(s => s.Value).Distinct().ToList<string>();
            }
            catch (Exception)
            {

            }

            ViewBag.DataIssueCategoryList = dataIssueCategoryList;
            ViewBag.FFCDataIssueCategoryList = FFCdataIssueCategoryList;

            ServerCompanySiteCounterSelector SiteCounterSelector = new ServerCompanySiteCounterSelector();

            // One composite call returns the server, company and site lists together, scoped by
            // the user's company code, name and role.
            SiteCounterSelector = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role);

            ViewBag.ServerList = SiteCounterSelector.ServerList;
            ViewBag.CompanyList = SiteCounterSelector.CompanyList;
            ViewBag.SiteList = SiteCounterSelector.SiteList;

            ViewBag.CounterFirmwareList = FFCameraVersionService.GetCounterFirmwareVersion319BelowAndAbove();

            // Stricter than the entry check: tuners load only when the role is superadmin and the
            // user name is meta together; otherwise the view gets null.
            ViewBag.TunerList = (MyHelper.Role == "superadmin" && MyHelper.UserName == "meta") ? verificationTunerService.GetOdooVerificationTuners() : null;

            return View();
        }
        #endregion

        public ActionResult HourlyCountingDataIntegrity()
        {
            return View();
        }

        [AllowAnonymous]
        public ActionResult AjaxCall(string r = "")
        {
            // A null URL is treated as empty; when it points at localhost or one of the two listed
            // hosts, the project URL from Utility replaces it, otherwise the configured value is
            // kept.
            ViewBag.ServerAddress = (tormeToURL ?? "").ToLower().Contains("localhost") || (tormeToURL ?? "").ToLower().Contains("counter-vendor.example") ||
                (tormeToURL ?? "").ToLower().Contains("portal.vendor.example") ? Utility.GetProjectURL() : tormeToURL;

            // Writes the resolved address back to the shared field so the health check below uses
            // the same base URL as the view.
            tormeToURL = (string)ViewBag.ServerAddress;


            if (r == "CounterHealthCheck")
            {
                // Runs the counter health check analytic, passing the resolved URL and mostly
                // empty or default filters, when r asks for it.
                ContentResult result = GetCounterHealthCheckAnalytic(null, null, null, null, "", "", "", 0, tormeToURL, "", "", "", "", true, false, 0, false, null);
            }


            return View();
        }
        #endregion

        #region AJAX_CALL

        [HttpGet]
        [AllowAnonymous]
        public ActionResult EffectivenessReport(int branchId = -1, string startDate = null, string endDate = null, string cStartDate = null, string cEndDate = null, bool pdf = false)
        {
            // Any signed-in user may view the report; only an empty user name is sent to login.
            if (string.IsNullOrEmpty(MyHelper.UserName)) { return View("~/Views/Account/Login.cshtml"); }
            // Page visits are logged through userCPIService only for normal views, so PDF renders
            // are not counted.
            if (!pdf)
            {
                var userCPI = new UserCPI();
                userCPI.PageName = "EffectivenessReport";
                userCPIService.Create(userCPI);
            }
            else
            {
                ViewBag.IsPrintPDF = true;
            }
            ViewBag.selectedBranch = branchId;
            ViewBag.selectedStart = startDate;
            ViewBag.selectedEnd = endDate;
            ViewBag.cStartDate = cStartDate;
            ViewBag.cEndDate = cEndDate;

            Company company = companyService.GetCompany(MyHelper.CompanyCode);
            ViewBag.Setting = company.Setting;

            List<FFCamera> listi = null;

            // A branchId of -1 means no branch filter; superadmins read cameras across all
            // companies, other users only their own company's cameras.
            if (branchId != -1)
                listi = MyHelper.Role == "superadmin" ? ffCameraService.GetCameras(c => c.BranchId == branchId).ToList() : ffCompositeService.GetAllCameras(MyHelper.CompanyCode).Where(c => c.BranchId == branchId).ToList();
            else if (MyHelper.Role == "superadmin")
                listi = ffCompositeService.GetAllCameras().ToList();
            else
            {
                listi = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList<FFCamera>();
            }

            var branchs = new List<object>();

            var checkName = "";

            // A store is added only when the branch name differs from the previous camera's, so
            // names A, A, B, A produce A, B, A.
            for (var i = 0; i < listi.Count; i++)
            {
                var Name = "";
                Name = listi[i].BranchName;
                if (checkName != Name)
                {
                    checkName = listi[i].BranchName;

                    branchs.Add(new StoreFrontConversionStoreViewModel() { id = listi[i].BranchId.ToString(), Name = checkName });
                }
            }

            ViewBag.Stores = branchs;

            ViewBag.DatePicker = true;
            ViewBag.SelectedBranch = branchId;

            return View();
        }
        #endregion
        #endregion
    }

}
