/*
 * Receives a posted list of camera-to-zone assignments, loads the referenced cameras and every
 * zone of their branches, and sets each camera's NewZoneId to the requested zone only when that
 * zone belongs to the camera's branch, otherwise to null. The updated cameras are saved in one
 * call, and the JSON reply carries a = true, or a = false with the exception message in b when
 * anything throws.
 */
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public class ZoneController : Controller
    {
        private readonly IFFCameraService cameraService;
        private readonly IZoneService zoneService;

        public ZoneController(IFFCameraService cameraService, IZoneService zoneService)
        {
            this.cameraService = cameraService;
            this.zoneService = zoneService;
        }


        [HttpPost]
        public JsonResult SaveCounterZoneAllocation(List<CounterZoneAllocation> cameraViewModel)
        {
            try
            {
                if (cameraViewModel != null)
                {
                    List<long> cameraIds = cameraViewModel.Select(s => s.Id).ToList();
                    var camera_list = cameraService.GetCameras(w => cameraIds.Contains(w.ID)).ToList();
                    // Zones are gathered per distinct branch, so a request with several cameras in
                    // one branch queries that branch once; for example, cameras in branches 3, 3
                    // and 5 cause two zone queries.
                    var zoneList = camera_list
                        .Select(s => s.BranchId)
                        .Distinct()
                        .SelectMany(b => zoneService.GetMany(w => w.BranchId == b))
                        .ToList();
                    foreach (var zoneCounter in cameraViewModel)
                    {
                        var camera = camera_list.Where(w => w.ID == zoneCounter.Id).FirstOrDefault();
                        if (zoneCounter.ZoneId != 0)
                        {
                            // A zone from another branch is rejected: ZoneId 7 in branch 5,
                            // requested for a camera in branch 3, clears the assignment instead.
                            if (zoneList.Any(z => z.ID == zoneCounter.ZoneId && z.BranchId == camera.BranchId))
                            {
                                camera.NewZoneId = zoneCounter.ZoneId;
                            }
                            else
                            {
                                camera.NewZoneId = null;
                            }
                        }
                        else
                        {
                            var zoneData = zoneList.Where(w => w.ID == zoneCounter.ZoneId && w.BranchId == camera.BranchId).FirstOrDefault();
                            if (zoneData == null)
                            {
                                camera.NewZoneId = null;
                            }
                            else
                            {
                                camera.NewZoneId = zoneData.ID;
                            }
                        }

                    }

                    // Only the cameras found in the lookup are saved; nothing is written when the
                    // posted list is null, yet the reply still reports success.
                    cameraService.UpdateCameraList(camera_list);
                }


                var obj = new { a = true };
                return new JsonResult()
                {
                    Data = obj,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            catch (Exception ex)
            {
                var obj = new { a = false, b = ex.Message };
                return new JsonResult()
                {
                    Data = obj,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }
    }
}
