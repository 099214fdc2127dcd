/*
 * Declares the FFCameraHeatValue repository contract, with heatmap counting queries over a time
 * range for a list of camera ids or for one camera, both returning SummaryHourlyVM rows.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFCameraHeatValueRepository: IRepository<FFCameraHeatValue>
    {
        List<SummaryHourlyVM> GetHeatmapCountingLite(List<long> cameraIds, DateTime start, DateTime end);

        List<SummaryHourlyVM> GetCounterHeatmapCountingLite(long cameraID, DateTime start, DateTime end);
    }
}
