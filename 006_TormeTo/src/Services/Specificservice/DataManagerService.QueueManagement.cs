/*
 * Turns a queue-management metric code into a ReturnDataVM for the data retriever. A single switch
 * on dataToObtain.MetricCodeEnum picks the case. Threshold codes return a constant. Live codes
 * first overwrite the request's start and end times with a window ending now or spanning today in
 * the caller's time zone. The rest draw on occupancy rows, raw camera events or raw and processed
 * queue counts fetched through helpers of the partial DataManagerService class. Two local
 * functions read the shared request object, so they see whatever window the case set before
 * calling them, and any exception ends up in the result's Message instead of propagating.
 */
using TormeTo.Services.MongoService;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.ViewModel.DataManagerVM;
using TormeTo.Services.SingularService;
using TormeTo.Services.Specificservice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data.Entity;
using System.Data.SqlClient;
using AutoMapper;

namespace TormeTo.Services.SpecificService
{
    public partial class DataManagerService : IDataManagerService
    {
        //NOTE
        //QM01 -> Number of people at the door -> Aggregate
        //QM01L -> Number of people at the door Live -> For Live
        //QM02T -> Number of people who will be servedduring the day
        //QM02AVGT -> Number of people actually served
        //QM02A -> Number of people actually served
        //QM02L -> Number of people served live
        //QM03AVGT -> Waiting time (averaged)
        //QM03AVGA -> Waiting time per person
        //QM03AVGL -> Waiting time (averaged per person) live
        //QM03AVGHL -> People waiting time in 1 hour (averaged per person) live
        //QM03DIS -> Distribution of Waiting time
        //QM04AVGT -> Average Time for customer serving
        //QM04AVGA -> Average Time for customer serving per person
        //QM04AVGL -> Average Time for customer serving per person live
        //QM04AVGHL -> Average Time for customer serving per person in 1 hour live
        //QM04DIS -> Distribution of customer serving Time
        //QM05AVGT -> Average Time for customer pickup
        //QM05AVGA -> Average Time for customer pickup per person
        //QM05AVGL -> Average Time for customer pickup per person live
        //QM05AVGHL -> Average Time for customer pickup per person in 1 hour live
        //QM05DIS -> Distribution of customer pickup Time
        //QM06AVGT -> Average Total Queue Time
        //QM06AVGA -> Average Total Queue Time per person
        //QM06AVGL -> Average Total Queue Time per person live
        //QM06AVGHL -> Average Total Queue Time per person in 1 hour live
        //QM06DIS -> Distribution of Average Total Queue Time
        //QM07AVGT -> Average Total Queue Time + Pickup
        //QM07AVGA -> Average Total Queue Time + Pickup Time per person
        //QM07AVGL -> Average Total Queue Time + Pickup Time per person live
        //QM07AVGHL -> Average Total Queue Time + Pickup Time per person in 1 hour live
        //QM07DIS -> Distribution of Average Total Queue Time + Pickup Time per person
        private ReturnDataVM QueueManagement(DataRetrieverTypeVM dataToObtain)
        {
            // Each metric family has a first and second threshold, returned alone by its _T1/_T2
            // codes and attached as Threshold1/Threshold2 to that family's data; QM01_T2 is also
            // the cut-off in the occupancy counts below, so changing it changes both what is shown
            // and what is counted.
            const int QM01_T1 = 3;
            const int QM01_T2 = 5;
            // Daily target for the served-people metrics, placed in DailyTarget rather than in the
            // threshold fields.
            const int QM02_DT = 10;
            const int QM03_T1 = 60;
            const int QM03_T2 = 120;
            const int QM04_T1 = 60;
            const int QM04_T2 = 120;
            const int QM05_T1 = 60;
            const int QM05_T2 = 120;
            const int QM06_T1 = 150;
            const int QM06_T2 = 180;
            const int QM07_T1 = 150;
            const int QM07_T2 = 180;
            // These two are used only by the QM08 cases at the end of the switch.
            const int QM08T1 = 120;
            const int QM08T2 = 180;

            // Created before the try so the catch can still return it; fields set before a failure
            // stay on it, e.g. a case that has set Threshold1 and Threshold2 and then throws while
            // fetching Data returns both thresholds plus a Message.
            var returnData = new ReturnDataVM();
            try
            {
                // There is no default branch: a code not listed here gets back the fresh
                // ReturnDataVM with nothing set.
                switch (dataToObtain.MetricCodeEnum)
                {
                    //QM01
                    case MetricCode.QM01:
                        returnData.Threshold1 = QM01_T1;
                        returnData.Threshold2 = QM01_T2;
                        // QM01 keeps the window the caller sent; only QM01L below replaces it.
                        returnData.Data = CountPeopleInQueue();
                        break;

                    //QM01_T1
                    case MetricCode.QM01_T1:
                        // Threshold codes return the bare constant as Data and query no data
                        // store.
                        returnData.Data = QM01_T1;
                        break;

                    //QM01_T2
                    case MetricCode.QM01_T2:
                        returnData.Data = QM01_T2;
                        break;

                    //QM01L
                    case MetricCode.QM01L:
                        // The window has to be written into dataToObtain before the count, because
                        // CountPeopleInQueue reads it from there; a day starting at 00:00 local
                        // gives an EndDateTime of 23:59 that day, one day less one minute later.
                        dataToObtain.StartDateTime = GetStartOfCurrentTimeZoneDate(dataToObtain.TimeZoneInfo);
                        dataToObtain.EndDateTime = dataToObtain.StartDateTime.AddDays(1).AddMinutes(-1);
                        returnData.Threshold1 = QM01_T1;
                        returnData.Threshold2 = QM01_T2;
                        returnData.Data = CountPeopleInQueue();
                        break;

                    //QM01DIS
                    case MetricCode.QM01DIS:
                        // DefaultVal becomes a distribution built from both thresholds only when
                        // GetIDAndDate is set; otherwise it keeps the value the new ReturnDataVM
                        // already had.
                        returnData.DefaultVal = dataToObtain.GetIDAndDate ? new DataRetrievalDistributionVM(QM01_T1, QM01_T2) : returnData.DefaultVal;
                        returnData.Threshold1 = QM01_T1;
                        returnData.Threshold2 = QM01_T2;
                        // Each group is one LocalDateTime, TypeID and TypeName combination, and
                        // its Value counts the rows at or below QM01_T2; rows with
                        // TotalObjectCount 2, 4 and 7 in one group give 2. The key already fixes
                        // LocalDateTime, so the inner GroupBy yields that same date, and groups
                        // for one time but different types become separate points with no type
                        // name kept.
                        returnData.Data = GetQueueOccupancyVMs(
                            dataToObtain, false)
                            .GroupBy(x => new { x.LocalDateTime, x.TypeID, x.TypeName })
                            .Select(x => new DataRetrieverDataObject
                            {
                                Value = x.Count(y => y.TotalObjectCount <= QM01_T2),
                                InvLocalDateTime = x.GroupBy(y => y.LocalDateTime).Select(y => y.Key).FirstOrDefault()
                            })
                            .ToList();
                        break;

                    //QM02_DT
                    case MetricCode.QM02_DT:
                        returnData.Data = QM02_DT;
                        break;

                    //QM02L
                    case MetricCode.QM02L:
                        // Same current-day window as QM01L, set before the raw event query that
                        // reads it.
                        dataToObtain.StartDateTime = GetStartOfCurrentTimeZoneDate(dataToObtain.TimeZoneInfo);
                        dataToObtain.EndDateTime = dataToObtain.StartDateTime.AddDays(1).AddMinutes(-1);
                        returnData.DailyTarget = QM02_DT;
                        // Counts every QueueServe camera event in today's window, one per event
                        // rather than one per person.
                        returnData.Data = GetCameraEventRawLog(
                            dataToObtain, 
                            metricTypeNeeded:  CameraRawMetricType.QueueServe
                            ).Count();
                        break;

                    //QM02T
                    case MetricCode.QM02T:
                        returnData.DailyTarget = QM02_DT;
                        // Counts raw queue records with a positive serveTime; the result is taken
                        // from the collection's Count without any projection.
                        returnData.Data = GetRawQueueCounting(
                            dataToObtain, 
                            queueChecker: x => x.serveTime > 0
                            ).Count;
                        break;

                    //QM02A
                    case MetricCode.QM02A:
                        returnData.DailyTarget = QM02_DT;
                        // One point per processed row, carrying its TotalObjectCount with its
                        // local date and the camera serial as series name.
                        returnData.Data = GetProcessedQueueCounting(
                            dataToObtain, 
                            queueChecker: x => x.serveTime > 0
                            )
                            .Select(x => new DataRetrieverDataObject
                            {
                                Value = x.TotalObjectCount,
                                InvLocalDateTime = x.InvLocalDateTime,
                                SeriesName = x.CameraSerial
                            })
                            .ToList();
                        break;

                    //QM02AVGT
                    case MetricCode.QM02AVGT:
                        returnData.DailyTarget = QM02_DT;
                        // Averages TotalObjectCount over the processed rows and passes 0 to
                        // ToDecimalPlace, where the other cases call it without an argument.
                        returnData.Data = GetProcessedQueueCounting(
                            dataToObtain, 
                            queueChecker: x => x.serveTime > 0
                            )
                            .AverageZeroIfEmpty(x => x.TotalObjectCount)
                            .ToDecimalPlace(0);
                        break;

                    //QM03_T1
                    case MetricCode.QM03_T1:
                        returnData.Data = QM03_T1;
                        break;

                    //QM03_T2
                    case MetricCode.QM03_T2:
                        returnData.Data = QM03_T2;
                        break;

                    //QM03AVGL
                    case MetricCode.QM03AVGL:
                        // Live window from 15 minutes before the current UTC time up to now, both
                        // converted into the request's time zone; at 10:00 UTC in a UTC+2 zone
                        // this gives 11:45 to 12:00.
                        dataToObtain.StartDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow.AddMinutes(-15),
                            dataToObtain.TimeZoneInfo);
                        dataToObtain.EndDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow, dataToObtain.TimeZoneInfo);
                        returnData.Threshold1 = QM03_T1;
                        returnData.Threshold2 = QM03_T2;
                        // AverageQueueWaitTime averages QueueWait durations, so it depends on the
                        // window set just above.
                        returnData.Data = AverageQueueWaitTime();
                        break;

                    //QM03AVGHL
                    case MetricCode.QM03AVGHL:
                        // Hour-long form of QM03AVGL: the same QueueWait average written inline,
                        // with the window starting 60 minutes back, e.g. 11:00 to 12:00 local when
                        // it is 12:00 local.
                        dataToObtain.StartDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow.AddMinutes(-60),
                            dataToObtain.TimeZoneInfo);
                        dataToObtain.EndDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow, dataToObtain.TimeZoneInfo);
                        returnData.Threshold1 = QM03_T1;
                        returnData.Threshold2 = QM03_T2;
                        returnData.Data = GetCameraEventRawLog(
                            dataToObtain,
                            metricTypeNeeded: CameraRawMetricType.QueueWait
                            )
                            .AverageZeroIfEmpty(x => x.Duration)
                            .ToDecimalPlace();
                        break;

