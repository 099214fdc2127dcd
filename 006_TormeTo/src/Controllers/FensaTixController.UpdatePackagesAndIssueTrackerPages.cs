/*
 * Serves update-package data as JSON and prepares the pages for counter status, plotting,
 * floorplans and issue tracking. The two package endpoints read records through
 * ffccpUpdateZIPDetailService and serialize them with JavaScriptSerializer. On any exception they
 * return a JSON object holding the step counter and an error text, rather than throwing. The two
 * tracker actions gather category lists from updateControlService and server, company and site
 * lists from ffCompositeService into ViewBag, then render their views. IsDemoSession returns the
 * bool from Utility.IsClientSideDemoCookieSession as JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Controllers

{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// AllowAnonymous lets this action skip the controller's authorization filters, so callers
        /// that are not signed in can reach it.
        /// </summary>
        [AllowAnonymous]
        public JsonResult IsDemoSession()
        {
            bool isDemoSession = Utility.IsClientSideDemoCookieSession();
            return isDemoSession.ToJsonResult();
        }
        public ContentResult GetFFCCPUpdatePackages()
        {
            // The step counter is the only thing the catch block sends back about where the
            // failure happened.
            int step = 0;
            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // Raising the length limit stops a long package list from making Serialize throw,
                // which would otherwise send the request to the catch block.
                serializer.MaxJsonLength = int.MaxValue;
                List<FFCCPUpdateZIPDetail> editableReportList = new List<FFCCPUpdateZIPDetail>();

                step = 1;
                // Records are sorted newest upload first, so the client receives them in that
                // order.
                editableReportList = ffccpUpdateZIPDetailService.GetAllFFCCPUpdateZIPDetails().OrderByDescending(o => o.UploadedDateTime).ToList();
                // Wrapping the list gives the reply the shape {"data":[...]}.
                var packageDetailsFromDB = new
                {
                    data = editableReportList,
                };

                return new ContentResult { Content = serializer.Serialize(packageDetailsFromDB), ContentType = "application/json" };
            }
            catch (Exception)
            {
                // The reply is a JSON object giving the step reached (0 before the query, 1 after)
                // and a generic error text.
                return new ContentResult { Content = new JavaScriptSerializer().Serialize(new { step = step, error = "Request failed." }), ContentType = "application/json" };
            }
        }

        public ContentResult GetFFCCPZIPSQL(string s = "")
        {
            // Holds 0 until the lookup starts and 1 from then on, as in the list endpoint.
            int step = 0;
            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                serializer.MaxJsonLength = int.MaxValue;
                FFCCPUpdateZIPDetail editableReport = new FFCCPUpdateZIPDetail();

                step = 1;
                // The record is matched by comparing its MD5 with s, which is an empty string when
                // the caller sends no value.
                editableReport = ffccpUpdateZIPDetailService.GetFFCCPUpdateZIPDetail(w => w.MD5 == s);
                // Null values become empty strings, so u and d are always strings in the reply.
                // For example, a record with SQL null and ChangeLog "" gives {"u":"","d":""}.
                var results = new
                {
                    u = editableReport.SQL == null ? "" : editableReport.SQL,
                    d = !String.IsNullOrEmpty(editableReport.ChangeLog) ? editableReport.ChangeLog : ""
                };

                return new ContentResult { Content = serializer.Serialize(results), ContentType = "application/json" };
            }
            catch (Exception)
            {
                return new ContentResult { Content = new JavaScriptSerializer().Serialize(new { step = step, error = "Request failed." }), ContentType = "application/json" };
            }
        }

        [AllowAnonymous]
        public ActionResult FloorplanContainer()
        {
            return View();
        }



        public ActionResult CountingDataIntegrity()
        {
            return View();
        }

        public ActionResult CounterStatus(bool pdf = false)
        {
            // The pdf flag reaches the view only through ViewBag.pdf.
            ViewBag.pdf = pdf;
            return View();
        }

        [AllowAnonymous]
        public ActionResult CounterPlotting()
        {
            return View();
        }

        [ActionName("HealthCheckAndDataIssueTracker")]
        public ActionResult HealthCheckAndDataIssueTracker(bool pdf = false)
        {
            List<string> dataIssueCategoryList = new List<string>();
            List<string> ffcDataIssueCategoryList = new List<string>();
            // Any failure while loading categories is swallowed, and the page still renders with
            // whichever lists were filled before it.
            try
            {
                dataIssueCategoryList = updateControlService.GetUpdateControls(w => w.Control == "CustomerDataIssueCategory")
                    .Select(s => s.Value)
                    .Distinct()
                    .ToList();

                // Values equal to INVESTIGATED are left out of the FFC category list.
                ffcDataIssueCategoryList = updateControlService.GetUpdateControls(w => w.Control == "FFCDataIssueCategory" && w.Value != "INVESTIGATED")
                    .Select(s => s.Value)
                    .Distinct()
                    .ToList();
            }
            catch (Exception)
            {
                /* ignored */
            }

            ViewBag.DataIssueCategoryList = dataIssueCategoryList;

            ViewBag.FFCDataIssueCategoryList = ffcDataIssueCategoryList;

            ServerCompanySiteCounterSelector serverCompanySiteCounterSelector = new ServerCompanySiteCounterSelector();

            // This call sits outside the try block, so an exception from it leaves the action
            // unhandled.
            serverCompanySiteCounterSelector = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, false, false, "");

            ViewBag.ServerList = serverCompanySiteCounterSelector.ServerList;

            ViewBag.CompanyList = serverCompanySiteCounterSelector.CompanyList;

            ViewBag.SiteList = serverCompanySiteCounterSelector.SiteList;

            ViewBag.CounterFirmwareList = FFCameraVersionService.GetCounterFirmwareVersion319BelowAndAbove();

            return View();
        }

        [ActionName("IssueTracker")]
        public ActionResult IssueTracker(bool pdf = false) 
        {
            // Loads the same ViewBag data as HealthCheckAndDataIssueTracker and adds TunerList.
            List<string> dataIssueCategoryList = new List<string>();
            List<string> ffcDataIssueCategoryList = new List<string>();
            try
            {
                dataIssueCategoryList = updateControlService.GetUpdateControls(w => w.Control == "CustomerDataIssueCategory")
                    .Select(s => s.Value)
                    .Distinct()
                    .ToList();

                ffcDataIssueCategoryList = updateControlService.GetUpdateControls(w => w.Control == "FFCDataIssueCategory" && w.Value != "INVESTIGATED")
                    .Select(s => s.Value)
                    .Distinct()
                    .ToList();
            }
            catch (Exception)
            {
                /* ignored */
            }

            ViewBag.DataIssueCategoryList = dataIssueCategoryList;

            ViewBag.FFCDataIssueCategoryList = ffcDataIssueCategoryList;

            ServerCompanySiteCounterSelector serverCompanySiteCounterSelector = new ServerCompanySiteCounterSelector();

            serverCompanySiteCounterSelector = ffCompositeService.GetServerCompanySiteCounterList(MyHelper.CompanyCode, MyHelper.UserName, MyHelper.Role, false, false, "");

            ViewBag.ServerList = serverCompanySiteCounterSelector.ServerList;

            ViewBag.CompanyList = serverCompanySiteCounterSelector.CompanyList;

            ViewBag.SiteList = serverCompanySiteCounterSelector.SiteList;

            ViewBag.CounterFirmwareList = FFCameraVersionService.GetCounterFirmwareVersion319BelowAndAbove();

            // Only the role superadmin together with user name devuser gets tuners; every other
            // user gets null, so the view must allow a null TunerList.
            ViewBag.TunerList = (MyHelper.Role == "superadmin" && MyHelper.UserName == "devuser") ? verificationTunerService.GetOdooVerificationTuners() : null;
            return View();
        }
    }
}
