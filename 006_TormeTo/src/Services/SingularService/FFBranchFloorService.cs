/*
 * Manages branch floor records and builds the site floor-plan view. The view starts from a
 * branch's cameras and floors, looks up zone coordinates and names for cameras with a manual zone
 * ID, and checks on disk whether each camera has a live-view image for the current UTC month. Each
 * camera is then grouped under every floor whose order and floor-plan name match its own.
 * Single-record writes commit through the unit of work right away, while the bulk list update
 * awaits the unit of work's async bulk commit. Deleting a floor removes its layout file, resets
 * and saves the cameras placed on it, and then deletes and commits the floor row.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.IO;

using TormeTo.Repositories;
using TormeTo.Models;
using TormeTo.Infrastructure;
using TormeTo.Helper;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class FFBranchFloorService : IFFBranchFloorService
    {
        /// <summary>
        /// Repository and UoW declarations
        /// </summary>
        private readonly IFFBranchFloorRepository FFBranchFloorRepository;
        /// <summary>
        /// The camera and zone services supply the branch camera list and the zone lookups for the
        /// floor-plan view, and the camera service also saves cameras reset during floor deletion.
        /// </summary>
        private readonly IFFCameraService ffCameraService;
        private readonly IFFCameraZoneService ffCameraZoneService;
        private readonly IUnitOfWork unitOfWork;

        public FFBranchFloorService(
            IFFBranchFloorRepository FFBranchFloorRepository,
            IFFCameraService ffCameraService,
            IFFCameraZoneService ffCameraZoneService,
            IUnitOfWork unitOfWork)
        {
            this.FFBranchFloorRepository = FFBranchFloorRepository;
            this.ffCameraService = ffCameraService;
            this.ffCameraZoneService = ffCameraZoneService;
            this.unitOfWork = unitOfWork;
        }
        public List<FFBranchFloor> GetMany(Expression<Func<FFBranchFloor, bool>> where)
        {
            return FFBranchFloorRepository.GetMany(where).ToList();
        }

        public FFBranchFloor GetFFBranchFloor(Expression<Func<FFBranchFloor, bool>> where)
        {
            return FFBranchFloorRepository.Get(where);
        }

        /// <summary>
        /// The ID is read after the commit, so a key assigned when the row is saved is the one
        /// returned.
        /// </summary>
        public long CreateFFBranchFloor(FFBranchFloor model)
        {
            FFBranchFloorRepository.Add(model);
            SaveFFBranchFloor();

            return model.ID;
        }

        /// <summary>
        /// Filters on ID but returns a list, which is empty when no floor has this ID.
        /// </summary>
        public List<FFBranchFloor> GetFFBranchFloorData(long id)
        {
            return FFBranchFloorRepository.GetMany(r => r.ID == id).ToList();
        }

        /// <summary>
        /// Get branch floors for site layout
        /// </summary>
        /// <param name="branchID"></param>
        /// <returns></returns>
        public SiteFloorDataListViewModel GetSiteFloorplanList(long branchID)
        {
            List<HeatmapCounterHourly> HeatmapCounterHourlyData = new List<HeatmapCounterHourly>();

            // Every camera of the branch; every later camera list in this method is derived from
            // this one snapshot.
            List<FFCamera> detailList = ffCameraService.GetCameras(w => w.BranchId == branchID).ToList();

            //get zoneID List from camera
            List<FFCameraZoneViewModel> CounterZoneList = new List<FFCameraZoneViewModel>();
            List<long> camIds = new List<long>();

            List<FFCamera> tempListCam = new List<FFCamera>();
            // Projects each floor to a new FFBranchFloor carrying only the fields the layout
            // needs, sorted by Order descending and then by SiteFloorPlanName. For floors with
            // orders 1, 2 and 2, the result is the two order-2 floors alphabetically, then the
            // order-1 floor, and siteFloorPlan in the result follows this order.
            List<FFBranchFloor> listOfLayout = FFBranchFloorRepository.GetMany(w => w.BranchId == branchID)
                                                                      .Select(s => new FFBranchFloor
                                                                      {
                                                                          Name = s.Name,
                                                                          SiteFloorPlanName = s.SiteFloorPlanName,
                                                                          BranchId = s.BranchId,
                                                                          Order = s.Order,
                                                                          LayoutURL = s.LayoutURL,
                                                                          ID = s.ID,
                                                                          Ratio = s.Ratio,
                                                                      })
                                                                      .OrderByDescending(o => o.Order)
                                                                      .ThenBy(o => o.SiteFloorPlanName)
                                                                      .ToList();

            //get zone name
            List<FFCamera> tempLegit1 = detailList.Where(w => !String.IsNullOrEmpty(w.ManualZoneID)).Select(s => new FFCamera() { ID = s.ID, ManualZoneID = s.ManualZoneID }).ToList();
            // Distinct manual zone IDs, so two cameras sharing zone "A" cause one lookup for "A".
            // Cameras with a null or empty ManualZoneID are left out here and never receive zone
            // data.
            List<string> tempLocalLegitZoneID = tempLegit1.Select(s => s.ManualZoneID).Distinct().ToList();
            CounterZoneList = ffCameraZoneService.GetFFCameraZoneByManualZoneID(tempLocalLegitZoneID);

            HeatmapCounterHourly GenerateLowResGraphics = new HeatmapCounterHourly();
            GenerateLowResGraphics.CounterDetails = new List<FFCameraViewModel>();
            GenerateLowResGraphics.CounterData = new List<HeatmapDataHourly>();
            GenerateLowResGraphics.CounterRasterData = new List<HeatmapDataHourly>();
            GenerateLowResGraphics.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();

            // camIds holds every camera of the branch. Its sort does not carry into
            // CounterDetails, because the Where below only tests membership and so keeps
            // detailList order.
            camIds = detailList.OrderBy(o => o.SiteFloorOrder).ThenByDescending(o => o.IsZoneRep).Select(s => s.ID).ToList();


            // Month number of the current UTC time without zero padding (March gives "3"), used to
            // build the expected live-view file name.
            string thisMonthString = Convert.ToString(DateTime.Now.ToUniversalTime().Month);



            // ZoneX and ZoneY come from the matching zone only for zone-representative cameras;
            // any other camera, or one whose zone was not found, gets 0. CounterZoneName starts
            // empty and is filled in the loop below. The live-view flag is true when a file named
            // Serial_withline_month.jpg exists under CounterLiveView in the application root; for
            // example, serial X in month 3 gives X_withline_3.jpg.
            GenerateLowResGraphics.CounterDetails = detailList.Where(f => camIds.Contains(f.ID))
                                                        .Select(s => new FFCameraViewModel()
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
                                                            ZoneX = (s.IsZoneRep && CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID) != null) ? CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID).X : 0,
                                                            ZoneY = (s.IsZoneRep && CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID) != null) ? CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID).Y : 0,
                                                            CounterZoneName = "",
                                                            FloorPlanID = s.FloorPlanID,
                                                            Serial = s.Serial,
                                                            IsCounterLiveviewFileInServer = File.Exists(Helper.Utility.Root() + "CounterLiveView\\" + s.Serial + "_withline_" + thisMonthString + ".jpg"),
                                                        }).ToList();

            // Wraps each camera view model in its own HeatmapCounterHourly. The view model is
            // added by reference, so setting CounterZoneName below also changes the object in
            // CounterDetails that is returned as CounterList.
            foreach (FFCameraViewModel counter in GenerateLowResGraphics.CounterDetails)
            {
                HeatmapCounterHourly indivCounter = new HeatmapCounterHourly();
                indivCounter.CounterDetails = new List<FFCameraViewModel>();
                indivCounter.CounterDetails.Add(counter);
                indivCounter.CounterData = new List<HeatmapDataHourly>();
                indivCounter.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();

                indivCounter.IsZoneRep = counter.IsZoneRep;

                indivCounter.DailyTotalHeatmapCounting = 0;

                double avgCounting = 0;



                SiteCounterHourlyHeatmapData indivCounterHeatmapData = new SiteCounterHourlyHeatmapData();
                indivCounterHeatmapData.CameraID = counter.ID;
                indivCounterHeatmapData.CameraName = counter.CameraName;

                // Only zone representatives get a zone name, and it stays empty when no zone
                // matches their manual zone ID.
                if (indivCounter.IsZoneRep)
                {
                    //counter name -- assumption is every 1 zone must contian 1 counter
                    indivCounter.CounterDetails.First().CounterZoneName = CounterZoneList.Find(f => f.ManualZoneID == counter.ManualZoneID) != null ? CounterZoneList.Find(f => f.ManualZoneID == counter.ManualZoneID).ZoneName : "";
                }

                HeatmapCounterHourlyData.Add(indivCounter);
            }

            //layout
            SiteFloorDataListViewModel _list = new SiteFloorDataListViewModel();
            _list.siteFloorPlan = new List<SiteFloorPlanViewModel>();
            // Each floor collects the counters whose SiteFloorOrder and SiteFloorPlanName both
            // equal its own. A camera matching no floor still appears in CounterList but under no
            // floor plan. A camera matching two floors with the same order and name appears under
            // both.
            foreach (FFBranchFloor y in listOfLayout)
            {
                SiteFloorPlanViewModel floorPlanList = new SiteFloorPlanViewModel();
                //counter data
                floorPlanList.SiteFloorPlanCounter = new List<HeatmapCounterHourly>();
                foreach (HeatmapCounterHourly z in HeatmapCounterHourlyData)
                {
                    // First() always finds an element, since every wrapper built above holds
                    // exactly one camera.
                    if (z.CounterDetails.First().SiteFloorOrder == y.Order && z.CounterDetails.First().SiteFloorPlanName == y.SiteFloorPlanName)
                    {
                        floorPlanList.SiteFloorPlanCounter.Add(z);
                    }
                }

                //assigned value to floor plan
                floorPlanList.floorPlanOrder = y.Order;
                floorPlanList.floorPlanName = y.SiteFloorPlanName;
                floorPlanList.floorPlanURL = y.LayoutURL;
                floorPlanList.floorPlanID = y.ID;
                floorPlanList.floorName = y.Name;


                _list.siteFloorPlan.Add(floorPlanList);
            }
            _list.CounterList = GenerateLowResGraphics.CounterDetails;
            // Counts every camera of the branch, including cameras not placed on any floor.
            _list.numberOfCounter = GenerateLowResGraphics.CounterDetails.Count;

            return _list;

        }

        /// <summary>
        /// Update branch Floor
        /// </summary>
        /// <param name="model"></param>
        public void UpdateFFBranchFloor(FFBranchFloor model)
        {
            FFBranchFloorRepository.Update(model);
            SaveFFBranchFloor();
        }

        /// <summary>
        /// Update Bulk
        /// </summary>
        /// <param name="list"></param>
        public async Task UpdateFFBranchFloorListAsync(List<FFBranchFloor> list)
        {
            UpdateBranchFloorResponse result = new UpdateBranchFloorResponse();

            // The list is staged through BulkUpdate and is written only when the awaited bulk
            // commit runs.
            FFBranchFloorRepository.BulkUpdate(list);

            result.IsSuccessful = true;
            await SaveFFBranchFloorAsync();
        }

        public async Task SaveFFBranchFloorAsync()
        {
            // This is the async counterpart used after bulk staging; single-record methods commit
            // through SaveFFBranchFloor instead.
            await unitOfWork.BulkCommitAsync();
        }

        /// <summary>
        /// Delete a branch floor
        /// </summary>
        /// <param name="id"></param>
        public void DeleteFFBranchFloorById(long id)
        {
            // Deletes by predicate, so every floor row with this ID is removed, and then commits
            // immediately.
            FFBranchFloorRepository.Delete(w=> w.ID == id);
            SaveFFBranchFloor();
        }

        /// <summary>
        /// IEnumerable
        /// </summary>
        /// <returns></returns>
        public IEnumerable<FFBranchFloor> GetAllFFBranchFloors()
        {
            return FFBranchFloorRepository.GetAll();
        }

        public async Task<DeleteBranchFloorResponse> DeleteBranchFloorAsync(FFBranchFloor branchFloor)
        {
            // Runs the whole deletion on a thread-pool task. The awaited task completes once the
            // floor row is deleted and committed, and an exception thrown inside faults the task
            // and surfaces at the await.
            return await Task.Factory.StartNew(() =>
            {
                DeleteBranchFloorResponse result = new DeleteBranchFloorResponse();

                // The stored layout URL uses forward slashes and is turned into a backslash path
                // under FloorPlan in the application root; for example, "b1/plan.png" becomes
                // FloorPlan\b1\plan.png. A null LayoutURL throws here, before anything is removed.
                string fullPath = Utility.Root() + "FloorPlan\\" + branchFloor.LayoutURL.Replace("/", "\\");
                Utility.DeleteFileIfExists(fullPath);

                // Cameras are matched by FloorPlanID rather than by branch, so only cameras placed
                // on this floor are reset.
                List<FFCamera> datalist = ffCameraService.GetCameras(w => w.FloorPlanID == branchFloor.ID).ToList();
                foreach (FFCamera camera in datalist)
                {
                    camera.ResetHeatmapFloorplanDetails();
                }

                // The camera update finishes before the floor is deleted and the result is
                // returned.
                ffCameraService.UpdateCameraList(datalist);

                DeleteFFBranchFloorById(branchFloor.ID);
                // Reached only when every earlier step returned without throwing.
                result.IsSuccessful = true;


                return result;
            });
        }

        /// <summary>
        /// Commits the shared unit of work; each single-record write in this class calls it.
        /// </summary>
        public void SaveFFBranchFloor()
        {
            unitOfWork.Commit();
        }

    }
}