                    //QM03AVGT
                    case MetricCode.QM03AVGT:
                        returnData.Threshold1 = QM03_T1;
                        returnData.Threshold2 = QM03_T2;
                        // Sums each processed row's queueTime divided by its TotalObjectCount over
                        // rows with a positive queueTime, the double cast keeping the fraction;
                        // rows (queueTime 300, count 5) and (120, 4) give 60 + 30 = 90.
                        returnData.Data = GetProcessedQueueCounting(
                            dataToObtain,
                            queueChecker: x => x.queueTime > 0
                            )
                            .Sum(x => (double)x.queueTime / x.TotalObjectCount).ToDecimalPlace();
                        break;

                    //QM03AVGA
                    case MetricCode.QM03AVGA:
                        returnData.Threshold1 = QM03_T1;
                        returnData.Threshold2 = QM03_T2;
                        // Per-row values come from ValueDecimalAverage as worked out by the
                        // processed-counting helper; unlike QM01DIS and QM02A the Select has no
                        // ToList, so Data holds a projection that runs when it is enumerated.
                        returnData.Data = GetProcessedQueueCounting(
                            dataToObtain, 
                            queueChecker: x => x.queueTime > 0
                            )
                            .Select(x => new DataRetrieverDataObject
                            {
                                Value = x.ValueDecimalAverage,
                                InvLocalDateTime = x.InvLocalDateTime,
                                SeriesName = x.CameraSerial
                            });
                        break;

