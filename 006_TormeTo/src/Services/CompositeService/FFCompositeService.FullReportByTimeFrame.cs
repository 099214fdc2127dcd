/*
 * Builds people-counting reports for a list of cameras at hourly, minute and daily granularity,
 * and provides the weekly, daily and stored summaries derived from the same stored counter values.
 * GetFullReportByTimeFrame is the main entry point. It converts the requested range to campaign
 * time, loads per-camera rows from the hourly or minute collections, and passes them through the
 * finishing steps, which pad full periods with empty rows, drop rows outside the range and set
 * IsInaccurate. The minute path also records gaps, where an hour has fewer than 60 minute rows, in
 * GenerateMissingReport and can raise a notification. The public query helpers filter by camera
 * ids and tick ranges and group rows by day before GetWeeklySummaryReport and
 * GetDailySummaryReport aggregate them into weekly, daily and hour-of-day totals.
 */
namespace TormeTo.Services.CompositeService
{
    using MongoDB.Driver;
    using TormeTo.Background;
    using TormeTo.Helper;
    using TormeTo.Models;
    using TormeTo.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;

    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Fills only the sections picked by groupBy: "hourly", "minutes" or "daily". A null
        /// groupBy fills all three, and any other value returns an empty view model. The minute
        /// section is the only one with side effects. It inserts or clears GenerateMissingReport
        /// records for the same date range, threshold and camera group, and inserts a notification
        /// when insertNotification is set and missed hours were found.
        /// </summary>
        public ReportFullViewModel GetFullReportByTimeFrame(DateTime startDate, DateTime endDate, int checkpointThreshold, int wdiff, int dndiff, string groupBy, List<FFCamera> cameras, long cameraGroupId = 0, bool insertNotification = false)
        {
            var result = new ReportFullViewModel();

            // Captured once so that each section below, and the helpers it calls, can write the
            // same context back into HttpContext.Current before doing its work.
            HttpContext httpContext = @HttpContext.Current;

            // The hourly path loads the stored hourly rows, then trims and flags them in
            // finishInProgressTasks. The order matters because the finishing step removes rows
            // outside the campaign-time range of startDate and endDate.
            if (groupBy == null || groupBy == "hourly")
            {
                List<FFReportSummaryHourly> allHourlyReports = GetIfHourlyReports(cameras, startDate, endDate, checkpointThreshold, wdiff, dndiff, httpContext);

                List<FFReportSummaryHourly> reports = finishInProgressTasks(allHourlyReports, cameras, startDate, endDate, checkpointThreshold, wdiff, dndiff, httpContext);

                result.Hourly.ReportSummary = reports;
                result.Hourly.CounterValues = getAllQueuedCounterValues().ToList();
            }

            if (groupBy == null || groupBy == "minutes")
            {
                // Later sections write the captured context back in the same way as the hourly
                // helper does, so every section runs with the same HttpContext.Current.
                HttpContext.Current = httpContext;
                long campaignTimeStart = FlowFinderReportProcessor.getCampaignTime(startDate, checkpointThreshold);
                long campaignTimeEnd = FlowFinderReportProcessor.getCampaignTime(endDate, checkpointThreshold);
                // Both ends are aligned to a day so the query fetches whole days of minute rows.
                // finishInProgressTasksMin later trims the rows back to the exact startDate to
                // endDate range.
                long alignedStartTime = FlowFinderReportProcessor.getAlignedCampaignTime(new DateTime(campaignTimeStart), "day");
                long alignedEndTime = FlowFinderReportProcessor.getAlignedCampaignTime(new DateTime(campaignTimeEnd), "day");

                List<FFReportSummaryMinutes> allMinuteReports = GetIfMinuteReports(cameras, alignedStartTime, alignedEndTime, checkpointThreshold, wdiff, dndiff, httpContext);
                List<FFReportSummaryMinutes> reports = finishInProgressTasksMin(allMinuteReports, cameras, startDate, endDate, checkpointThreshold, wdiff, dndiff, httpContext);

                result.Minute.CounterValues = getAllQueuedCounterValues().ToList();
                result.Minute.ReportSummary = reports;

                // Prepared before the branch because both branches use it: it is inserted as-is
                // when no gap exists and no pending record is found, or with earliest and last
                // datetimes filled when gaps exist. The record has status 0 and is keyed by
                // cameraGroupId, dateStart, dateEnd and checkpointThreshold.
                GenerateMissingReport generateMissingReport = new GenerateMissingReport() { type = "upsert", cameraGroupId = cameraGroupId, dateStart = startDate, dateEnd = endDate, checkpointThreshold = checkpointThreshold, status = 0, timestampCreation = DateTime.Now };
                // CalculatedHourlyDown is set in GetIfMinuteReports when an hour bucket holds
                // fewer than 60 minute rows. For example, an hour with 45 stored minutes counts as
                // down.
                if (reports.Where(x => x.CalculatedHourlyDown).Count() > 0)
                {



                    using (FFServiceClient client = new FFServiceClient())
                    {
                        // Only the hour keys of the down buckets are sent. The service answers
                        // with the hours it regards as missed, and only those set the bounds of
                        // the record.
                        var list = reports.Where(x => x.CalculatedHourlyDown).Select(x => x.DateTime).ToList();
                        var res = client.GetMissedHours(checkpointThreshold, list);
                        // Sorting the returned hours gives the first and last missed hour. The
                        // null check that follows covers an empty answer, because FirstOrDefault
                        // then yields the default value.
                        var earliestDate = res.missedHourly.OrderBy(x => x).FirstOrDefault();
                        var lastDate = res.missedHourly.OrderByDescending(x => x).FirstOrDefault();
                        if (earliestDate != null)
                        {
                            // The missed hours are converted with getLocalCampaignTime before they
                            // are stored, and the result is treated as a tick count by new
                            // DateTime.
                            generateMissingReport.earliestDatetime = new DateTime(FlowFinderReportProcessor.getLocalCampaignTime(earliestDate, checkpointThreshold));
                            generateMissingReport.lastDatetime = new DateTime(FlowFinderReportProcessor.getLocalCampaignTime(lastDate, checkpointThreshold));
                            CrudService crudService = new CrudService(false);
                            FFCore.InsertAll(GenerateMissingReport.GetAllProps(), crudService, new List<GenerateMissingReport>() { generateMissingReport });
                        }


                        if (insertNotification)
                        {
                            if (earliestDate != null)
                            {
                                // The company, branch and camera id for the notification come from
                                // the first camera in the list. HourFrom and HourTo carry the raw
                                // earliest and last missed hours, not the local-time values stored
                                // in the record.
                                var notif = new Notification()
                                {
                                    DateTimeCheck = DateTime.Now.ToUniversalTime(),
                                    CompanyCode = cameras.FirstOrDefault().CompanyCode,
                                    BranchId = cameras.FirstOrDefault().BranchId,
                                    CameraId = (ulong)cameras.FirstOrDefault().ID,
                                    Acknowledged = false,
                                    Type = EventConstants.EventType.HOURLY_REPORT_DOWN,
                                    HourFrom = earliestDate,
                                    HourTo = lastDate,
                                    DeviceCategory = "FF",
                                };
                                var proc = new Background.FlowFinderReportProcessor();
                                proc.SaveToNotification(notif);
                            }
                        }
                    }

                }
                else
                {
                    // This branch runs when no hour is down. It first looks for a pending (status
                    // 0) record with the same range, threshold and camera group.
                    CrudService crudService = new CrudService(false);

                    var query = crudService.filterBuilder<GenerateMissingReport>().And(
                        crudService.filterBuilder<GenerateMissingReport>().Eq(x => x.status, 0),
                        crudService.filterBuilder<GenerateMissingReport>().Eq(x => x.checkpointThreshold, checkpointThreshold),
                        crudService.filterBuilder<GenerateMissingReport>().Eq(x => x.dateStart, startDate),
                        crudService.filterBuilder<GenerateMissingReport>().Eq(x => x.dateEnd, endDate),
                        crudService.filterBuilder<GenerateMissingReport>().Eq(x => x.cameraGroupId, cameraGroupId)
                    );
                    bool exist = crudService.getFirstOrDefault<GenerateMissingReport>("GenerateMissingReport", query) != null;


                    // When no pending record exists, the prepared record is inserted with its
                    // earliest and last datetimes unset. When one exists, records with status 1
                    // and the same key are removed, and the pending record is kept.
                    if (!exist)
                    {
                        FFCore.InsertAll(GenerateMissingReport.GetAllProps(), crudService, new List<GenerateMissingReport>() { generateMissingReport });
                    }
                    else
                    {
                        var q = crudService.filterBuilder<GenerateMissingReport>().And(
                            crudService.filterBuilder<GenerateMissingReport>().Eq(x => x.status, 1),
                            crudService.filterBuilder<GenerateMissingReport>().Eq(x => x.checkpointThreshold, checkpointThreshold),
                            crudService.filterBuilder<GenerateMissingReport>().Eq(x => x.dateStart, startDate),
                            crudService.filterBuilder<GenerateMissingReport>().Eq(x => x.dateEnd, endDate),
                            crudService.filterBuilder<GenerateMissingReport>().Eq(x => x.cameraGroupId, cameraGroupId)
                        );
                        crudService.remove<GenerateMissingReport>("GenerateMissingReport", q);
                    }
                }
            }
            if (groupBy == null || groupBy == "daily")
            {
                HttpContext.Current = httpContext;

                // The daily section asks ReportService for each day's totals instead of reading
                // stored hourly or minute rows, so it gets no finishing or padding pass.
                result.Daily.ReportSummary = getAllDailyCount(cameras, startDate, endDate, checkpointThreshold);
                result.Daily.CounterValues = getAllQueuedCounterValues().ToList();
            }

            return result;
        }

