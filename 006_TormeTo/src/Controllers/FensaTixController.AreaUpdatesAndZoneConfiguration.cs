/*
 * Saves area camera-line settings and visitor capacity thresholds, deletes area settings, lists a
 * company's branches with their floors and zones, creates floors with an uploaded plan image, and
 * edits, places or deletes zones and floor plans. Most queries are scoped to MyHelper.CompanyCode.
 * Before the floor-creation and zone-save actions write anything, callers outside the "superadmin"
 * role must own the branch or zones they name. EditZone and DeleteFloorPlan check access through
 * ffCompositeService.IsUserAuthorized instead. JSON actions catch every exception and report the
 * outcome as IsSuccessful/ErrorMessage or as an aiq code, while the form actions redirect back to
 * ZoneConfiguration with an aiq code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Helpers;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Enums;
using System.Net.Http;
using System.IO.Compression;
using Newtonsoft.Json;
using RabbitMQ.Client;
using System.Data;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        #region constructor

        #endregion constructor

        #region 360 degree RetailCam configuration
        /// <summary>
        /// Upserts one area's settings and replies with IsSuccessful and ErrorMessage. Camera-line
        /// rows are only written when the level is Area, but the capacity record is written for
        /// every level.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> UpdateAreaConfigurationSettings(AreaConfigurationSettingVM areaConfigurationSetting)
        {
            bool IsSuccessful = false;
            string ErrorMessage = "";

            try
            {

                // Other levels such as branch or zone skip camera-line rows entirely and only
                // reach the capacity step below.
                if (areaConfigurationSetting.areaData.TypeOfArea == Enums.DataRetrievalLevel.Area)
                {
                    FFArea area = new FFArea { Id = areaConfigurationSetting.areaData.ID, Name = areaConfigurationSetting.areaData.Name };

                    // A positive ID marks an existing row, and its IsDeleted flag is passed
                    // through, so the client can remove a line by sending it back flagged as
                    // deleted.
                    List<AreaConfigurationSetting> areaConfigToUpdate = areaConfigurationSetting.areaConfigData.Where(w => w.ID > 0).Select(s => new AreaConfigurationSetting
                    {
                        ID = s.ID,
                        AreaId = s.AreaId,
                        CameraLineId = s.CameraLineId,
                        IsInLine = s.IsInLine,
                        IsDeleted = s.IsDeleted
                    }).ToList();

                    // ID 0 marks a new row; such rows are always created as not deleted, whatever
                    // flag the client sent.
                    List<AreaConfigurationSetting> areaConfigToCreate = areaConfigurationSetting.areaConfigData.Where(w => w.ID == 0).Select(s => new AreaConfigurationSetting
                    {
                        AreaId = s.AreaId,
                        CameraLineId = s.CameraLineId,
                        IsInLine = s.IsInLine,
                        IsDeleted = false
                    }).ToList();

                    // Both lists go to the composite service in one call, together with an FFArea
                    // built from the posted ID and name.
                    await ffCompositeService.UpdateAreaConfigurationSettings(areaConfigToUpdate, areaConfigToCreate, area);
                }

                // The capacity record is found by level and ID. It is updated in place when
                // present and inserted otherwise, with the same three values in both cases.
                VisitorCapacity vc = visitorCapacityService.Get(areaConfigurationSetting.areaData.TypeOfArea, areaConfigurationSetting.areaData.ID);
                if (vc != null)
                {
                    vc.Capacity = areaConfigurationSetting.areaData.Capacity;
                    vc.LiveThreshold1 = areaConfigurationSetting.areaData.LiveThreshold1;
                    vc.LiveThreshold2 = areaConfigurationSetting.areaData.LiveThreshold2;
                    visitorCapacityService.UpdateVisitorCapacity(vc);
                }
                else
                {
                    vc = new VisitorCapacity
                    {
                        TypeID = areaConfigurationSetting.areaData.ID,
                        Type = areaConfigurationSetting.areaData.TypeOfArea,
                        Capacity = areaConfigurationSetting.areaData.Capacity,
                        LiveThreshold1 = areaConfigurationSetting.areaData.LiveThreshold1,
                        LiveThreshold2 = areaConfigurationSetting.areaData.LiveThreshold2
                    };
                    visitorCapacityService.InsertVisitorCapacity(vc);
                }
                // This is reached only if every save above returned without throwing; any
                // exception leaves it false and fills ErrorMessage instead.
                IsSuccessful = true;
            }
            catch (Exception e)
            {
                ErrorMessage += Utility.ProcessExceptionDetails(e);
            }

            var response = new
            {
                IsSuccessful = IsSuccessful,
                ErrorMessage = ErrorMessage
            };

            return new JsonResult
            {
                Data = response,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Removes the area's configuration through the composite service and reports success or
        /// the processed exception text in the same JSON shape as the update action.
        /// </summary>
        [HttpPost]
        public async Task<JsonResult> DeleteAreaConfigurationSetting(long areaId)
        {
            bool IsSuccessful = false;
            string ErrorMessage = "";
            try
            {
                await ffCompositeService.DeleteAreaConfigurationSetting(areaId);
                IsSuccessful = true;
            }
            catch (Exception e)
            {
                ErrorMessage += Utility.ProcessExceptionDetails(e);
            }

            var response = new
            {
                IsSuccessful = IsSuccessful,
                ErrorMessage = ErrorMessage
            };

            return new JsonResult
            {
                Data = response,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        public void SoftDeleteCounterAreaConfigurationSettings(long cameraId)
        {
        }

        /// <summary>
        /// Builds the company overview page: each non-deleted branch with its floors, its zones
        /// that have no floor, and company totals.
        /// </summary>
        public ActionResult ZoneConfiguration()
        {
            // Each floor lists only its non-deleted zones, sorted by name. These view models carry
            // the zone name only.
            var branchFloors = ffBranchFloorService.GetMany(w => w.Branch.Company.CompanyCode == MyHelper.CompanyCode).Select(s => new FFBranchFloorViewModel
            {
                ID = s.ID,
                Name = s.Name,
                Abbreviation = s.Abbreviation,
                BranchId = s.BranchId,
                AllocatedZoneVMs = s.FFZones.Count() == 0 ? new List<FFZoneViewModel>() : s.FFZones.Where(w => !w.IsDeleted)
                .OrderBy(o => o.Name)
                .Select(t => new FFZoneViewModel
                {
                    Name = t.Name
                }).ToList()
            }).ToList();

            // This query has no ToList, so it is enumerated again for each branch in the
            // projection below.
            var unallocatedZones = zoneService.GetMany(w => w.Branch.Company.CompanyCode == MyHelper.CompanyCode && w.BranchFloorId == null).Select(s => new FFZoneViewModel
            {
                ID = s.ID,
                Name = s.Name,
                IsEntrance = s.IsEntrance,
                BranchId = s.BranchId
            });

			// Floors are matched to branches in memory by BranchId. ZoneCount counts every zone of
			// the branch, deleted or not.
			var branchLists = ffBranchService.GetBranches(w => w.Company.CompanyCode == MyHelper.CompanyCode && w.IsDeleted == false).Select(s => new FFBranchViewModel
			{
				ID = s.ID,
				BranchCode = s.BranchCode,
				BranchName = s.BranchName,
				ZoneCount = s.Zone.Count(),
				CompanyId = s.CompanyId,
				FloorVMs = branchFloors.Count() == 0 ? new List<FFBranchFloorViewModel>() : branchFloors.Where(w => w.BranchId == s.ID).ToList(),
				UnallocatedZoneVms = unallocatedZones.Where(w => w.BranchId == s.ID).ToList()
			}).ToList();


			// The branches are grouped by CompanyId and only the first group is kept. TotalSites
			// counts all branches, and TotalZones sums that group's zone counts. For example,
			// three branches with 2, 0 and 5 zones give 3 sites and 7 zones. With no branches, a
			// model carrying only the company name is used.
			CompanyViewModel model = branchLists.GroupBy(g => g.CompanyId).Select(s => new CompanyViewModel
			{
				ID = s.Key,
				CompanyName = MyHelper.CompanyName,
				TotalSites = branchLists.Count(),
				TotalZones = s.Sum(g => g.ZoneCount)
			}).FirstOrDefault() ?? new CompanyViewModel { CompanyName = MyHelper.CompanyName };
			model.Branches = branchLists;
			return View(model);
		}

        /// <summary>
        /// Creates a floor for a branch, optionally saving the uploaded image as
        /// &lt;floorName&gt;.png under the company and branch folder, then opens the new floor in
        /// EditZone.
        /// </summary>
        [HttpPost]
        public ActionResult ZoneConfiguration(string floorName, string branchCode, long branchId, string abbreviation)
        {

            try
            {
                // Users other than "superadmin" must name a branch whose company matches their own
                // company code.
                if (MyHelper.Role != "superadmin" && !ffBranchService.GetBranches(w => w.ID == branchId && w.Company.CompanyCode == MyHelper.CompanyCode).Any())
                {
                    return RedirectToAction("ZoneConfiguration", new { aiq = DataSourceHandling.Unauthorized });
                }
                if (ModelState.IsValid)
                {
                    string FloorPlanURL = "";
                    // Only the first uploaded file is used. Without a file the floor record is
                    // still created below, with a LayoutURL pointing to a png that was never
                    // saved.
                    if (Request.Files.Count > 0)
                    {
                        var file = Request.Files[0];
                        FloorPlanURL = $"{Utility.Root()}FloorPlan\\{MyHelper.CompanyCode}\\{branchCode}\\";
                        string companyFolder = Path.GetFullPath($"{Utility.Root()}FloorPlan\\{MyHelper.CompanyCode}\\");
                        string branchFolder = Path.GetFullPath(FloorPlanURL);
                        string floorPlanFile = Path.GetFullPath(FloorPlanURL + "\\" + floorName + ".png");
                        // The resolved branch folder must lie inside the company folder, and the
                        // file must sit directly in the branch folder. A floorName such as "..\x"
                        // resolves the file into the company folder, its directory no longer
                        // matches, and the request is rejected.
                        if (!branchFolder.StartsWith(companyFolder, StringComparison.OrdinalIgnoreCase)
                            || !string.Equals(Path.GetDirectoryName(floorPlanFile), branchFolder.TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
                        {
                            throw new InvalidOperationException("Invalid floor plan location.");
                        }
                        if (!Directory.Exists(FloorPlanURL))
                        {
                            Directory.CreateDirectory(FloorPlanURL);
                        }
                        file.SaveAs(floorPlanFile);

                    }
                }

                // LayoutURL is a web path with forward slashes, built from the same company code,
                // branch code and floor name as the file path.
                FFBranchFloor branchFloor = new FFBranchFloor()
                {
                    BranchId = branchId,
                    Name = floorName,
                    Abbreviation = abbreviation,
                    LayoutURL = "/FloorPlan/" + MyHelper.CompanyCode + "/" + branchCode + "/" + floorName + ".png"
                };

                ffBranchFloorService.CreateFFBranchFloor(branchFloor);
                // The redirect reads branchFloor.ID after the create call, so it relies on that
                // call having assigned the new key.
                return RedirectToAction("EditZone", new { id = branchFloor.ID });
            }
            catch (Exception)
            {
                // Every failure, including a rejected file location, returns to the list with aiq
                // 0.
                return RedirectToAction("ZoneConfiguration", new { aiq = 0 });
            }
        }

        /// <summary>
        /// Shows one floor's plan with its zones, the branch's zones on no floor, and the branch's
        /// cameras split into two columns.
        /// </summary>
        [HttpGet]
        public ActionResult EditZone(long? id)
        {

            if (!id.HasValue)
            {
                return RedirectToAction("ZoneConfiguration");
            }

            FFBranchFloor floorPlan = ffBranchFloorService.GetFFBranchFloor(w => w.ID == id);
            if (floorPlan == null)
            {
                return RedirectToAction("ZoneConfiguration", new { aiq = DataSourceHandling.Invalid });
            }

            // Despite the variable name, a true result lets the request continue; false redirects
            // as Unauthorized.
            bool unAuthorizedAccess = ffCompositeService.IsUserAuthorized("branchFloor", 0, id.Value, 0);
            if (!unAuthorizedAccess)
            {
                return RedirectToAction("ZoneConfiguration", new { aiq = DataSourceHandling.Unauthorized });
            }


            // This floor's zones and the branch's zones on no floor, read together.
            var floorBranchId = floorPlan.BranchId;
            List<FFZoneViewModel> branchZones = zoneService.GetMany(w => (w.BranchFloorId == id || (w.BranchId == floorBranchId && w.BranchFloorId == null)) && !w.IsDeleted).Select(s => new FFZoneViewModel
            {
                ID = s.ID,
                Name = s.Name,
                XAxis = s.XAxis,
                YAxis = s.YAxis,
                IsEntrance = s.IsEntrance,
                FloorId = s.BranchFloorId
            }).ToList();
            // FloorId comes from BranchFloorId, so only zones placed on this floor are kept here.
            List<FFZoneViewModel> zones = branchZones.Where(w => w.FloorId == id).ToList();

            var allocatedZoneVMs = zones.ToList();

            var unAllocatedZoneVMs = branchZones.Where(w => !w.FloorId.HasValue).ToList();

            // Cameras removed from the site are excluded. A camera's zone name is looked up among
            // this floor's zones only, so a camera linked to a zone elsewhere shows " ".
            var FFCameras = ffCameraService.GetCameras(w => w.BranchId == floorPlan.BranchId && w.IsRemovedFromSite == 0)
                .OrderBy(o => o.CameraName)
                .Select(s => new FFCameraViewModel
                {
                    CameraName = s.CameraName,
                    ID = s.ID,
                    ZoneID = s.NewZoneId,
                    ZoneName = s.NewZoneId != null
                            ? zones.FirstOrDefault(w => w.ID == s.NewZoneId)?.Name
                                ?? " "
                            : " "
                }).ToList();

            // The first half, rounded down, goes to the left column and the rest to the right; 5
            // cameras give 2 left and 3 right.
            int cameraCount = FFCameras.Count;
            var unAssignedCameras = FFCameras.Where(w => w.ZoneID == null);
            var model = new FFBranchFloorViewModel
            {
                ID = floorPlan.ID,
                Abbreviation = floorPlan.Abbreviation,
                LayoutURL = floorPlan.LayoutURL,
                Name = floorPlan.Name,
                Zones = zones,
                AllocatedZoneVMs = allocatedZoneVMs,
                UnAllocatedZoneVMs = unAllocatedZoneVMs,
                BranchId = floorPlan.BranchId,
                AllocatedCounterLeftVMs = FFCameras.Take(cameraCount / 2).ToList(),
                AllocatedCounterRightVMs = FFCameras.Skip(cameraCount / 2).ToList()
            };



            // When the current domain passes validation, the plan image is looked up as a media
            // asset. If it is found, its located domain and path become the layout URL.
            string currentDomainInfo = xServerCheckSvc.getCurrentDomainWithPort();
            if (xServerCheckSvc.validateCurrentDomain(currentDomainInfo))
            {
                string mediaPath = "FloorPlan/" + model.LayoutURL;
                VideoAssetViewModels videoAssetVM = xServerCheckSvc.getMediaAsset(currentDomainInfo, mediaPath, false, true, null, false, false);
                if (videoAssetVM.mediaExist)
                {
                    model.LayoutURL = videoAssetVM.mediaLocatedDomain + videoAssetVM.mediaPath;
                }
                else
                {
                    // Otherwise the URL is made relative to the page by prefixing
                    // "../../FloorPlan/".
                    model.LayoutURL = "../../FloorPlan/" + model.LayoutURL;
                }
            }
            else
            {
                model.LayoutURL = "../../FloorPlan/" + model.LayoutURL;
            }

            return View(model);
        }

        /// <summary>
        /// This is exposed as DeleteFloorPlan, which keeps it apart from the zone-saving EditZone
        /// POST. It deletes the plan image file if present, then deletes the floor through the
        /// composite service.
        /// </summary>
        [HttpPost]
        [ActionName("DeleteFloorPlan")]
        public JsonResult EditZone(FFBranchFloor branchFloor)
        {
            try
            {
                if (!ffCompositeService.IsUserAuthorized("branchFloor", 0, branchFloor.ID, 0))
                {
                    return Json(new { aiq = DataSourceHandling.Unauthorized });
                }
                FFBranchFloor b = ffBranchFloorService.GetFFBranchFloor(w => w.ID == branchFloor.ID);
                // If no floor has the posted ID, b is null and the resulting exception is caught,
                // giving FailedToAction.
                if (System.IO.File.Exists(this.Server.MapPath(b.LayoutURL)))
                {
                    System.IO.File.Delete(this.Server.MapPath(b.LayoutURL));
                }
                ffCompositeService.DeleteBranchFloorPlan(branchFloor);
            }
            catch (Exception)
            {
                return Json(new { aiq = DataSourceHandling.FailedToAction });
            }
            return Json(new { aiq = DataSourceHandling.SucceedToAction });
        }



        /// <summary>
        /// Saves zones posted from the floor editor: rows marked "New" are created, rows marked
        /// "Old" are updated, and any other Stats value is ignored.
        /// </summary>
        [HttpPost]
        public JsonResult EditZone(List<FFZoneBranchFloorViewModelPost> zones)
        {
            try
            {
                // Users other than "superadmin" must own every referenced zone and branch.
                // Matching counts against the distinct IDs means one foreign ID is enough to
                // refuse: three old zone IDs with only two found in the company returns
                // Unauthorized.
                var zoneIds = zones.Where(w => w.Stats == "Old").Select(s => (long)s.Id).Distinct().ToList();
                var branchIds = zones.Select(s => (long)s.BranchId).Distinct().ToList();
                if (MyHelper.Role != "superadmin" && (zoneService.GetMany(w => zoneIds.Contains(w.ID) && w.Branch.Company.CompanyCode == MyHelper.CompanyCode).Count() != zoneIds.Count
                    || ffBranchService.GetBranches(w => branchIds.Contains(w.ID) && w.Company.CompanyCode == MyHelper.CompanyCode).Count() != branchIds.Count))
                {
                    return Json(new { aiq = DataSourceHandling.Unauthorized });
                }
                // The coordinates arrive as CSS values, so "px" is stripped before parsing;
                // "120.5px" becomes 120.5. Text that does not parse throws and yields
                // FailedToAction.
                var createZones = zones.Where(w => w.Stats == "New").Select(s => new FFZone
                {
                    BranchFloorId = s.FloorPlan,
                    BranchId = s.BranchId,
                    XAxis = double.Parse(s.LeftAxis.Replace("px", "")),
                    YAxis = double.Parse(s.TopAxis.Replace("px", "")),
                    IsEntrance = s.IsEntrance,
                    Name = s.Name,
                    IsDeleted = s.IsDeleted,
                }).ToList();

                var updateZones = zones.Where(w => w.Stats == "Old").Select(s => new FFZone
                {
                    ID = s.Id,
                    BranchFloorId = s.FloorPlan,
                    BranchId = s.BranchId,
                    XAxis = double.Parse(s.LeftAxis.Replace("px", "")),
                    YAxis = double.Parse(s.TopAxis.Replace("px", "")),
                    IsEntrance = s.IsEntrance,
                    Name = s.Name,
                    IsDeleted = s.IsDeleted,
                }).ToList();

                // Both lists were fully built before this point, so a parse error in any row stops
                // the request before anything is written.
                zoneService.BulkCreateZone(createZones);
                zoneService.BulkUpdateZone(updateZones);
                zoneService.BulkCommit();
            }
            catch (Exception)
            {
                return Json(new { aiq = DataSourceHandling.FailedToAction });
            }

            return Json(new { aiq = DataSourceHandling.SucceedToAction });
        }
        #endregion 360 degree RetailCam configuration
    }
}
