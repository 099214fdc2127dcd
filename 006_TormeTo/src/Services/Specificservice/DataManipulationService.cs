/*
 * Prepares and applies corrections to stored people-counting figures (ValueIn, ValueOut,
 * OutsideTraffic) at hourly or daily granularity, for one camera or a whole branch. Previews read
 * the stored rows for a range and add zero rows for the hours or days that have none.
 * PatchCounterData drives a patch. It takes the data list from the request, recomputes it from
 * recent history (auto) or rebuilds it from stored backup columns (reset). Daily figures for
 * hourly-based metrics are then spread over the branch's operating hours, and branch figures are
 * shared among its enabled cameras. The result is written to the camera hourly or camera daily
 * table as updates plus inserts, database aggregation procedures are run, and a log entry is
 * written whether or not the patch succeeded.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Enums;
using System.Linq.Expressions;
using TormeTo.Interface;

namespace TormeTo.Services.SpecificService
{
    /// <summary>
    /// Holds only the injected data services. Each public method works from the configuration
    /// passed to it, but PatchCounterData depends on running its steps in this order: reset or
    /// auto, split daily into hourly, split branch into cameras, write, aggregate.
    /// </summary>
    public class DataManipulationService : IDataManipulationService
    {
        /// <summary>
        /// Granularity at which a metric is patched. BaseHourlyLevel metrics are always written to
        /// the camera hourly table, so daily input is split into hours first. BaseSameLevel metrics
        /// are written at the level the request uses.
        /// </summary>
        public enum PatchBaseLevel
        {
            BaseHourlyLevel,
            BaseSameLevel,
            OwnLevel
        }

        /// <summary>
        /// Values of DataLevel, compared by exact, case-sensitive match. Any other value falls to
        /// the default branches, which do nothing.
        /// </summary>
        const string dataLevel_counter = "counter-level";
        const string dataLevel_branch = "branch-level";
        /// <summary>
        /// Values of MetricsLevel. InitCameraPatchData needs one of these two, because otherwise
        /// its BaseData list is never assigned and its ForEach throws.
        /// </summary>
        const string metricLevel_hourly = "hourly";
        const string metricLevel_daily = "daily";
        /// <summary>
        /// Values of PatchSelection. Auto recomputes the data list from history and reset rebuilds
        /// it from stored columns. Manual, or any other value, keeps the list sent in the request.
        /// </summary>
        const string patchSelection_auto = "auto";
        const string patchSelection_manual = "manual";
        const string patchSelection_reset = "reset";

        private readonly IFFBranchService ffBranchService;
        private readonly IFFCameraService ffCameraService;
        private readonly IFFCameraHourlyValueService ffCameraHourlyValueService;
        private readonly IFFBranchSummaryHourlyReportService ffbranchSummaryHourlyReportService;
        private readonly IFFReportSummaryDailyService ffReportSummaryDailyService;
        private readonly IFFBranchSummaryDailyReportService ffbranchSummaryDailyReportService;
        private readonly IFFBranchOperatingHourService ffBranchOperatingHourService;
        private readonly IDataPatchLogService dataPatchLogService;
        private readonly ICompositeOperatingHourService CompositeOperatingHourService;
        public DataManipulationService(IFFCameraService ffCameraService,
            IFFBranchService ffBranchService,
            IFFCameraHourlyValueService ffCameraHourlyValueService,
            IFFBranchSummaryHourlyReportService ffbranchSummaryHourlyReportService,
            IFFReportSummaryDailyService ffReportSummaryDailyService,
            IFFBranchSummaryDailyReportService ffbranchSummaryDailyReportService,
            IFFBranchOperatingHourService ffBranchOperatingHourService,
            IDataPatchLogService dataPatchLogService,
            ICompositeOperatingHourService CompositeOperatingHourService)
        {
            this.ffCameraService = ffCameraService;
            this.ffBranchService = ffBranchService;
            this.ffCameraHourlyValueService = ffCameraHourlyValueService;
            this.ffbranchSummaryHourlyReportService = ffbranchSummaryHourlyReportService;
            this.ffReportSummaryDailyService = ffReportSummaryDailyService;
            this.ffbranchSummaryDailyReportService = ffbranchSummaryDailyReportService;
            this.ffBranchOperatingHourService = ffBranchOperatingHourService;
            this.dataPatchLogService = dataPatchLogService;
            this.CompositeOperatingHourService = CompositeOperatingHourService;
        }

        /// <summary>
        /// Wraps the two preview steps so that a failure is logged instead of thrown. If the header
        /// lookup fails, an empty FFCameraPatch is returned. If loading the data fails, the header
        /// is returned but its DataList is not replaced.
        /// </summary>
        public FFCameraPatch GetPreviewData(FFCameraPatchVM PreviewDataConfig)
        {
            FFCameraPatch PreviewData = new FFCameraPatch();
            try
            {
                PreviewData = GetPreviewDataInitial(PreviewDataConfig);
                PreviewData.DataList = InitCameraPatchData(PreviewDataConfig);
            }
            catch (Exception ex)
            {
                VariableExtension.WriteExceptionLog(ex, PreviewDataConfig);
            }
            return PreviewData;
        }
        public FFCameraPatch GetPreviewDataInitial(FFCameraPatchVM PreviewDataConfig)
        {
            // Starts from a conversion of the request, then overwrites the identity fields from
            // the database. For a camera, the branch id and branch name come from the camera
            // record, not from the request.
            FFCameraPatch PreviewData = PreviewDataConfig.ParseTo<FFCameraPatch>();
            switch (PreviewDataConfig.DataLevel)
            {
                case dataLevel_branch:
                    FFBranch branch = ffBranchService.GetBranchByBranchId(PreviewDataConfig.BranchId);
                    PreviewData.BranchId = branch.ID;
                    PreviewData.BranchName = branch.BranchName;
                    break;
                case dataLevel_counter:
                    FFCamera camera = ffCameraService.GetCameraById(PreviewDataConfig.CameraId);
                    PreviewData.CameraId = camera.ID;
                    PreviewData.CameraName = camera.CameraName;
                    PreviewData.BranchId = camera.BranchId;
                    PreviewData.BranchName = camera.BranchName;
                    break;
                default:
                    break;
            }
            return PreviewData;
        }
        /// <summary>
        /// Returns the rows for the requested range, sorted by time: stored values where a row
        /// exists and zero rows for the remaining slots. Every row is tagged with the request's
        /// camera and branch ids.
        /// </summary>
        public List<FFCameraPatchData> InitCameraPatchData(FFCameraPatchVM PreviewDataConfig)
        {
            // Hourly rows keep the full time with milliseconds; the daily case below cuts this
            // format down to the date part.
            string dateTimeFormat = "yyyy-MM-dd HH:mm:ss.fff";

            List<FFCameraPatchData> datasToPreview = new List<FFCameraPatchData>();
            List<DateTime> BaseData = null;
            switch (PreviewDataConfig.MetricsLevel)
            {
                case metricLevel_hourly:
                    // BaseData supplies the slots that must appear even when nothing is stored.
                    // The queries below are inclusive at both ends of the range.
                    BaseData = Utility.GetAllHourBetweenTwoDate(PreviewDataConfig.StartDate, PreviewDataConfig.EndDate);

                    List<IHourlyCountingValues> RetrievedHourlyData = new List<IHourlyCountingValues>();
                    switch (PreviewDataConfig.DataLevel)
                    {
                        case dataLevel_counter:
                            // Counter level reads the camera hourly table and branch level reads
                            // the branch hourly summary. Both are read as IHourlyCountingValues,
                            // so the mapping below is shared.
                            RetrievedHourlyData = ffCameraHourlyValueService.GetMany(w => w.CameraId == PreviewDataConfig.CameraId && w.ValueDateTime >= PreviewDataConfig.StartDate && w.ValueDateTime <= PreviewDataConfig.EndDate).ToList<IHourlyCountingValues>();
                            break;
                        case dataLevel_branch:
                            RetrievedHourlyData = ffbranchSummaryHourlyReportService.GetMany(w => w.BranchId == PreviewDataConfig.BranchId && w.ValueDateTime >= PreviewDataConfig.StartDate && w.ValueDateTime <= PreviewDataConfig.EndDate).ToList<IHourlyCountingValues>();
                            break;
                        default:
                            break;
                    }
                    // Each stored row is stamped with the request's camera and branch ids rather
                    // than with ids of its own.
                    datasToPreview = RetrievedHourlyData.Select(w => new FFCameraPatchData()
                    {
                        dateTimeString = w.ValueDateTime.ToString(dateTimeFormat),
                        ValueIn = w.ValueIn,
                        ValueOut = w.ValueOut,
                        OutsideTraffic = w.OutsideTraffic,
                        ValueDateTime = w.ValueDateTime,
                        CameraId = PreviewDataConfig.CameraId,
                        BranchId = PreviewDataConfig.BranchId
                    }).ToList();
                    break;
                    
                case metricLevel_daily:
                    // Splitting at the space keeps "yyyy-MM-dd", so daily rows show only the date.
                    dateTimeFormat = dateTimeFormat.Split(' ')[0];

                    BaseData = Utility.GetAllDayBetweenTwoDate(PreviewDataConfig.StartDate, PreviewDataConfig.EndDate);

                    // Daily tables key rows by a numeric timestamp in Date, so the range bounds
                    // are converted before querying.
                    long StartDateLong = PreviewDataConfig.StartDate.ConvertToTimestamp();
                    long EndDateLong = PreviewDataConfig.EndDate.ConvertToTimestamp();

                    List<IDailyCountingValues> RetrievedDailyData = new List<IDailyCountingValues>();
                    switch (PreviewDataConfig.DataLevel)
                    {
                        case dataLevel_counter:
                            RetrievedDailyData = ffReportSummaryDailyService.GetMany(w => w.CameraId == PreviewDataConfig.CameraId && w.Date >= StartDateLong && w.Date <= EndDateLong).ToList<IDailyCountingValues>();
                            break;
                        case dataLevel_branch:
                            RetrievedDailyData = ffbranchSummaryDailyReportService.GetMany(w => w.BranchId == PreviewDataConfig.BranchId && w.Date >= StartDateLong && w.Date <= EndDateLong).ToList<IDailyCountingValues>();
                            break;
                        default:
                            break;
                    }

                    // ValueDateTime is rebuilt from the stored timestamp so that daily rows can be
                    // compared with the BaseData days below.
                    datasToPreview = RetrievedDailyData.Select(w => new FFCameraPatchData()
                    {
                        dateTimeString = w.Date.ConvertToDateTime().ToString(dateTimeFormat),
                        ValueIn = w.ValueIn,
                        ValueOut = w.ValueOut,
                        OutsideTraffic = w.OutsideTraffic,
                        ValueDateTime = w.Date.ConvertToDateTime(),
                        CameraId = PreviewDataConfig.CameraId,
                        BranchId = PreviewDataConfig.BranchId
                    }).ToList();
                    break;
                default:
                    break;
            }

            // ExistDates is a deferred query over datasToPreview. Each Contains check below
            // therefore re-reads the list, including zero rows added earlier in the same loop.
            IEnumerable<DateTime> ExistDates = datasToPreview.Select(x => x.ValueDateTime).OrderBy(x => x);

            // Each BaseData slot without a stored row gets a zero row. For example, if BaseData
            // holds 09:00, 10:00, 11:00 and 12:00 and rows are stored at 10:00 and 12:00, zero
            // rows are added for 09:00 and 11:00.
            BaseData.ForEach(x => {
                if (!ExistDates.Contains(x))
                    datasToPreview.Add(new FFCameraPatchData() { dateTimeString = x.ToString(dateTimeFormat), ValueIn = 0, ValueOut = 0, ValueDateTime = x, OutsideTraffic = 0, CameraId = PreviewDataConfig.CameraId, BranchId = PreviewDataConfig.BranchId });
            });
            
            // The final sort interleaves stored rows and filled rows by time.
            return datasToPreview.OrderBy(x => x.ValueDateTime).ToList();
        }

        /// <summary>
        /// Builds the preview of the target range. Each row's values are then replaced by averages
        /// of matching history from the 60 days before StartDate. A row keeps its stored or zero
        /// value for any metric with too little history.
        /// </summary>
        public List<FFCameraPatchData> AutoCalculateDataToBePatched(FFCameraPatch PatchConfig)
        {
            List<FFCameraPatchData> ReferenceData = InitCameraPatchData(PatchConfig);

            // The history window runs from 60 days before StartDate up to, but not including,
            // StartDate, so the range being patched never feeds its own estimate.
            DateTime EarliestDate = PatchConfig.StartDate.AddDays(-60);

            // Stays empty for an unknown metrics or data level, which leaves every row unchanged.
            List<IHourlyCountingValues> TableData = new List<IHourlyCountingValues>();
            switch (PatchConfig.MetricsLevel)
            {
                case metricLevel_hourly:
                    switch (PatchConfig.DataLevel)
                    {
                        case dataLevel_counter:
                            TableData = ffCameraHourlyValueService.GetMany(w => PatchConfig.CameraId == w.CameraId && w.ValueDateTime >= EarliestDate && w.ValueDateTime < PatchConfig.StartDate).ToList<IHourlyCountingValues>();
                            break;
                        case dataLevel_branch:
                            TableData = ffbranchSummaryHourlyReportService.GetMany(w => PatchConfig.BranchId == w.BranchId && w.ValueDateTime >= EarliestDate && w.ValueDateTime < PatchConfig.StartDate).ToList<IHourlyCountingValues>();
                            break;
                        default:
                            break;
                    }
                break;
                case metricLevel_daily:
                    // Daily history is queried on timestamps, with an exclusive upper bound like
                    // the hourly query.
                    long StartDateInTimestamp =  EarliestDate.ConvertToTimestamp();
                    long EndDateInTimestamp = PatchConfig.StartDate.ConvertToTimestamp();
                    // Fetch Datas from Database
                    List<IDailyCountingValues> table_DailyData = null;
                    switch (PatchConfig.DataLevel)
                    {
                        case dataLevel_counter:
                            table_DailyData = ffReportSummaryDailyService.GetMany(w => PatchConfig.CameraId == w.CameraId && w.Date >= StartDateInTimestamp && w.Date < EndDateInTimestamp).ToList<IDailyCountingValues>();
                            break;
                        case dataLevel_branch:
                            table_DailyData = ffbranchSummaryDailyReportService.GetMany(w => PatchConfig.BranchId == w.BranchId && w.Date >= StartDateInTimestamp && w.Date < EndDateInTimestamp).ToList<IDailyCountingValues>();
                            break;
                        default:
                            break;
                    }
                    // table_DailyData is still null when the data level matched no case.
                    if (!table_DailyData.IsNull())
                    {
                        // Daily rows are converted to FFCameraPatchData with ValueDateTime
                        // restored from the timestamp. Hourly and daily history can then share the
                        // weekday and hour matching below.
                        TableData = table_DailyData.Select(w => {
                            var x = w.ParseTo<FFCameraPatchData>();
                            x.ValueDateTime = w.Date.ConvertToDateTime();
                            return x;
                        }).ToList<IHourlyCountingValues>();
                    }
                    
                break;
                default:
                break;
            }

            ReferenceData.ForEach(row => {
                List<ICountingValue> HourlyData_HistoryReference = new List<ICountingValue>();

                // Candidates share the row's weekday and hour and have a non-zero value for the
                // metric being patched, newest first. For example, a Monday 10:00 row matches the
                // Monday 10:00 records in the window.
                HourlyData_HistoryReference = TableData.Where(w => w.ValueDateTime.DayOfWeek == row.ValueDateTime.DayOfWeek && w.ValueDateTime.Hour == row.ValueDateTime.Hour && w.GetValueOfProperty<int>( PatchConfig.Metrics.GetEnumName()) != 0)
                                .OrderByDescending(o => o.ValueDateTime).ToList<ICountingValue>();

                // Every metric is recomputed, not only PatchConfig.Metrics, although the candidate
                // filter above tests only the patched metric.
                foreach (string metricName in typeof(metricsEnum).GetAllEnumNames())
                {
                    // The row object is changed in place. The reassignment only updates the
                    // lambda's local variable, and ReferenceData already holds the same object.
                    row = SetRowWithLatest3DaysOfData(HourlyData_HistoryReference, row, metricName);
                }
            });

            return ReferenceData;
        }

        /// <summary>
        /// Writes patched values to the camera hourly table. Rows already stored for a camera and
        /// hour are rebuilt with only the selected metric changed. Pairs not found in the table are
        /// inserted with every other metric at zero.
        /// </summary>
        public void ManualPatchCameraHourlyData(FFCameraPatch PatchConfig)
        {
            // All listed cameras are fetched for the whole StartDate–EndDate range in one query,
            // then narrowed to the exact hours by the join.
            List<long> camList = PatchConfig.DataList.Select(s => s.CameraId).Distinct().ToList();
            List<FFCameraHourlyValue> DataToUpdate = ffCameraHourlyValueService.GetMany(w => camList.Contains(w.CameraId) && w.ValueDateTime >= PatchConfig.StartDate && w.ValueDateTime <= PatchConfig.EndDate).ToList();

            // Pairs stored and incoming rows on the text key from GroupDateTimeAndCameraId; a
            // stored row with no incoming match is left out. With OnlyPatchIfOriSmaller set, the
            // metric is replaced only by a larger value: patching ValueIn with 55 over a stored 40
            // writes 55, with 30 it keeps 40. Every matched row gets Timestamp set to now and
            // IsAggregated set to 0, and its other columns are copied.
            List<FFCameraHourlyValue> ExistingData = DataToUpdate.Join(PatchConfig.DataList, dbData => GroupDateTimeAndCameraId(dbData.ValueDateTime, dbData.CameraId), listData => GroupDateTimeAndCameraId(listData.ValueDateTime, listData.CameraId),
                (dbData, listData) => new FFCameraHourlyValue()
                {
                    Camera = dbData.Camera,
                    ValueIn = (PatchConfig.Metrics == TormeTo.Enums.metricsEnum.ValueIn && (!PatchConfig.OnlyPatchIfOriSmaller || (listData.ValueIn > dbData.ValueIn))) ? listData.ValueIn : dbData.ValueIn,
                    ValueOut = (PatchConfig.Metrics == TormeTo.Enums.metricsEnum.ValueOut && (!PatchConfig.OnlyPatchIfOriSmaller || (listData.ValueOut > dbData.ValueOut))) ? listData.ValueOut : dbData.ValueOut,
                    Timestamp = Utility.ConvertToTimestamp(DateTime.Now),
                    ValueDateTime = dbData.ValueDateTime,
                    OutsideTraffic = (PatchConfig.Metrics == TormeTo.Enums.metricsEnum.OutsideTraffic && (!PatchConfig.OnlyPatchIfOriSmaller || (listData.OutsideTraffic > dbData.OutsideTraffic))) ? listData.OutsideTraffic : dbData.OutsideTraffic,
                    CameraId = dbData.CameraId,
                    ValueTimestamp = dbData.ValueTimestamp,
                    ValueIn2 = dbData.ValueIn2,
                    ValueOut2 = dbData.ValueOut2,
                    Day = dbData.Day,
                    PatchStatus = dbData.PatchStatus,
                    ZoneCounting = dbData.ZoneCounting,
                    HeatMapStay = dbData.HeatMapStay,
                    HeatMapPassBy = dbData.HeatMapPassBy,
                    HeatMapAvgDwell = dbData.HeatMapAvgDwell,
                    IsAggregated = 0,
                    PredictedAverage = dbData.PredictedAverage,
                    IsAlive = dbData.IsAlive
                }).ToList();

            // Keys of the rows that matched, used to pick out the incoming rows that have no
            // stored counterpart.
            List<string> ExistingData_forCheck = ExistingData.Select(x => GroupDateTimeAndCameraId(x.ValueDateTime, x.CameraId)).ToList();

            // New rows carry only the selected metric. Day is the DayOfWeek number, where Sunday
            // is 0 and Saturday is 6.
            List<FFCameraHourlyValue> NewData = PatchConfig.DataList.Where(w => !ExistingData_forCheck.Contains(GroupDateTimeAndCameraId(w.ValueDateTime, w.CameraId))).Select(s => new FFCameraHourlyValue()
                {
                    ValueIn = PatchConfig.Metrics == TormeTo.Enums.metricsEnum.ValueIn ? s.ValueIn : 0,
                    ValueOut = PatchConfig.Metrics == TormeTo.Enums.metricsEnum.ValueOut ? s.ValueOut : 0,
                    Timestamp = Utility.ConvertToTimestamp(DateTime.Now),
                    ValueDateTime = s.ValueDateTime,
                    OutsideTraffic = PatchConfig.Metrics == TormeTo.Enums.metricsEnum.OutsideTraffic ? s.OutsideTraffic : 0,
                    Day = Convert.ToInt32(s.ValueDateTime.DayOfWeek),
                    CameraId = s.CameraId,
                    ZoneCounting = 0,
                    HeatMapStay = 0,
                    HeatMapPassBy = 0,
                    HeatMapAvgDwell = 0,
                    ValueIn2 = 0,
                    ValueOut2 = 0,
                    IsAggregated = 0,
                    PredictedAverage = 0,
                    IsAlive = 0
                }).ToList();

            // Only new rows pass through this step; updated rows keep their stored PatchStatus.
            NewData = CompositeOperatingHourService.AssignDateAndOperatingStatusBulk(NewData); // modifying PatchStatus attribute

            // Insert to database
            if (ExistingData.Count() != 0) ffCameraHourlyValueService.UpdateCounterHourlyValueList(ExistingData);
            // Updates run before inserts, and each call is skipped when its list is empty.
            if (NewData.Count() != 0) ffCameraHourlyValueService.CreateCameraHourlyValueBulk(NewData);
        }

        /// <summary>
        /// Daily counterpart of the hourly patch, working on the camera daily summary table. It
        /// matches rows on their Date timestamp and camera id instead of a text key.
        /// </summary>
        public void ManualPatchCameraDailyData(FFCameraPatch PatchConfig)
        {
            List<long> camList = PatchConfig.DataList.Select(s => s.CameraId).Distinct().ToList();
            // Bounds are inclusive timestamps, in the same form as the stored Date.
            long StartDate = PatchConfig.StartDate.ConvertToTimestamp();
            long EndDate = PatchConfig.EndDate.ConvertToTimestamp();

            List<FFReportSummaryDaily> DataToUpdate = ffReportSummaryDailyService.GetMany(w => camList.Contains(w.CameraId) && w.Date >= StartDate && w.Date <= EndDate).ToList();

            // Clarifying CompanyId
            Dictionary<long, FFCamera> cameras = ffCameraService.GetCameras(x => camList.Contains(x.ID)).ToDictionary(x => x.ID, x => x);
            // CompanyId comes from the branch of the first camera found and is given to every
            // inserted row. The dictionary also supplies camera names and branch ids for new rows,
            // so a camera id in DataList that is not in it makes the lookup throw
            // KeyNotFoundException.
            long CompanyId = ffBranchService.GetBranchByBranchId(cameras.FirstOrDefault().Value.BranchId).CompanyId;

            // eliminate irrelevant data
            List<FFReportSummaryDaily> ExistingData = DataToUpdate.Join(PatchConfig.DataList, dbData => new { dbData.Date, dbData.CameraId }, listData => new { listData.Date, listData.CameraId }, (dbData, listData)
            => new FFReportSummaryDaily
            {
                ID = dbData.ID,
                Camera = dbData.Camera,
                ValueIn = (PatchConfig.Metrics == TormeTo.Enums.metricsEnum.ValueIn && (!PatchConfig.OnlyPatchIfOriSmaller || (listData.ValueIn > dbData.ValueIn))) ? listData.ValueIn : dbData.ValueIn,
                ValueOut = (PatchConfig.Metrics == TormeTo.Enums.metricsEnum.ValueOut && (!PatchConfig.OnlyPatchIfOriSmaller || (listData.ValueOut > dbData.ValueOut))) ? listData.ValueOut : dbData.ValueOut,
                OutsideTraffic = (PatchConfig.Metrics == TormeTo.Enums.metricsEnum.OutsideTraffic && (!PatchConfig.OnlyPatchIfOriSmaller || (listData.OutsideTraffic > dbData.OutsideTraffic))) ? listData.OutsideTraffic : dbData.OutsideTraffic,
                Date = dbData.Date,
                CameraId = dbData.CameraId,
                CameraName = dbData.CameraName,
                BranchId = dbData.BranchId,
                CompanyId = dbData.CompanyId,
                TurnInRate = dbData.TurnInRate,
                PatchStatus = dbData.PatchStatus,
                FifteenMinWifiCount = dbData.FifteenMinWifiCount,
                ThirteenMinWifiCount= dbData.ThirteenMinWifiCount,
                OverWifiCount = dbData.OverWifiCount,
                NewCustomer = dbData.NewCustomer,
                WeeklyCustomer= dbData.WeeklyCustomer,
                MonthlyCustomer = dbData.MonthlyCustomer,
                AverageDwellTime = dbData.AverageDwellTime
            }).ToList();

            // Anonymous types compare by value, so Contains below finds a pair whenever Date and
            // CameraId are equal. Unlike the hourly join, the rebuilt rows above carry the stored
            // ID.
            var ExistingData_forCheck = ExistingData.Select(x => new { x.Date, x.CameraId }).ToList();

            // New daily rows keep only the selected metric and leave PatchStatus null. Every other
            // statistic starts at zero.
            List<FFReportSummaryDaily> NewData = PatchConfig.DataList.Where(w => !ExistingData_forCheck.Contains(new { w.Date, w.CameraId })).Select(s => new FFReportSummaryDaily()
            {
                ValueIn = PatchConfig.Metrics == TormeTo.Enums.metricsEnum.ValueIn ? s.ValueIn : 0,
                ValueOut = PatchConfig.Metrics == TormeTo.Enums.metricsEnum.ValueOut ? s.ValueOut : 0,
                OutsideTraffic = PatchConfig.Metrics == TormeTo.Enums.metricsEnum.OutsideTraffic ? s.OutsideTraffic : 0,
                Date = s.Date,
                CameraId = s.CameraId,
                CameraName = cameras[s.CameraId].CameraName,
                BranchId = cameras[s.CameraId].BranchId,
                CompanyId = CompanyId,
                TurnInRate = 0,
                PatchStatus = null,
                FifteenMinWifiCount = 0,
                ThirteenMinWifiCount = 0,
                OverWifiCount = 0,
                NewCustomer = 0,
                WeeklyCustomer = 0,
                MonthlyCustomer = 0,
                AverageDwellTime = 0
            }).ToList();

            ///////// Insert to database ///////////
            if (ExistingData.Count() != 0) ffReportSummaryDailyService.BulkUpdate(ExistingData);
            // The bulk update runs before the bulk insert, and each runs only when its list has
            // rows.
            if (NewData.Count() != 0) ffReportSummaryDailyService.BulkInsert(NewData);
        }

        /// <summary>
        /// Expands each daily row of DataList into hourly rows, starting at the row's
        /// ValueDateTime. Each metric's daily total is spread over that weekday's operating hours
        /// with a bell-shaped distribution, and the other hours stay at zero.
        /// </summary>
        public List<FFCameraPatchData> SplitDailyDataIntoHourly(FFCameraPatch PatchConfig)
        {
            // Retrieve Operating Hour
            List<FFBranchOperatingHourViewModel> OperatingHours = ffBranchOperatingHourService
                .GetBranchOperatingHourByBranchId(PatchConfig.BranchId)
                .OrderBy(x => x.StartTime)
                .ToList();
            
            // Transform each DailyData into Hourly Data and assign to a list
            List<FFCameraPatchData> NewData = new List<FFCameraPatchData>();

            // Operating hours are matched on the row's weekday by its DayOfWeek number, where
            // Sunday is 0.
            foreach (FFCameraPatchData data in PatchConfig.DataList)
            {
                // Retrieve Operation Total Hours for that day
                IEnumerable<FFBranchOperatingHourViewModel> filteredOperatingHours = OperatingHours.Where(f => f.Day == (int)data.ValueDateTime.DayOfWeek);
                // Hours per window are end minus start, plus 24 when the window does not end at a
                // later hour. For example, 9:00–21:00 gives 12, 22:00–02:00 gives 4, and a start
                // equal to the end gives 24. A day without operating hours gives zero, and all its
                // hours stay closed.
                int TotalHours = filteredOperatingHours.Sum(x => (x.EndTime.Hour > x.StartTime.Hour ? 0 : 24) + x.EndTime.Hour - x.StartTime.Hour);

                Dictionary<string, List<int>> ReferenceData = new Dictionary<string, List<int>>();
                foreach (string metricName in typeof(metricsEnum).GetAllEnumNames())
                {
                    int remainder = TotalHours == 0 ? 0 : data.GetValueOfProperty<int>(metricName) % TotalHours;

                    // Yields one value per operating hour, taken in hour order, from the metric's
                    // daily total and TotalHours.
                    List<int> operatingHoursMetricData = Utility.BellShapedDataDistribution(data.GetValueOfProperty<int>(metricName), TotalHours);

                    //add to dictionary
                    ReferenceData.Add(metricName, operatingHoursMetricData);
                }

                // Index into each metric's distribution. It moves only on open hours, so the n-th
                // open hour of the day receives the n-th value.
                int ReferenceDataIndex = 0;

                // Takes 24 one-hour steps from the row's own time, so a row at midnight covers
                // that calendar day.
                for (DateTime currentDateTime = data.ValueDateTime; currentDateTime < data.ValueDateTime.AddDays(1); currentDateTime = currentDateTime.AddHours(1))
                {
                    FFCameraPatchData camData = new FFCameraPatchData()
                    {
                        CameraId = data.CameraId,
                        BranchId = data.BranchId,
                        ValueDateTime = currentDateTime,
                        ValueIn = 0,
                        ValueOut = 0,
                        OutsideTraffic = 0
                    };

                    // An hour is open when it is at or after a window's start hour and before its
                    // end hour. 24 is added to the end when the window does not end at a later
                    // hour. For 9:00–21:00, hours 9 through 20 are open and take distribution
                    // values 0 to 11.
                    if (filteredOperatingHours.Any(x => currentDateTime.Hour >= x.StartTime.Hour && currentDateTime.Hour < ((x.EndTime.Hour > x.StartTime.Hour ? 0 : 24) + x.EndTime.Hour)))
                    {
                        foreach (string metricName in typeof(metricsEnum).GetAllEnumNames())
                        {
                            camData.SetValueOfProperty(metricName, ReferenceData[metricName][ReferenceDataIndex]);
                        }

                        ReferenceDataIndex++;
                    }

                    // Closed hours are still emitted with zero values, so every daily row yields
                    // exactly 24 hourly rows.
                    NewData.Add(camData);
                }
            }
            
            return NewData;
        }

        /// <summary>
        /// Shares each branch-level row among the branch's enabled cameras. Every metric is divided
        /// evenly, and the remainder goes one unit each to the first cameras in enumeration order.
        /// For example, 10 visitors over 3 cameras gives 4, 3 and 3.
        /// </summary>
        public List<FFCameraPatchData> SplitBranchToCamera(FFCameraPatch PatchConfig)
        {
            IEnumerable<FFCamera> Cameras = ffCameraService.GetCameras(w => PatchConfig.BranchId == w.BranchId && !w.IsDisabled);
            // With no enabled cameras and a non-empty DataList, the divisions below throw
            // DivideByZeroException, which PatchCounterData catches and reports as a failure.
            int CameraCount = Cameras.Count();

            List<FFCameraPatchData> DataToBePatched = new List<FFCameraPatchData>();

            PatchConfig.DataList.ForEach(Data =>
            {
                // prepare data to be distributed
                Dictionary<string, int> DistributedData = new Dictionary<string, int>();
                // Remainders are used up as cameras are built, so this dictionary changes inside
                // the Select below. ToList runs that Select once per data row, so the remainder is
                // handed out only once.
                Dictionary<string, int> RemainderData = new Dictionary<string, int>();
                foreach (string metricName in typeof(metricsEnum).GetAllEnumNames())
                {
                    DistributedData.Add(metricName, Data.GetValueOfProperty<int>(metricName) / CameraCount);
                    RemainderData.Add(metricName, Data.GetValueOfProperty<int>(metricName) % CameraCount);
                }

                DataToBePatched.AddRange(Cameras.Select(camera =>
                {
                    // Only the camera id, the time and the metric values are set on the new row.
                    FFCameraPatchData camData = new FFCameraPatchData() { CameraId = camera.ID, ValueDateTime = Data.ValueDateTime };
                    foreach (KeyValuePair<string, int> entry in DistributedData)
                    {
                        int TimesNumber = entry.Value;
                        // Each camera takes one extra unit while any remainder is left for that
                        // metric.
                        if (RemainderData[entry.Key] > 0)
                        {
                            TimesNumber++;
                            RemainderData[entry.Key]--;
                        }
                        camData.SetValueOfProperty(entry.Key, TimesNumber);
                    }
                    return camData;
                }).ToList());
            });
            
            return DataToBePatched;
        }

        /// <summary>
        /// Rebuilds the stored hourly camera rows in the range for a reset. For ValueIn or
        /// ValueOut, a row whose PatchStatus is "Opened" gets the metric back from its ValueIn2 or
        /// ValueOut2 column, and every other row gets 0. For OutsideTraffic the rows are returned
        /// unchanged.
        /// </summary>
        public List<FFCameraPatchData> ResetData(FFCameraPatchVM PatchConfig)
        {
            List<FFCamera> Cameras = new List<FFCamera>();
            switch (PatchConfig.DataLevel)
            {
                case dataLevel_branch:
                    // Branch level takes every enabled camera of the branch. Counter level takes
                    // the one camera regardless of its disabled flag.
                    Cameras = ffCameraService.GetCameras(w => w.BranchId == PatchConfig.BranchId && !w.IsDisabled).ToList();
                    break;
                case dataLevel_counter:
                    Cameras = ffCameraService.GetCameras(w => w.ID == PatchConfig.CameraId).ToList();
                    break;
                default:
                    break;
            }

            IEnumerable<long> cameraIdList = Cameras.Select(x => x.ID);
            // The range is inclusive at both ends, as in the preview.
            List<FFCameraHourlyValue> DataToReset = ffCameraHourlyValueService.GetCountingList(w => cameraIdList.Contains(w.CameraId) && w.ValueDateTime >= PatchConfig.StartDate && w.ValueDateTime <= PatchConfig.EndDate);

            List<FFCameraPatchData> result = DataToReset.Select(x => {
                if (PatchConfig.Metrics == metricsEnum.ValueIn || PatchConfig.Metrics == metricsEnum.ValueOut)
                {
                    int newValue = 0;
                    if (x.PatchStatus == "Opened")
                    {
                        // The backup column is found by appending "2" to the metric name, e.g.
                        // ValueIn becomes ValueIn2.
                        newValue = x.GetValueOfProperty<int>(PatchConfig.Metrics.ToString() + "2");
                    }
                    // The value is changed on the fetched row before conversion. PatchCounterData
                    // then writes the converted rows through the hourly patch.
                    x.SetValueOfProperty(VariableExtension.GetEnumName(PatchConfig.Metrics), newValue);
                }
                
                return  x.ParseTo<FFCameraPatchData>(); ; 
            }).ToList();

            return result;
        }

        /// <summary>
        /// Text key used to join stored and incoming hourly rows: the date-time's ToString() text,
        /// then " | " and the camera id, e.g. ending in " | 7" for camera 7. DateTime.ToString()
        /// uses the current culture's general format, which shows whole seconds only.
        /// </summary>
        private string GroupDateTimeAndCameraId(DateTime ValueDateTime, long CameraId)
        {
            return ValueDateTime.ToString() + " | " + CameraId.ToString();
        }
        /// <summary>
        /// Sets the metric on obj to the truncated average of the first three non-zero values in
        /// referenceRow, which the caller sorts newest first. For example, 120, 90, 0, 100, 80
        /// gives (120+90+100)/3 = 103.33, stored as 103. With fewer than three non-zero values, obj
        /// is left as it was.
        /// </summary>
        private FFCameraPatchData SetRowWithLatest3DaysOfData(List<ICountingValue> referenceRow, FFCameraPatchData obj, string metricName)
        {
            IEnumerable<int> Last3DaysData = referenceRow.Where(x => x.GetValueOfProperty<int>(metricName) != 0).Select(s => s.GetValueOfProperty<int>(metricName));

            // Count and Take each re-run the deferred query above.
            if (Last3DaysData.Count() >= 3)
                obj.SetValueOfProperty(metricName, (int)Last3DaysData.Take(3).Average());

            return obj;
        }

        /// <summary>
        /// Runs a whole patch and returns its outcome as a ResponseVM. Errors are caught and
        /// reported as a failed response instead of being thrown.
        /// </summary>
        public ResponseVM PatchCounterData(FFCameraPatch PatchConfig)
        {
            ResponseVM response = new ResponseVM();

            try
            {
                // A metric missing from this map makes the indexer throw KeyNotFoundException,
                // which ends as a failed response.
                Dictionary<metricsEnum, PatchBaseLevel> MetricBaseLevel = new Dictionary<metricsEnum, PatchBaseLevel>()
                {
                    {metricsEnum.ValueIn, PatchBaseLevel.BaseHourlyLevel },
                    {metricsEnum.ValueOut, PatchBaseLevel.BaseHourlyLevel },
                    {metricsEnum.OutsideTraffic, PatchBaseLevel.BaseSameLevel },
                };
                // Also decides the write target below. Hourly-based metrics, and any metric
                // patched at hourly level, go to the camera hourly table. OutsideTraffic patched
                // daily goes to the camera daily table.
                bool BaseHourlyLevel = MetricBaseLevel[PatchConfig.Metrics] == PatchBaseLevel.BaseHourlyLevel;

                // Reset data is already per camera and per hour, so it skips both split steps.
                if (PatchConfig.PatchSelection == patchSelection_reset)
                {
                    PatchConfig.DataList = ResetData(PatchConfig);
                }
                else
                {
                    if (PatchConfig.PatchSelection == patchSelection_auto)
                        PatchConfig.DataList = AutoCalculateDataToBePatched(PatchConfig);

                    // Transform DataList to fit the database table: FFCameraHourlyValue
                    bool is_DailyBranch_Patch = (PatchConfig.MetricsLevel == metricLevel_daily && PatchConfig.DataLevel == dataLevel_branch);
                    bool is_DailyCamera_Patch = (PatchConfig.MetricsLevel == metricLevel_daily && PatchConfig.DataLevel == dataLevel_counter);
                    bool is_HourlyBranch_Patch = (PatchConfig.MetricsLevel == metricLevel_hourly && PatchConfig.DataLevel == dataLevel_branch);

                    // Daily data for an hourly-based metric is split into hours first, so the
                    // branch split that follows works on hourly rows. OutsideTraffic stays daily.
                    if (BaseHourlyLevel && (is_DailyBranch_Patch || is_DailyCamera_Patch))
                        PatchConfig.DataList = SplitDailyDataIntoHourly(PatchConfig);

                    // Split branch data across its cameras
                    if (is_DailyBranch_Patch || is_HourlyBranch_Patch)
                        PatchConfig.DataList = SplitBranchToCamera(PatchConfig);
                }


                // ManualPatching
                if (BaseHourlyLevel || PatchConfig.MetricsLevel == metricLevel_hourly)
                    ManualPatchCameraHourlyData(PatchConfig);
                else if (MetricBaseLevel[PatchConfig.Metrics] == PatchBaseLevel.BaseSameLevel)
                    ManualPatchCameraDailyData(PatchConfig);

                // Extra aggregation behind
                if (PatchConfig.Metrics == metricsEnum.OutsideTraffic)
                {
                    // Runs after the write. An OutsideTraffic patch runs only the outside-traffic
                    // procedure. Other metrics run area aggregation and then counting-hourly
                    // aggregation. Each procedure gets the branch id and the StartDate–EndDate
                    // range as default-formatted strings.
                    SQLService.ExecuteRCCPNonQuery($"exec OutsideTrafficAggregation {PatchConfig.BranchId}, '{PatchConfig.StartDate.ToDefaultString()}', '{PatchConfig.EndDate.ToDefaultString()}'", null);
                }
                else
                {
                    SQLService.ExecuteRCCPNonQuery($"exec AreaAggregation {PatchConfig.BranchId}, '{PatchConfig.StartDate.ToDefaultString()}', '{PatchConfig.EndDate.ToDefaultString()}'", null);
                    SQLService.ExecuteRCCPNonQuery($"exec CountingHourlyAggregation {PatchConfig.BranchId}, '{PatchConfig.StartDate.ToDefaultString()}', '{PatchConfig.EndDate.ToDefaultString()}'", null);
                }

                response.SetSuccess("");
            }
            catch (Exception ex)
            {
                // The exception message becomes the response message, and the full exception goes
                // to the exception log.
                response.SetFail(ex.Message);
                VariableExtension.WriteExceptionLog(ex, PatchConfig);

            }
            finally
            {
                // Logging to database for data patch history
                DataPatchLog Log = new DataPatchLog() {
                    startDate = PatchConfig.StartDate,
                    endDate = PatchConfig.EndDate,
                    modifiedDate = DateTime.Now,
                    patchSelection = PatchConfig.PatchSelection,
                    patchPeriod = PatchConfig.MetricsLevel,
                    patchLevel = PatchConfig.DataLevel,
                    metrics = VariableExtension.GetEnumName(PatchConfig.Metrics),
                    username = MyHelper.UserName,
                    companyCode = MyHelper.CompanyCode,
                    patchLevelIDs = (PatchConfig.DataLevel == dataLevel_branch)? PatchConfig.BranchId : PatchConfig.CameraId,
                    PatchStatus = response.IsSuccessful
                }; 

                // Runs in finally, so failed patches are logged too. PatchStatus holds the
                // outcome, and patchLevelIDs holds the branch id or the camera id according to
                // DataLevel.
                dataPatchLogService.CreateDataPatchLog(Log);
            }
            return response;
        }
    }
}
