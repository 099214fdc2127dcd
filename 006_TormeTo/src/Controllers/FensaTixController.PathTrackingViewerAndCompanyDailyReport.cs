/*
 * Builds the data for two report pages: a path tracking viewer and a company daily report. Each
 * action picks cameras by role: superadmin calls GetAllCameras with no company code, demo loads a
 * fixed list of camera IDs, and any other role loads the cameras for MyHelper.CompanyCode. The
 * action then folds that list into branch entries, plus camera entries for the viewer, and hands
 * them to the views through ViewBag. Both actions also pass the current culture name and, in PDF
 * mode, the weekday of the requested date. The daily report additionally logs a page visit, loads
 * regional tags and passes the parent company check result.
 */
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web;
using System.IO;
using System.Web.Mvc.Html;
using Telerik.Reporting.Processing;
using System.Globalization;
using AutoMapper;
using System.Net.Http;

namespace TormeTo.Controllers
{   
    public partial class FensaTixController : Controller
    {
        #region NormalReports



        [HttpGet]
        public ActionResult PathTrackingReportViewer()
        {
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
                // With no branch selected, the user's role decides which camera list is loaded.
                if (MyHelper.Role == "superadmin")
                    cameras = ffCompositeService.GetAllCameras().ToList();
                else if (MyHelper.Role == "demo")
                {
                    // Demo users see only these fixed camera IDs, not a company's cameras.
                    List<long> ids = new List<long>();
                    ids.Add(609);
                    ids.Add(662);
                    ids.Add(663);
                    ids.Add(664);
                    cameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
                }
                else
                {
                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                }
            }
            List<Object> branches = new List<Object>();
            List<string> categories = new List<string>();
            List<Object> cams = new List<Object>();
            string branch = "";

            if (cameras.Count != 0)
            {
                // Walks the cameras in the order the service returns them, building branch entries
                // and camera entries side by side.
                for (int i = 0; i < cameras.Count; i++)
                {
                    string branchName = "";
                    int branchId2 = 0;
                    branchName = cameras[i].BranchName;

                    // A branch entry is added only when the branch name differs from the previous
                    // camera's, so this grouping relies on cameras arriving ordered by branch. For
                    // example, names A, A, B give branches [A, B] and three camera entries, while
                    // A, B, A would list A twice.
                    if (branch != branchName)
                    {
                        branch = cameras[i].BranchName;
                        branches.Add(new StoreFrontConversionStoreViewModel()
                        {
                            id = cameras[i].BranchId.ToString(),
                            Name = branch
                        });

                        // For this one company code, only camera 11260 becomes a camera entry,
                        // although every branch is still listed.
                        if (MyHelper.CompanyCode == "CalveLio666122200")
                        {
                            if (cameras[i].ID == 11260)
                                cams.Add(new StoreFrontConversionStoreViewModel()
                                {
                                    id = cameras[i].ID.ToString(),
                                    Name = cameras[i].CameraName,
                                    branchId = cameras[i].BranchId.ToString()
                                });
                        }
                        else
                        {
                            cams.Add(new StoreFrontConversionStoreViewModel()
                            {
                                id = cameras[i].ID.ToString(),
                                Name = cameras[i].CameraName,
                                branchId = cameras[i].BranchId.ToString()
                            });
                        }
                    }
                    else
                    {
                        // This applies the same camera filter as above to cameras in a branch
                        // already listed, so each camera is handled exactly once whichever branch
                        // case it falls in.
                        if (MyHelper.CompanyCode == "CalveLio666122200")
                        {
                            if (cameras[i].ID == 11260)
                                cams.Add(new StoreFrontConversionStoreViewModel()
                                {
                                    id = cameras[i].ID.ToString(),
                                    Name = cameras[i].CameraName,
                                    branchId = cameras[i].BranchId.ToString()
                                });
                        }
                        else
                        {
                            cams.Add(new StoreFrontConversionStoreViewModel()
                            {
                                id = cameras[i].ID.ToString(),
                                Name = cameras[i].CameraName,
                                branchId = cameras[i].BranchId.ToString()
                            });
                        }
                    }
                }
            }

