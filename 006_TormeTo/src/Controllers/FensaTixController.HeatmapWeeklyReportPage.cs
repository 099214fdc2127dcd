/*
 * Prepares the heatmap weekly report page by filling the ViewBag from camera, branch and
 * floor-plan data. Which cameras are shown depends on the user's role: every camera, a fixed demo
 * set, or the current company's cameras. Those cameras are turned into a flat list of branch and
 * camera entries for the view. The floor plans of each branch met along the way are loaded, and
 * the regional tag list comes from either the requested PDF company code or the user's own.
 */
using OfficeOpenXml;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        public ActionResult HeatmapWeeklyReport(string start = "-1", string end = "-1",
           string range = "-1", string parameter = "-1", string branchId = "0",
           string type = "-1", string compare = "0", string cameraId = "0",
           bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            List<FFCamera> cameras = null;
            if (MyHelper.Role == "superadmin")
                cameras = ffCompositeService.GetAllCameras().ToList();
            else
            {
                // The demo role is matched after lowercasing, so "Demo" also takes this branch.
                if (MyHelper.Role.ToLower() == "demo")
                {
                    // Demo users see only a fixed list of four camera IDs, regardless of company.
                    List<long> demoIDlist = new List<long>();
                    demoIDlist.Add(609);
                    demoIDlist.Add(662);
                    demoIDlist.Add(663);
                    demoIDlist.Add(664);
                    cameras = ffCameraService.GetCameras(c => demoIDlist.Contains(c.ID)).OrderBy(c => c.BranchName).ThenByDescending(c => c.CameraName).ToList();
                }
                else
                cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).OrderBy(c => c.BranchName).ThenByDescending(c => c.CameraName).ToList();
            }

            // Each branch gets one entry, with branchId null, placed before its first camera;
            // cameras then point back to it through branchId. For example, cameras A1 and A2 in
            // branch 5 and B1 in branch 7 give: branch 5, A1, A2, branch 7, B1.
            List<object> Stores = new List<object>();
            // Tracks the branches already emitted, so each branch entry appears once. The
            // floor-plan query below also reuses it.
            List<long> addedBranches = new List<long>();
            for (int i = 0; i < cameras.Count; i++)
            {
                if (!addedBranches.Contains(cameras[i].BranchId))
                {
                    Stores.Add(new StoreFrontConversionStoreViewModel
                    {
                        id = cameras[i].BranchId.ToString(),
                        Name = cameras[i].BranchName,
                        branchId = null,
                        branchCode = cameras[i].BranchCode
                    });
                    addedBranches.Add(cameras[i].BranchId);
                    Stores.Add(new StoreFrontConversionStoreViewModel
                    {
                        id = cameras[i].ID.ToString(),
                        Name = cameras[i].CameraName,
                        branchId = cameras[i].BranchId.ToString()
                    });
                }
                else
                {
                    Stores.Add(new StoreFrontConversionStoreViewModel
                    {
                        id = cameras[i].ID.ToString(),
                        Name = cameras[i].CameraName,
                        branchId = cameras[i].BranchId.ToString(),
                        branchCode = cameras[i].BranchCode
                    });
                }
            }

            List<FFBranchFloor> siteFloorplanController = new List<FFBranchFloor>();
            List<FFBranchFloor> singlebfloors;
            foreach (var id in addedBranches)
            {
                // Each branch needs its own query. Replace rewrites every "./" to "/", so
                // "./img/f1.png" becomes "/img/f1.png".
                singlebfloors = ffBranchFloorService.GetMany(w => w.BranchId == id)
                                .Select(s => new FFBranchFloor
                                {
                                    SiteFloorPlanName = s.SiteFloorPlanName,
                                    Name = s.Name,
                                    LayoutURL = s.LayoutURL.Replace("./", "/"),
                                    Order = s.Order,
                                    BranchId = s.BranchId,
                                    ID = s.ID,
                                    Ratio = s.Ratio
                                }).ToList();
                siteFloorplanController.AddRange(singlebfloors);
            }

            // Plans with a higher Order come first, and ties are sorted by plan name.
            siteFloorplanController = siteFloorplanController
                .OrderByDescending(o => o.Order)
                .ThenBy(o => o.SiteFloorPlanName)
                .ToList();


            ViewBag.Stores = Stores;
            // This count includes both branch and camera entries, so the example above gives 5.
            ViewBag.CounterCount = Stores.Count();
            // Only the position and layout fields are copied. The Select is not materialised, so
            // it runs when the view enumerates it.
            ViewBag.Counters = cameras.Select(s => new FFCamera
            {
                CameraName = s.CameraName,
                ID = s.ID,
                BranchId = s.BranchId,
                FloorX = s.FloorX,
                FloorY = s.FloorY,
                SiteFloorOrder = s.SiteFloorOrder,
                SiteFloorPlanName = s.SiteFloorPlanName,
                ZoneId = s.ZoneId,
                ZoomPercentage = s.ZoomPercentage,
                RotateValue = s.RotateValue,
                CounterEditedX = s.CounterEditedX,
                CounterEditedY = s.CounterEditedY,
                EditingToolX = s.EditingToolX,
                EditingToolY = s.EditingToolY
            });
            ViewBag.SiteFloorplans = siteFloorplanController;

          
            ViewBag.DatePicker = true;
            // The region ID is escaped for use inside a URL, so "a b" becomes "a%20b".
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);
            // When rendering for PDF, tags come from the company code passed in the request rather
            // than from the signed-in user.
            if (pdf)
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(pdfCompanyCode);
            }
            else
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            }

            return View();
        }
    }
}