                    //QM03DIS
                    case MetricCode.QM03DIS:
                        returnData.DefaultVal = dataToObtain.GetIDAndDate ? new DataRetrievalDistributionVM(QM03_T1, QM03_T2) : returnData.DefaultVal;
                        returnData.Threshold1 = QM03_T1;
                        returnData.Threshold2 = QM03_T2;
                        // Raw records with a positive queueTime go through
                        // ProcessQueueCountingDateTimeID, whose result replaces the list, so the
                        // DateTime and CameraId used as grouping keys are the ones that step
                        // returns.
                        var qm03DIS = GetRawQueueCounting(
                            dataToObtain, 
                            queueChecker: x => x.queueTime > 0
                            );
                        qm03DIS = ProcessQueueCountingDateTimeID(
                            dataToObtain, 
                            qm03DIS);
                        // Value is the number of records sharing one DateTime and CameraId; four
                        // records for one camera at one DateTime give a single point with Value 4,
                        // named after the first record's CameraSerial in the group.
                        returnData.Data = qm03DIS
                            .GroupBy(x => new { x.DateTime, x.CameraId })
                            .Select(x => new DataRetrieverDataObject
                            {
                                Value = x.Count(),
                                InvLocalDateTime = x.Key.DateTime,
                                SeriesName = x.Select(y => y.CameraSerial).FirstOrDefault()
                            });
                        break;

