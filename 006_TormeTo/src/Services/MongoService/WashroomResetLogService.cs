/*
 * Reads washroom reset log entries and identifies cameras by serial: camera IDs are turned into
 * serials through the camera service before the constructor-created repository is queried. One
 * overload returns every entry for a single camera. The other takes several cameras and keeps only
 * entries whose LastCleanTimestamp falls inside an inclusive window.
 */
using TormeTo.Repositories.MongoRepository;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.MongoService
{
    public class WashroomResetLogService : IWashroomResetLogService
    {
        private readonly IFFCameraService cameraService;

        private readonly WashroomResetLogRepository repo;

        public WashroomResetLogService(IFFCameraService cameraService)
        {
            this.cameraService = cameraService;
            repo = new WashroomResetLogRepository();
        }

        public List<WashroomResetLogVM> GetMany(long cameraID)
        {
            // Serial is read straight from GetCamera's result, so a camera with this ID must
            // exist.
            var serial = cameraService.GetCamera(x => cameraID == x.ID).Serial;
            return repo.GetMany(x => serial == x.Serial);
        }

        public List<WashroomResetLogVM> GetMany(IEnumerable<long> cameraIDs, DateTime StartDate, DateTime EndDate)
        {
            var StartDateTimestamp = Helper.Utility.ConvertToTimestamp(StartDate);
            var EndDateTimestamp = Helper.Utility.ConvertToTimestamp(EndDate);
            var serials = cameraService.GetCameras(x => cameraIDs.Contains(x.ID)).Select(x => x.Serial);
            // The converted bounds are compared with LastCleanTimestamp, both ends inclusive;
            // camera IDs with no matching camera add no serial.
            return repo.GetMany(x => serials.Contains(x.Serial) && x.LastCleanTimestamp >= StartDateTimestamp && x.LastCleanTimestamp <= EndDateTimestamp);
        }
    }
}
