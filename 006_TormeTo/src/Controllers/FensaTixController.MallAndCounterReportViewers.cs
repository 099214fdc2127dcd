/*
 * Three report-viewer actions (mall daily, mall weekly, counter daily) share one body: each picks
 * the cameras visible to the current user, reduces them to a list of stores, and passes that list
 * to its view through ViewBag. The report date, PDF flag, selected branch and current culture name
 * go with it. Which cameras are used depends on the role and company code read from MyHelper. The
 * actions keep no state between calls.
 */
namespace TormeTo.Controllers
{
    using TormeTo.Services.CompositeService;
    using TormeTo.Services.SingularService;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Timers;
    using System.Transactions;
    using System.Web.Mvc;
    using TormeTo.Models;
    using TormeTo.Helper;
    using TormeTo.ViewModel;

    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Renders the mall daily report view; the camera choice and ViewBag keys set here match
        /// the two actions below, so a change to one usually belongs in all three.
        /// </summary>
        public ActionResult MallDailyReportViewer()
        {
            // s holds the selected branch ID, with -1 meaning no branch; it is returned to the
            // view as SelectedBranch.
            var s = -1;
            var sdate = "";
            bool pdf = false;
            List<FFCamera> cameras = null;
            if (s != -1)
            {
                if (pdf)
                    cameras = ffCameraService.GetCameras(c => c.BranchId == s).ToList();
                else
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            else
            {
                // With no branch selected, the role decides the cameras: superadmin gets every
                // company's cameras, demo gets a fixed set of camera IDs, and any other role gets
                // only the cameras of MyHelper.CompanyCode. The role strings are compared exactly,
                // including case.
                if (MyHelper.Role == "superadmin")
                    cameras = ffCompositeService.GetAllCameras().ToList<FFCamera>();
                else if (MyHelper.Role == "demo")
                {
                    // The demo set is matched on camera ID, so its stores are whichever branches
                    // those cameras belong to.
                    List<long> ids = new List<long> { 609, 662, 663, 664 };
                    cameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
                }
                else
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            List<object> data = new List<object> { };
            var previousCamera = "";
            if (cameras.Count != 0)
            {

                // Only neighbouring cameras with the same BranchName are merged into one store, so
                // the list has one entry per branch only when cameras come grouped by branch; for
                // names A, A, B, A the view gets A, B, A.
                for (var i = 0; i < cameras.Count; i++)
                {
                    var name = "";
                    name = cameras[i].BranchName;

                    if (previousCamera != name)
                    {
                        previousCamera = cameras[i].BranchName;
                        // Each store entry carries the branch ID as a string and the branch name;
                        // an empty camera list leaves Stores empty.
                        data.Add(new StoreFrontConversionStoreViewModel { id = cameras[i].BranchId.ToString(), Name = previousCamera });
                    }
                }
            }
            ViewBag.Stores = data;
            
            ViewBag.sdate = sdate;
            ViewBag.pdf = pdf;
            
            if (pdf)
                ViewBag.day = System.DateTime.ParseExact(sdate, "dd/MM/yyyy", null).ToString("dddd");
            ViewBag.SelectedBranch = s;
            // The request's culture name, such as en-US, lets the view format its output to match.
            string strCultureName = CultureInfo.CurrentCulture.Name;
            ViewBag.culture = strCultureName;
            return View();
        }

        /// <summary>
        /// Same steps as MallDailyReportViewer, rendered with the weekly view.
        /// </summary>
        public ActionResult MallWeeklyReportViewer()
        {
            var s = -1;
            var sdate = "";
            bool pdf = false;
            List<FFCamera> cameras = null;
            if (s != -1)
            {
                if (pdf)
                    cameras = ffCameraService.GetCameras(c => c.BranchId == s).ToList();
                else
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            else
            {
                // Same role rule as the daily action: superadmin sees all cameras, demo sees the
                // fixed IDs, and any other role sees its own company's cameras.
                if (MyHelper.Role == "superadmin")
                    cameras = ffCompositeService.GetAllCameras().ToList<FFCamera>();
                else if (MyHelper.Role == "demo")
                {
                    List<long> ids = new List<long> { 609, 662, 663, 664 };
                    cameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
                }
                else
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            List<object> data = new List<object> { };
            var previousCamera = "";
            if (cameras.Count != 0)
            {

                // Merges only neighbouring cameras with the same branch name, as in the daily
                // action.
                for (var i = 0; i < cameras.Count; i++)
                {
                    var name = "";
                    name = cameras[i].BranchName;

                    if (previousCamera != name)
                    {
                        previousCamera = cameras[i].BranchName;
                        data.Add(new StoreFrontConversionStoreViewModel { id = cameras[i].BranchId.ToString(), Name = previousCamera });
                    }
                }
            }
            ViewBag.Stores = data;
            ViewBag.sdate = sdate;
            ViewBag.pdf = pdf;
            // The weekday name is set only when pdf is true, so the view must not rely on
            // ViewBag.day otherwise.
            if (pdf)
                ViewBag.day = System.DateTime.ParseExact(sdate, "dd/MM/yyyy", null).ToString("dddd");
            ViewBag.SelectedBranch = s;
            string strCultureName = CultureInfo.CurrentCulture.Name;
            ViewBag.culture = strCultureName;
            return View();
        }
        /// <summary>
        /// Renders the counter daily report view with the same store list and ViewBag values as the
        /// mall actions.
        /// </summary>
        public ActionResult CounterDailyReportViewer()
        {
            var s = -1;
            var sdate = "";
            bool pdf = false;
            List<FFCamera> cameras = null;
            if (s != -1)
            {
                if (pdf)
                    cameras = ffCameraService.GetCameras(c => c.BranchId == s).ToList();
                else
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            else
            {
                // Camera choice by role, as in the mall actions.
                if (MyHelper.Role == "superadmin")
                    cameras = ffCompositeService.GetAllCameras().ToList<FFCamera>();
                else if (MyHelper.Role == "demo")
                {
                    List<long> ids = new List<long> { 609, 662, 663, 664 };
                    cameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
                }
                else
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            List<object> data = new List<object> { };
            var previousCamera = "";
            if (cameras.Count != 0)
            {

                // Builds one store entry for each run of neighbouring cameras that share a branch
                // name.
                for (var i = 0; i < cameras.Count; i++)
                {
                    var name = "";
                    name = cameras[i].BranchName;

                    if (previousCamera != name)
                    {
                        previousCamera = cameras[i].BranchName;
                        data.Add(new StoreFrontConversionStoreViewModel { id = cameras[i].BranchId.ToString(), Name = previousCamera });
                    }
                }
            }
            ViewBag.Stores = data;
            ViewBag.sdate = sdate;
            ViewBag.pdf = pdf;            
            // Parsing sdate here throws if it is not in dd/MM/yyyy form.
            if (pdf)
                ViewBag.day = System.DateTime.ParseExact(sdate, "dd/MM/yyyy", null).ToString("dddd");
            ViewBag.SelectedBranch = s;
            string strCultureName = CultureInfo.CurrentCulture.Name;
            ViewBag.culture = strCultureName;

            return View();
        }
    }
}
