/*
 * Serves the report pages: a date-shift helper, the page-access list, and the floor plan and
 * heatmap views. getEndDate moves a query date forward by the number of days between two other
 * dates, in day-first or month-first format. FloorPlanConfiguration and HeatmapDailyReport both
 * read the company's branches, cameras and floor plans through the injected services and place
 * trimmed copies in ViewBag for their views. HeatmapDailyReport also chooses cameras by the user's
 * role, builds a branch-then-camera list, and rewrites each floor plan image URL to whichever
 * domain holds the file.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpGet]
        public string getEndDate(string start, string end, string date, string dateormonth)
        {
            // A null or empty date returns an empty string without parsing; otherwise start, end
            // and date must all match the chosen format, or ParseExact throws.
            if (date != null && date != "")
            {
                DateTime queryDate = new DateTime();
                DateTime s = new DateTime();
                DateTime e = new DateTime();

                // Any value other than "dateFirst", including null, selects month-first parsing
                // and output.
                if (dateormonth == "dateFirst")
                {
                    s = DateTime.ParseExact(start, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    e = DateTime.ParseExact(end, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    queryDate = DateTime.ParseExact(date, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    s = DateTime.ParseExact(start, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    e = DateTime.ParseExact(end, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    queryDate = DateTime.ParseExact(date, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }

                // Days counts whole days only, so a time of day plays no part. If end is seven
                // days after start, the result is seven days after date; if end is before start,
                // the result moves backward.
                int dayDifference = (e - s).Days;
                string view = "";

                if (dateormonth == "dateFirst")
                    view = queryDate.AddDays(dayDifference).ToString("dd/MM/yyyy");
                else
                    view = queryDate.AddDays(dayDifference).ToString("MM/dd/yyyy");

                return view;
            }
            else return "";
        }

        [HttpGet]
        public JsonResult getAllreport()
        {
            // Only the first server identification record is read, and its PageAccess column holds
            // a JSON array of Pages. At least one record must exist, or the member access on
            // FirstOrDefault's result throws.
            var page = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Pages>>(serverIdentificationService.GetAllServerIdentifications().FirstOrDefault().PageAccess);
            // AllowGet is required because MVC refuses to send JSON in reply to a GET request
            // otherwise.
            return new JsonResult { Data = page, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        public ActionResult StandardReport()
        {
            string check = Utility.EncryptAccessToken(MyHelper.CompanyCode, "", "", MyHelper.UserName, MyHelper.CompanyName, "admin", 0);
            return View();
        }


        public ActionResult MailServerSetting()
        {
            return View();
        }

        public ActionResult FloorPlanConfiguration(string start = "-1", string end = "-1", string range = "-1", string parameter = "-1",
            string branchId = "0", string type = "-1", string compare = "0", string cameraId = "0", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {

            // The company comes from MyHelper.CompanyCode. Only that company's branches that are
            // not deleted are kept, and cameras must match both the company code and one of those
            // branch ids.
            var cmp = companyService.GetCompany(MyHelper.CompanyCode);
            var branchList = ffBranchService.GetBranches(w => w.IsDeleted == false && w.CompanyId == cmp.ID).ToList();
            var branchIds = branchList.Select(s => s.ID).ToList();
            var cameras = ffCameraService.GetCameras(w => w.CompanyCode == MyHelper.CompanyCode && branchIds.Contains(w.BranchId)).ToList();
            // Replacing "./" with "/" turns the stored relative layout paths into root-relative
            // ones. Plans are sorted by Order from highest to lowest, then by site floor plan
            // name.
            var floorPlans = ffBranchFloorService.GetMany(w => branchIds.Contains(w.BranchId)).Select(s => new FFBranchFloor
            {
                SiteFloorPlanName = s.SiteFloorPlanName,
                Name = s.Name,
                LayoutURL = s.LayoutURL.Replace("./", "/"),
                Order = s.Order,
                BranchId = s.BranchId,
                ID = s.ID,
                Ratio = s.Ratio
            }).OrderByDescending(o => o.Order).ThenBy(o => o.SiteFloorPlanName).ToList();

            ViewBag.SiteFloorplans = floorPlans;
            ViewBag.Stores = branchList.Select(s => new FFBranch { BranchName = s.BranchName, ID = s.ID }).ToList();
            // Only the placement and editing fields are copied. The Select is not materialised, so
            // the view enumerates the in-memory camera list.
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

            return View();
        }


        public ActionResult HeatmapDailyReport(string start = "-1", string end = "-1", string range = "-1", string parameter = "-1", 
            string branchId = "0", string type = "-1", string compare = "0", string cameraId = "0", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            List<FFCamera> cameras = null;

            // The "superadmin" check is case-sensitive, while "demo" is compared in lower case.
            // The superadmin list is left unsorted; the other two are sorted by branch name, then
            // by camera name descending.
            if (MyHelper.Role == "superadmin")
                cameras = ffCompositeService.GetAllCameras().ToList();
            else if (MyHelper.Role.ToLower() == "demo")
            {
                // Demo users see only this fixed set of camera ids, whatever their company.
                List<long> CameraIDs = new List<long>() { 609, 662, 663, 664 };
                cameras = ffCameraService.GetCameras(c => CameraIDs.Contains(c.ID)).OrderBy(c => c.BranchName).ThenByDescending(c => c.CameraName).ToList();
            }
            else
                cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).OrderBy(c => c.BranchName).ThenByDescending(c => c.CameraName).ToList();

            List<object> branches = new List<object>(); List<long> addedBranch = new List<long>();

            // This flattens cameras into one list for the view. The first time a branch id
            // appears, a branch entry is added (branch id as id, null branchId), followed by the
            // camera. Later cameras of that branch add only a camera entry. For example, branch 5
            // with cameras A1 and A2, then branch 7 with B1, gives [5, A1, A2, 7, B1]. A branch's
            // cameras stay together only when the input is sorted by branch.
            for (int i = 0; i < cameras.Count; i++)
            {
                if (addedBranch.Contains(cameras[i].BranchId))
                    branches.Add(new ViewModel.StoreFrontConversionStoreViewModel { id = cameras[i].ID.ToString(), Name = cameras[i].CameraName, branchId = cameras[i].BranchId.ToString(), branchCode = cameras[i].BranchCode });
                else
                {
                    branches.Add(new ViewModel.StoreFrontConversionStoreViewModel { id = cameras[i].BranchId.ToString(), Name = cameras[i].BranchName, branchId = null, branchCode = cameras[i].BranchCode });
                    addedBranch.Add(cameras[i].BranchId);
                    branches.Add(new ViewModel.StoreFrontConversionStoreViewModel { id = cameras[i].ID.ToString(), Name = cameras[i].CameraName, branchId = cameras[i].BranchId.ToString() });
                }
            }

            var currentDomain = xServerCheckSvc.getCurrentDomainWithPort();

            var floorPlans = new List<FFBranchFloor>();
            // addedBranch now holds each branch id once, in first-seen order, so each branch's
            // floor plans are queried exactly once.
            foreach (var id in addedBranch)
            {
                var floorplan = ffBranchFloorService.GetMany(w => w.BranchId == id).Select(s => new FFBranchFloor
                {
                    SiteFloorPlanName = s.SiteFloorPlanName,
                    Name = s.Name,
                    LayoutURL = s.LayoutURL.Replace("./", "/"),
                    Order = s.Order,
                    BranchId = s.BranchId,
                    ID = s.ID,
                    Ratio = s.Ratio
                }).ToList();

                floorPlans.AddRange(floorplan);
            }

            // Each plan is looked up as a media asset under "FloorPlan/" starting from the current
            // domain. When it is found, the URL becomes the domain that holds it plus its media
            // path. Otherwise it falls back to the root domain plus "/FloorPlan/" and the stored
            // path.
            floorPlans.ForEach(floorPlan =>
            {
                var checkExist = xServerCheckSvc.getMediaAsset(currentDomain, "FloorPlan/" + floorPlan.LayoutURL, false);
                if (checkExist.mediaExist)
                {
                    floorPlan.LayoutURL = xServerCheckSvc.formatSelectedDomain(checkExist.mediaLocatedDomain) + checkExist.mediaPath;
                }
                else
                {
                    floorPlan.LayoutURL = xServerCheckSvc.formatSelectedDomain(Utility.Root()) + "/FloorPlan/" + floorPlan.LayoutURL;
                }
            });

            // Sorting happens after all branches are merged, so the order matches the
            // configuration page: Order descending, then name.
            var fplans = floorPlans.OrderByDescending(o => o.Order).ThenBy(o => o.SiteFloorPlanName).ToList();

            ViewBag.Stores = branches;
            // The count includes branch header entries as well as cameras; the five-entry example
            // above gives 5.
            ViewBag.CounterCount = branches.Count();
            // Unlike the configuration page, Serial is also copied for the heatmap view.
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
                EditingToolY = s.EditingToolY,
                Serial = s.Serial
            });
            ViewBag.SiteFloorplans = fplans;
            ViewBag.DatePicker = true;
            // The region id is percent-encoded so the view can place it in a URL.
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);

            // For PDF output, regional tags come from the pdfCompanyCode argument; otherwise they
            // come from the signed-in user's company code.
            if (pdf)
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(pdfCompanyCode);
            }
            else
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            }

            ActionResult temp = View();
            return temp;
        }
    }
}
