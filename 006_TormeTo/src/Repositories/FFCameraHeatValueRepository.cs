namespace TormeTo.Repositories
{
    using Infrastructure;
    using ViewModel;
    using Models;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    /// <summary>
    /// Repository for hourly heat values per camera, returning rows shaped as SummaryHourlyVM with
    /// seconds also given in minutes.
    /// </summary>
    public class FFCameraHeatValueRepository : RepositoryBase<FFCameraHeatValue>, IFFCameraHeatValueRepository
    {
        /// <summary>
        /// The database factory is passed to RepositoryBase, which owns the data context behind
        /// dbset.
        /// </summary>
        public FFCameraHeatValueRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

        /// <summary>
        /// Để get heat map summary hour mà mặc định chỉ ở view / detail HeatMapSummaryHour
        /// Nó giống mẫu SummaryHour nhưng chỉ heatmap mà thôi
        /// </summary>
        /// <param name="cameraIds"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public List<SummaryHourlyVM> GetHeatmapCountingLite(List<long> cameraIds, DateTime start, DateTime end)
        {
            // 7 January 1753 is a Sunday and lies at the lower bound of SQL Server datetime, so
            // DiffDays from it is never negative and mod 7 gives 0 for Sunday. For example, 90
            // days later is a Saturday: 90 % 7 = 6.
            var firstSunday = new DateTime(1753, 1, 7);
           
            // The range is half-open: rows at start are included and rows at end are not, so
            // consecutive ranges never count an hour twice. An empty cameraIds list yields an
            // empty result.
            return dbset.Where(r => cameraIds.Contains(r.CameraId)
                             && r.ValueDateTime >= start && r.ValueDateTime < end)
                             .Select(s => new SummaryHourlyVM()
                             {
                                 CameraId = s.CameraId,
                                 HeatMapStay = s.HeatMapStay,
                                 HeatMapPassBy = s.HeatMapPassBy,
                                 HeatMapAvgDwell = s.HeatMapAvgDwell,
                                 HeatMapAvgDwellMin = Math.Round(s.HeatMapAvgDwell / 60, 2),
                                 ROIHeatMapStay = s.ROIHeatMapStay,
                                 ROIHeatMapPassBy = s.ROIHeatMapPassBy,
                                 ROIHeatMapAvgDwell = s.ROIHeatMapAvgDwell,
                                 ROIHeatMapAvgDwellMin = Math.Round(s.ROIHeatMapAvgDwell / 60, 2),
                                 ValueDateTime = s.ValueDateTime,
                                 // Get day of week from Datetime
                                 // 0 is Sunday, 1 is Monday, ....
                                 Day = DbFunctions.DiffDays(firstSunday, s.ValueDateTime).Value % 7,
                                 CustomerServiceHeatMapAvgDwell = s.CustomerServiceHeatMapAvgDwell,
                                 ROICustomerServiceHeatMapAvgDwell = s.ROICustomerServiceHeatMapAvgDwell,
                                 StaffRespondTime = s.StaffRespondTime,
                                 StaffServeTime = s.StaffServeTime
                             })
                             .ToList();
        }

        /// <summary>
        /// Để get heat map counter summary hour mà mặc định chỉ ở view / detail HeatMapSummaryHour
        /// Nó giống mẫu SummaryHour nhưng chỉ heatmap mà thôi
        /// </summary>
        /// <param name="cameraID"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public List<SummaryHourlyVM> GetCounterHeatmapCountingLite(long cameraID, DateTime start, DateTime end)
        {
            // Same Sunday anchor as in GetHeatmapCountingLite; both methods must keep the same
            // anchor so Day values agree.
            var firstSunday = new DateTime(1753, 1, 7);
            // Unlike the multi-camera query, this one rounds service and staff times to whole
            // seconds and adds minute values to two decimals. For example, 125 seconds gives 2.08
            // minutes.
            return dbset.Where(r => r.CameraId == cameraID
                             && r.ValueDateTime >= start && r.ValueDateTime < end)
                             .Select(s => new SummaryHourlyVM()
                             {
                                 CameraId = s.CameraId,
                                 HeatMapStay = s.HeatMapStay,
                                 HeatMapPassBy = s.HeatMapPassBy,
                                 HeatMapAvgDwell = s.HeatMapAvgDwell,
                                 HeatMapAvgDwellMin = Math.Round(s.HeatMapAvgDwell / 60, 2),
                                 ROIHeatMapStay = s.ROIHeatMapStay,
                                 ROIHeatMapPassBy = s.ROIHeatMapPassBy,
                                 ROIHeatMapAvgDwell = s.ROIHeatMapAvgDwell,
                                 ROIHeatMapAvgDwellMin = Math.Round(s.ROIHeatMapAvgDwell / 60, 2),
                                 ValueDateTime = s.ValueDateTime,
                                 // Get day of week from Datetime
                                 // 0 is Sunday, 1 is Monday, ....
                                 Day = DbFunctions.DiffDays(firstSunday, s.ValueDateTime).Value % 7,
                                 CustomerServiceHeatMapAvgDwell = Math.Round(s.CustomerServiceHeatMapAvgDwell, 0),
                                 ROICustomerServiceHeatMapAvgDwell = Math.Round(s.ROICustomerServiceHeatMapAvgDwell, 0),
                                 StaffRespondTime = Math.Round(s.StaffRespondTime, 0),
                                 StaffServeTime = Math.Round(s.StaffServeTime, 0),
                                 CustomerServiceHeatMapAvgDwellMin = Math.Round(s.CustomerServiceHeatMapAvgDwell/60, 2),
                                 ROICustomerServiceHeatMapAvgDwellMin= Math.Round(s.ROICustomerServiceHeatMapAvgDwell/60, 2),
                                 StaffRespondTimeMin = Math.Round(s.StaffRespondTime / 60, 2),
                                 StaffServeTimeMin = Math.Round(s.StaffServeTime / 60, 2)
                             })
                             .ToList();
        }

    }
}
