/*
 * Serves the four sales-conversion report viewer pages: site and company, each with a daily and a
 * weekly view. Every action first records the page visit through userCPIService under its own page
 * name, then fills ViewBag for the view. The site actions pick cameras by the caller's role,
 * collapse them into a store list by branch, and pass the selection state along. The company
 * actions pass the company's regional tag list and the current culture name.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        // SiteSales
        public ActionResult SiteSalesConversionDailyReportViewer()
        {
            UserCPI uc = new UserCPI();
            uc.PageName = "SiteSalesConversionDailyReportViewer";
            userCPIService.Create(uc);
            // branchId stays at -1, so the role checks below pick the cameras. The branch-specific
            // lookup and the weekday path run only when branchId and pdf hold other values.
            int branchId = -1;
            string date = "";
            bool pdf = false;
            List<FFCamera> cameras = null;
            if (branchId != -1)
            {
                if (pdf)
                    cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                else
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            else
            {
                // Roles are compared as exact strings. Superadmin gets every company's cameras,
                // admin gets its own company's, and any other role gets only cameras in its
                // granted branches.
                if (MyHelper.Role == "superadmin")
                    cameras = ffCompositeService.GetAllCameras().ToList();
                else if (MyHelper.Role == "admin")
                {
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                }
                else
                {
                    var user = userService.GetUser(MyHelper.UserName);
                    // A camera passes the filter below only if its BranchId is in this list, so a
                    // user with no grants ends up with no cameras and no stores.
                    List<long> accessBranches = ffUserAccessService.GetAllUserGrantedList(user.ID).Select(x => x.BranchId).ToList();
                    var temp = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                    cameras = temp.Where(x => accessBranches.Contains(x.BranchId)).ToList();
                }
            }
            var Stores = new List<object>();
            string PreviousName = "";
            if (cameras.Count != 0)
            {
                // A store is added only when a camera's branch name differs from the one before
                // it. Branch names North, North, South, North therefore give three stores, with
                // North twice. One entry per branch depends on the cameras arriving grouped by
                // branch.
                for (int i = 0; i < cameras.Count; i++)
                {
                    string CurrentCameraBranch = "";
                    CurrentCameraBranch = cameras[i].BranchName;
                    if (PreviousName != CurrentCameraBranch)
                    {
                        PreviousName = cameras[i].BranchName;
                        // The store id is the branch id as text, taken from the first camera in
                        // each run of the same branch name.
                        Stores.Add(new StoreFrontConversionStoreViewModel { id = cameras[i].BranchId.ToString(), Name = PreviousName });
                    }
                }
            }
            ViewBag.Stores = Stores;
            ViewBag.sdate = date;
            ViewBag.pdf = pdf;
            if (pdf)
            {
                // ParseExact throws unless the date is day/month/four-digit year. The null
                // provider means the current culture, and "dddd" gives the full weekday name in
                // that culture.
                var day = DateTime.ParseExact(date, "dd/MM/yyyy", null).ToString("dddd");
                ViewBag.day = day;
            }
            ViewBag.SelectedBranch = branchId;
            return View();
        }

        public ActionResult SiteSalesConversionWeeklyReportViewer()
        {
            UserCPI uc = new UserCPI();
            uc.PageName = "SiteSalesConversionWeeklyReportViewer";
            userCPIService.Create(uc);
            int branchId = -1;
            string date = "";
            bool pdf = false;
            List<FFCamera> cameras = null;
            if (branchId != -1)
            {
                if (pdf)
                    cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                else
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            else
            {
                // This page checks "superadmin" and "admin". Every other role is limited
                // to its granted branches.
                if (MyHelper.Role == "superadmin")
                    cameras = ffCompositeService.GetAllCameras().ToList();
                else if (MyHelper.Role == "admin")
                {
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                }
                else
                {
                    var user = userService.GetUser(MyHelper.UserName);
                    List<long> accessBranches = ffUserAccessService.GetAllUserGrantedList(user.ID).Select(x => x.BranchId).ToList();
                    var temp = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                    cameras = temp.Where(x => accessBranches.Contains(x.BranchId)).ToList();
                }
            }
            var Stores = new List<object>();
            string PreviousName = "";
            if (cameras.Count != 0)
            {
                // Builds the store list the same way as the daily viewer, dropping only adjacent
                // repeats of a branch name.
                for (int i = 0; i < cameras.Count; i++)
                {
                    string CurrentCameraBranch = "";
                    CurrentCameraBranch = cameras[i].BranchName;
                    if (PreviousName != CurrentCameraBranch)
                    {
                        PreviousName = cameras[i].BranchName;
                        Stores.Add(new StoreFrontConversionStoreViewModel { id = cameras[i].BranchId.ToString(), Name = PreviousName });
                    }
                }
            }
            ViewBag.Stores = Stores;
            ViewBag.sdate = date;
            ViewBag.pdf = pdf;
            if (pdf)
            {
                var day = DateTime.ParseExact(date, "dd/MM/yyyy", null).ToString("dddd");
                ViewBag.day = day;
            }
            ViewBag.SelectedBranch = branchId;
            // The current culture name, such as en-US, goes to the view here; the daily site
            // viewer does not set it.
            string culture = System.Globalization.CultureInfo.CurrentCulture.Name;
            ViewBag.culture = culture;
            return View();
        }

        //Company Sales
        public ActionResult CompanySalesConversionDailyReportViewer()
        {
            // If logging the visit or loading the tags fails, the error is written to the
            // exception log and the view still renders, possibly without RegionalTagList.
            try
            {
                UserCPI uc = new UserCPI();
                uc.PageName = "CompanySalesConversionDaily";
                userCPIService.Create(uc);
                // Regional tags are read for the caller's company code only.
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
                string culture = System.Globalization.CultureInfo.CurrentCulture.Name;
                ViewBag.culture = culture;
            }
            catch (Exception ex)
            {
                Utility.WriteExceptionLog(ex);
            }
            return View();
        }

        public ActionResult CompanySalesConversionWeeklyReportViewer()
        {
            UserCPI uc = new UserCPI();
            uc.PageName = "CompanySalesConversionWeekly";
            userCPIService.Create(uc);
            // Nothing here catches exceptions, so a failed visit log or tag lookup ends the
            // request with that error, unlike the daily company viewer.
            ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            string culture = System.Globalization.CultureInfo.CurrentCulture.Name;
            ViewBag.culture = culture;
            return View();
        }


    }
}
