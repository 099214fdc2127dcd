/*
 * Turns raw hourly MAC sightings into FFBranchHourlyRawMac rows and bulk-merges them through the
 * repository. Success is reported as a bool rather than by throwing. Sightings whose last-seen
 * value does not exceed their first-seen value are dropped before the merge. Save commits the unit
 * of work separately, and BulkUpsert does not call it.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;


namespace TormeTo.Services.SingularService
{
    public class FFBranchHourlyRawMacService : IFFBranchHourlyRawMacService
    {

        /// <summary>
        /// Repository and UoW declarations
        /// </summary>
        private readonly IFFBranchHourlyRawMacRepository hourlyRawMacRepository;

        private readonly IUnitOfWork unitOfWork;

        public FFBranchHourlyRawMacService(
            IFFBranchHourlyRawMacRepository hourlyRawMacRepository,
            IUnitOfWork unitOfWork) {
            this.hourlyRawMacRepository = hourlyRawMacRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Branch and camera IDs for each row come from the data items. A row is kept only when
        /// Lastseen minus Firstseen is positive: first 100 and last 160 is kept, while first 100
        /// and last 100 is dropped. An empty input gives an empty merge list.
        /// </summary>
        public bool BulkUpsert(List<BranchHourlyMacViewModel> data, FFCamera camera) {

            var listOfBranchHourlyMacViewModel = data
                                            .Where(w => w.Lastseen - w.Firstseen > 0)
                                            .Select(s => new FFBranchHourlyRawMac
                                            {
                                                BranchId = s.Branchid,
                                                CameraId = s.Cameraid,
                                                Day = s.Day,
                                                ValueDateTime = s.Valuedatetime,
                                                FirstSeen = s.Firstseen,
                                                LastSeen = s.Lastseen,
                                                Mac = s.Mac,
                                                SignalStrength = s.Signal,
                                            })
                                            .ToList();

            try
            {
                // Any exception from the merge is caught and turned into false, so callers must
                // check the return value to detect a failed merge.
                hourlyRawMacRepository.BulkMerge(listOfBranchHourlyMacViewModel);

                return true;
            }
            catch (Exception ex)
            {
                var test = ex.StackTrace;

                return false;
            }

        }


        public void Save()
        {
            unitOfWork.Commit();
        }
    }
}