        /// <summary>
        /// Converts startDate and endDate to campaign time and reads the hourly rows between those
        /// bounds. The long values from getCampaignTime are used as tick counts when the DateTime
        /// bounds are built.
        /// </summary>
        private List<FFReportSummaryHourly> GetIfHourlyReports(List<FFCamera> cameras, DateTime startDate, DateTime endDate, int checkpointThreshold, int wdiff, int dndiff, HttpContext httpContext)
        {
            HttpContext.Current = httpContext;
            long campaignTimeStart = FlowFinderReportProcessor.getCampaignTime(startDate, checkpointThreshold);
            long campaignTimeEnd = FlowFinderReportProcessor.getCampaignTime(endDate, checkpointThreshold);

            return getAllHourlyCount(cameras, new DateTime(campaignTimeStart), new DateTime(campaignTimeEnd), checkpointThreshold, wdiff, dndiff);
        }

        /// <summary>
        /// Reads the minute rows of every enabled camera's first active checkpoint between the two
        /// tick bounds, and folds them into one row per hour bucket. All cameras' rows are appended
        /// to one list, so the same hour can appear once per camera.
        /// </summary>
        private List<FFReportSummaryMinutes> GetIfMinuteReports(List<FFCamera> cameras, long timeStart, long timeEnd, int checkpointThreshold, int wdiff, int dndiff, HttpContext httpContext)
        {
            HttpContext.Current = httpContext;
            List<FFReportSummaryMinutes> result = new List<FFReportSummaryMinutes>();

            CrudService crudService = new CrudService();

            foreach (var camera in cameras)
            {
                // Disabled cameras are skipped before findFirstActiveCheckpoint is called on them.
                if (camera.Disabled)
                { continue; }

                FilterDefinition<FFCameraMinuteValue> filter = crudService.filterBuilder<FFCameraMinuteValue>().And(
                    crudService.filterBuilder<FFCameraMinuteValue>().Eq(x => x.CameraId, camera.ID),
                    crudService.filterBuilder<FFCameraMinuteValue>().Eq(x => x.CheckpointId, camera.findFirstActiveCheckpoint().ID),
                    crudService.filterBuilder<FFCameraMinuteValue>().Gte(x => x.DateTime, timeStart),
                    crudService.filterBuilder<FFCameraMinuteValue>().Lte(x => x.DateTime, timeEnd)
                );
                IFindFluent<FFCameraMinuteValue, FFCameraMinuteValue> cursor = crudService.find<FFCameraMinuteValue>("FFCameraMinuteValue", filter);

                // The key subtracts only the minute count, so seconds and smaller parts remain.
                // For example, 14:37:00 maps to 14:00:00 and 14:37:30 maps to 14:00:30, which
                // would form separate buckets.
                var groups = cursor.ToList().GroupBy(x =>
                {
                    return x.ValueDateTime.AddMinutes(-x.ValueDateTime.Minute);
                });

                // Each bucket sums the in, out and outside-traffic counts and casts them to int.
                // CalculatedHourlyDown is true when the bucket has fewer than 60 rows, meaning
                // fewer than one row per minute of the hour.
                List<FFReportSummaryMinutes> localResult = groups.Select(x => new FFReportSummaryMinutes
                {
                    DateTime = x.Key,
                    ValueIn = (int)x.Sum(y => y.ValueIn),
                    ValueOut = (int)x.Sum(y => y.ValueOut),
                    OutsideTraffic = (int)x.Sum(y => y.OutsideTraffic),
                    IsInaccurate = false,
                    CalculatedHourlyDown = x.Count() < 60
                }).ToList();

                // A ReportService is built for every row here, while getAllHourlyCount resolves
                // one per call.
                localResult.ForEach(reportLine =>
                {
                    ReportService reportService = new ReportService(crudService);

                    List<TimePeriod> oceanOpenTimePeriods = reportService.GetOceanOpenTimePeriods(reportLine.DateTime);

                    // SingleOrDefault yields null when no open period contains the row's time,
                    // which marks the row Off. It throws if more than one open period contains
                    // that time.
                    TimePeriod currentTimePeriod = oceanOpenTimePeriods
                        .Where(timePeriod => timePeriod.IntersectsWith(new DateTime(reportLine.DateTime.Ticks)))
                        .SingleOrDefault();

                    reportLine.Period = currentTimePeriod == null ? ReportConstants.TimePeriod.Off : ReportConstants.TimePeriod.On;
                });

                result.AddRange(localResult);
            }

            return result;
        }

