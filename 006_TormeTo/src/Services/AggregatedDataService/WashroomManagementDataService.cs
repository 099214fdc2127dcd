/*
 * Counts washroom visitors since the last reset. WM01 takes the newest reset timestamp from the
 * reset log. WM03 turns that timestamp into a start time and sums the entry counts of live
 * counting data from then until now. GetLiveCountingData picks which data-manager query to run by
 * retrieval level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Services.SpecificService;
using TormeTo.Services.MongoService;
using TormeTo.ViewModel;
using TormeTo.Helper;
using TormeTo.Enums;

namespace TormeTo.Services.AggregatedDataService
{
    public class WashroomManagementDataService : IWashroomManagementDataService
    {
        private readonly IDataManagerService dataManagerService;
        private readonly IWashroomResetLogService washroomResetLogService;

        public WashroomManagementDataService(IDataManagerService dataManagerService, IWashroomResetLogService washroomResetLogService)
        {
            this.dataManagerService = dataManagerService;
            this.washroomResetLogService = washroomResetLogService;
        }

        /// <summary>
        /// Get live count of a camera
        /// </summary>
        /// <param name="level"></param>
        /// <param name="ID"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private IEnumerable<LiveCountingVM> GetLiveCountingData(DataRetrievalLevel level, long ID, DateTime startDate, DateTime endDate)
        {
            // Wraps the single ID in a list and always asks for camera-level data; the level
            // argument is not passed on.
            return GetLiveCountingData(DataRetrievalLevel.Camera, new List<long> { ID }, startDate, endDate);
        }

        private IEnumerable<LiveCountingVM> GetLiveCountingData(DataRetrievalLevel level, IEnumerable<long> IDS, DateTime startDate, DateTime endDate)
        {
            // Starts as an empty list, so any level other than Branch or Camera returns no rows
            // rather than null.
            IEnumerable<LiveCountingVM> data = new List<LiveCountingVM>();
            switch (level)
            {
                case DataRetrievalLevel.Branch:
                    data = dataManagerService.GetRawData<LiveCountingVM>(
                        DataRetrieverTypeVM.Create<LiveCountingVM>(DataRetrieverVM.BranchCountingLive, IDS, startDate, endDate, false));
                    break;

                case DataRetrievalLevel.Camera:
                    data = dataManagerService.GetRawData<LiveCountingVM>(
                        DataRetrieverTypeVM.Create<LiveCountingVM>(DataRetrieverVM.CameraCountingLive, IDS, startDate, endDate, false));
                    break;
            }
            return data;
        }

        /// <summary>
        /// Get last washroom reset timestamp in UTC +0
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public long WM01(long ID)
        {
            var row = washroomResetLogService.GetMany(ID);

            // Uses the largest LastCleanTimestamp, so the log rows can come back in any order.
            // Returns 0 when the log has none for this ID.
            return (row != null && row.Count > 0) ? row.Max(x => x.LastCleanTimestamp) : 0;
        }

        /// <summary>
        /// Get number of visitor after last reset
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public int WM03(long ID)
        {
            long last_reset_timestamp = WM01(ID);
            // With no reset logged, the timestamp is 0, and the start time is whatever
            // ConvertToDateTime gives for 0.
            var last_reset_datetime = Utility.ConvertToDateTime(last_reset_timestamp);

            // Only the ValueIn counts are summed, over a range that ends at the current UTC time.
            var count = GetLiveCountingData(DataRetrievalLevel.Camera, ID, last_reset_datetime, DateTime.UtcNow).Sum(x => x.ValueIn);

            return count;
        }
    }
}
