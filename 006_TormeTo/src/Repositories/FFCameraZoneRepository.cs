/*
 * Looks up camera zones by their ManualZoneID and returns them as view models, building on the
 * generic RepositoryBase. GetManualZoneIDs queries dbset once for each ID in the input and appends
 * the matches in input order.
 */
namespace TormeTo.Repositories
{
    using Infrastructure;    
    using Models;
    using System.Collections.Generic;
    using System.Linq;
    using ViewModel;

    public class FFCameraZoneRepository : RepositoryBase<FFCameraZone>, IFFCameraZoneRepository
    {
        public FFCameraZoneRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

        /// <summary>
        /// Get các zone theo danh sách ManualZoneID
        /// </summary>
        /// <param name="manualZoneIDs"></param>
        /// <returns></returns>
        public List<FFCameraZoneViewModel> GetManualZoneIDs(List<string> manualZoneIDs)
        {
            List<FFCameraZoneViewModel> lstZon = new List<FFCameraZoneViewModel>();
            // Passing null for manualZoneIDs throws here, because foreach reads the list.
            foreach (var id in manualZoneIDs)
            {
                List<FFCameraZoneViewModel> lstZonPreAgg;
                // Each ID costs one query. An ID with no matching zone adds nothing, and a
                // repeated ID adds its zones a second time.
                lstZonPreAgg = dbset.Where(w => w.ManualZoneID == id)
                                         .Select(s => new FFCameraZoneViewModel()
                                         {
                                             ID = s.ID,
                                             ZoneName = s.ZoneName,
                                             X = s.X,
                                             Y = s.Y,
                                             Radius = s.Radius,
                                             FloorId = s.FloorId,
                                             ZoneType = s.ZoneType,
                                             ManualZoneID = s.ManualZoneID
                                         }).ToList();


                lstZon.AddRange(lstZonPreAgg);
            }
            // An empty input list yields an empty list, not null.
            return lstZon;
        }
    }

}
