using TormeTo.Services.MongoService;
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Enums;
using TormeTo.ViewModel;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Services.SingularService;
using TormeTo.Services.Specificservice;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
using System.Data.SqlClient;
using CameraType = TormeTo.Enums.CameraType;

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {
        /// <summary>
        /// From selected dates and cameraIDs,
        /// </summary>
        public List<CountingCameraVM> GetKpi1EntryPurchaseConversionRate(DataRetrieverTypeVM dataToObtain)
        {
            var DoorTagSerials = ffCameraService.GetCameras(w => dataToObtain.IDs.Contains(w.BranchId.ToString())).Select(s => s.Serial).Distinct().ToList();
            DoorTagSerials = counterHealthCheckService.GetCounterHealthChecks(w => w.UsageType.Contains("door") && DoorTagSerials.Contains(w.Serial)).Select(s => s.Serial).Distinct().ToList();

            var CameraIDs = ffCameraService.GetCameras(w => DoorTagSerials.Contains(w.Serial)).Select(s => s.ID).ToList();
            // Entries are taken only from Entry cameras and exits only from Exit cameras, so a
            // camera that reports both directions is not counted twice.
            var CameraIDsEntry = ffCameraService.GetCameras(w => DoorTagSerials.Contains(w.Serial) && w.CameraType == CameraType.Entry).Select(s => s.ID).ToList();
            var CameraIDsExit = ffCameraService.GetCameras(w => DoorTagSerials.Contains(w.Serial) && w.CameraType == CameraType.Exit).Select(s => s.ID).ToList();

            var camerasMinuteValue = ffCameraMinuteValue.GetCameraMinuteValues(w => dataToObtain.StartDateTime <= w.ValueDateTime && w.ValueDateTime <= dataToObtain.EndDateTime
                                    && CameraIDs.Contains(w.CameraId)).Select(w => new
                                    {
                                        Date = w.ValueDateTime,
                                        event_in = CameraIDsEntry.Contains(w.CameraId) ? w.ValueIn : 0,
                                        event_out = CameraIDsExit.Contains(w.CameraId) ? w.ValueOut : 0
                                    }).GroupBy(g => new { g.Date }, g => g).ToList();

            var cameraDateOccupancyGroup = new List<CountingCameraVM>();
            foreach (var o in camerasMinuteValue)
            {
                cameraDateOccupancyGroup.Add(new CountingCameraVM
                {
                    DateTime = o.Key.Date,
                    TotalInCount = o.Sum(y => y.event_in),
                    TotalOutCount = o.Sum(y => y.event_out)
                });
            }
            return cameraDateOccupancyGroup.OrderBy(o => o.DateTime).ToList();
        }

        /// <summary>
        /// From selected dates and cameraIDs,
        /// </summary>
        public List<DailyEntryCountPair> GetKpi1DailyPurchasingConversionRate(DataRetrieverTypeVM dataToObtain)
        {
            var counterID = ffCameraService.GetCamera(w => dataToObtain.IDs.Contains(w.BranchId.ToString()) && w.CameraType == CameraType.Entry).ID;
            var startDateTime = dataToObtain.StartDateTime.Date.BeginningOfDay();
            var endDateTime = dataToObtain.EndDateTime.Date.EndOfDay();

            var qCountingData = visitorCountingService.GetNewQueueCountingVM(q => dataToObtain.IDs.Contains(q.BranchId.ToString()) && startDateTime <= q.DateTime && q.DateTime <= endDateTime);
            var collection = new List<DailyEntryCountPair>();

            return collection;
        }
    }
}
