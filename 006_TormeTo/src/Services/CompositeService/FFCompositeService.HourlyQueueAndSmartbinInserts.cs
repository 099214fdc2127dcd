/*
 * Takes three kinds of device upload for a camera (hourly counts, queue timings and smartbin tag
 * readings) and reconciles each against stored rows. Each method derives a time or timestamp
 * window from the upload, reads the stored rows in that window inside a ReadCommitted
 * TransactionScope, updates matches or leaves them, and bulk-inserts the rest. The hourly and
 * smartbin methods then set status to 0 on the raw upload items that were written, in place on the
 * passed view model. Each returns 0, or -1 when an outer step throws; the hourly method also
 * returns -1 when its update or insert step fails.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        public int InsertCountingHourlyPi(FFCamera ffCamera, FFCountingHourlyValueViewModel counting)
        {
            int result = 0;

            try
            {
                List<CountingHourlyValue> countingTmp = new List<CountingHourlyValue>();

                //find the latest 100 data for every device to update (the count info maybe not updated after device restart)
                //do not find all data when pi reboot
                countingTmp = counting.data.OrderByDescending(o => o.timestamp).Take(100).OrderBy(o => o.timestamp).ToList();


                // Maps each kept upload item to an hourly row with the camera info and counts
                // bound, then drops rows whose ValueDateTime year is 1970 or earlier.
                List<FFCameraHourlyValue> countingHourlyValues = countingTmp.Select(s => s.ToMappedObj<CountingHourlyValue, FFCameraHourlyValue>()
                    .BindCameraInfo(counting.cameraData)
                    .BindHourlyCount(s)).Where(x => x.ValueDateTime.Year > 1970).ToList();

                // The offset is rounded to one decimal before the fraction test, so 5.46 becomes
                // 5.5 and takes the grouping branch, while 8.0 skips it.
                var offset = Math.Round(counting.cameraData.Offset, 1);

                // A fractional offset (for example 5.5 after rounding to one decimal) can put two
                // uploaded hours on the same ValueDateTime, so rows sharing a time are summed into
                // one before matching, keeping Counter, ValueIn and ValueOut as totals.
                if ((offset % 1) != 0)
                {
                    // The grouping key is the shared DateTime, and each group becomes one row
                    // built from that key with the summed Counter, ValueIn and ValueOut.
                    var gruopByValueDateTimeData = from countingHourlyValue in countingHourlyValues
                                                   group countingHourlyValue by countingHourlyValue.ValueDateTime into groupResults
                                                   select groupResults.Key.BindHourlyCount(groupResults.Sum(x => x.Counter), groupResults.Sum(x => x.ValueIn), groupResults.Sum(x => x.ValueOut));

                    countingHourlyValues = gruopByValueDateTimeData.ToList();


                }

                DateTime first, last, lastToPullCameraMinute;

                var operatingHour = CompositeOperatingHourService.GetBranchOperatingHour(ffCamera.BranchId);
                var specialHour = CompositeOperatingHourService.GetBranchSpecialOperatingHour(ffCamera.BranchId);

                // Special operating hours are applied to every hourly row before matching and
                // inserting, so later steps see the adjusted rows.
                countingHourlyValues.ForEach(countValue => countValue.UpdateCountingSpecialHour(specialHour));

                

                //buffer for query in DB
                first = countingTmp.FirstOrDefault().timestamp.ConvertToDateTime().AddHours(offset - 1);
                // Both bounds come from the raw timestamps in ascending order, shifted by the
                // offset and widened by one hour on each side. With offset 8, a first item at
                // 09:00 gives 16:00 and a last item at 12:00 gives 21:00.
                last = countingTmp.LastOrDefault().timestamp.ConvertToDateTime().AddHours(offset + 1);

                //buffer for query in CSP_CameraMinuteValue by counterID

                lastToPullCameraMinute = last.AddHours(1);
                // Minute rows are read up to one hour past the widened last bound, with the end
                // excluded.
                var counterMinuteDatas = ffCameraMinuteValueService.GetCameraMinuteValues(x => x.CameraId == ffCamera.ID && x.ValueDateTime >= first && x.ValueDateTime < lastToPullCameraMinute);
                // Each minute row is keyed to its hour by subtracting its minute, so 10:37 falls
                // under 10:00. The dictionary holds how many minute rows each hour has.
                var cameraMinuteGroupByHourly = counterMinuteDatas.GroupBy(x =>
                {
                    var date = x.ValueDateTime;
                    return date.AddMinutes(-x.ValueDateTime.Minute);
                }
                ).ToDictionary(x => x.Key, x => x.Count());
                // Keeps only hours whose uploaded Counter equals the number of stored minute rows
                // for that hour.
                var hourlyData = countingHourlyValues.Where(x => cameraMinuteGroupByHourly.ContainsKey(x.ValueDateTime) && x.Counter == cameraMinuteGroupByHourly[x.ValueDateTime]).ToList();
                var minuteExistedDateTime = hourlyData.Select(x => x.ValueDateTime);
                //with transaction for insert and update
                using (var scope = new TransactionScope(TransactionScopeOption.Required,
                    new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))
                {

                    try
                    {
                        // Stored hourly rows are read for this camera with both window ends
                        // included.
                        var existingValues = ffCameraHourlyValueService.GetCameraHourlyValues(w => w.CameraId == ffCamera.ID && w.ValueDateTime >= first && w.ValueDateTime <= last).ToList();

                        //The date pulled from vista        
                        var queriedData = (from exist in existingValues
                                           join count in countingHourlyValues on new { exist.ValueDateTime, exist.CameraId } equals new { count.ValueDateTime, count.CameraId }
                                           select count).ToList();

                        // The join selects the uploaded rows rather than the stored ones, so an
                        // update writes the new counts. These times decide which rows are updated
                        // and not inserted.
                        var dataUpdateTimeList = queriedData.Select(s => s.ValueDateTime).ToList();

                        //The data not in vista
                        var dataInsert = countingHourlyValues.Where(w => !dataUpdateTimeList.Contains(w.ValueDateTime) && w.Counter != 0).ToList();
                        // The insert list built above leaves out hours that already exist and
                        // hours with a zero Counter. A zero hour can still reach the update step
                        // if a stored row exists.
                        var dataInsertTimeList = dataInsert.Select(s => s.ValueDateTime).ToList();

                        bool isUpdate = false;
                        // A failed update only sets result to -1. The insert step still runs and
                        // the scope can still complete.
                        if (queriedData.Count() != 0)
                        {
                            try
                            {
                                ffCameraHourlyValueService.UpdateCounterHourlyValueList(queriedData);

                                isUpdate = true;
                            }
                            catch (Exception)
                            {
                                result = -1;
                            }
                        }

                        bool isInsert = false;
                        if (dataInsert.Count() != 0)
                        {
                            try
                            {
                                //when generate 超忙時段, no valid counting for empty value, for normal counting only need to filter out null value in pi, if not found the valid record in specialhour, default counting use hourly value
                                var insertRecord = CounterSpecialCondition(dataInsert, ffCamera);
                                // Only the rows returned by CounterSpecialCondition for this
                                // camera are bulk-created, not dataInsert itself.
                                ffCameraHourlyValueService.CreateCameraHourlyValueBulk(insertRecord);

                                isInsert = true;
                            }
                            catch (Exception)
                            {
                                result = -1;
                            }
                        }

                        // Upload items are marked only when at least one write succeeded, so a
                        // batch where every write failed keeps every status.
                        if (isUpdate || isInsert)
                        {
                            //return the insert or update time to device for deleting the queue in device.
                            counting.data.ForEach(x =>
                                {
                                    // The match is on LocalTime of the raw upload item, not on
                                    // the offset-shifted hourly time.
                                    if (isUpdate & (dataUpdateTimeList.Contains(x.LocalTime)))
                                    {
                                        x.status = 0;
                                    }
                                    else if (isInsert && dataInsertTimeList.Contains(x.LocalTime))
                                    {
                                        x.status = 0;
                                    }
                                });
                        }

                        // Reached even after an update or insert failure set result to -1, so any
                        // write that succeeded is committed.
                        scope.Complete();
                    }
                    catch (Exception e)
                    {
                        result = -1;
                        // The log records the first and last raw items to identify the batch
                        // range.
                        TormeTo.Helper.Utility.WriteExceptionLog(e, ffCamera.ID, counting.cameraData.Serial, counting.data.FirstOrDefault(), counting.data.LastOrDefault());
                        scope.Dispose();
                    }
                }
            }
            catch (Exception e)
            {
                result = -1;
                // This outer catch covers failures before the transaction, such as in mapping or
                // in the minute and operating-hour queries.
                TormeTo.Helper.VariableExtension.WriteExceptionLog(e, ffCamera.ID, counting.cameraData.Serial);
            }

            return result;
        }

        public int InsertQueueCounting(FFCamera ffCamera, queueCountingListViewModel counting)
        {


            // The second OrderBy sets the final order, so the list ends up in ascending timestamp
            // order.
            List<queueCountingViewModel> queueCountingTmp = counting.data.OrderByDescending(o => o.timestamp).OrderBy(o => o.timestamp).ToList();
            // Every row is stamped with this camera's ID and the current local time, and keeps the
            // upload's timing fields.
            List<queueCounting> countingList = queueCountingTmp.Select(s => new queueCounting
            {
                cameraID = ffCamera.ID,
                DateTime = DateTime.Now,
                lastServeTime = s.lastServeTime,
                queueTime = s.queueTime,
                serveTime = s.serveTime,
                timestamp = s.timestamp
            }).ToList();

            // Thanks to the ascending order, these are the smallest and largest upload timestamps
            // and bound the stored-row query.
            int first = countingList.FirstOrDefault().timestamp;
            int last = countingList.LastOrDefault().timestamp;





            //with transaction for insert and update
            using (var scope = new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))
            {

                try
                {
                    var existingValues = queueCountingService.GetqueueCountingMany(w => w.cameraID == ffCamera.ID && w.timestamp >= first && w.timestamp <= last).ToList();

                    // Matching is on timestamp and camera. Each matched object copies the stored
                    // timing values, with only DateTime replaced by the current time.
                    var queriedData = (from exist in existingValues
                                       join count in countingList on new { exist.timestamp, exist.cameraID } equals new { count.timestamp, count.cameraID }
                                       select new queueCounting
                                       {
                                           cameraID = exist.cameraID,
                                           timestamp = exist.timestamp,
                                           DateTime = System.DateTime.Now,
                                           lastServeTime = exist.lastServeTime,
                                           queueTime = exist.queueTime,
                                           serveTime = exist.serveTime
                                       }).ToList();

                    var dataUpdateTimeList = queriedData.Select(s => s.timestamp).ToList();

                    // Every upload item whose timestamp has no stored match is inserted. Unlike
                    // the hourly path, there is no zero filter.
                    var dataInsert = countingList.Where(w => !dataUpdateTimeList.Contains(w.timestamp)).ToList();
                    var dataInsertTimeList = dataInsert.Select(s => s.timestamp).ToList();

                    if (queriedData.Count() != 0)
                    {
                        try
                        {
                            // Update and insert failures are only logged. The scope still
                            // completes and the method returns 0.
                            queueCountingService.UpdatequeueCountingList(queriedData);
                        }
                        catch (Exception ex2)
                        {
                            ex2.log4netUniqueIdentifier();
                        }
                    }

                    if (dataInsert.Count() != 0)
                    {
                        try
                        {
                            queueCountingService.CreatequeueCountingList(dataInsert);
                        }
                        catch (Exception ex1)
                        {
                            ex1.log4netUniqueIdentifier();
                        }
                    }

                    scope.Complete();
                }
                catch (Exception e)
                {
                    // Only failures outside the two inner blocks reach here and return -1. No
                    // upload item status is changed in this method.
                    e.log4netUniqueIdentifier();
                    scope.Dispose();
                    return -1;
                }
            }
            return 0;
        }
        public int InsertSmartbinData(FFCamera ffCamera, SmartbinListViewModel rawSensorData)
        {

            // The final OrderBy leaves the readings in ascending tagDateTime order, which the
            // window bounds rely on.
            List<SmartbinDataViewModel> rawSensorTmp = rawSensorData.data.OrderByDescending(o => o.tagDateTime).OrderBy(o => o.tagDateTime).ToList();
            // Every reading in a batch gets the same counter local and UTC times from the upload
            // header, plus the current UTC time as its upload time.
            List<SmartbinData> smartbinList = rawSensorTmp.Select(s => new SmartbinData
            {
                CameraSerial = ffCamera.Serial,
                TagID = s.tagID,
                dbm = s.dbm,
                TagVoltage = s.tagVoltage,
                TagDateTime = s.tagDateTime,
                tofData = s.tofData,
                CounterDateTime = rawSensorData.counterDateTime.ConvertToDateTime(),
                CounterDateTimeUTC = rawSensorData.counterDateTimeUTC.ConvertToDateTime(),
                UploadedDateTime = DateTime.UtcNow
            }).ToList();

            // These are the earliest and latest tag times and bound the stored-row query by camera
            // serial.
            DateTime first = smartbinList.FirstOrDefault().TagDateTime;
            DateTime last = smartbinList.LastOrDefault().TagDateTime;

            //with transaction for insert and update
            using (var scope = new TransactionScope(TransactionScopeOption.Required,
                new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))
            {

                try
                {
                    var existingValues = smartbinDataService.Where(w => w.CameraSerial == ffCamera.Serial && w.TagDateTime >= first && w.TagDateTime <= last).ToList();

                    // Stored and uploaded readings match when both TagDateTime and TagID are
                    // equal. Each matched copy keeps the stored ID and values, with only
                    // UploadedDateTime refreshed.
                    var queriedData = (from exist in existingValues
                                       join count in smartbinList on new { exist.TagDateTime, exist.TagID } equals new { count.TagDateTime, count.TagID }
                                       select new SmartbinData
                                       {
                                           ID = exist.ID,
                                           CameraSerial = exist.CameraSerial,
                                           TagDateTime = exist.TagDateTime,
                                           TagID = exist.TagID,
                                           dbm = exist.dbm,
                                           TagVoltage = exist.TagVoltage,
                                           tofData = exist.tofData,
                                           CounterDateTime = exist.CounterDateTime,
                                           CounterDateTimeUTC = exist.CounterDateTimeUTC,
                                           UploadedDateTime = DateTime.UtcNow
                                       }).ToList();

                    var dataUpdateTimeList = queriedData.Select(s => s.TagDateTime).ToList();
                    // The insert filter compares TagDateTime alone. If tags A and B were both read
                    // at 10:00 and only A is stored, B's time is in the matched list, so B is not
                    // inserted.
                    var dataInsert = smartbinList.Where(w => !dataUpdateTimeList.Contains(w.TagDateTime)).ToList();
                    var dataInsertTimeList = dataInsert.Select(s => s.TagDateTime).ToList();

                    bool isInserted = false;
                    if (dataInsert.Count() != 0)
                    {
                        try
                        {
                            smartbinDataService.BulkCreateSmartbinData(dataInsert);
                            isInserted = true;
                        }
                        catch (Exception ex1)
                        {
                            ex1.log4netUniqueIdentifier();
                        }
                    }

                    // Only readings whose tag time was inserted are marked. Matched readings keep
                    // their status, as do all readings when the bulk insert failed.
                    rawSensorData.data.ForEach(x =>
                    {
                        if (isInserted)
                        {
                            if (dataInsertTimeList.Contains(x.tagDateTime))
                                x.status = 0;
                        }
                    });

                    // Runs even after a logged insert failure, and the method still returns 0.
                    scope.Complete();
                }
                catch (Exception e)
                {
                    e.log4netUniqueIdentifier();
                    scope.Dispose();
                    return -1;
                }
            }
            return 0;
        }
    }
}
