using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Hourly camera values. Raw rows and summarized "lite" forms are both offered.
    /// </summary>
    public interface IFFCameraHourlyValueRepository : IRepository<FFCameraHourlyValue>
    {
        //FF-296 for heatmap tuner
        List<FFCameraHourlyValue> GetRaw(List<long> cameraIds, DateTime start, DateTime end);
        //v2.0.2 FF-296 for heatmap tuner
        List<SummaryHourlyVM> GetZoneRaw(List<long> cameraIds, DateTime start, DateTime end);
        /// <summary>
        /// Single-camera overload of GetRaw.
        /// </summary>
        List<FFCameraHourlyValue> GetRaw(long cameraId, DateTime start, DateTime end);
        //v2.0.5 FF-200 FF-201
        List<SummaryHourlyVM> GetCountingLite(List<FFCamera> cameras, DateTime start, DateTime end);
        /// <summary>
        /// Overload taking view models, so callers holding view models need no entity list.
        /// </summary>
        List<SummaryHourlyVM> GetCountingLite(List<FFCameraViewModel> cameras, DateTime start, DateTime end);
        //v2.0.5 FF-296 for heatmap tuner
        List<SummaryHourlyVM> GetHeatmapCountingLite(List<long> cameraIds, DateTime start, DateTime end);
        //v2.4.2 FF-475
        List<SummaryHourlyVM> GetCounterHeatmapCountingLite(long cameraID, DateTime start, DateTime end);
        /// <summary>
        /// Windows the data by each counter's verified date as well as by start and end.
        /// </summary>
        List<SummaryHourlyVM> GetVerifiedCounterData(List<CounterVerifiedDate> counterVerifiedDateList, DateTime start, DateTime end); //v2.3.4 FF-567 optimize report perf
        //v2.2.5 FF-512 optimize hourly report perf v1.grab raw data
        List<SummaryHourlyVM> GetHourlyReportRawData(string companyCode, DateTime start, DateTime end);
    }
}
