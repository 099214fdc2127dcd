using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Driver;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Services
{
    /// <summary>Day figures of a counter line from the hourly documents of the report layer.</summary>
    public class ReportService
    {
        private readonly CrudService crudService;

        public ReportService(CrudService crudService)
        {
            this.crudService = crudService;
        }

        /// <summary>The opening periods of the given day: the whole day.</summary>
        public List<TimePeriod> GetOceanOpenTimePeriods(DateTime date)
        {
            return new List<TimePeriod> { new TimePeriod(date.BeginningOfDay(), date.EndOfDay()) };
        }

        /// <summary>
        /// In, out and outside traffic of the camera's counter line between start and end, summed
        /// over the hours that fall in an opening period.
        /// </summary>
        public DayHourStatsReport getDayReport(List<TimePeriod> openTimePeriods, ulong cameraId, long checkpointId, DateTime start, DateTime end)
        {
            var filter = crudService.filterBuilder<FFCameraHourlyValue>().And(
                crudService.filterBuilder<FFCameraHourlyValue>().Eq(x => x.CameraId, (long)cameraId),
                crudService.filterBuilder<FFCameraHourlyValue>().Eq(x => x.CheckpointId, checkpointId),
                crudService.filterBuilder<FFCameraHourlyValue>().Gte(x => x.DateTime, start.Ticks),
                crudService.filterBuilder<FFCameraHourlyValue>().Lte(x => x.DateTime, end.Ticks));
            var open = crudService.find("FFCameraHourlyValue", filter).ToList()
                .Where(x => openTimePeriods.Any(p => p.IntersectsWith(x.ValueDateTime))).ToList();
            return new DayHourStatsReport
            {
                VALUE_IN_LOCAL = open.Sum(x => (long)x.ValueIn),
                VALUE_OUT_LOCAL = open.Sum(x => (long)x.ValueOut),
                OT = open.Sum(x => (long)x.OutsideTraffic)
            };
        }
    }
}
