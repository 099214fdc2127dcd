/*
 * Reads live dustbin sensor records for the given sensor IDs within a time window, from a Mongo
 * repository that the constructor creates. The two methods convert the window bounds the same way
 * and differ only in the stored field they compare, LocalTimestamp or Timestamp.
 */
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Helper;
using TormeTo.Repositories.MongoRepository;

namespace TormeTo.Services.MongoService
{
    public class DustbinDataService : IDustbinDataService
    {
        private readonly DustbinMongoRepository DustbinMongoRepository;

        public DustbinDataService()
        {
            DustbinMongoRepository = new DustbinMongoRepository();
        }
        public List<DustbinLiveVM> GetDustbinLiveLocalTime(IEnumerable<string> SensorID, DateTime StartDate, DateTime EndDate)
        {
            var StartDateTimestamp = Utility.ConvertToTimestamp(StartDate);
            var EndDateTimestamp = Utility.ConvertToTimestamp(EndDate);
            // Bounds are inclusive, and any record whose BinDistance is above 2500 is dropped even
            // when its sensor and time match.
            return DustbinMongoRepository.GetDustbinLive(x => SensorID.Contains(x.SensorID) && x.LocalTimestamp >= StartDateTimestamp && x.LocalTimestamp <= EndDateTimestamp && x.BinDistance <= 2500);
        }

        public List<DustbinLiveVM> GetDustbinLiveUTCTime(IEnumerable<string> SensorID, DateTime StartDate, DateTime EndDate)
        {
            var StartDateTimestamp = Utility.ConvertToTimestamp(StartDate);
            var EndDateTimestamp = Utility.ConvertToTimestamp(EndDate);
            // Same filter as the local-time method, including the BinDistance limit, but matched
            // against Timestamp.
            return DustbinMongoRepository.GetDustbinLive(x => SensorID.Contains(x.SensorID) && x.Timestamp >= StartDateTimestamp && x.Timestamp <= EndDateTimestamp && x.BinDistance <= 2500);
        }
    }
}