        /// <summary>
        /// Finishes the hourly rows in order: pad full days, drop rows outside the requested
        /// campaign-time range, set IsInaccurate, then overlay in-progress day values. The cameras,
        /// wdiff, dndiff and httpContext parameters are not read in the body.
        /// </summary>
        private List<FFReportSummaryHourly> finishInProgressTasks(List<FFReportSummaryHourly> allHourlyReports, List<FFCamera> cameras, DateTime startDate, DateTime endDate, int checkpointThreshold, int wdiff, int dndiff, HttpContext httpContext)
        {
            long campaignTimeStart = FlowFinderReportProcessor.getCampaignTime(startDate, checkpointThreshold);
            long campaignTimeEnd = FlowFinderReportProcessor.getCampaignTime(endDate, checkpointThreshold);
            long firstInProgressTimestamp = getFirstInProgressDay()?.Timestamp ?? 0;

            // Both window ends come from separate DateTime.Now reads, and addUnavailableDemo only
            // handles rows strictly between its two bounds.
            List<FFReportSummaryHourly> reports = addUnavailableDemo(allHourlyReports, DateTime.Now, DateTime.Now.AddDays(0), checkpointThreshold, wdiff, dndiff);
            // A missing config item parses as 0, which puts every non-negative timestamp at or
            // after the setup run and so marks it accurate. A value that is not a number makes
            // long.Parse throw.
            var setupRunTs = long.Parse(ConfigService.getByItemName("SETUP_RUN_TIMESTAMP")?.ItemValue ?? "0");

            // mark inaccurate lines
            for (int i = 0; i < reports.Count; i++)
            {
                long timestamp = FlowFinderReportProcessor.getCampaignTime(reports[i].DateTime, checkpointThreshold);

                // Rows are removed in place, and i is stepped back after each RemoveAt so that the
                // row moved into slot i is not skipped.
                if (timestamp < campaignTimeStart || timestamp > campaignTimeEnd)
                {
                    reports.RemoveAt(i);

                    --i;

                    continue;
                }

                // The in-progress branch applies only when a positive first in-progress timestamp
                // exists, the row is at or after it, and its local campaign time has already
                // passed. Such rows are removed, so setting IsInaccurate on them has no visible
                // effect.
                if (firstInProgressTimestamp > 0 && timestamp >= firstInProgressTimestamp && DateTime.Now >= FlowFinderReportProcessor.getLocalCampaignTime(reports[i].DateTime, checkpointThreshold))
                {
                    // setup not yet executed
                    reports[i].IsInaccurate = true;

                    reports.RemoveAt(i);

                    --i;

                    continue;
                }
                else if (timestamp >= setupRunTs)
                {
                    reports[i].IsInaccurate = false;
                }
                else
                {
                    reports[i].IsInaccurate = true;
                }

            }

            List<FFCameraDayValue> allDaysInProgress = getAlwaysExecute();
            for (int i = 0; i < reports.Count; i++)
            {
                // Matching compares the day keys from getDateTimeIntForReport and
                // getDateTimeIntForReportInProgress. There is no break, so if several in-progress
                // values match a row, the last one wins, and both ValueIn and ValueOut get that
                // value's DateValue.
                foreach (var value in allDaysInProgress)
                {
                    if (getDateTimeIntForReport(reports[i].DateTime, checkpointThreshold) == getDateTimeIntForReportInProgress(value.ValueDateTime, checkpointThreshold))
                    {
                        reports[i].ValueIn = value.DateValue;
                        reports[i].ValueOut = value.DateValue;
                    }
                }
            }

            return reports;
        }

        /// <summary>
        /// Same finishing sequence as finishInProgressTasks, applied to the minute rows. Padding
        /// works per hour instead of per day, and the in-progress overlay matches by hour window
        /// instead of day key.
        /// </summary>
        private List<FFReportSummaryMinutes> finishInProgressTasksMin(List<FFReportSummaryMinutes> allReports, List<FFCamera> cameras, DateTime startDate, DateTime endDate, int checkpointThreshold, int wdiff, int dndiff, HttpContext httpContext)
        {
            long campaignTimeStart = FlowFinderReportProcessor.getCampaignTime(startDate, checkpointThreshold);
            long campaignTimeEnd = FlowFinderReportProcessor.getCampaignTime(endDate, checkpointThreshold);
            long firstInProgressTimestamp = getFirstInProgressDay()?.Timestamp ?? 0;

            List<FFReportSummaryMinutes> reports = addUnavailableDemo(allReports, DateTime.Now, DateTime.Now.AddDays(0), checkpointThreshold, wdiff, dndiff);
            var setupRunTs = long.Parse(ConfigService.getByItemName("SETUP_RUN_TIMESTAMP")?.ItemValue ?? "0");

            // mark inaccurate lines
            for (int i = 0; i < reports.Count; i++)
            {
                long timestamp = FlowFinderReportProcessor.getCampaignTime(reports[i].DateTime, checkpointThreshold);

                if (timestamp < campaignTimeStart || timestamp > campaignTimeEnd)
                {
                    reports.RemoveAt(i);

                    --i;

                    continue;
                }

                if (firstInProgressTimestamp > 0 && timestamp >= firstInProgressTimestamp && DateTime.Now >= FlowFinderReportProcessor.getLocalCampaignTime(reports[i].DateTime, checkpointThreshold))
                {
                    // setup not yet executed
                    reports[i].IsInaccurate = true;

                    reports.RemoveAt(i);

                    --i;

                    continue;
                }
                else if (timestamp >= setupRunTs)
                {
                    reports[i].IsInaccurate = false;
                }
                else
                {
                    reports[i].IsInaccurate = true;
                }

            }

            List<FFCameraMinuteValue> allDaysInProgress = getAlwaysExecuteMinutes();
            // Each row takes the counts of the first in-progress minute value whose hour window
            // contains it. A value at 14:37 spans 14:00 to 14:59, so a row at 14:20 matches and
            // the inner loop stops.
            for (int i = 0; i < reports.Count; i++)
            {
                foreach (var value in allDaysInProgress)
                {
                    var reportMin = reports[i].DateTime;
                    var startdt = value.ValueDateTime.AddMinutes(-value.ValueDateTime.Minute);
                    var enddt = value.ValueDateTime.AddMinutes(-value.ValueDateTime.Minute).AddMinutes(59);
                    if (reportMin >= startdt && reportMin <= enddt)
                    {
                        reports[i].ValueIn = (int)value.ValueIn;
                        reports[i].ValueOut = (int)value.ValueOut;
                        break;
                    }
                }
            }

            return reports;
        }

        /// <summary>
        /// Reads the hourly rows of every enabled camera's first active checkpoint between the two
        /// bounds, compared as ticks. It maps each row to a summary line and tags it On or Off by
        /// the open periods of its time.
        /// </summary>
        private List<FFReportSummaryHourly> getAllHourlyCount(List<FFCamera> cameras, DateTime startDate, DateTime endDate, int checkpointThreshold, int wdiff, int dndiff)
        {
            List<FFReportSummaryHourly> result = new List<FFReportSummaryHourly>();

            CrudService crudService = new CrudService();
            // A ReportService registered with the CrudService is preferred, and a new one is built
            // on the same CrudService only when none resolves.
            ReportService reportService = crudService.resolveType(typeof(ReportService)) as ReportService ?? new ReportService(crudService);

            foreach (FFCamera camera in cameras)
            {
                if (camera.Disabled)
                { continue; }

                FilterDefinition<FFCameraHourlyValue> filter = crudService.filterBuilder<FFCameraHourlyValue>().And(
                    crudService.filterBuilder<FFCameraHourlyValue>().Eq(x => x.CameraId, camera.ID),
                    crudService.filterBuilder<FFCameraHourlyValue>().Eq(x => x.CheckpointId, camera.findFirstActiveCheckpoint().ID),
                    crudService.filterBuilder<FFCameraHourlyValue>().Gte(x => x.DateTime, startDate.Ticks),
                    crudService.filterBuilder<FFCameraHourlyValue>().Lte(x => x.DateTime, endDate.Ticks)
                );
                IFindFluent<FFCameraHourlyValue, FFCameraHourlyValue> cursor = crudService.find<FFCameraHourlyValue>("FFCameraHourlyValue", filter);

                // Rows whose ValueDateTime year is 1970 or earlier are dropped before mapping.
                // Counts are cast from their stored type to int.
                List<FFReportSummaryHourly> localResult = cursor.ToList().Where(x => x.ValueDateTime.Year > 1970).Select(x => new FFReportSummaryHourly
                {
                    DateTime = x.ValueDateTime,
                    ValueIn = (int)x.ValueIn,
                    ValueOut = (int)x.ValueOut,
                    OutsideTraffic = (int)x.OutsideTraffic,
                    ReportAccuracy = x.ReportAccuracy,
                    IsInaccurate = false
                }).ToList();

                localResult.ForEach(reportLine =>
                {
                    List<TimePeriod> oceanOpenTimePeriods = reportService.GetOceanOpenTimePeriods(reportLine.DateTime);

                    TimePeriod currentTimePeriod = oceanOpenTimePeriods
                        .Where(timePeriod => timePeriod.IntersectsWith(new DateTime(reportLine.DateTime.Ticks)))
                        .SingleOrDefault();

                    reportLine.Period = currentTimePeriod == null ? ReportConstants.TimePeriod.Off : ReportConstants.TimePeriod.On;
                });

                result.AddRange(localResult);
            }

            return result;
        }

