/*
 * Three report actions each pick a camera list according to the branch, PDF flag or the caller's
 * role and company, then reduce it to store entries of id and name. They put those stores, the
 * requested period, the PDF flag and the current culture name in ViewBag and render the matching
 * view. The company report also loads regional tags, taken from a caller-supplied company code
 * when rendering a PDF locally or as superadmin.
 */
using Quartz;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using TormeTo.Services;
using System.Runtime.Serialization.Json;
using log4net;
using log4net.Config;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        public ActionResult MallMonthlyReportViewer(int branchId = -1, string month = "", bool pdf = false)
        {
            List<FFCamera> Cameras;
            // With a branch and pdf set, only that branch's cameras are used; with a branch but no
            // pdf, all cameras of the caller's company are used, so the view can list every store.
            if (branchId != -1)
            {
                if (pdf)
                    Cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                else
                    Cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            else if (MyHelper.Role == "superadmin")
                Cameras = ffCompositeService.GetAllCameras().ToList();
            else
            {
                Cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            List<object> Stores = new List<object>();

            // x keeps the previous camera's branch name, and a store is added only when the name
            // changes. Only adjacent duplicates collapse, so each store appears once only if
            // cameras arrive grouped by branch: names A,A,B give stores A,B, but A,B,A gives
            // A,B,A.
            string x = "";
            if (Cameras.Count != 0)
            {
                for (int a = 0; a < Cameras.Count; a++)
                {
                    string y = "";
                    y = Cameras[a].BranchName;

                    if (x != y)
                    {
                        x = Cameras[a].BranchName;
                        Stores.Add(new StoreFrontConversionStoreViewModel() { id = Cameras[a].BranchId.ToString(), Name = x });
                    }
                }
            }
            ViewBag.Stores = Stores;
            ViewBag.smonth = month;
            ViewBag.pdf = pdf;
            // The month must match MM/yyyy exactly or ParseExact throws; the null provider means
            // the current culture, which also sets the language of the full month name.
            if (pdf)
                ViewBag.month = DateTime.ParseExact(month, "MM/yyyy", null).ToString("MMMM");
            ViewBag.SelectedBranch = branchId;
            var culture = System.Globalization.CultureInfo.CurrentCulture.Name;
            ViewBag.culture = culture;
            return View();
        }







        [AllowAnonymous]
        [HttpGet]
        public ActionResult StoreCrossShopperReport()
        {
            // With these fixed values the camera list is chosen by role alone, and no day name is
            // set.
            int branchId = -1;
            string date = "";
            bool pdf = false;
            List<FFCamera> Cameras = null;
            if (branchId != -1)
            {
                if (pdf)
                    Cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                else
                    Cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            else if (MyHelper.Role == "superadmin")
                Cameras = ffCompositeService.GetAllCameras().ToList();
            else if (MyHelper.Role == "admin")
            {
                Cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            else
            {
                // Users who are neither superadmin nor admin see only cameras in branches from
                // their granted-access list; with no grants the store list is empty.
                var userId = userService.GetUser(MyHelper.UserName);
                var accessBranches = ffUserAccessService.GetAllUserGrantedList(userId.ID).Select(access => access.BranchId).ToList();
                var Camera = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                Cameras = Camera.Where(cam => accessBranches.Contains(cam.BranchId)).ToList();
            }
            List<object> Stores = new List<object>();

            string x = "";
            // The store-building loop works as in the monthly viewer: only adjacent cameras with
            // the same branch name collapse into one store.
            if (Cameras.Count != 0)
            {
                for (int a = 0; a < Cameras.Count; a++)
                {
                    string y = "";
                    y = Cameras[a].BranchName;

                    if (x != y)
                    {
                        x = Cameras[a].BranchName;
                        Stores.Add(new StoreFrontConversionStoreViewModel() { id = Cameras[a].BranchId.ToString(), Name = x });
                    }
                }
            }
            ViewBag.Stores = Stores;
            ViewBag.sdate = date;
            ViewBag.pdf = pdf;
            if (pdf)
                ViewBag.day = DateTime.ParseExact(date, "dd/MM/yyyy", null).ToString("dddd");
            ViewBag.SelectedBranch = branchId;
            var culture = System.Globalization.CultureInfo.CurrentCulture.Name;
            ViewBag.culture = culture;
            return View();
        }




        [AllowAnonymous]
        [HttpGet]
        public ActionResult CompanyCrossShopperReport(String date = "-1", bool pdf = false, String selectedRegionID = "", string pdfCompanyCode = "")
        {
            // Superadmin gets cameras from every company, and anyone else gets only their own
            // company's cameras.
            List<FFCamera> CameraList = null;
            if (MyHelper.Role == "superadmin")
                CameraList = ffCompositeService.GetAllCameras().ToList();
            else
            {
                CameraList = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }
            List<object> Stores = new List<object>();

            string x = "";
            // No count check is needed here, because a list with no cameras simply skips the loop
            // and leaves Stores empty.
            for (int a = 0; a < CameraList.Count; a++)
            {
                string y = "";
                y = CameraList[a].BranchName;

                if (x != y)
                {
                    x = CameraList[a].BranchName;
                    Stores.Add(new StoreFrontConversionStoreViewModel() { id = CameraList[a].BranchId.ToString(), Name = x });
                }
            }

            ViewBag.Stores = Stores;
            ViewBag.date = date;
            // When pdf is set, date must match dd/MM/yyyy exactly or ParseExact throws; the
            // default "-1" would throw here.
            if (pdf)
                ViewBag.day = DateTime.ParseExact(date, "dd/MM/yyyy", null).ToString("dddd");
            ViewBag.pdf = pdf;
            // The region id is percent-encoded so the view can place it in a URL unchanged.
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);
            // A PDF request that is local or from superadmin loads tags for pdfCompanyCode instead
            // of the caller's company, so a PDF can be rendered for another company.
            if (pdf && (Request.IsLocal || MyHelper.Role == "superadmin"))
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(pdfCompanyCode);
            else
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            return View();
        }




    }
}
