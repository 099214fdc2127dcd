/*
 * Declares storage and reporting over FFCameraHourlyValue rows. Reads run by predicate, by camera
 * ids and dates, or by FFCamera lists, returning either entities or SummaryHourlyVM rows. Deletes
 * can target a camera, a camera and a timestamp or date, or a list. Grouping members turn
 * SummaryHourlyVM lists into HourlyDataViewModel results for year-on-year, weekday, weekend,
 * this-week and heatmap views. Heatmap readers repeat signatures that also appear on
 * IFFCameraHeatValueService.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraHourlyValueService
    {
        List<FFCameraHourlyValue> GetRaw(List<long> cameraIds, DateTime start, DateTime end);

        List<FFCameraHourlyValue> GetAll();
        List<FFCameraHourlyValue> GetMany(Expression<Func<FFCameraHourlyValue, bool>> where);

        /// <summary>
        /// GetCounting and GetCountingList share the same predicate parameter and List return type.
        /// </summary>
        List<FFCameraHourlyValue> GetCounting(Expression<Func<FFCameraHourlyValue, bool>> where);
        List<FFCameraHourlyValue> GetCountingList(Expression<Func<FFCameraHourlyValue, bool>> where);
        FFCameraHourlyValue GetCameraHourlyValue(Expression<Func<FFCameraHourlyValue, bool>> @where);

        IEnumerable<FFCameraHourlyValue> GetCameraHourlyValues(Expression<Func<FFCameraHourlyValue, bool>> @where);

        /// <summary>
        /// The camera-id overload returns entities, while the FFCamera-list overload below returns
        /// SummaryHourlyVM rows.
        /// </summary>
        List<FFCameraHourlyValue> GetCameraHourlyValues(List<long> cameraIds, DateTime start, DateTime end);

        List<SummaryHourlyVM> GetCameraHourlyValues(List<FFCamera> counterList, DateTime start,DateTime end);

        List<SummaryHourlyVM> GetCameraZoneHourlyValues(List<long> cameraIds, DateTime start, DateTime end);

        /// <summary>
        /// Despite the singular name, it returns a list for one camera across a start and end.
        /// </summary>
        List<FFCameraHourlyValue> GetCameraHourlyValue(long cameraID, DateTime start, DateTime end);

        /// <summary>
        /// AddCameraHourlyValue and CreateCameraHourlyValue share one signature; only the name
        /// tells them apart.
        /// </summary>
        void AddCameraHourlyValue(FFCameraHourlyValue model);
        void CreateCameraHourlyValue(FFCameraHourlyValue model);
        /// <summary>
        /// Bulk creation is overloaded for a list or a single model.
        /// </summary>
        void CreateCameraHourlyValueBulk(List<FFCameraHourlyValue> model);
        void CreateCameraHourlyValueBulk(FFCameraHourlyValue model);
        void UpdateCameraHourlyValue(FFCameraHourlyValue model);
        void DeleteByCameraId(long CamId);
        /// <summary>
        /// These two deletes take the time as a long timestamp or as a DateTime.
        /// </summary>
        void DeleteByCameraIdandTimeStamp(long CamId, long timestamp);
        void DeleteByCameraIdandValueDateTime(long cameraid, DateTime valuedatetime);
        void DeleteBulk(List<FFCameraHourlyValue> hourlydata);

        /// <summary>
        /// isStoreHourAnalytics is an int rather than a bool, and firstDayOfWeek sets where a week
        /// starts.
        /// </summary>
        List<SummaryHourlyVM> GroupWeekDayOrEndData(List<SummaryHourlyVM> data, bool isweekdays,int isStoreHourAnalytics, DayOfWeek firstDayOfWeek);

        /// <summary>
        /// Takes the company and preloaded branch and camera lists from the caller, beside the
        /// branch id and dates.
        /// </summary>
        List<SummaryHourlyVM> GetStoreSummaryHourlyWBranchList(long branchId, DateTime startDate,
           DateTime endDate, Company company, List<FFBranch> branchList, List<FFCameraViewModel> cameraList);

        /// <summary>
        /// Two GetStoreSummaryHourly overloads exist. This one takes a Company, a regional flag and
        /// a list of site ids. The other takes an isweekdays flag plus two optional trailing
        /// parameters.
        /// </summary>
        List<SummaryHourlyVM> GetStoreSummaryHourly(
            long branchId, DateTime startDate, DateTime endDate, Company company, bool getRegionalReport, List<long> siteInRegionList);

        List<SummaryHourlyVM> GetStoreSummaryHourly(long branchId, DateTime startDate, DateTime endDate,
            bool isweekdays, int isStoreHourAnalytics = 0, string companyCode = "");


        /// <summary>
        /// Takes only a branch and one start date, with no end.
        /// </summary>
        List<SummaryHourlyVM> GetOneDayStoreSummaryHourlyByOperatingHour(
            long branchId, DateTime startDate);

        void UpdateCameraHourlyValueBulk(FFCameraHourlyValue model);

        void UploadImportCSVSetting(FFCameraHourlyValue model);

        /// <summary>
        /// Named with a lower-case get, and looks up by camera id and value time, the same pair
        /// used by DeleteByCameraIdandValueDateTime.
        /// </summary>
        FFCameraHourlyValue getdatabyCameraIdandValueDateTime(long cameraid, DateTime valuedatetime);

        /// <summary>
        /// The only grouping member that takes two lists, one for last year and one for this year.
        /// </summary>
        HourlyDataViewModel GroupHourlyData(List<SummaryHourlyVM> lastYearData, List<SummaryHourlyVM> thisYearData);

        HourlyDataViewModel GroupWeekdaysHourlyData(List<SummaryHourlyVM> thisYearData);

        HourlyDataViewModel GroupWeekEndHourlyData(List<SummaryHourlyVM> thisYearData);

        HourlyDataViewModel GroupThisWeekHourlyData(List<SummaryHourlyVM> data);

        HourlyDataViewModel GroupHeatMapData(List<SummaryHourlyVM> data);
        /// <summary>
        /// Same signature as the matching IFFCameraHeatValueService member.
        /// </summary>
        List<SummaryHourlyVM> GetBranchHeatmapHourlyData(List<long> camIDs, DateTime start, DateTime end);

        List<SummaryHourlyVM> GetBranchHeatmapDailyData(List<long> camIDs, DateTime start, DateTime end,
            List<FFBranchOperatingHourViewModel> optHour);
        List<SummaryHourlyVM> GetCounterHeatmapHourlyData(long counterID, DateTime start, DateTime end);

        /// <summary>
        /// Takes a list of CounterVerifiedDate items plus a start and end.
        /// </summary>
        List<SummaryHourlyVM> GetVerifiedCounterData(List<CounterVerifiedDate> counterVerifiedDateList, DateTime start,DateTime end);

        /// <summary>
        /// Scopes by company code over a start and end.
        /// </summary>
        List<SummaryHourlyVM> GetHourlyReportRawData(string companyCode, DateTime start, DateTime end);

        /// <summary>
        /// Save comes in a plain and a bulk form, both without arguments.
        /// </summary>
        void SaveFFCameraHourlyValue();
        void SaveFFCameraHourlyValueBulk();
        void UpdateCounterHourlyValueList(List<FFCameraHourlyValue> model);
    }
}