        /// <summary>
        /// Produces one row per day per enabled camera, starting at midnight of startDate, with
        /// totals from ReportService.getDayReport instead of stored hourly rows.
        /// </summary>
        private List<FFReportSummaryDaily> getAllDailyCount(List<FFCamera> cameras, DateTime startDate, DateTime endDate, int checkpointThreshold)
        {
            // The day count rounds the span up and adds a day when endDate falls in hour 23. From
            // midnight to the next midnight gives exactly 1 day. From midnight to 10:00 the next
            // day gives ceil(1.42) = 2 days. Ending at 23:30 the next day gives ceil(1.98) = 2,
            // plus 1, so 3 days.
            int numberOfDays = (int)Math.Ceiling((endDate - startDate).TotalDays);

            if (endDate.Hour == 23)
            {
                numberOfDays += 1;
            }

            CrudService crudService = new CrudService();

            var result = new List<FFReportSummaryDaily>();

            foreach (FFCamera camera in cameras)
            {
                if (camera.Disabled)
                { continue; }

                var resultLocal = new List<FFReportSummaryDaily>();

                DateTime iterationStartDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0);

                ReportService reportService = crudService.resolveType(typeof(ReportService)) as ReportService ?? new ReportService(crudService);

                // Each pass covers one calendar day, from its midnight to the last tick before the
                // next midnight, and then advances iterationStartDate by one day.
                for (int i = 0; i < numberOfDays; i++)
                {
                    FFReportSummaryDaily reportSummaryDaily = new FFReportSummaryDaily
                    {
                        DateTime = iterationStartDate,
                        ValueIn = 0,
                        ValueOut = 0,
                        OutsideTraffic = 0,
                        ReportAccuracy = 0,
                        IsInaccurate = false
                    };

                    List<TimePeriod> oceanOpenTimePeriods = reportService.GetOceanOpenTimePeriods(reportSummaryDaily.DateTime);

                    // The open periods are looked up for the day's midnight and passed along, and
                    // the camera id is cast to ulong for this call.
                    DayHourStatsReport dayReport = reportService.getDayReport(
                        oceanOpenTimePeriods,
                        (ulong)camera.ID,
                        camera.findFirstActiveCheckpoint().ID,
                        iterationStartDate,
                        iterationStartDate.AddDays(1).AddTicks(-1)
                    );

                    reportSummaryDaily.ValueIn = (int)dayReport.VALUE_IN_LOCAL;
                    reportSummaryDaily.ValueOut = (int)dayReport.VALUE_OUT_LOCAL;
                    reportSummaryDaily.OutsideTraffic = (int)dayReport.OT;

                    resultLocal.Add(reportSummaryDaily);

                    iterationStartDate = iterationStartDate.AddDays(1);
                }

                result.AddRange(resultLocal);
            }