            // The view reads these ViewBag keys by name, so renaming one here means changing the
            // view as well.
            ViewBag.Stores = branches;
            ViewBag.Cameras = cams;
            ViewBag.sdate = date;
            ViewBag.pdf = pdf;
            if (pdf)
            {
                // ParseExact requires exactly dd/MM/yyyy and throws FormatException otherwise. The
                // "dddd" weekday name follows the current culture.
                string weekday = DateTime.ParseExact(date, "dd/MM/yyyy", null).ToString("dddd");
                ViewBag.day = weekday;
            }
            ViewBag.SelectedBranch = branchId;
            // The culture name lets the view format dates and numbers to match the server's
            // current culture.
            string lcul = System.Globalization.CultureInfo.CurrentCulture.Name;
            ViewBag.culture = lcul;
            return View();
        }



        /// <summary>
        /// Anonymous access lets the PDF renderer fetch this page. In that case the company used
        /// for regional tags comes from pdfCompanyCode rather than from the user's own company.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public ActionResult CompanyDailyReport(string date = "-1", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode ="")
        {
            ViewBag.IsPrintPDF = pdf;
            // Only interactive views are recorded as page visits through userCPIService, so PDF
            // renders do not inflate the count.
            if (!pdf)
            {
                UserCPI _UserCPI = new UserCPI();
                _UserCPI.PageName = "CompanyDailyReport";
                userCPIService.Create(_UserCPI);
            }
            IEnumerable<FFCamera> cameras = null;
            List<FFCamera> cameras2 = null;
            
            // This uses the same role-based camera choice as the viewer, but with a different
            // fixed ID list for demo users.
            if (MyHelper.Role == "superadmin")
                cameras2 = ffCompositeService.GetAllCameras().ToList();
            else if (MyHelper.Role == "demo")
            {
                List<long> ids = new List<long>();
                ids.Add(2);
                ids.Add(11);
                ids.Add(12);
                ids.Add(16);
                ids.Add(18);
                ids.Add(23);
                ids.Add(26);
                ids.Add(27);
                ids.Add(30);

               
                cameras2 = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
            }
            else
            {
                cameras2 = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }

            List<Object> branches = new List<Object>();
            List<string> categories = new List<string>();
            string branch = "";
            // Only branch entries are built here, using the same adjacent-name rule, so
            // non-adjacent cameras of one branch produce repeated entries.
            for (int i = 0; i < cameras2.Count; i++)
            {
                string branchName = "";
                int branchId = 0;
                branchName = cameras2[i].BranchName;
                if (branch != branchName)
                {
                    branch = cameras2[i].BranchName;
                    branches.Add(new StoreFrontConversionStoreViewModel()
                    {
                        id = cameras2[i].BranchId.ToString(),
                        Name = branch
                    });
                }
            }

            ViewBag.Stores = branches;
            DateTime today = DateTime.Now;
            ViewBag.date = date;


            // With pdf true, any date not in dd/MM/yyyy form, including the default "-1", makes
            // ParseExact throw FormatException.
            if (pdf)
            {
                string weekday = DateTime.ParseExact(date, "dd/MM/yyyy", null).ToString("dddd");
                ViewBag.day = weekday;
            }

            ViewBag.pdf = pdf;
            // The region ID is percent-encoded so that the view can place it inside a URL query
            // string.
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);
            // The pdfCompanyCode argument is used only for an authenticated PDF request. Every
            // other request takes its tags from MyHelper.CompanyCode.
            if (pdf && Request.IsAuthenticated)
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(pdfCompanyCode);
            }
            else
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            }

            string lcul = System.Globalization.CultureInfo.CurrentCulture.Name;
            ViewBag.culture = lcul;

            // The current company is looked up first because CheckParentCompanyResponse needs it
            // to build the parent company result for the view.
            Company thisCompany = companyService.ThisCompany();
            ParentCompanyViewModel CheckParentCompanyResponse = companyService.CheckParentCompanyResponse(thisCompany);
            ViewBag.CheckParentCompanyResponse = CheckParentCompanyResponse;
            return View();
        }

        #endregion
    }
}
