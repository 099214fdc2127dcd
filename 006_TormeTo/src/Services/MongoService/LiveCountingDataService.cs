/*
 * Fetches live counting records within a time window and selects them by camera serial. The two
 * methods differ only in how they find the serials: from branch IDs through
 * GetAllCameraByBranchIDList, or from camera IDs through GetCameras. Both convert the window
 * bounds with Utility.ConvertToTimestamp and query a repository that the constructor creates.
 */
using TormeTo.Helper;
using TormeTo.Repositories.MongoRepository;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.MongoService
{
    public class LiveCountingDataService : ILiveCountingDataService
    {
        private readonly IFFCameraService cameraService;
        private readonly LiveCountingMongoRepository liveCountingMongoRepo;

        public LiveCountingDataService(IFFCameraService cameraService)
        {
            this.cameraService = cameraService;
            liveCountingMongoRepo = new LiveCountingMongoRepository();
        }

        public List<LiveCountingVM> GetBranchCountingDataLiveUTCTime(IEnumerable<long> branchIDs, DateTime StartDate, DateTime EndDate)
        {
            var StartDateTimestamp = Utility.ConvertToTimestamp(StartDate);
            var EndDateTimestamp = Utility.ConvertToTimestamp(EndDate);
            // Records are matched only by serial, so a branch with no cameras, or an empty branch
            // list, yields an empty result.
            var serials = cameraService.GetAllCameraByBranchIDList(branchIDs).Select(x => x.Serial);
            return liveCountingMongoRepo.GetLiveCounting(x => serials.Contains(x.Serial) && x.Timestamp >= StartDateTimestamp && x.Timestamp <= EndDateTimestamp);
        }

        public List<LiveCountingVM> GetCameraCountingDataLiveUTCTime(IEnumerable<long> cameraIDs, DateTime StartDate, DateTime EndDate)
        {
            var StartDateTimestamp = Utility.ConvertToTimestamp(StartDate);
            var EndDateTimestamp = Utility.ConvertToTimestamp(EndDate);
            var serials = cameraService.GetCameras(x => cameraIDs.Contains(x.ID)).Select(x => x.Serial);
            // Bounds are inclusive and compared with Timestamp; camera IDs that match no camera
            // simply contribute no serial.
            return liveCountingMongoRepo.GetLiveCounting(x => serials.Contains(x.Serial) && x.Timestamp >= StartDateTimestamp && x.Timestamp <= EndDateTimestamp);
        }
    }
}
