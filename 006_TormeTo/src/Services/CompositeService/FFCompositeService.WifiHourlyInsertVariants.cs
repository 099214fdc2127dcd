/*
 * Stores a camera's hourly outside-traffic readings in the local hourly-value store, merging them
 * with rows already saved for the same camera and hour. Both methods build FFCameraHourlyValue
 * rows from the view model and tag each row with an operating-day timestamp and a patch status
 * taken from the branch's regular and special operating hours. They then fetch the stored rows for
 * the first-to-last hour range and split the input into updates, for hours already stored, and
 * inserts, for new hours. Updates keep the stored counts, while inserts pass through
 * CounterSpecialCondition before a bulk create, all inside a ReadCommitted TransactionScope.
 * Readings in the view model are marked status 0 once their hour is written.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TormeTo.Services.SingularService;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Helper;
using System.Web.Script.Serialization;
using System.Runtime.Serialization.Json;
using MongoDB.Driver;
using MongoDB.Bson;
using System.Transactions;
using TransactionOptions = System.Transactions.TransactionOptions;
using MongoDB.Bson.Serialization.Attributes;
using TormeTo.Services.SpecificService;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        #region Insert From FF To Local DB

        /// <summary>
        /// Runs the merge on a separate task. It returns 0 when the transaction body finishes and
        /// -1 when an exception escapes it. A failed update or insert is only logged, and the
        /// method still returns 0.
        /// </summary>
        public async Task<int> InsertWifiHourlyPiAsync(FFCamera ffCamera, FFWifiHourlyValueViewModel counting)
        {
            var task = Task.Factory.StartNew<int>(() =>
            {
                // The offset is rounded to one decimal and added as hours. For example, 7.25
                // becomes 7.2, because Math.Round rounds halves to even. A fractional offset
                // therefore shifts the time by minutes before the hour truncation below.
                var offset = Math.Round(counting.cameraData.Offset, 1);

                // Keeps only the 24 newest readings by timestamp, then restores ascending order so
                // the first and last rows bound the time range. The firmware check is a
                // culture-aware string comparison, not a numeric one: "3.2.1" sorts after "3.2.0h"
                // and gets its count doubled, while "3.1.9" sorts before it and does not.
                var inputDataList = counting.data.OrderByDescending(o => o.timestamp).Take(24).OrderBy(o => o.timestamp).Select(s => new FFCameraHourlyValue
                {
                    CameraId = ffCamera.ID,
                    Timestamp = Utility.ConvertToTimestamp(DateTime.Now),
                    ValueDateTime = Utility.ConvertToDateTime(s.timestamp).AddHours(offset),
                    OutsideTraffic = string.Compare(ffCamera.CameraFirmwareVersion, "3.2.0h") >= 0 ? s.count * 2 : s.count
                }).ToList();

                var operatingHour = CompositeOperatingHourService.GetBranchOperatingHour(ffCamera.BranchId);
                var specialHour = CompositeOperatingHourService.GetBranchSpecialOperatingHour(ffCamera.BranchId);
                // All is used only to visit every row, since the lambda always returns true. Each
                // time is cut to the start of its hour, so 08:37 becomes 08:00 and can match a
                // stored hourly row. Each row then gets its operating-day timestamp, patch status
                // and weekday number.
                inputDataList.All(a => { a.ValueDateTime = new DateTime(a.ValueDateTime.Year, a.ValueDateTime.Month, a.ValueDateTime.Day, a.ValueDateTime.Hour, 0, 0); a.ValueTimestamp = CompositeOperatingHourService.AssignDate(a.ValueDateTime, operatingHour, specialHour); a.PatchStatus = CompositeOperatingHourService.AssignOperatingStatus(a.ValueDateTime, operatingHour, specialHour, true); a.Day = (int)a.ValueDateTime.DayOfWeek; return true; });
                // Every incoming reading starts as status 1 and changes to 0 only after its hour
                // is written below.
                counting.data.All(a => { a.status = 1; return true; });

                // The list is in ascending order, so the first and last rows give the inclusive
                // range used to fetch stored rows.
                var startTime = inputDataList.FirstOrDefault().ValueDateTime;
                var endTime = inputDataList.LastOrDefault().ValueDateTime;

                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
                {
                    try
                    {
                        // Loads the stored rows for this camera within the range. The join below
                        // pairs them with the inputs on equal hour and camera.
                        var existedDataList = ffCameraHourlyValueService.GetCameraHourlyValues(w => w.CameraId == ffCamera.ID && w.ValueDateTime >= startTime && w.ValueDateTime <= endTime).ToList();

                        // update existed
                        var updateList = existedDataList.Join(inputDataList, exist => new { exist.ValueDateTime, exist.CameraId }, count => new { count.ValueDateTime, count.CameraId },
                            (exist, count) => new FFCameraHourlyValue
                            {
                                CameraId = exist.CameraId,
                                ValueDateTime = exist.ValueDateTime,
                                ValueTimestamp = exist.PatchStatus == "Predict" ? count.ValueTimestamp : exist.ValueTimestamp,
                                Timestamp = count.Timestamp,
                                ValueIn = exist.ValueIn,
                                ValueOut = exist.ValueOut,
                                ValueIn2 = exist.ValueIn2,
                                ValueOut2 = exist.ValueOut2,
                                Day = exist.Day,
                                IsAggregated = exist.IsAggregated,
                                IsAlive = exist.IsAlive,
                                OutsideTraffic = exist.OutsideTraffic > count.OutsideTraffic ? exist.OutsideTraffic : count.OutsideTraffic,
                                PatchStatus = count.PatchStatus,
                                PredictedAverage = exist.PredictedAverage
                            }
                        ).ToList();

                        // These are the hours that matched a stored row. Each merged row keeps the
                        // stored in/out counts and the larger OutsideTraffic, so a stored 40
                        // against an incoming 35 stays 40. It takes the new patch status, and it
                        // replaces the operating-day timestamp only where the stored row was
                        // "Predict".
                        var dataUpdateTimeList = updateList.Select(s => s.ValueDateTime).ToList();

                        // insert non-exist
                        var insertList = inputDataList.Where(w => !dataUpdateTimeList.Contains(w.ValueDateTime)).ToList();
                        // Inputs whose hour has no stored row become inserts. Their hours are kept
                        // so the matching readings can be marked afterwards.
                        var dataInsertTimeList = insertList.Select(s => s.ValueDateTime).ToList();

                        if (updateList.Count() != 0)
                        {
                            try
                            {
                                ffCameraHourlyValueService.UpdateCounterHourlyValueList(updateList);
                                // Readings are matched by comparing LocalTime with the written
                                // hours. A reading whose LocalTime equals none of them keeps
                                // status 1.
                                var result = counting.data.Where(w => dataUpdateTimeList.Contains(w.LocalTime)).All(a => { a.status = 0; return true; });
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteExceptionLog(ex);
                                // After a failed update, its readings stay at status 1. The insert
                                // stage still runs, and the scope is still completed.
                                var result = counting.data.Where(w => dataUpdateTimeList.Contains(w.LocalTime)).All(a => { a.status = 1; return true; });
                            }
                        }
                        if (insertList.Count() != 0)
                        {
                            try
                            {
                                // The list returned by CounterSpecialCondition, not insertList
                                // itself, is what gets saved.
                                var saveList = CounterSpecialCondition(insertList, ffCamera);
                                ffCameraHourlyValueService.CreateCameraHourlyValueBulk(saveList);
                                var result = counting.data.Where(w => dataInsertTimeList.Contains(w.LocalTime)).All(a => { a.status = 0; return true; });
                            }
                            catch (Exception ex)
                            {
                                Utility.WriteExceptionLog(ex);
                                var result = counting.data.Where(w => dataInsertTimeList.Contains(w.LocalTime)).All(a => { a.status = 1; return true; });
                            }
                        }

                        // The scope is completed even if one of the two writes above failed.
                        scope.Complete();
                    }
                    catch (Exception ex)
                    {
                        // Disposing without Complete ends the scope as a rollback, and the caller
                        // receives -1.
                        scope.Dispose();
                        Utility.WriteExceptionLog(ex);
                        return -1;
                    }
                }
                return 0;
            });

            return await task;
        }

        /// <summary>
        /// A synchronous variant that takes every reading as given. LocalTime is used as the row
        /// time with no offset and no hour truncation, and count is stored without firmware
        /// doubling. It returns false if any write or other step fails.
        /// </summary>
        public bool InsertWifiHourlyPi2(FFCamera ffcamera, FFWifiHourlyValueViewModel data)
        {
            bool status = true;

            try
            {
                var operatingHour = CompositeOperatingHourService.GetBranchOperatingHour(ffcamera.BranchId);
                var specialHour = CompositeOperatingHourService.GetBranchSpecialOperatingHour(ffcamera.BranchId);
                var bulkCounter = data.data.Select(s => new FFCameraHourlyValue
                {
                    CameraId = ffcamera.ID,
                    OutsideTraffic = s.count,
                    ValueDateTime = s.LocalTime,
                    ValueTimestamp = CompositeOperatingHourService.AssignDate(s.LocalTime, operatingHour, specialHour),
                    PatchStatus = CompositeOperatingHourService.AssignOperatingStatus(s.LocalTime, operatingHour, specialHour, true),
                    Timestamp = Utility.ConvertToTimestamp(DateTime.Now),
                    Day = (int)s.LocalTime.DayOfWeek
                }).ToList();

                // First throws on an empty list. The outer catch handles this, logs it, and sets
                // status false.
                DateTime startTime = bulkCounter.OrderBy(o => o.ValueDateTime).First().ValueDateTime;
                DateTime endTime = bulkCounter.OrderByDescending(o => o.ValueDateTime).First().ValueDateTime;

                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
                {
                    // Loads the stored rows for this camera in the inclusive range. Matching and
                    // merging follow the same rules as the async variant: stored counts are kept,
                    // the larger OutsideTraffic wins, and the operating-day timestamp is replaced
                    // only on "Predict" rows.
                    var oriList = ffCameraHourlyValueService.GetMany(w => w.ValueDateTime >= startTime && w.ValueDateTime <= endTime && w.CameraId == ffcamera.ID).ToList();

                    // update existed
                    var updateList = oriList.Join(bulkCounter, exist => new { exist.ValueDateTime, exist.CameraId }, count => new { count.ValueDateTime, count.CameraId },
                            (exist, count) => new FFCameraHourlyValue
                            {
                                CameraId = exist.CameraId,
                                ValueDateTime = exist.ValueDateTime,
                                ValueTimestamp = exist.PatchStatus == "Predict" ? count.ValueTimestamp : exist.ValueTimestamp,
                                Timestamp = Utility.ConvertToTimestamp(DateTime.Now),
                                ValueIn = exist.ValueIn,
                                ValueOut = exist.ValueOut,
                                ValueIn2 = exist.ValueIn2,
                                ValueOut2 = exist.ValueOut2,
                                Day = exist.Day,
                                IsAggregated = exist.IsAggregated,
                                IsAlive = exist.IsAlive,
                                OutsideTraffic = exist.OutsideTraffic > count.OutsideTraffic ? exist.OutsideTraffic : count.OutsideTraffic,
                                PatchStatus = count.PatchStatus,
                                PredictedAverage = exist.PredictedAverage
                            }
                        ).ToList();

                    var updateDateTimeList = updateList.Select(s => s.ValueDateTime).ToList();

                    // insert non-exist
                    var insertList = bulkCounter.Where(w => !updateDateTimeList.Contains(w.ValueDateTime)).ToList();

                    // Insert hours are remembered so that readings can be marked only after a
                    // successful write.
                    var InsertDateTimeList = insertList.Select(s => s.ValueDateTime).ToList();

                    // These flags record which write stages finished without throwing, so readings
                    // are marked 0 only for a stage that succeeded.
                    bool isUpdated = false;
                    bool isInserted = false;

                    if (updateList.Count() != 0)
                    {
                        try
                        {
                            ffCameraHourlyValueService.UpdateCounterHourlyValueList(updateList);
                            isUpdated = true;
                        }
                        catch (Exception ex)
                        {
                            // Logs the camera, the serial, and the first and last update rows for
                            // context. The insert stage still runs afterwards.
                            Utility.WriteExceptionLog(ex, "Update Failed", new object[] { ffcamera.ID, data.cameraData.Serial, updateList.FirstOrDefault(), updateList.LastOrDefault() });
                            status = false;
                        }
                    }

                    if (insertList.Count() != 0)
                    {
                        try
                        {
                            var saveList = CounterSpecialCondition(insertList, ffcamera);
                            ffCameraHourlyValueService.CreateCameraHourlyValueBulk(saveList);
                            isInserted = true;
                        }
                        catch (Exception ex)
                        {
                            // A failed insert sets status to false but leaves the already applied
                            // update in place within the scope.
                            Utility.WriteExceptionLog(ex, "Insert Failed", new object[] { ffcamera.ID, data.cameraData.Serial, insertList.FirstOrDefault(), insertList.LastOrDefault() });
                            status = false;
                        }
                    }

                    if (isUpdated || isInserted)
                    {
                        // Each reading's LocalTime is cut to the start of its hour before the
                        // lookup. A reading at 08:37 is therefore marked only if 08:00 is among
                        // the written times. Readings with no match keep the status they arrived
                        // with.
                        data.data.ForEach(x =>
                        {
                            var xDate = x.LocalTime;
                            xDate = new DateTime(xDate.Year, xDate.Month, xDate.Day, xDate.Hour, 0, 0);
                            if (isUpdated)
                                if (updateDateTimeList.Contains(xDate)) x.status = 0;
                            if (isInserted)
                                if (InsertDateTimeList.Contains(xDate)) x.status = 0;
                        });
                    }


                    // Complete is called even when one write failed, because status already
                    // reports that failure to the caller.
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteExceptionLog(ex, new object[] { ffcamera.ID, data.cameraData.Serial, data.data.FirstOrDefault(), data.data.LastOrDefault() });
                // When any exception reaches this point, every reading is set to status 1.
                data.data.All(a => { a.status = 1; return true; });
                status = false;
            }
            // This is true only if neither write failed and no exception reached the outer catch.
            return status;
        }
        #endregion
    }
}
