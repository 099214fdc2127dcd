/*
 * Declares storage of FFCameraHeatValue rows and queries that build heatmap data. Writes come as
 * single, Bulk-named single, and list forms, with a parameterless save. Reads produce hourly and
 * daily SummaryHourlyVM data for branches or one counter, plus integer maxima taken from raw heat
 * strings.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraHeatValueService
    {
        IEnumerable<FFCameraHeatValue> GetMany(Expression<Func<FFCameraHeatValue, bool>> where);
        void CreateCameraHeatValue(FFCameraHeatValue model);
        void CreateCameraHeatValueBulk(FFCameraHeatValue model);
        void UpdateCameraHeatValue(FFCameraHeatValue model);
        void UpdateCameraHeatValueBulk(FFCameraHeatValue model);

        void SaveFFCameraHeatValue();

        List<SummaryHourlyVM> GetBranchHeatmapHourlyData(List<long> camIDs, DateTime start, DateTime end);

        List<SummaryHourlyVM> GetCounterHeatmapHourlyData(long counterID, DateTime start, DateTime end);

        /// <summary>
        /// The daily form also takes operating hours as FFBranchOperatingHourViewModel items.
        /// </summary>
        List<SummaryHourlyVM> GetBranchHeatmapDailyData(List<long> camIDs, DateTime start, DateTime end,
            List<FFBranchOperatingHourViewModel> optHour);

        /// <summary>
        /// Both take raw heat data as strings, one or a list, and yield a single int.
        /// </summary>
        int GetMaxValueFromRawHeatData(string heatData);
        int GetMaxValueFromRawHeatDataList(List<string> heatDataList);

        /// <summary>
        /// Each takes and returns a list of the same element type.
        /// </summary>
        List<HourlyMaxHeatmapValue> GetBranchMaxHourlyHeatValue(List<HourlyMaxHeatmapValue> branchHourlyDataList);
        List<WeeklyMaxHeatmapValue> GetBranchMaxWeeklyHeatValue(List<WeeklyMaxHeatmapValue> branchWeeklyDataList);

        void UpdateCameraHeatValueList(List<FFCameraHeatValue> model);

        void CreateCameraHeatValueList(List<FFCameraHeatValue> model);

        /// <summary>
        /// optHour here is a list of FFBranchOperatingHour entities that defaults to null, unlike
        /// the view-model list taken by GetBranchHeatmapDailyData.
        /// </summary>
        List<SummaryHourlyVM> GetHeatmapStay(List<long> cameraID, DateTime startTime, DateTime endTime,
            List<FFBranchOperatingHour> optHour = null);
    }
}
