/*
 * Returns drive-through records for a set of branches within a time window. It first resolves each
 * branch ID to its Jetson device serials through the injected service, then queries the Mongo
 * repository by serial. The constructor creates the repository itself rather than receiving it, so
 * each instance holds its own.
 */
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.MongoService
{
    public class DriveThroughDataService : IDriveThroughDataService
    {
        private readonly IJetsonService jetsonsService;
        private readonly Repositories.MongoRepository.DriveThroughMongoRepository driveThroughMongoRepo;

        public DriveThroughDataService(IJetsonService jetsonsService)
        {
            this.jetsonsService = jetsonsService;
            driveThroughMongoRepo = new Repositories.MongoRepository.DriveThroughMongoRepository();
        }

        public List<DriveThroughVM> GetBranchDriveThroughDataLiveLocalTime(IEnumerable<long> branchIDs, DateTime StartDate, DateTime EndDate)
        {
            var StartDateTimestamp = Helper.Utility.ConvertToTimestamp(StartDate);
            var EndDateTimestamp = Helper.Utility.ConvertToTimestamp(EndDate);
            var serials = jetsonsService.GetMany(x => branchIDs.Contains(x.BranchId)).Select(x => x.Serial);
            // Both bounds are inclusive and are compared with the LocalTimestamp field, not
            // Timestamp; an empty branch list yields no serials and so no records.
            return driveThroughMongoRepo.GetDriveThroughLive(x => serials.Contains(x.Serial) && x.LocalTimestamp >= StartDateTimestamp && x.LocalTimestamp <= EndDateTimestamp);
        }
    }
}
