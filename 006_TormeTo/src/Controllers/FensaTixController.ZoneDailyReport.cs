/*
 * Serves the zone daily report page and its JSON data for the floor-plan and Sankey views.
 * ZoneDailyReport picks the cameras visible to the request, builds a branch list from them and
 * passes it, with the requested date, PDF flag and branch, to the view through ViewBag.
 * GetZoneDailyReport parses the date string and loads daily and hourly zone figures for one
 * branch. It nests those figures under zones and floors and resolves each floor's layout image
 * URL. GetSankeyDailyReport returns the stored Sankey rows for the same branch and date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using TormeTo.Services.CompositeService;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region Summary Report

        /// <summary>
        /// A branchId of -1 means no branch was chosen. In that case the camera set depends on the
        /// caller's role.
        /// </summary>
        public ActionResult ZoneDailyReport(int branchId = -1, string date = "", bool pdf = false)
        {
            var cameras = new List<FFCamera>();

            if (branchId != -1)
            {

                // In PDF mode only the chosen branch's cameras are loaded. Otherwise all cameras
                // of the caller's company are loaded, even when a branch is given.
                if (pdf)
                {
                    cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
                }
                else
                {

                    cameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
                }
            }
            else if (MyHelper.Role == "superadmin")
            {
                cameras = ffCompositeService.GetAllCameras().ToList();
            }
            else if (MyHelper.Role == "demo")
            {
                // The demo role sees only this fixed set of four camera IDs.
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
            var branchList = new List<object>();

            var demoList = new List<string>();
            var currentBranch = "";

            if(cameras.Count != 0)
            {
                
                // An entry is added whenever a camera's branch name differs from the previous
                // camera's. A branch therefore appears only once if all its cameras come
                // consecutively.
                for(int i = 0; i < cameras.Count; i++)
                {
                    var srcBranch = "";
                    var iter = 0;

                    srcBranch = cameras[i].BranchName;
                    if (currentBranch != srcBranch)
                    {
                        currentBranch = cameras[i].BranchName;
                        branchList.Add(new StoreFrontConversionStoreViewModel
                        {
                            id = cameras[i].BranchId.ToString(),
                            Name = currentBranch
                        });
                       
                    }

                    
                }
            }


            ViewBag.Stores = branchList;
            ViewBag.sdate = date;
            ViewBag.pdf = pdf;
            ViewBag.SelectedBranch = branchId;

            return View();
        }

        #endregion

        [System.Web.Mvc.HttpGet]
        public JsonResult GetZoneDailyReport(long branchId, string selectedDate, string dateFormat)
        {
            List<FFZoneDailyViewModel> zoneDailyData;
            List<FFZoneHourlyViewModel> zoneHourlyData;
            List<FFZoneViewModel> zones;
            string currentDomain;

            // A zero branch or a missing date returns an Invalid status instead of data.
            if (branchId == 0 || selectedDate == null)
            {
                return Json(new { status = DataSourceHandling.Invalid }, JsonRequestBehavior.AllowGet);
            }

            // Any daily row for a zone in this branch counts as existing data, whatever its date.
            var dataExist = ffZoneDailyService.GetMany(w => w.Zone.BranchId == branchId).Count > 0 ? true : false;

            if (!dataExist)
            {
                return Json(new { status = DataSourceHandling.Invalid }, JsonRequestBehavior.AllowGet);
            }

            DateTime today;
            DateTime tomorrow;

            // ParseExact throws if the string does not match the pattern. The same "05/06/…" reads
            // as month 5 day 6 under "monthFirst" and as day 5 month 6 otherwise.
            if (dateFormat.Equals("monthFirst"))
            {
                today = DateTime.ParseExact(selectedDate, "MM/dd/yyyy", null);
                tomorrow = today.AddDays(1);
            }
            else
            {
                today = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", null);
                tomorrow = today.AddDays(1);
            }

            #region Get all zones daily report

            zoneDailyData = ffCompositeService.GetZoneDailyData(branchId, today);

            // When the day has no daily rows, the JSON body is the number 0 rather than a status
            // object.
            if (zoneDailyData.Count() == 0 || zoneDailyData == null)
            {
                return new JsonResult() { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

            #endregion

            #region Get all zones hourly report



            
            // Rows are sorted by time before grouping, so each zone's traffic and label sequences
            // stay in time order and line up index by index. A row at 09:00 gets the label "09:00
            // - 10:00". Zones with more hourly slots come first.
            zoneHourlyData = ffCompositeService.FilterZoneHourlyOperatingHours(branchId, today).OrderBy(o => o.ValueDateTime).GroupBy(g =>  g.ZoneID).Select(t => new FFZoneHourlyViewModel
                {
                    ZoneId = t.Key,
                    Outsidetraffics = t.Select(s => s.OutsideTraffic),
                    ValueDateTimeListString = t.Select(s => s.ValueDateTime.ToString("HH:mm") + " - " + s.ValueDateTime.AddHours(1).ToString("HH:mm"))
                }
            ).OrderByDescending(o => o.ValueDateTimeListString.Count()).ToList();
            #endregion

            #region Mapping zones and floor to floor layout
            // Only zones placed on a floor are kept. Each one carries the daily and hourly rows
            // matching its ID.
            zones = zoneService.GetMany(w => w.BranchId == branchId && w.BranchFloorId != null).Select(s => new FFZoneViewModel
            {
                ID = s.ID,
                Name = s.Name,
                XAxis = s.XAxis,
                YAxis = s.YAxis,
                IsEntrance = s.IsEntrance,
                FloorId = s.BranchFloorId,
                FFZoneDailyVMs = zoneDailyData.Where(w => w.ZoneId == s.ID).ToList(),
                FFZoneHourlyVMs = zoneHourlyData.Where(w => w.ZoneId == s.ID).ToList(),
            }).ToList();

            // A leading "./" in the layout path becomes "/". TotalOutsidetraffic adds up the daily
            // OutsideTraffic of every zone on the floor, so two zones with 40 and 60 give 100.
            var floors = ffBranchFloorService.GetMany(w => w.BranchId == branchId)
                .Select(s => new FFBranchFloorViewModel
                {
                    BranchId = s.BranchId,
                    ID = s.ID,
                    Name = s.Name,
                    LayoutURL = s.LayoutURL.Replace("./", "/"),
                    Abbreviation = s.Abbreviation,
                    AllocatedZoneVMs = zones.Where(w => w.FloorId == s.ID).ToList(),
                    TotalOutsidetraffic = zones.Where(w => w.FloorId == s.ID).Sum(x => x.FFZoneDailyVMs.Sum(t => t.OutsideTraffic)),
                }).ToList();

            currentDomain = xServerCheckSvc.getCurrentDomainWithPort();

            // When the current domain validates, each floor's image is looked up as a media asset.
            // The located domain and path are used if it exists, and a relative "../../FloorPlan/"
            // path is used if it does not.
            if (xServerCheckSvc.validateCurrentDomain(currentDomain))
            {
                floors.ForEach((floor) => {
                    var assetPath = "FloorPlan/" + floor.LayoutURL;
                    var checkAssetArtifacts = xServerCheckSvc.getMediaAsset(currentDomain, assetPath, false, true);
                    if (checkAssetArtifacts.mediaExist)
                    {
                        floor.LayoutURL = checkAssetArtifacts.mediaLocatedDomain + checkAssetArtifacts.mediaPath;
                    }
                    else
                    {
                        floor.LayoutURL = "../../" + assetPath;
                    }
                });
                
            } else
            {
                // Without a valid domain, every layout URL becomes relative to "../../FloorPlan/".
                floors.ForEach((floor) => {
                    floor.LayoutURL = "../../FloorPlan/" + floor.LayoutURL;
                });
                
            }

           

            return new JsonResult() { Data = floors, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            #endregion
        }

        [System.Web.Mvc.HttpGet]
        public JsonResult GetSankeyDailyReport(long branchId, string selectedDate, string dateFormat)
        {
            DateTime today;
            if (branchId == 0 || selectedDate == null)
            {
                return Json(new { status = DataSourceHandling.Invalid });
            }

            // The date follows the same two patterns as GetZoneDailyReport.
            if (dateFormat.Equals("monthFirst"))
            {
                today = DateTime.ParseExact(selectedDate, "MM/dd/yyyy", null);
            }
            else
            {
                today = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", null);
            }

            // ParseExact yields midnight, so only Sankey rows whose DateTime equals that exact
            // moment are returned.
            var sankeys = sankeyService.GetMany(s => s.BranchId == branchId && s.DateTime == today).ToList();
            return new JsonResult() { Data = sankeys, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
    }
}
