/*
 * Ranks entrance cameras or corridors by total inbound count for the current data set and compares
 * each total with the matching last-year total as a percentage change. The flow is to filter rows
 * to the requested cameras, sum them per camera or per corridor, pair each current total with its
 * last-year total, and then number the results from the highest current total down. It also passes
 * lists of daily summary rows to the repository for bulk update or insert, and each of those calls
 * is followed by a unit-of-work bulk commit.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public partial class FFReportSummaryDailyService : IFFReportSummaryDailyService
    {
        /// <summary>
        /// The camera type match is exact and case-sensitive, so it must be "entrance" or
        /// "corridor". The "entrance" path reads only entranceCameras and the "corridor" path reads
        /// only corridorCameras, so the list for the chosen type must be supplied. Any other type
        /// skips both branches and gets an empty list.
        /// </summary>
        public List<EntraceCorridorRankingVM> GetEntraceOrCorridorRanking(
            List<FFReportSummaryDaily> reportSummaryDailies,
            List<FFReportSummaryDaily> reportSummaryDailiesLastYear,
            string cameraType,
            List<FFCamera> entranceCameras = null,
            List<CorridorCameraViewModel> corridorCameras = null)
        {
            // Keeps only rows whose CameraId belongs to the chosen camera set. For an unknown type
            // this is null, but neither branch then reads it.
            var currentData = cameraType.Equals("entrance")
                ? reportSummaryDailies.Where(x => entranceCameras.Select(y => y.ID).Contains(x.CameraId)).ToList()
                : cameraType.Equals("corridor")
                    ? reportSummaryDailies.Where(x => corridorCameras.Select(y => y.CameraId).Contains(x.CameraId)).ToList()
                    : null;

            var lastYearData = cameraType.Equals("entrance")
                ? reportSummaryDailiesLastYear.Where(x => entranceCameras.Select(y => y.ID).Contains(x.CameraId)).ToList()
                : cameraType.Equals("corridor")
                    ? reportSummaryDailiesLastYear.Where(x => corridorCameras.Select(y => y.CameraId).Contains(x.CameraId)).ToList()
                    : null;

            var rankingDataCurrent = new List<EntraceCorridorRankingVM>();
            if (cameraType.Equals("entrance"))
            {
                // Sums ValueIn per camera ID and name pair. The Ranking and Changes set here are
                // not read again, because the final step recomputes them.
                var tempCurrent = currentData
                    .GroupBy(x => new { x.CameraId, x.CameraName })
                    .OrderByDescending(g => g.Sum(x => x.ValueIn))
                    .Select((g, i) => new EntraceCorridorRankingVM()
                    {
                        EntraceCorridorCameraID = g.Key.CameraId,
                        EntraceCorridorName = g.Key.CameraName,
                        Ranking = i + 1,
                        EntraceCorridorCurrentValueIn = g.Sum(x => x.ValueIn),
                        EntraceCorridorChanges = 0
                    })
                    .ToList();

                // Only the last-year sum per camera is used from this list, for the lookup below.
                var tempLastYear = lastYearData
                    .GroupBy(x => new { x.CameraId, x.CameraName })
                    .OrderByDescending(g => g.Sum(x => x.ValueIn))
                    .Select((g, i) => new EntraceCorridorRankingVM()
                    {
                        EntraceCorridorCameraID = g.Key.CameraId,
                        EntraceCorridorName = g.Key.CameraName,
                        EntraceCorridorLastValueIn = g.Sum(x => x.ValueIn)
                    })
                    .ToList();

                var resultTemp = tempCurrent.Select(x =>
                {
                    // Matches by camera ID only. A camera with no last-year rows gets 0, and a
                    // camera present only last year is dropped because iteration is over current
                    // cameras.
                    var last = tempLastYear.FirstOrDefault(z => z.EntraceCorridorCameraID == x.EntraceCorridorCameraID);
                    return new
                    {
                        cameraId = x.EntraceCorridorCameraID,
                        cameraName = x.EntraceCorridorName,
                        current = x.EntraceCorridorCurrentValueIn,
                        last = last?.EntraceCorridorLastValueIn ?? 0
                    };
                });

                // Keys are already unique here, so each group holds one entry. Example: current
                // 120 and last 100 give (120 - 100) / 100 * 100 = 20. When last is 0 the change is
                // set to 0 rather than dividing by zero.
                var result = resultTemp
                    .GroupBy(x => new { x.cameraId, x.cameraName })
                    .OrderByDescending(g => g.Sum(x => x.current))
                    .Select((g, i) => new EntraceCorridorRankingVM()
                    {
                        EntraceCorridorName = g.Key.cameraName,
                        Ranking = i + 1,
                        EntraceCorridorCurrentValueIn = g.Sum(x => x.current),
                        EntraceCorridorLastValueIn = g.Sum(x => x.last) != 0 ? g.Sum(x => x.last) : 0,
                        EntraceCorridorChanges = g.Sum(x => x.last) != 0 ? (double)(g.Sum(x => x.current) - g.Sum(x => x.last)) / (double)g.Sum(x => x.last) * 100 : 0
                    })
                    .ToList();

                rankingDataCurrent = result;
            }
            else if (cameraType.Equals("corridor"))
            {
                // Collects every corridor referenced by any corridor camera. Distinct removes
                // repeats according to the corridor type's own equality.
                var corridorList = corridorCameras
                    .SelectMany(x => x.CorridorList)
                    .Distinct()
                    .ToList();

                var corridorData = new List<CorridorCameraViewModel>();
                var corridorDataLastYear = new List<CorridorCameraViewModel>();

                foreach (var corridor in corridorList)
                {
                    // Each row's camera must have Camera and FFCorridors available. A camera
                    // linked to several corridors adds its counts to each of them.
                    var temp = currentData
                        .Where(w => w.Camera.FFCorridors.Any(c => c.Id == corridor.Id))
                        .Select(s => new CorridorCameraViewModel()
                        {
                            ValueIn = s.ValueIn,
                            ValueOut = s.ValueOut,
                            CorridorName = corridor.Name,
                            CorridorId = corridor.Id
                        })
                        .ToList();

                    // Every row in temp shares one corridor key, so this yields a single total or,
                    // when no rows match, nothing.
                    var tempObj = temp
                        .GroupBy(x => new { x.CorridorId, x.CorridorName })
                        .Select(s => new CorridorCameraViewModel()
                        {
                            ValueIn = s.Sum(x => x.ValueIn),
                            ValueOut = s.Sum(x => x.ValueOut),
                            CorridorName = s.Key.CorridorName,
                            CorridorId = s.Key.CorridorId
                        })
                        .ToList();

                    // The same corridor filter is applied to last year's rows, so both periods use
                    // identical corridor membership.
                    var tempLastYear = lastYearData
                        .Where(w => w.Camera.FFCorridors.Any(c => c.Id == corridor.Id))
                        .Select(s => new CorridorCameraViewModel()
                        {
                            ValueIn = s.ValueIn,
                            ValueOut = s.ValueOut,
                            CorridorName = corridor.Name,
                            CorridorId = corridor.Id
                        })
                        .ToList();

                    // Produces a single last-year total for this corridor, or nothing if it had no
                    // rows.
                    var tempObjLastYear = tempLastYear
                        .GroupBy(x => new { x.CorridorId, x.CorridorName })
                        .Select(s => new CorridorCameraViewModel()
                        {
                            ValueIn = s.Sum(x => x.ValueIn),
                            ValueOut = s.Sum(x => x.ValueOut),
                            CorridorName = s.Key.CorridorName,
                            CorridorId = s.Key.CorridorId
                        })
                        .ToList();

                    corridorData.AddRange(tempObj);
                    corridorDataLastYear.AddRange(tempObjLastYear);
                }

                // Pairs by CorridorId. A corridor with no current rows never appears in the
                // ranking, even if it had last-year data.
                var resultTemp = corridorData.Select(x =>
                {
                    var last = corridorDataLastYear.FirstOrDefault(z => z.CorridorId == x.CorridorId);
                    return new
                    {
                        cameraId = x.CorridorId,
                        cameraName = x.CorridorName,
                        current = x.ValueIn,
                        last = last?.ValueIn ?? 0
                    };
                });

                // Uses the same ranking and percentage-change rule as the entrance branch, with
                // corridor totals in place of camera totals.
                var result = resultTemp
                    .GroupBy(x => new { x.cameraId, x.cameraName })
                    .OrderByDescending(g => g.Sum(x => x.current))
                    .Select((g, i) => new EntraceCorridorRankingVM()
                    {
                        EntraceCorridorName = g.Key.cameraName,
                        Ranking = i + 1,
                        EntraceCorridorCurrentValueIn = g.Sum(x => x.current),
                        EntraceCorridorLastValueIn = g.Sum(x => x.last) != 0 ? g.Sum(x => x.last) : 0,
                        EntraceCorridorChanges = g.Sum(x => x.last) != 0 ? (double)(g.Sum(x => x.current) - g.Sum(x => x.last)) / (double)g.Sum(x => x.last) * 100 : 0
                    })
                    .ToList();

                rankingDataCurrent = result;
            }

            // This is empty when the camera type matched neither branch.
            return rankingDataCurrent;
        }

        /// <summary>
        /// The repository queues the updates and the unit-of-work bulk commit follows, so no
        /// separate save is needed.
        /// </summary>
        public void BulkUpdate(List<FFReportSummaryDaily> dailyData)
        {
            ffReportSummaryDailyRepository.BulkUpdate(dailyData);
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// The same pattern as BulkUpdate: a repository bulk insert followed immediately by a bulk
        /// commit.
        /// </summary>
        public void BulkInsert(List<FFReportSummaryDaily> dailyData)
        {
            ffReportSummaryDailyRepository.BulkInsert(dailyData);
            unitOfWork.BulkCommit();
        }
    }
}