            return result;
        }

        /// <summary>
        /// Replaces fully populated days inside the window with 24 empty hourly rows, then sorts
        /// the whole list by DateTime. A day is replaced only when it already holds at least 24
        /// rows, because the span from 00:00:00 to 23:59:59 is 23.9997 hours and the check skips
        /// any day with fewer rows than that. With several cameras in one list, rows from different
        /// cameras count toward the same day.
        /// </summary>
        private List<FFReportSummaryHourly> addUnavailableDemo(List<FFReportSummaryHourly> collection, DateTime unavailableDemoStart, DateTime unavailableDemoEnd, int checkpointThreshold, int wdiff, int dndiff)
        {
            for (int i = 0; i < collection.Count; i++)
            {
                // The null-conditional makes a null entry compare as false, so null entries are
                // skipped instead of throwing.
                if (!(collection[i]?.DateTime > unavailableDemoStart && collection[i].DateTime < unavailableDemoEnd))
                {
                    continue;
                }

                DateTime dayStart = new DateTime(collection[i].DateTime.Year, collection[i].DateTime.Month, collection[i].DateTime.Day, 0, 0, 0),
                         dayEnd = new DateTime(collection[i].DateTime.Year, collection[i].DateTime.Month, collection[i].DateTime.Day, 23, 59, 59);

                if ((dayEnd - dayStart).TotalHours > collection.Count(x => x.DateTime >= dayStart && x.DateTime <= dayEnd))
                {
                    continue;
                }

                // The day's existing rows are removed before the 24 null-valued placeholders are
                // added, at 00:00, 01:00 and so on up to 23:00. The next step, 24:00, is past
                // dayEnd.
                collection.RemoveAll(x => x.DateTime >= dayStart && x.DateTime <= dayEnd);

                for (DateTime day = dayStart; day <= dayEnd; day = day.AddSeconds(3600))
                {
                    collection.Add(new FFReportSummaryHourly
                    {
                        DateTime = day,
                        ValueIn = null,
                        ValueOut = null,
                        OutsideTraffic = null,
                        ReportAccuracy = null,
                        IsInaccurate = false
                    });
                }

                // When more entries follow, the loop goes on. At the last index the method calls
                // itself once on the changed list and then breaks out of the loop.
                if (i + 1 < collection.Count)
                {
                    continue;
                }

                addUnavailableDemo(collection, unavailableDemoStart, unavailableDemoEnd, checkpointThreshold, wdiff, dndiff);

                break;
            }

            // The comparer returns the difference in whole seconds cast to int, which orders rows
            // by ascending DateTime.
            collection.Sort((a, b) => (int)(a.DateTime - b.DateTime).TotalSeconds);

            return collection;
        }

        /// <summary>
        /// The minute counterpart works per clock hour. An hour from hh:00:00 to hh:59:59 spans
        /// 59.98 minutes, so only an hour already holding at least 60 rows is replaced, by 60
        /// null-valued rows one minute apart.
        /// </summary>
        private List<FFReportSummaryMinutes> addUnavailableDemo(List<FFReportSummaryMinutes> collection, DateTime unavailableDemoStart, DateTime unavailableDemoEnd, int checkpointThreshold, int wdiff, int dndiff)
        {
            for (int i = 0; i < collection.Count; i++)
            {
                if (!(collection[i]?.DateTime > unavailableDemoStart && collection[i].DateTime < unavailableDemoEnd))
                {
                    continue;
                }

                DateTime dayStart = new DateTime(collection[i].DateTime.Year, collection[i].DateTime.Month, collection[i].DateTime.Day, collection[i].DateTime.Hour, 0, 0),
                         dayEnd = new DateTime(collection[i].DateTime.Year, collection[i].DateTime.Month, collection[i].DateTime.Day, collection[i].DateTime.Hour, 59, 59);

                if ((dayEnd - dayStart).TotalMinutes > collection.Count(x => x.DateTime >= dayStart && x.DateTime <= dayEnd))
                {
                    continue;
                }

                collection.RemoveAll(x => x.DateTime >= dayStart && x.DateTime <= dayEnd);

                for (DateTime day = dayStart; day <= dayEnd; day = day.AddSeconds(60))
                {
                    collection.Add(new FFReportSummaryMinutes
                    {
                        DateTime = day,
                        ValueIn = null,
                        ValueOut = null,
                        OutsideTraffic = null,
                        IsInaccurate = false
                    });
                }

                if (i + 1 < collection.Count)
                {
                    continue;
                }

                addUnavailableDemo(collection, unavailableDemoStart, unavailableDemoEnd, checkpointThreshold, wdiff, dndiff);

                break;
            }

            collection.Sort((a, b) => (int)(a.DateTime - b.DateTime).TotalSeconds);

            return collection;
        }

        private ConfigService service = new ConfigService();
        /// <summary>
        /// Returns the shared ConfigService and creates a new one only if the field has been set to
        /// null.
        /// </summary>
        private ConfigService getConfigService()
        {
            return service ?? (service = new ConfigService());
        }

        private FFCameraDayValue getFirstInProgressDay()
        {
            return null;
        }

        private FFCameraDayValue getQueueNotFinishedDay()
        {
            return null;
        }

        private List<FFCameraDayValue> getAlwaysExecute()
        {
            return new List<FFCameraDayValue>();
        }

        private List<FFCameraMinuteValue> getAlwaysExecuteMinutes()
        {
            return new List<FFCameraMinuteValue>();
        }

        private List<CounterValue> getAllQueuedCounterValues()
        {
            return new List<CounterValue>();
        }

        /// <summary>
        /// Returns every stored hourly row of the given cameras between the two tick bounds, for
        /// all checkpoints, as a materialized list. The ulong camera ids are cast to long to match
        /// the stored CameraId.
        /// </summary>
        public IEnumerable<FFCameraHourlyValue> getHourlyValuesIn(DateTime dateStart, DateTime dateEnd, List<ulong> cameraIds)
        {
            CrudService crudService = new CrudService(false);
            FilterDefinition<FFCameraHourlyValue> filter = crudService.filterBuilder<FFCameraHourlyValue>().And(
                crudService.filterBuilder<FFCameraHourlyValue>().In(x => x.CameraId, cameraIds.Select(id => (long)id)),
                crudService.filterBuilder<FFCameraHourlyValue>().Gte(x => x.DateTime, dateStart.Ticks),
                crudService.filterBuilder<FFCameraHourlyValue>().Lte(x => x.DateTime, dateEnd.Ticks)
            );
            IFindFluent<FFCameraHourlyValue, FFCameraHourlyValue> cursor = crudService.find<FFCameraHourlyValue>("FFCameraHourlyValue", filter);
            return cursor.ToList();
        }

        /// <summary>
        /// Minute counterpart of getHourlyValuesIn, with the same id conversion and tick bounds.
        /// </summary>
        public IEnumerable<FFCameraMinuteValue> getMinuteValuesIn(DateTime dateStart, DateTime dateEnd, List<ulong> cameraIds)
        {
            CrudService crudService = new CrudService(false);
            FilterDefinition<FFCameraMinuteValue> filter = crudService.filterBuilder<FFCameraMinuteValue>().And(
                crudService.filterBuilder<FFCameraMinuteValue>().In(x => x.CameraId, cameraIds.Select(id => (long)id)),
                crudService.filterBuilder<FFCameraMinuteValue>().Gte(x => x.DateTime, dateStart.Ticks),
                crudService.filterBuilder<FFCameraMinuteValue>().Lte(x => x.DateTime, dateEnd.Ticks)
            );
            IFindFluent<FFCameraMinuteValue, FFCameraMinuteValue> cursor = crudService.find<FFCameraMinuteValue>("FFCameraMinuteValue", filter);
            return cursor.ToList();
        }



        /// <summary>
        /// Aggregates hourly rows from any number of cameras into overall totals and weekly,
        /// per-day and hour-of-day summaries. If no row is dated after 1970, the result is returned
        /// as newly constructed and no CounterReport is attached.
        /// </summary>
        public WeeklyCustomReportResult GetWeeklySummaryReport(IEnumerable<FFCameraHourlyValue> hourlyResult, int checkpointThreshold)
        {
            WeeklyCustomReportResult result = new WeeklyCustomReportResult();


            if (hourlyResult.Where(x => x.ValueDateTime.Year > 1970).Count() > 0)
            {

                // Grouping on the exact ValueDateTime merges rows of different cameras that share
                // an hour into one value, summing their in, out and outside-traffic counts.
                var q = hourlyResult.Where(x => x.ValueDateTime.Year > 1970).Select(x => new
                {
                    x.ValueDateTime,
                    x.ValueIn,
                    x.ValueOut,
                    x.OutsideTraffic
                }).GroupBy(x => x.ValueDateTime);

                var camerasValues = new List<CameraHourlyValue>();

                foreach (var item in q)
                {
                    // ValueDateTime is rebuilt from its components down to the millisecond.
                    // ReferenceDateTime is the time this method runs, not the data's time.
                    var value = new CameraHourlyValue
                    {
                        ReferenceDateTime = DateTime.Now,
                        ValueIn = item.Sum(x => x.ValueIn),
                        ValueOut = item.Sum(x => x.ValueOut),
                        OutsideTraffic = item.Sum(x => x.OutsideTraffic),
                        ValueDateTime = new DateTime(item.Key.Year, item.Key.Month, item.Key.Day, item.Key.Hour, item.Key.Minute, item.Key.Second, item.Key.Millisecond),
                    };
                    camerasValues.Add(value);
                }

                CounterReport counterReport = new CounterReport();
                List<CounterReportValue> CounterReportValues = camerasValues.Where(x => x.ValueDateTime.Year > 1970).Select(counterValue => new CounterReportValue
                {
                    DateTime = counterValue.ValueDateTime,
                    ValueIn = (int)counterValue.ValueIn,
                    ValueOut = (int)counterValue.ValueOut,
                    OTTotalSum = (int)counterValue.OutsideTraffic
                }).OrderBy(x => x.DateTime).ToList();

                counterReport.CounterReportSummaryWeek = new List<CounterReportSummaryWeek>();
                counterReport.CounterReportSummaryDaily = new List<CounterReportSummaryDaily>();
                counterReport.CounterReportSummaryHourly = new List<CounterReportSummaryHourly>();

                // The in and outside-traffic totals use the RealCalculatedIN and RealCalculatedOT
                // values of each CounterReportValue, while the out total uses the raw ValueOut.
                result.CounterOT = (long?)CounterReportValues.Sum(counterReportValue => counterReportValue.RealCalculatedOT) ?? 0;
                result.CounterIn = (long?)CounterReportValues.Sum(counterReportValue => counterReportValue.RealCalculatedIN) ?? 0;
                result.CounterOut = (long?)CounterReportValues.Sum(counterReportValue => counterReportValue.ValueOut) ?? 0;

                List<CounterReportValue> counterReportValues = CounterReportValues.OrderBy(counterReportHourlyValue => counterReportHourlyValue.DateTime).ToList();


                // Weeks are taken from result.FFCameraCountingValueWeek. Each (Year, Week) pair
                // gathers the values whose GetYearWeek and calendar year both match, and a week is
                // added only when at least one value matches.
                foreach (var weekValueGroup in result.FFCameraCountingValueWeek.GroupBy(o => new { o.Year, o.Week }))
                {
                    List<CounterReportValue> weekHourlyValues = counterReportValues.Where(o => Reports.WeekReport.GetYearWeek(o.DateTime) == weekValueGroup.Key.Week && o.DateTime.Year == weekValueGroup.Key.Year).ToList();
                    if (weekHourlyValues.Count() > 0)
                    {
                        counterReport.CounterReportSummaryWeek.Add(new CounterReportSummaryWeek
                        {
                            Year = weekValueGroup.Key.Year,
                            Week = weekValueGroup.Key.Week,
                            ValueIn = (long)weekHourlyValues.Sum(counterReportHourlyValue => counterReportHourlyValue.ValueIn),
                            ValueOut = (long)weekHourlyValues.Sum(counterReportHourlyValue => counterReportHourlyValue.ValueOut)
                        });
                    }
                }

                // Days are keyed as a single number, Year*10000 + Month*100 + Day. The parts are
                // recovered with /10000 for the year, /100 then %100 for the month, and %100 for
                // the day.
                foreach (var dayGroup in counterReportValues.GroupBy(o => new { DateNumber = (long)(((o.DateTime.Year * 10000) + (o.DateTime.Month * 100)) + o.DateTime.Day) }))
                {
                    counterReport.CounterReportSummaryDaily.Add(new CounterReportSummaryDaily
                    {
                        ValueIn = (long)dayGroup.Sum(counterReportHourlyValue => counterReportHourlyValue.ValueIn),
                        ValueOut = (long)dayGroup.Sum(counterReportHourlyValue => counterReportHourlyValue.ValueOut),
                        Year = (int)dayGroup.Key.DateNumber / 10000,
                        Month = ((int)dayGroup.Key.DateNumber / 100) % 100,
                        Day = (int)dayGroup.Key.DateNumber % 100
                    });
                }

                // This groups by hour of day across the whole range, so for example every 09:00
                // value of every day is added into one Hour 9 entry.
                foreach (var dayGroup in counterReportValues.GroupBy(o => new { o.DateTime.Hour }))
                {
                    counterReport.CounterReportSummaryHourly.Add(new CounterReportSummaryHourly
                    {
                        ValueIn = (long)dayGroup.Sum(counterReportHourlyValue => counterReportHourlyValue.ValueIn),
                        ValueOut = (long)dayGroup.Sum(counterReportHourlyValue => counterReportHourlyValue.ValueOut),
                        Hour = (int)dayGroup.Key.Hour
                    });
                }
                result.CounterReport = counterReport;
            }
            return result;
        }

        /// <summary>
        /// Sums the hourly rows of the given cameras into one value per day key across all cameras.
        /// Branch and company ids are taken from the first row of each day. The upper bound is
        /// moved to dateEnd's date with the time cleared, plus one day, and it is inclusive.
        /// </summary>
        public IEnumerable<FFCameraDayValue> getHourlyValuesInDaily(DateTime dateStart, DateTime dateEnd, List<ulong> cameraIds)
        {
            CrudService crudService = new CrudService(false);
            List<FFCameraDayValue> ss = new List<FFCameraDayValue>();

            FilterDefinition<FFCameraHourlyValue> filter = crudService.filterBuilder<FFCameraHourlyValue>().And(
               crudService.filterBuilder<FFCameraHourlyValue>().In(x => x.CameraId, cameraIds.Select(id => (long)id)),
                crudService.filterBuilder<FFCameraHourlyValue>().Gte(x => x.DateTime, dateStart.Ticks),
            crudService.filterBuilder<FFCameraHourlyValue>().Lte(x => x.DateTime, dateEnd.ClearTime().AddDays(1).Ticks)
                );
            IFindFluent<FFCameraHourlyValue, FFCameraHourlyValue> cursor = crudService.find<FFCameraHourlyValue>("FFCameraHourlyValue", filter);

            // Rows dated 1970 or earlier are dropped. The Date key is derived from the row's date
            // with the time cleared, so all rows of one calendar day share the key.
            var listCusros = cursor.ToList().Where(x => x.ValueDateTime.Year > 1970).Select(x => new SummaryDailyVM()
            {
                ValueIn = (int)x.ValueIn,
                ValueOut = (int)x.ValueOut,
                OutsideTraffic = (int)x.OutsideTraffic,
                Date = (long)(Global.ConvertDateTimeToMiliseconds(x.ValueDateTime.ClearTime()) / 10000),
                BranchId = x.BranchId,
                CompanyId = x.CompanyId,
            }).ToList();

            ss = listCusros.GroupBy(g => new { g.Date }).Select(s => new FFCameraDayValue()
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
            }).ToList();

            return ss;
        }

        /// <summary>
        /// Minute counterpart of getHourlyValuesInDaily, with the same bounds, year filter and
        /// per-day grouping.
        /// </summary>
        public IEnumerable<FFCameraDayValue> getMinuteValuesInDaily(DateTime dateStart, DateTime dateEnd, List<ulong> cameraIds)
        {
            CrudService crudService = new CrudService(false);
            List<FFCameraDayValue> ss = new List<FFCameraDayValue>();

            FilterDefinition<FFCameraMinuteValue> filter = crudService.filterBuilder<FFCameraMinuteValue>().And(
               crudService.filterBuilder<FFCameraMinuteValue>().In(x => x.CameraId, cameraIds.Select(id => (long)id)),
                crudService.filterBuilder<FFCameraMinuteValue>().Gte(x => x.DateTime, dateStart.Ticks),
            crudService.filterBuilder<FFCameraMinuteValue>().Lte(x => x.DateTime, dateEnd.ClearTime().AddDays(1).Ticks)
                );
            IFindFluent<FFCameraMinuteValue, FFCameraMinuteValue> cursor = crudService.find<FFCameraMinuteValue>("FFCameraMinuteValue", filter);

            var listCusros = cursor.ToList().Where(x => x.ValueDateTime.Year > 1970).Select(x => new SummaryDailyVM()
            {
                ValueIn = (int)x.ValueIn,
                ValueOut = (int)x.ValueOut,
                OutsideTraffic = (int)x.OutsideTraffic,
                Date = (long)(Global.ConvertDateTimeToMiliseconds(x.ValueDateTime.ClearTime()) / 10000),
                BranchId = x.BranchId,
                CompanyId = x.CompanyId,
            }).ToList();

            ss = listCusros.GroupBy(g => new { g.Date }).Select(s => new FFCameraDayValue()
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
            }).ToList();

            return ss;
        }



        /// <summary>
        /// Same aggregation as GetWeeklySummaryReport, but applied to per-day values keyed by Date.
        /// Each key is turned back into a DateTime through DateStamp, and that DateTime is used
        /// both as the reference and as the value time.
        /// </summary>
        public WeeklyCustomReportResult GetDailySummaryReport(IEnumerable<FFCameraDayValue> hourlyResult, int checkpointThreshold)
        {
            WeeklyCustomReportResult result = new WeeklyCustomReportResult();


            // An empty input returns a newly constructed result with no CounterReport.
            if (hourlyResult.Count() > 0)
            {

                var q = hourlyResult.Select(x => new
                {
                    date = x.Date,
                    x.ValueIn,
                    x.ValueOut,
                    x.OutsideTraffic
                }).GroupBy(x => x.date);

                var camerasValues = new List<CameraHourlyValue>();

                foreach (var item in q)
                {
                    var value = new CameraHourlyValue
                    {
                        ReferenceDateTime = new DateStamp((long)item.Key).getDate(),
                        ValueIn = item.Sum(x => x.ValueIn),
                        ValueOut = item.Sum(x => x.ValueOut),
                        OutsideTraffic = item.Sum(x => x.OutsideTraffic),
                        ValueDateTime = new DateStamp((long)item.Key).getDate(),
                    };
                    camerasValues.Add(value);
                }

                CounterReport counterReport = new CounterReport();
                List<CounterReportValue> CounterReportValues = camerasValues.Where(x => x.ValueDateTime.Year > 1970).Select(counterValue => new CounterReportValue
                {
                    DateTime = counterValue.ValueDateTime,
                    ValueIn = (int)counterValue.ValueIn,
                    ValueOut = (int)counterValue.ValueOut,
                    OTTotalSum = (int)counterValue.OutsideTraffic
                }).OrderBy(x => x.DateTime).ToList();

                counterReport.CounterReportSummaryWeek = new List<CounterReportSummaryWeek>();
                counterReport.CounterReportSummaryDaily = new List<CounterReportSummaryDaily>();
                counterReport.CounterReportSummaryHourly = new List<CounterReportSummaryHourly>();

                result.CounterOT = (long?)CounterReportValues.Sum(counterReportValue => counterReportValue.RealCalculatedOT) ?? 0;
                result.CounterIn = (long?)CounterReportValues.Sum(counterReportValue => counterReportValue.RealCalculatedIN) ?? 0;
                result.CounterOut = (long?)CounterReportValues.Sum(counterReportValue => counterReportValue.ValueOut) ?? 0;

                List<CounterReportValue> counterReportValues = CounterReportValues.OrderBy(counterReportHourlyValue => counterReportHourlyValue.DateTime).ToList();


                foreach (var weekValueGroup in result.FFCameraCountingValueWeek.GroupBy(o => new { o.Year, o.Week }))
                {
                    List<CounterReportValue> weekHourlyValues = counterReportValues.Where(o => Reports.WeekReport.GetYearWeek(o.DateTime) == weekValueGroup.Key.Week && o.DateTime.Year == weekValueGroup.Key.Year).ToList();
                    if (weekHourlyValues.Count() > 0)
                    {
                        counterReport.CounterReportSummaryWeek.Add(new CounterReportSummaryWeek
                        {
                            Year = weekValueGroup.Key.Year,
                            Week = weekValueGroup.Key.Week,
                            ValueIn = (long)weekHourlyValues.Sum(counterReportHourlyValue => counterReportHourlyValue.ValueIn),
                            ValueOut = (long)weekHourlyValues.Sum(counterReportHourlyValue => counterReportHourlyValue.ValueOut)
                        });
                    }
                }

                foreach (var dayGroup in counterReportValues.GroupBy(o => new { DateNumber = (long)(((o.DateTime.Year * 10000) + (o.DateTime.Month * 100)) + o.DateTime.Day) }))
                {
                    counterReport.CounterReportSummaryDaily.Add(new CounterReportSummaryDaily
                    {
                        ValueIn = (long)dayGroup.Sum(counterReportHourlyValue => counterReportHourlyValue.ValueIn),
                        ValueOut = (long)dayGroup.Sum(counterReportHourlyValue => counterReportHourlyValue.ValueOut),
                        Year = (int)dayGroup.Key.DateNumber / 10000,
                        Month = ((int)dayGroup.Key.DateNumber / 100) % 100,
                        Day = (int)dayGroup.Key.DateNumber % 100
                    });
                }

                foreach (var dayGroup in counterReportValues.GroupBy(o => new { o.DateTime.Hour }))
                {
                    counterReport.CounterReportSummaryHourly.Add(new CounterReportSummaryHourly
                    {
                        ValueIn = (long)dayGroup.Sum(counterReportHourlyValue => counterReportHourlyValue.ValueIn),
                        ValueOut = (long)dayGroup.Sum(counterReportHourlyValue => counterReportHourlyValue.ValueOut),
                        Hour = (int)dayGroup.Key.Hour
                    });
                }
                result.CounterReport = counterReport;
            }

            return result;
        }



        /// <summary>
        /// Reads every stored hourly row of the given cameras, with no date range and no 1970
        /// filter, and returns one SummaryDailyVM per row. Each row carries its day key,
        /// DataChanged and ReportAccuracy. Nothing is summed, so one camera-day can appear many
        /// times.
        /// </summary>
        public List<SummaryDailyVM> getSummaryDailySavedHourly(List<FFCamera> cameras)
        {
            List<long> cameraListIds = cameras.Select(camera => camera.ID).ToList();

            List<SummaryDailyVM> result = new List<SummaryDailyVM>();


            CrudService crudService = new CrudService();

            FilterDefinition<FFCameraHourlyValue> filter = crudService.filterBuilder<FFCameraHourlyValue>().In(x => x.CameraId, cameraListIds);

            IFindFluent<FFCameraHourlyValue, FFCameraHourlyValue> cursor = crudService.find<FFCameraHourlyValue>("FFCameraHourlyValue", filter);

            result = cursor.ToList().Select(x => new SummaryDailyVM()
            {
                CameraId = x.CameraId,
                ValueIn = (int)x.ValueIn,
                ValueOut = (int)x.ValueOut,
                OutsideTraffic = (int)x.OutsideTraffic,
                Date = (long)(Global.ConvertDateTimeToMiliseconds(x.ValueDateTime.ClearTime()) / 10000),
                BranchId = x.BranchId,
                CompanyId = x.CompanyId,
                DataChanged = x.DataChanged,
                ReportAccuracy = x.ReportAccuracy
            }).ToList();

            return result;
        }

        /// <summary>
        /// Unlike the hourly variant, this drops rows dated 1970 or earlier and sums rows by day
        /// key across all given cameras. Each day's CameraId, branch and company come from its
        /// first row.
        /// </summary>
        public List<SummaryDailyVM> getSummaryDailySavedMinutes(List<FFCamera> cameras)
        {
            List<long> cameraListIds = cameras.Select(camera => camera.ID).ToList();

            List<SummaryDailyVM> result = new List<SummaryDailyVM>();


            CrudService crudService = new CrudService();

            FilterDefinition<FFCameraMinuteValue> filter = crudService.filterBuilder<FFCameraMinuteValue>().In(x => x.CameraId, cameraListIds);

            IFindFluent<FFCameraMinuteValue, FFCameraMinuteValue> cursor = crudService.find<FFCameraMinuteValue>("FFCameraMinuteValue", filter);

            var andIf = cursor.ToList().Where(x => x.ValueDateTime.Year > 1970).Select(x => new SummaryDailyVM()
            {
                CameraId = x.CameraId,
                ValueIn = (int)x.ValueIn,
                ValueOut = (int)x.ValueOut,
                OutsideTraffic = (int)x.OutsideTraffic,
                Date = (long)(Global.ConvertDateTimeToMiliseconds(x.ValueDateTime.ClearTime()) / 10000),
                BranchId = x.BranchId,
                CompanyId = x.CompanyId,
                DataChanged = x.DataChanged,
            }).ToList();


            result = andIf.GroupBy(g => new { g.Date }).Select(s => new SummaryDailyVM()
            {
                BranchId = s.First().BranchId,
                CameraId = s.First().CameraId,
                CompanyId = s.First().CompanyId,

                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
            }).ToList();


            return result;
        }



        /// <summary>
        /// Fetches per-day sums through getHourlyValuesInDaily and groups them by Date again, so
        /// the result holds one FFReportSummaryDaily per day for all cameras together.
        /// checkpointThreshold is not used.
        /// </summary>
        public List<FFReportSummaryDaily> getSummaryDailyResultHourly(List<FFCamera> cameras, DateTime startDate, DateTime endDate, int checkpointThreshold)
        {
            List<FFReportSummaryDaily> result = new List<FFReportSummaryDaily>();
            List<ulong> cameraIds = cameras.Select(x => (ulong)x.ID).ToList();
            var res = getHourlyValuesInDaily(startDate, endDate, cameraIds);
            var rr = res.Select(r => new SummaryDailyVM()
            {
                CameraId = r.CameraId,
                ValueIn = r.ValueIn,
                ValueOut = r.ValueOut,
                OutsideTraffic = r.OutsideTraffic,
                Date = r.Date,
                BranchId = r.BranchId,
                CompanyId = r.CompanyId,
            }).ToList();


            result = rr.GroupBy(g => new { g.Date }).Select(s => new FFReportSummaryDaily()
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
            }).ToList();

            return result;
        }

        /// <summary>
        /// Minute counterpart of getSummaryDailyResultHourly, built on getMinuteValuesInDaily.
        /// </summary>
        public List<FFReportSummaryDaily> getSummaryDailyResultMinutes(List<FFCamera> cameras, DateTime startDate, DateTime endDate, int checkpointThreshold)
        {
            List<FFReportSummaryDaily> result = new List<FFReportSummaryDaily>();
            List<ulong> cameraIds = cameras.Select(x => (ulong)x.ID).ToList();
            var res = getMinuteValuesInDaily(startDate, endDate, cameraIds);
            var rr = res.Select(r => new SummaryDailyVM()
            {
                CameraId = r.CameraId,
                ValueIn = r.ValueIn,
                ValueOut = r.ValueOut,
                OutsideTraffic = r.OutsideTraffic,
                Date = r.Date,
                BranchId = r.BranchId,
                CompanyId = r.CompanyId,
            }).ToList();


            result = rr.GroupBy(g => new { g.Date }).Select(s => new FFReportSummaryDaily()
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
            }).ToList();

            return result;
        }

        /// <summary>
        /// Writes one FFCameraDayValue per (camera, day) summary that has a positive combined
        /// count. Each item loads its existing record first, so an already stored record is updated
        /// in place rather than duplicated.
        /// </summary>
        public void saveAllDailyCountValues(List<SummaryDailyVM> summariesSavedHourly)
        {
            CrudService crudService = new CrudService();

            var fF = new List<FFCameraDayValue>();
            summariesSavedHourly.ForEach(item =>
            {
                // Summaries whose in, out and outside-traffic counts add up to zero or less are
                // neither read nor written.
                if (item.ValueIn + item.ValueOut + item.OutsideTraffic > 0)
                {
                    // One lookup is made per summary. When no record exists, a new one is keyed by
                    // the summary's CameraId and Date before its counts are copied.
                    FFCameraDayValue existingRecord = getDailyFFValue(item.Date, item.CameraId);

                    if (existingRecord == null)
                    {
                        existingRecord = new FFCameraDayValue();

                        existingRecord.CameraId = item.CameraId;
                        existingRecord.Date = item.Date;
                    }

                    existingRecord.ValueIn = item.ValueIn;
                    existingRecord.ValueOut = item.ValueOut;
                    existingRecord.OutsideTraffic = item.OutsideTraffic;

                    fF.Add(existingRecord);
                }

            });
            // All collected records go in a single upsert call, each matched on CameraId and Date,
            // which are the same keys getDailyFFValue looks up.
            crudService.upsert<FFCameraDayValue>("FFCameraDayValue", fF.Select(a =>
            {
                FilterDefinition<FFCameraDayValue> filter = crudService.filterBuilder<FFCameraDayValue>().And(
                    crudService.filterBuilder<FFCameraDayValue>().Eq(x => x.CameraId, a.CameraId),
                    crudService.filterBuilder<FFCameraDayValue>().Eq(x => x.Date, a.Date)
                );
                return new UpsertOneModel<FFCameraDayValue>(filter, a);
            }).ToList());

        }

        /// <summary>
        /// Looks up the stored daily value for one camera and day key. saveAllDailyCountValues
        /// treats a null result as meaning that no record exists yet.
        /// </summary>
        public FFCameraDayValue getDailyFFValue(long date, long cameraId)
        {
            CrudService crudService = new CrudService();
            FilterDefinition<FFCameraDayValue> filter = crudService.filterBuilder<FFCameraDayValue>().And(
                crudService.filterBuilder<FFCameraDayValue>().Eq(x => x.CameraId, cameraId),
                crudService.filterBuilder<FFCameraDayValue>().Eq(x => x.Date, date)
            );
            return crudService.getFirstOrDefault<FFCameraDayValue>("FFCameraDayValue", filter);
        }

        /// <summary>
        /// Turns each week of the report into a row with a label running from that week's Monday to
        /// the Sunday six days later. Both dates use ToShortDateString, so the format follows the
        /// current culture. OT comes from RealCalculatedOT.
        /// </summary>
        public List<WeeklyReportValue> GetSummaryReport(WeeklyCustomReportResult weeklyReport)
        {
            List<WeeklyReportValue> weeklyReportValues = new List<WeeklyReportValue>();

            foreach (ViewModel.FFCameraCountingValueWeekViewModel weekValue in weeklyReport.FFCameraCountingValueWeek)
            {
                weeklyReportValues.Add(new WeeklyReportValue
                {
                    DateTime = $"{Global.GetMondayDateByWeekNumber(weekValue.Year, weekValue.Week).ToShortDateString()}-{Global.GetMondayDateByWeekNumber(weekValue.Year, weekValue.Week).AddDays(6).ToShortDateString()}",
                    ValueIn = weekValue.ValueIn,
                    ValueOut = weekValue.ValueOut,
                    OT = weekValue.RealCalculatedOT,
                    WeekNumber = weekValue.Week
                });

            }
            return weeklyReportValues;
        }

        /// <summary>
        /// Fills only the property that matches range: hourly rows, minute rows, or per-day sums
        /// built from hourly rows. Any other range leaves all three properties at their defaults.
        /// </summary>
        public BranchGroupedReports getReportsGroupedBy(DateTime dateStart, DateTime dateEnd, int range, List<ulong> cameraIds)
        {
            var result = new BranchGroupedReports();

            switch (range)
            {
                case (int)ReportConstants.GroupBy.Hourly:
                    result.Hourly = (IEnumerable<FFCameraHourlyValue>)getHourlyValuesIn(dateStart, dateEnd, cameraIds);
                    break;
                case (int)ReportConstants.GroupBy.Minutes:
                    result.Minute = (IEnumerable<FFCameraMinuteValue>)getMinuteValuesIn(dateStart, dateEnd, cameraIds);
                    break;
                case (int)ReportConstants.GroupBy.Daily:
                    result.Daily = (IEnumerable<FFCameraDayValue>)getHourlyValuesInDaily(dateStart, dateEnd, cameraIds);
                    break;
            }

            return result;
        }
    }
}
