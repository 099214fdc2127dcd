/*
 * Serves the floor-plan editor for a branch. One GET action assembles the branch's floors, cameras
 * and zone positions into a single JSON document, and the other actions change that data. Placing
 * a camera on a floor copies the floor's name and order onto the camera and creates a new zone
 * tied to it. Renaming or reordering a floor rewrites the same two fields on every camera on it.
 * The read side groups cameras into floors by that name-and-order pair, not by floor ID.
 * Exceptions in the mutating actions are caught and returned as an ErrorMessage in the JSON body
 * instead of an HTTP error status.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Threading.Tasks;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        /// <summary>
        /// Builds the whole editor payload in memory. It loads the cameras and floors, looks up
        /// zone positions for cameras that carry a ManualZoneID, nests each camera under the floor
        /// whose order and name it matches, and serializes the result by hand.
        /// </summary>
        [HttpGet]
        public ContentResult GetSiteFloorPlan(long branchId = 0)
        {
            var currentDomain = xServerCheckSvc.getCurrentDomainWithPort();
            var counterData = new List<HeatmapCounterHourly>();

            // branchId defaults to 0 when the query string omits it, and the camera query then
            // uses that value as is.
            var counterList = ffCameraService.GetCameras(w => w.BranchId == branchId).ToList();

            var CounterZoneList = new List<FFCameraZoneViewModel>();

            List<long> camIds = new List<long>();
            List<FFCamera> cameraList = new List<FFCamera>();
            // Every "./" in LayoutURL becomes "/", so "./a.png" turns into "/a.png" before
            // "FloorPlan/" is put in front of it further down. The highest Order comes first, and
            // ties are sorted by plan name.
            List<FFBranchFloor> filteredFFBranchFloor = ffBranchFloorService.GetMany(w => w.BranchId == branchId)
                .Select(s => new FFBranchFloor()
                {
                    Name = s.Name,
                    SiteFloorPlanName = s.SiteFloorPlanName,
                    BranchId = s.BranchId,
                    Order = s.Order,
                    LayoutURL = s.LayoutURL.Replace("./", "/"),
                    ID = s.ID,
                    Ratio = s.Ratio
                })
                .OrderByDescending(o => o.Order)
                .ThenBy(o => o.SiteFloorPlanName)
                .ToList();

            var ManualZoneIDList = counterList.Where(w => !String.IsNullOrEmpty(w.ManualZoneID)).Select(s => new FFCamera() { ID = s.ID, ManualZoneID = s.ManualZoneID}).ToList();
            // Distinct means each zone ID is looked up once, even when several cameras share it.
            var ScannedManualZoneIDList = ManualZoneIDList.Select(s => s.ManualZoneID).Distinct().ToList();    

            CounterZoneList = ffCameraZoneService.GetFFCameraZoneByManualZoneID(ScannedManualZoneIDList);

   

            var heatmapCounterHourly = new HeatmapCounterHourly();
            heatmapCounterHourly.CounterDetails = new List<FFCameraViewModel>();
            heatmapCounterHourly.CounterData = new List<ViewModel.HeatmapDataHourly>();
            heatmapCounterHourly.CounterRasterData = new List<ViewModel.HeatmapDataHourly>();
            heatmapCounterHourly.CounterHourlyHeatmapData = new List<ViewModel.SiteCounterHourlyHeatmapData>();

            // camIds holds every camera ID, so the filter below keeps all cameras. The result
            // follows counterList's order, not this sorted order.
            camIds.AddRange(counterList.OrderBy(o => o.SiteFloorOrder).ThenByDescending(o => o.IsZoneRep).Select(s => s.ID).ToList());
 
            // The month is not zero-padded. In March the checked file is
            // "CounterLiveView\<serial>_withline_3.jpg".
            string thisMonthString = DateTime.UtcNow.Month.ToString();
            


                // ZoneX and ZoneY come from the zone only for zone representatives that have a
                // matching zone, and are 0 otherwise. Find returns the first zone when several
                // share an ID.
                heatmapCounterHourly.CounterDetails = counterList
                    .Where(f => camIds.Contains(f.ID))
                    .Select(s => new FFCameraViewModel
                    {
                        ID = s.ID,
                        SiteFloorOrder = s.SiteFloorOrder,
                        SiteFloorPlanName = s.SiteFloorPlanName,
                        FloorX = s.FloorX,
                        FloorY = s.FloorY,
                        CameraName = s.CameraName,
                        ZoomPercentage = s.ZoomPercentage,
                        RotateValue = s.RotateValue,
                        CounterEditedX = s.CounterEditedX,
                        CounterEditedY = s.CounterEditedY,
                        EditingToolX = s.EditingToolX,
                        EditingToolY = s.EditingToolY,
                        ManualZoneID = s.ManualZoneID,
                        IsZoneRep = s.IsZoneRep,
                        ZoneX = s.IsZoneRep && CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID) != null ? CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID).X : 0,
                        ZoneY = s.IsZoneRep && CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID) != null ? CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID).Y : 0,
                        CounterZoneName = "",
                        FloorPlanID = s.FloorPlanID,

                        Serial = s.Serial,
                        IsCounterLiveviewFileInServer = xServerCheckSvc.checkMediaExist(currentDomain, "CounterLiveView\\" + s.Serial + "_withline_" + thisMonthString + ".jpg", "")

                    }).ToList();


            // Wraps each camera in its own HeatmapCounterHourly with a one-element CounterDetails
            // list. The floor grouping below reads that element through First().
            foreach (var counter in heatmapCounterHourly.CounterDetails)
            {
                var individualCounter = new HeatmapCounterHourly();
                individualCounter.CounterDetails = new List<FFCameraViewModel>();
                individualCounter.CounterDetails.Add(counter);
                individualCounter.CounterData = new List<ViewModel.HeatmapDataHourly>();
                individualCounter.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();
                
                    individualCounter.IsZoneRep = counter.IsZoneRep;
                        individualCounter.DailyTotalHeatmapCounting = 0;
                        double totalHeatmapCount = 0;
                       var heatmapData = new SiteCounterHourlyHeatmapData();
                            heatmapData.CameraID = counter.ID;
                            heatmapData.CameraName = counter.CameraName;

                    // Only zone representatives get a zone name. Other cameras keep the empty
                    // CounterZoneName set above.
                    if(individualCounter.IsZoneRep)
                    {
                    individualCounter.CounterDetails.First().CounterZoneName = CounterZoneList.Find(f => f.ManualZoneID == counter.ManualZoneID) != null ? CounterZoneList.Find(f => f.ManualZoneID == counter.ManualZoneID).ZoneName : "";
                    }

                    counterData.Add(individualCounter);

            }

            
            var siteFloorDataList = new SiteFloorDataListViewModel();
            siteFloorDataList.siteFloorPlan = new List<ViewModel.SiteFloorPlanViewModel>();

            // Floors are visited in the sorted order, so the output list runs from highest Order
            // to lowest.
            foreach (var ffBranchFloor in filteredFFBranchFloor)
            {
                var siteFloorPlan = new SiteFloorPlanViewModel();
                siteFloorPlan.SiteFloorPlanCounter = new List<ViewModel.HeatmapCounterHourly>();
                foreach (var counter in counterData)
                {
                    // Both order and plan name must match. A camera whose pair matches no floor
                    // appears only in CounterList. If two floors share the same pair, the camera
                    // is listed under both.
                    if (counter.CounterDetails.First().SiteFloorOrder == ffBranchFloor.Order && counter.CounterDetails.First().SiteFloorPlanName == ffBranchFloor.SiteFloorPlanName)
                    {

                        siteFloorPlan.SiteFloorPlanCounter.Add(counter);
                    }
                }

                siteFloorPlan.floorPlanOrder = ffBranchFloor.Order;
                siteFloorPlan.floorPlanName = ffBranchFloor.SiteFloorPlanName;
                // Resolves which domain holds the layout file, then normalizes that domain for the
                // client.
                siteFloorPlan.floorPlanDomain = xServerCheckSvc.getFileLocatedDomain(currentDomain, "FloorPlan/" + ffBranchFloor.LayoutURL, true);
                siteFloorPlan.floorPlanDomain = xServerCheckSvc.formatSelectedDomain(siteFloorPlan.floorPlanDomain);
                siteFloorPlan.floorPlanURL = ffBranchFloor.LayoutURL;
                siteFloorPlan.floorPlanID = ffBranchFloor.ID;
                siteFloorPlan.floorName = ffBranchFloor.Name;
                siteFloorDataList.siteFloorPlan.Add(siteFloorPlan);
            }

            // CounterList carries every branch camera, including those not placed on any floor.
            siteFloorDataList.CounterList = heatmapCounterHourly.CounterDetails;
            siteFloorDataList.numberOfCounter = heatmapCounterHourly.CounterDetails.Count;

            // The default JavaScriptSerializer length limit would make Serialize throw on a large
            // branch, so the limit is raised to the maximum.
            var serializer = new JavaScriptSerializer() { MaxJsonLength = Int32.MaxValue };
            var msg = new ContentResult { Content = serializer.Serialize(siteFloorDataList), ContentType = "application/json" };
            return msg;

        }

        /// <summary>
        /// Places a camera on a floor plan. It resets the camera's position and zoom, gives it a
        /// new unique ManualZoneID, saves it, and then creates a matching zone.
        /// </summary>
        [HttpPost]
        [ActionName("SetCounterFloorPlan")]
        public async Task<JsonResult> SetCounterFloorPlan(FFCamera counterFloorPlanAllocation)
        {
            UpdateCounterResponse actionResponse = new UpdateCounterResponse();

            try
            {
                var counterFromDB = ffCameraService.GetCamera(w => w.ID == counterFloorPlanAllocation.ID);
                var branchFloor = ffBranchFloorService.GetFFBranchFloor(w => w.ID == counterFloorPlanAllocation.FloorPlanID);

                // The camera and the floor must both exist. Otherwise nothing is written and only
                // an error message is returned.
                if (counterFromDB != null && branchFloor != null)
                {
                    counterFromDB.SiteFloorPlanName = branchFloor.SiteFloorPlanName;
                    counterFromDB.SiteFloorOrder = branchFloor.Order;

                    counterFromDB.FloorPlanID = counterFloorPlanAllocation.FloorPlanID;
                    // These defaults (zoom 100, position 0,35) match the new zone's X, Y and
                    // radius set below.
                    counterFromDB.ZoomPercentage = 100;
                    counterFromDB.FloorX = 0;
                    counterFromDB.FloorY = 35;
                    bool GeneratedManualZoneID = false;
                    string ManualZoneID = "";
                    FFCameraZone tmpFFCameraZone;
                    // Generates 10-character IDs until one is found that no existing zone uses.
                    while (!GeneratedManualZoneID)
                    {
                        ManualZoneID = Utility.GUIDGenerator(10);
                        tmpFFCameraZone = ffCameraZoneService.GetFFCameraZoneWhere(w => w.ManualZoneID == ManualZoneID);
                        if (tmpFFCameraZone == null)
                        {
                            GeneratedManualZoneID = true;
                        }
                    }

                    counterFromDB.ManualZoneID = ManualZoneID;


                    // The camera is saved before the zone is created. If zone creation throws, the
                    // camera already holds the new ManualZoneID, and the catch overwrites
                    // ErrorMessage on the update response.
                    actionResponse = await ffCameraService.UpdateCounterAsync(counterFromDB);

                    var cameraZone = new FFCameraZone();
                    cameraZone = (cameraZone == null) ? new FFCameraZone() : cameraZone;
                    cameraZone.ZoneName = counterFromDB.CameraName;
                    cameraZone.X = 0;
                    cameraZone.Y = 35;
                    cameraZone.Radius = 100;
                    cameraZone.ManualZoneID = ManualZoneID;

                    var cameraIDList = new List<long>();
                    cameraIDList.Add(counterFromDB.ID);
                    // The new zone is linked to this camera only.
                    ffCameraZoneService.CreateFFCameraZone(cameraZone, cameraIDList);

                }
                else
                {
                    actionResponse.ErrorMessage = "Counter / branch floor plan not found";
                }


            }
            catch (Exception e)
            {
                actionResponse.ErrorMessage = Utility.ProcessExceptionDetails(e);
            }

            return new JsonResult { Data = actionResponse, JsonRequestBehavior = JsonRequestBehavior.AllowGet };

        }

        /// <summary>
        /// Renames a floor plan or moves it to another floor level. It keeps sibling plans on the
        /// level and the cameras on the plan consistent with it.
        /// </summary>
        [HttpPost]
        [ActionName("UpdateFloorPlan")]
        public async Task<JsonResult> UpdateFloorPlan(FFBranchFloorViewModel floorPlanDetails)
        {
            UpdateBranchFloorResponse actionResponse = new UpdateBranchFloorResponse();

            try
            {
                // Loads all floors of the branch, so sibling levels and the next free order can be
                // worked out in memory.
                var SameSiteFloorplanList = ffBranchFloorService.GetMany(w => w.BranchId == floorPlanDetails.BranchId).ToList();
                var thisFloorPlan = SameSiteFloorplanList.Find(f => f.ID == floorPlanDetails.FloorPlanID);

                if (thisFloorPlan != null)
                {

                    // -1 means append after the highest existing order. With orders 0, 1 and 3,
                    // the plan gets 4. The list is non-empty here because thisFloorPlan was found
                    // in it.
                    long floorOrder = (floorPlanDetails.FloorOrder != -1) ? floorPlanDetails.FloorOrder : ((SameSiteFloorplanList.Count == 0) ? 0 : ((SameSiteFloorplanList.Count != 0) ? SameSiteFloorplanList.Select(s => s.Order).Max() + 1 : 0));

                    List<FFCamera> countersInFloorPlan = ffCameraService.GetCameras(w => w.FloorPlanID == thisFloorPlan.ID).ToList(); ;
                    // Cameras are matched by FloorPlanID but store the name and order pair that
                    // GetSiteFloorPlan groups by, so both fields are rewritten here.
                    countersInFloorPlan.ForEach(x => { x.SiteFloorPlanName = floorPlanDetails.FloorPlanName; x.SiteFloorOrder = floorOrder; });

                    var SameSiteSameFloorLevelFloorPlanList = new List<FFBranchFloor>();

                    // The level is unchanged. Every plan on the level takes the new floor name,
                    // but only the target plan gets the new plan name.
                    if (floorPlanDetails.OriginalFloorOrder == floorPlanDetails.FloorOrder)
                    {
                        SameSiteSameFloorLevelFloorPlanList = SameSiteFloorplanList.Where(w => w.Order == floorPlanDetails.OriginalFloorOrder).ToList();
                        // Convert.ToInt32 throws OverflowException for orders outside the int
                        // range. The catch below turns that into ErrorMessage.
                        SameSiteSameFloorLevelFloorPlanList.ForEach(x => { x.Name = floorPlanDetails.FloorName; x.Order = Convert.ToInt32(floorOrder); x.SiteFloorPlanName = (x.ID == floorPlanDetails.FloorPlanID) ? floorPlanDetails.FloorPlanName : x.SiteFloorPlanName; });
                    }
                    else
                    {
                        // Moving the plan: plans already on the target level take the floor name,
                        // so one level keeps one shared Name. The target plan gets its name, order
                        // and plan name set directly.
                        SameSiteSameFloorLevelFloorPlanList = SameSiteFloorplanList.Where(w => w.Order == floorPlanDetails.FloorOrder).ToList();
                        SameSiteSameFloorLevelFloorPlanList.ForEach(x => { x.Name = floorPlanDetails.FloorName; });
                        thisFloorPlan.Name = floorPlanDetails.FloorName;
                        thisFloorPlan.Order = Convert.ToInt32(floorOrder);
                        thisFloorPlan.SiteFloorPlanName = floorPlanDetails.FloorPlanName;
                    }


                    // Floors are written before cameras in separate calls. If the camera update
                    // throws, the floor changes have already been saved.
                    await ffBranchFloorService.UpdateFFBranchFloorListAsync(SameSiteSameFloorLevelFloorPlanList);

                    await ffCameraService.UpdateCameraListAsync(countersInFloorPlan);




                    actionResponse.IsSuccessful = true;
                }
                else
                {
                    actionResponse.ErrorMessage = "Branch floor not found";
                }


            }
            catch (Exception e)
            {
                actionResponse.ErrorMessage = Utility.ProcessExceptionDetails(e);
            }

            return new JsonResult { Data = actionResponse, JsonRequestBehavior = JsonRequestBehavior.AllowGet };

        }

        /// <summary>
        /// Deletes a floor plan by ID, after checking that the caller can access its branch.
        /// </summary>
        [HttpDelete]
        [ActionName("DeleteFloorPlan")]
        public async Task<JsonResult> DeleteFloorPlan(long i)
        {
            DeleteBranchFloorResponse actionResponse = new DeleteBranchFloorResponse();
            try
            {
                var branchFloor = ffBranchFloorService.GetFFBranchFloor(w => w.ID == i);

                // An unknown ID returns an empty response with no error message.
                if (branchFloor != null)
                {
                    // The HttpException is caught below, so the caller gets a normal JSON response
                    // carrying the ErrorMessage, not a 403 status.
                    if (!CanAccessBranch(branchFloor.BranchId))
                    {
                        throw new System.Web.HttpException(403, "Branch not accessible.");
                    }
                    actionResponse = await ffBranchFloorService.DeleteBranchFloorAsync(branchFloor);
                }
            }
            catch (Exception e)
            {
                actionResponse.ErrorMessage = Utility.ProcessExceptionDetails(e);
            }

            return new JsonResult { Data = actionResponse, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        /// <summary>
        /// Takes a camera off its floor plan, using the camera's own reset method, and saves it.
        /// </summary>
        [HttpGet]
        [ActionName("RemoveCounterFromFloorPlan")]
        public async Task<JsonResult> RemoveCounterFromFloorPlan(long i)
        {
            UpdateCounterResponse actionResponse = new UpdateCounterResponse();
            try
            {
                var counter = ffCameraService.GetCamera(w => w.ID == i);

                // An unknown camera ID is reported in ErrorMessage and nothing is written.
                if (counter != null)
                {
                    counter.ResetHeatmapFloorplanDetails();
                    actionResponse = await ffCameraService.UpdateCounterAsync(counter);
                }
                else
                {
                    actionResponse.ErrorMessage = "Counter not found";
                }

            }
            catch (Exception e)
            {
                actionResponse.ErrorMessage = Utility.ProcessExceptionDetails(e);
            }

            return new JsonResult { Data = actionResponse, JsonRequestBehavior = JsonRequestBehavior.AllowGet };

        }

    }
}
