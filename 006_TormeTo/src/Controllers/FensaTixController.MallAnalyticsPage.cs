/*
 * Builds the mall analytics page from the signed-in user's cameras and the request's query string.
 * A superadmin gets every camera unsorted; any other role gets only its company's cameras, ordered
 * by branch name and then by camera name descending. Those cameras are flattened into one store
 * list in which each branch row comes before its cameras. The corridors, zones and areas of the
 * first branch found are loaded as filter options. All of these go into ViewBag, and the query
 * string parameters are copied into the model that the view renders.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        public ActionResult AnalyticsMall()
        {
            var Dashboard = Request.QueryString["Dashboard"];
            List<FFCamera> allCameras = null;
            if (MyHelper.Role == "superadmin")
                allCameras = ffCompositeService.GetAllCameras().ToList();
            else
            {
                allCameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).OrderBy(c => c.BranchName)
                    .ThenByDescending(c => c.CameraName).ToList();
            }

            List<dynamic> Stores = new List<dynamic>();
            List<long> branchIdList = new List<long>();
            // A branch row (its branchId null) is added only the first time its BranchId appears,
            // so cameras A1 and A2 in branch 5 and B1 in branch 7 give: branch 5, A1, A2, branch
            // 7, B1. With unsorted superadmin cameras, a branch's later cameras can follow rows of
            // other branches.
            for (int a = 0; a < allCameras.Count; a++)
            {
                if (branchIdList.Contains(allCameras[a].BranchId))
                {
                    Stores.Add(new StoreFrontConversionStoreViewModel()
                    {
                        id = allCameras[a].ID.ToString(),
                        Name = allCameras[a].CameraName,
                        branchId = allCameras[a].BranchId.ToString()
                    });
                }
                else
                {
                    Stores.Add(new StoreFrontConversionStoreViewModel()
                    {
                        id = allCameras[a].BranchId.ToString(),
                        Name = allCameras[a].BranchName,
                        branchId = null,

                    });
                    branchIdList.Add(allCameras[a].BranchId);
                    Stores.Add(new StoreFrontConversionStoreViewModel()
                    {
                        id = allCameras[a].ID.ToString(),
                        Name = allCameras[a].CameraName,
                        branchId = allCameras[a].BranchId.ToString()
                    });
                }
            }

            // If there are no cameras this is 0, so the corridor, zone and area queries filter on
            // BranchId 0.
            var branchid = branchIdList.FirstOrDefault();
            var Corridors = fFCorridorService.GetMany(w => w.BranchId == branchid).ToList()
                .Select(s => new
                {
                    Name = s.Name,
                    Id = s.Id,
                }).ToList();
            var Zones = zoneService.GetMany(x => x.BranchId == branchid).Select(s => new
            {
                Name = s.Name,
                ID = s.ID,
            }).ToList();
            var allAreas = areaService.GetMany(x => x.BranchId == branchid).ToList();
            // Keeps areas whose ParentAreaId is not IsNull, plus top-level areas that no other
            // area names as parent. For example, Mall with child Food, and a standalone Parking,
            // yields Food and Parking, and drops Mall.
            var Areas = allAreas.Where(w => !w.ParentAreaId.IsNull() || !allAreas.Any(a => a.ParentAreaId == w.Id)).Select(s => new
            {
                Name = s.Name,
                Id = s.Id,
            }).OrderBy(o => o.Name).ToList();
                
            ViewBag.zone = Zones;
            ViewBag.corridor = Corridors;
            ViewBag.Stores = Stores;
            // Counts branch rows and camera rows together.
            ViewBag.CounterCount = Stores.Count();
            ViewBag.DatePicker = true;

            ViewBag.AreaList = Areas;

            var showOutValue = companyService.GetCompany(MyHelper.CompanyCode).ShowOutValue;

            // Convert.ToInt16 gives 0 when myShowOutVal is absent and throws on non-numeric text.
            // The four filter values turn "||" back into "&", and an absent filter becomes an
            // empty string.
            AnalyticsQueryString queryString = new AnalyticsQueryString()
            {
                start = Request.QueryString["start"],
                end = Request.QueryString["end"],
                range = Request.QueryString["range"],
                parameter = Request.QueryString["parameter"],
                type = Request.QueryString["type"],
                cameraId = Request.QueryString["cameraId"],
                branchId = Request.QueryString["branchId"],
                compare = Request.QueryString["compare"],
                Dashboard = Request.QueryString["Dash"],
                showOutValue = Convert.ToInt16(Request.QueryString["myShowOutVal"]),
                selectedRegionID = Request.QueryString["selectedRegionID"] != null ? Request.QueryString["selectedRegionID"].Replace("||", "&") : "",
                corridor = Request.QueryString["corridor"] != null ? Request.QueryString["corridor"].Replace("||", "&") : "",
                zone = Request.QueryString["zone"] != null ? Request.QueryString["zone"].Replace("||", "&") : "",
                area = Request.QueryString["area"] != null ? Request.QueryString["area"].Replace("||", "&") : ""
            };

            ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);

            return View(queryString);
        }
    }
}