                    //QM04_T1
                    case MetricCode.QM04_T1:
                        returnData.Data = QM04_T1;
                        break;

                    //QM04_T2
                    case MetricCode.QM04_T2:
                        returnData.Data = QM04_T2;
                        break;

                    //QM04AVGL
                    case MetricCode.QM04AVGL:
                        // Averages the Duration of QueueServe events over the last 15 minutes.
                        dataToObtain.StartDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow.AddMinutes(-15),
                            dataToObtain.TimeZoneInfo);
                        dataToObtain.EndDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow, dataToObtain.TimeZoneInfo);
                        returnData.Threshold1 = QM04_T1;
                        returnData.Threshold2 = QM04_T2;
                        returnData.Data = GetCameraEventRawLog(
                            dataToObtain, 
                            metricTypeNeeded: CameraRawMetricType.QueueServe)
                            .AverageZeroIfEmpty(x => x.Duration)
                            .ToDecimalPlace();
                        break;

                    //QM04AVGHL
                    case MetricCode.QM04AVGHL:
                        // Same as QM04AVGL except that the window starts 60 minutes back.
                        dataToObtain.StartDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow.AddMinutes(-60),
                            dataToObtain.TimeZoneInfo);
                        dataToObtain.EndDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow, dataToObtain.TimeZoneInfo);
                        returnData.Threshold1 = QM04_T1;
                        returnData.Threshold2 = QM04_T2;
                        returnData.Data = GetCameraEventRawLog(
                            dataToObtain,
                            metricTypeNeeded: CameraRawMetricType.QueueServe)
                            .AverageZeroIfEmpty(x => x.Duration)
                            .ToDecimalPlace();
                        break;

                    //QM04AVGT
                    case MetricCode.QM04AVGT:
                        returnData.Threshold1 = QM04_T1;
                        returnData.Threshold2 = QM04_T2;
                        // Like QM03AVGT but over rows with a positive serveTime, dividing
                        // serveTime by the row's count; rows (serveTime 200, count 4) and (90, 3)
                        // give 50 + 30 = 80.
                        returnData.Data = GetProcessedQueueCounting(
                            dataToObtain, 
                            queueChecker: x => x.serveTime > 0
                            )
                            .Sum(x => (double)x.serveTime / x.TotalObjectCount).ToDecimalPlace();
                        break;

                    //QM04AVGA
                    case MetricCode.QM04AVGA:
                        returnData.Threshold1 = QM04_T1;
                        returnData.Threshold2 = QM04_T2;
                        // Same per-row shape as QM03AVGA, over rows with a positive serveTime.
                        returnData.Data = GetProcessedQueueCounting(
                            dataToObtain, 
                            queueChecker: x => x.serveTime > 0
                            )
                            .Select(x => new DataRetrieverDataObject
                            {
                                Value = x.ValueDecimalAverage,
                                InvLocalDateTime = x.InvLocalDateTime,
                                SeriesName = x.CameraSerial
                            });
                        break;

                    //QM04DIS
                    case MetricCode.QM04DIS:
                        returnData.DefaultVal = dataToObtain.GetIDAndDate ? new DataRetrievalDistributionVM(QM04_T1, QM04_T2) : returnData.DefaultVal;
                        returnData.Threshold1 = QM04_T1;
                        returnData.Threshold2 = QM04_T2;
                        // Same distribution pipeline as QM03DIS, choosing raw records by serveTime
                        // instead of queueTime.
                        var qm04DISQueue = GetRawQueueCounting(
                            dataToObtain, 
                            queueChecker: x => x.serveTime > 0
                            );
                        qm04DISQueue = ProcessQueueCountingDateTimeID(
                            dataToObtain, 
                            qm04DISQueue);
                        returnData.Data = qm04DISQueue.GroupBy(x => new { x.DateTime, x.CameraId })
                            .Select(x => new DataRetrieverDataObject
                            {
                                Value = x.Count(),
                                InvLocalDateTime = x.Key.DateTime,
                                SeriesName = x.Select(y => y.CameraSerial).FirstOrDefault()
                            });
                        break;

                    //QM05_T1
                    case MetricCode.QM05_T1:
                        returnData.Data = QM05_T1;
                        break;

                    //QM05_T2
                    case MetricCode.QM05_T2:
                        returnData.Data = QM05_T2;
                        break;

                    //QM05AVGL
                    case MetricCode.QM05AVGL:
                        dataToObtain.StartDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow.AddMinutes(-15),
                            dataToObtain.TimeZoneInfo);
                        dataToObtain.EndDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow, dataToObtain.TimeZoneInfo);
                        returnData.Threshold1 = QM05_T1;
                        returnData.Threshold2 = QM05_T2;
                        // Averages Pickup event durations over the last 15 minutes; QM05AVGHL
                        // repeats this over 60 minutes.
                        returnData.Data = GetCameraEventRawLog(
                            dataToObtain, 
                            metricTypeNeeded: CameraRawMetricType.Pickup)
                            .AverageZeroIfEmpty(x => x.Duration).ToDecimalPlace();
                        break;

                    //QM05AVGHL
                    case MetricCode.QM05AVGHL:
                        dataToObtain.StartDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow.AddMinutes(-60),
                            dataToObtain.TimeZoneInfo);
                        dataToObtain.EndDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow, dataToObtain.TimeZoneInfo);
                        returnData.Threshold1 = QM05_T1;
                        returnData.Threshold2 = QM05_T2;
                        returnData.Data = GetCameraEventRawLog(
                            dataToObtain,
                            metricTypeNeeded: CameraRawMetricType.Pickup)
                            .AverageZeroIfEmpty(x => x.Duration).ToDecimalPlace();
                        break;

                    //QM05AVGT
                    case MetricCode.QM05AVGT:
                        returnData.Threshold1 = QM05_T1;
                        returnData.Threshold2 = QM05_T2;
                        // Chooses rows by queueTime and sums queueTime over TotalObjectCount, the
                        // inputs QM03AVGT also uses, with QM05's thresholds attached.
                        returnData.Data = GetProcessedQueueCounting(
                            dataToObtain, 
                            queueChecker: x => x.queueTime > 0
                            )
                            .Sum(x => x.queueTime / x.TotalObjectCount).ToDecimalPlace();
                        break;

                    //QM05AVGA
                    case MetricCode.QM05AVGA:
                        returnData.Threshold1 = QM05_T1;
                        returnData.Threshold2 = QM05_T2;
                        returnData.Data = GetProcessedQueueCounting(
                            dataToObtain, 
                            queueChecker: x => x.queueTime > 0
                            )
                            .Select(x => new DataRetrieverDataObject
                            {
                                Value = x.ValueDecimalAverage,
                                InvLocalDateTime = x.InvLocalDateTime,
                                SeriesName = x.CameraSerial
                            });
                        break;

                    //QM05DIS
                    case MetricCode.QM05DIS:
                        returnData.DefaultVal = dataToObtain.GetIDAndDate ? new DataRetrievalDistributionVM(QM05_T1, QM05_T2) : returnData.DefaultVal;
                        returnData.Threshold1 = QM05_T1;
                        returnData.Threshold2 = QM05_T2;
                        // Same distribution pipeline as QM03DIS, including the queueTime filter;
                        // only the thresholds and DefaultVal differ.
                        var qm05DISQueue = GetRawQueueCounting(
                            dataToObtain, 
                            queueChecker: x => x.queueTime > 0
                            );
                        qm05DISQueue = ProcessQueueCountingDateTimeID(
                            dataToObtain,
                            qm05DISQueue);
                        returnData.Data = qm05DISQueue.GroupBy(x => new { x.DateTime, x.CameraId })
                            .Select(x => new DataRetrieverDataObject
                            {
                                Value = x.Count(),
                                InvLocalDateTime = x.Key.DateTime,
                                SeriesName = x.Select(y => y.CameraSerial).FirstOrDefault()
                            });
                        break;

                    //QM06_T1
                    case MetricCode.QM06_T1:
                        returnData.Data = QM06_T1;
                        break;

                    //QM06_T2
                    case MetricCode.QM06_T2:
                        returnData.Data = QM06_T2;
                        break;

                    //QM06AVGL
                    case MetricCode.QM06AVGL:
                        dataToObtain.StartDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow.AddMinutes(-15),
                            dataToObtain.TimeZoneInfo);
                        dataToObtain.EndDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow, dataToObtain.TimeZoneInfo);
                        returnData.Threshold1 = QM06_T1;
                        returnData.Threshold2 = QM06_T2;
                        // Fetches QueueWait and QueueServe events together, groups them per person
                        // and camera, sums each group's durations and averages those totals: wait
                        // 40 plus serve 50 gives 90, 20 plus 30 gives 50, so the result is 70.
                        // Keying on CameraSerial as well means one person seen by two cameras
                        // gives two totals.
                        returnData.Data = GetCameraEventRawLog(
                                dataToObtain,
                                metricTypeNeeded: new[]
                                {
                                    CameraRawMetricType.QueueWait,
                                    CameraRawMetricType.QueueServe
                                })
                            .GroupBy(x => new { x.PeopleId, x.CameraSerial })
                            .AverageZeroIfEmpty(x => x.Sum(y => y.Duration))
                            .ToDecimalPlace();
                        break;

                    //QM06AVGHL
                    case MetricCode.QM06AVGHL:
                        dataToObtain.StartDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow.AddMinutes(-60),
                            dataToObtain.TimeZoneInfo);
                        dataToObtain.EndDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow, dataToObtain.TimeZoneInfo);
                        returnData.Threshold1 = QM06_T1;
                        returnData.Threshold2 = QM06_T2;
                        // 60-minute form of QM06AVGL with the same grouping.
                        returnData.Data = GetCameraEventRawLog(
                                dataToObtain, 
                                metricTypeNeeded: new[]
                                {
                                    CameraRawMetricType.QueueWait,
                                    CameraRawMetricType.QueueServe
                                })
                            .GroupBy(x => new { x.PeopleId, x.CameraSerial })
                            .AverageZeroIfEmpty(x => x.Sum(y => y.Duration))
                            .ToDecimalPlace();
                        break;

                    //QM06AVGT
                    case MetricCode.QM06AVGT:
                        returnData.Threshold1 = QM06_T1;
                        returnData.Threshold2 = QM06_T2;
                        // No queueChecker is passed, so the helper's own default selection
                        // applies; each row adds (queueTime + serveTime) / TotalObjectCount to the
                        // sum, e.g. (100 + 80) / 3 = 60.
                        returnData.Data = GetProcessedQueueCounting(dataToObtain)
                            .Sum(x => (x.queueTime + x.serveTime) / x.TotalObjectCount).ToDecimalPlace();
                        break;

                    //QM06AVGA
                    case MetricCode.QM06AVGA:
                        returnData.Threshold1 = QM06_T1;
                        returnData.Threshold2 = QM06_T2;
                        // Same per-row projection as QM03AVGA, over rows chosen without a
                        // queueChecker.
                        returnData.Data = GetProcessedQueueCounting(dataToObtain)
                            .Select(x => new DataRetrieverDataObject
                            {
                                Value = x.ValueDecimalAverage,
                                InvLocalDateTime = x.InvLocalDateTime,
                                SeriesName = x.CameraSerial
                            });
                        break;

                    //QM06DIS
                    case MetricCode.QM06DIS:
                        returnData.DefaultVal = dataToObtain.GetIDAndDate ? new DataRetrievalDistributionVM(QM06_T1, QM06_T2) : returnData.DefaultVal;
                        returnData.Threshold1 = QM06_T1;
                        returnData.Threshold2 = QM06_T2;
                        // Raw records are taken without a queueChecker, then processed and grouped
                        // as in QM03DIS.
                        var qm06DISQueue = GetRawQueueCounting(dataToObtain);
                        qm06DISQueue = ProcessQueueCountingDateTimeID(
                            dataToObtain,
                            qm06DISQueue);
                        returnData.Data = qm06DISQueue.GroupBy(x => new { x.DateTime, x.CameraId })
                            .Select(x => new DataRetrieverDataObject
                            {
                                Value = x.Count(),
                                InvLocalDateTime = x.Key.DateTime,
                                SeriesName = x.Select(y => y.CameraSerial).FirstOrDefault()
                            });
                        break;

                    //QM07_T1
                    case MetricCode.QM07_T1:
                        returnData.Data = QM07_T1;
                        break;

                    //QM07_T2
                    case MetricCode.QM07_T2:
                        returnData.Data = QM07_T2;
                        break;

                    //QM07AVGL
                    case MetricCode.QM07AVGL:
                        dataToObtain.StartDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow.AddMinutes(-15),
                            dataToObtain.TimeZoneInfo);
                        dataToObtain.EndDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow, dataToObtain.TimeZoneInfo);
                        returnData.Threshold1 = QM07_T1;
                        returnData.Threshold2 = QM07_T2;
                        // Adds Pickup to the event types of QM06AVGL, so each person's total is
                        // wait + serve + pickup before averaging; totals 40 + 50 + 30 = 120 and 20
                        // + 30 + 10 = 60 average to 90.
                        returnData.Data = GetCameraEventRawLog(
                                dataToObtain,
                                metricTypeNeeded: new[]
                                {
                                    CameraRawMetricType.QueueWait,
                                    CameraRawMetricType.QueueServe,
                                    CameraRawMetricType.Pickup
                                })
                            .GroupBy(x => new { x.PeopleId, x.CameraSerial })
                            .AverageZeroIfEmpty(x => x.Sum(y => y.Duration))
                            .ToDecimalPlace();
                        break;

                    //QM07AVGHL
                    case MetricCode.QM07AVGHL:
                        dataToObtain.StartDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow.AddMinutes(-60),
                            dataToObtain.TimeZoneInfo);
                        dataToObtain.EndDateTime = Utility.ConvertUtcToTimeZone(DateTime.UtcNow, dataToObtain.TimeZoneInfo);
                        returnData.Threshold1 = QM07_T1;
                        returnData.Threshold2 = QM07_T2;
                        // 60-minute form of QM07AVGL.
                        returnData.Data = GetCameraEventRawLog(
                                dataToObtain, 
                                metricTypeNeeded: new[]
                                {
                                    CameraRawMetricType.QueueWait,
                                    CameraRawMetricType.QueueServe,
                                    CameraRawMetricType.Pickup
                                })
                            .GroupBy(x => new { x.PeopleId, x.CameraSerial })
                            .AverageZeroIfEmpty(x => x.Sum(y => y.Duration))
                            .ToDecimalPlace();
                        break;

                    //QM07AVGT
                    case MetricCode.QM07AVGT:
                        returnData.Threshold1 = QM07_T1;
                        returnData.Threshold2 = QM07_T2;
                        // Same expression as QM06AVGT, queueTime + serveTime per row over its
                        // count with no pickup term; only the thresholds differ.
                        returnData.Data = GetProcessedQueueCounting(dataToObtain)
                            .Sum(x => (x.queueTime + x.serveTime) / x.TotalObjectCount).ToDecimalPlace();
                        break;

                    //QM07AVGA
                    case MetricCode.QM07AVGA:
                        returnData.Threshold1 = QM07_T1;
                        returnData.Threshold2 = QM07_T2;
                        // Per-row projection identical to QM06AVGA.
                        returnData.Data = GetProcessedQueueCounting(dataToObtain)
                            .Select(x => new DataRetrieverDataObject
                            {
                                Value = x.ValueDecimalAverage,
                                InvLocalDateTime = x.InvLocalDateTime,
                                SeriesName = x.CameraSerial
                            });
                        break;

                    //QM07DIS
                    case MetricCode.QM07DIS:
                        returnData.DefaultVal = dataToObtain.GetIDAndDate ? new DataRetrievalDistributionVM(QM07_T1, QM07_T2) : returnData.DefaultVal;
                        returnData.Threshold1 = QM07_T1;
                        returnData.Threshold2 = QM07_T2;
                        // Same pipeline as QM06DIS, with QM07 thresholds and DefaultVal.
                        var qm07DISQueue = GetRawQueueCounting(dataToObtain);
                        qm07DISQueue = ProcessQueueCountingDateTimeID(
                            dataToObtain,
                            qm07DISQueue);
                        returnData.Data = qm07DISQueue.GroupBy(x => new { x.DateTime, x.CameraId })
                            .Select(x => new DataRetrieverDataObject
                            {
                                Value = x.Count(),
                                InvLocalDateTime = x.Key.DateTime,
                                SeriesName = x.Select(y => y.CameraSerial).FirstOrDefault()
                            });
                        break;

                    //QM08_T1
                    case MetricCode.QM08_T1:
                        returnData.Data = QM08T1;
                        break;

                    //QM08_T2
                    case MetricCode.QM08_T2:
                        returnData.Data = QM08T2;
                        break;

                    //QM08L
                    case MetricCode.QM08L:
                        returnData.Threshold1 = QM08T1;
                        returnData.Threshold2 = QM08T2;
                        // Multiplies the occupancy count by the average QueueWait duration, both
                        // run against the same request and so the same window; 4 people at an
                        // average of 45 gives 180, equal to QM08T2.
                        returnData.Data = CountPeopleInQueue() * AverageQueueWaitTime();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Utility.ProcessExceptionDetails turns the exception into the message text;
                // execution then reaches the return with the partly filled result instead of
                // rethrowing.
                returnData.Message = Utility.ProcessExceptionDetails(ex);
            }

            return returnData;

            // Counts the occupancy rows whose TotalObjectCount is at or below QM01_T2, using the
            // latest occupancy figures. It reads dataToObtain as it stands when called. QM01L and
            // QM08L rely on this: QM01L sets its window first, and QM08L uses whatever window the
            // caller sent.
            int CountPeopleInQueue()
            {
                // Passes latest: true, whereas QM01DIS passes false and groups the whole set, so
                // this count covers only the rows the helper returns as latest.
                return GetQueueOccupancyVMs(
                    dataToObtain,
                    latest: true
                ).Count(x => x.TotalObjectCount <= QM01_T2);
            }

            // Averages the Duration of the QueueWait events in the current window. QM03AVGL sets
            // its 15-minute window first; QM08L calls this with dataToObtain left as the caller sent it.
            double AverageQueueWaitTime()
            {
                // QM03AVGHL runs this same query inline rather than calling this function.
                return GetCameraEventRawLog(
                    dataToObtain,
                    metricTypeNeeded: CameraRawMetricType.QueueWait
                    )
                    .AverageZeroIfEmpty(x => x.Duration)
                    .ToDecimalPlace();
            }
        }
    }
}
