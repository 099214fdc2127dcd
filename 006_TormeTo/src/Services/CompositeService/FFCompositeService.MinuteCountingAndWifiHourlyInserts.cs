/*
 * Merges device uploads into stored camera rows: per-minute in/out counts in one method and hourly
 * wifi outside-traffic counts in the other. Each method shifts readings to local time by the
 * camera's rounded offset and truncates them to the minute or hour. It then tags each row with a
 * date and status taken from the branch's regular and special operating hours. Inside a
 * ReadCommitted transaction it reads the camera's stored rows over the batch window and joins them
 * on time and camera, updating matches with the larger value and inserting the rest. It then
 * marks, on the incoming readings, which ones were written.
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
        //FFD 3.2/////////////////////////////////////////////////////
        public int InsertCountingMinutePi(FFCamera ffCamera, FFCountingMinuteValueViewModel counting)
        {
            // Stays 0 unless the update or insert below throws, in which case it becomes -1; the
            // outer catch does not change it.
            int response = 0;
            var mapCountingMinuteValues = new List<CountingMinuteValue>();

            // The offset is rounded to one decimal place, so half-hour zones work: 5.5 shifts
            // every reading by five and a half hours.
            double offset = Math.Round(counting.cameraData.Offset, 1);

            //mapping countingMinuteValue
            mapCountingMinuteValues = counting.data.OrderBy(o => o.timestamp).ToList();

            // Each reading becomes a row whose ValueDateTime is the shifted time cut to the whole
            // minute, so 10:17:42 with offset 8 becomes 18:17:00. ValueIn2/ValueOut2 hold the raw
            // counts and are not zeroed by the closed check below.
            var convertOutsideTrafficList = mapCountingMinuteValues.Select(s => new FFCameraMinuteValue
            {
                CameraId = ffCamera.ID,

                ValueIn = s.invalue,
                ValueOut = s.outvalue,
                UploadTime = Utility.ConvertToTimestamp(DateTime.Now),
                ValueDateTime = new DateTime(Utility.ConvertToDateTime(s.timestamp).AddHours(offset).Year, Utility.ConvertToDateTime(s.timestamp).AddHours(offset).Month, Utility.ConvertToDateTime(s.timestamp).AddHours(offset).Day, Utility.ConvertToDateTime(s.timestamp).AddHours(offset).Hour, Utility.ConvertToDateTime(s.timestamp).AddHours(offset).Minute, 0),
                Day = (int)Utility.ConvertToDateTime(s.timestamp).AddHours(offset).DayOfWeek,

                ValueIn2 = s.invalue,
                ValueOut2 = s.outvalue,
            }).ToList();

            //get operatingHour data
            List<FFBranchOperatingHourViewModel> operatingHour = CompositeOperatingHourService.GetBranchOperatingHour(ffCamera.BranchId);

            //get SpecialOperatingHour data
            List<FFBranchOperatingHourViewModel> specialHour = CompositeOperatingHourService.GetBranchSpecialOperatingHour(ffCamera.BranchId);

            //check status close open
            convertOutsideTrafficList.ForEach(delegate (FFCameraMinuteValue a)
            {
                // ValueTimestamp and OperateStatus come from the branch hours. Minutes whose
                // status is "Closed" lose ValueIn/ValueOut but keep ValueIn2/ValueOut2.
                a.ValueTimestamp = CompositeOperatingHourService.AssignDate(a.ValueDateTime, operatingHour, specialHour);
                a.OperateStatus = CompositeOperatingHourService.AssignOperatingStatus(a.ValueDateTime, operatingHour, specialHour, false);
                a.ValueIn = a.OperateStatus == "Closed" ? 0 : a.ValueIn;
                a.ValueOut = a.OperateStatus == "Closed" ? 0 : a.ValueOut;
            });

            //get date time set
            DateTime firstIn = Utility.ConvertToDateTime(mapCountingMinuteValues.FirstOrDefault().timestamp).AddHours(offset - 1);
            // The readings were sorted by timestamp, so first and last give the batch's span. The
            // window is widened by one hour on each side in local time, so the stored-row query
            // cannot miss an edge minute.
            DateTime firstOut = Utility.ConvertToDateTime(mapCountingMinuteValues.LastOrDefault().timestamp).AddHours(offset + 1);

            // Reads and writes commit together only when scope.Complete is reached; any exception
            // that escapes leaves them uncommitted.
            using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))
            {
                try
                {
                    // Stored rows for this camera inside the window, later matched against the new
                    // rows.
                    var readData = ffCameraMinuteValueService.GetCameraMinuteValues(w => w.CameraId == ffCamera.ID && w.ValueDateTime >= firstIn && w.ValueDateTime <= firstOut).ToList();

                    #region Update/Insert data

                    // Matching on (ValueDateTime, CameraId) keeps the larger of the stored and new
                    // value per field, so a resent batch never lowers a count. For ValueIn, stored
                    // 12 against new 15 gives 15 and IsAggregated 0, while stored 20 against new
                    // 15 keeps 20 and the stored IsAggregated. A tie also resets IsAggregated to
                    // 0. OperateStatus always comes from the new row.
                    var dataUpdate = readData.Join(convertOutsideTrafficList,
                      exist => new Tuple<DateTime, long>(exist.ValueDateTime, exist.CameraId),
                      count => new Tuple<DateTime, long>(count.ValueDateTime, count.CameraId),
                      (exist, count) => new FFCameraMinuteValue
                      {
                          CameraId = exist.CameraId,
                          ValueDateTime = exist.ValueDateTime,
                          ValueTimestamp = exist.ValueTimestamp,
                          UploadTime = Utility.ConvertToTimestamp(DateTime.Now),

                          ValueIn = exist.ValueIn > count.ValueIn ? exist.ValueIn : count.ValueIn,
                          ValueOut = exist.ValueOut > count.ValueOut ? exist.ValueOut : count.ValueOut,
                          ValueIn2 = exist.ValueIn2 > count.ValueIn2 ? exist.ValueIn2 : count.ValueIn2,
                          ValueOut2 = exist.ValueOut2 > count.ValueOut2 ? exist.ValueOut2 : count.ValueOut2,

                          Day = exist.Day,

                          IsAggregated = exist.ValueIn > count.ValueIn ? exist.IsAggregated : 0,
                          OperateStatus = count.OperateStatus
                      }).ToList();

                    //get data update time
                    List<DateTime> dataUpdateTimeList = dataUpdate.Select(s => s.ValueDateTime).ToList();

                    // New rows whose minute found no stored match are inserted. Matching on time
                    // alone is enough here because readData holds only this camera's rows.
                    var dataInsert = convertOutsideTrafficList.Where(w => dataUpdateTimeList.Contains(w.ValueDateTime) == false).ToList();

                    //get data insert time
                    List<DateTime> dataInsertTimeList = dataInsert.Select(s => s.ValueDateTime).ToList();

                    // These flags record which write succeeded, so only those readings get marked
                    // as saved below.
                    bool isUpdated = false;
                    bool isInserted = false;

                    //Update exist
                    if (dataUpdate.Count() != 0)
                    {
                        try
                        {
                            // A failure here sets -1 but does not stop the insert below, and the
                            // transaction can still complete.
                            ffCameraMinuteValueService.UpdateCounterMinuteValueList(dataUpdate);

                            isUpdated = true;
                        }
                        catch (Exception)
                        {
                            response = -1;
                        }
                    }

                    //Insert new
                    if (dataInsert.Count() != 0)
                    {
                        try
                        {
                            // CounterSpecialCondition is applied only to rows being inserted;
                            // updated rows are written as merged.
                            var specialDataInsert = CounterSpecialCondition(dataInsert, ffCamera);

                            ffCameraMinuteValueService.CreateCameraMinuteValueBulk(specialDataInsert);
                            isInserted = true;
                        }
                        catch (Exception)
                        {
                            response = -1;
                        }
                    }

                    if ((isUpdated || isInserted))
                    {
                        // Each reading recomputes the same minute key as the mapping above. It is
                        // set to status 0 when its minute is in a write that succeeded. Other
                        // readings keep the status they arrived with.
                        counting.data.ForEach(delegate (CountingMinuteValue x)
                        {
                            DateTime time = new DateTime(Utility.ConvertToDateTime(x.timestamp).AddHours(offset).Year, Utility.ConvertToDateTime(x.timestamp).AddHours(offset).Month, Utility.ConvertToDateTime(x.timestamp).AddHours(offset).Day, Utility.ConvertToDateTime(x.timestamp).AddHours(offset).Hour, Utility.ConvertToDateTime(x.timestamp).AddHours(offset).Minute, 0);

                            if (isUpdated)
                            {
                                if (dataUpdateTimeList.Contains(time))
                                    x.status = 0;
                            }

                            if (isInserted)
                            {
                                if (dataInsertTimeList.Contains(time))
                                    x.status = 0;
                            }
                        });
                    }

                    #endregion

                    // Reached even when an inner write failed, since those failures were caught
                    // and only set response.
                    scope.Complete();
                }
                catch (Exception exc)
                {
                    // Failures in the read or join land here: the error is logged, nothing is
                    // committed, and response is returned unchanged.
                    Utility.log4netUniqueIdentifier(exc);

                    scope.Dispose();
                }
            }

            return response;
        }

        /// <summary>
        /// Hourly counterpart of the minute merge, for outside traffic. It differs in three ways:
        /// only the newest 24 readings are used, only OutsideTraffic is merged, and each reading's
        /// status is set from the outcome of its own write.
        /// </summary>
        public int InsertWifiHourlyPi(FFCamera ffCamera, FFWifiHourlyValueViewModel counting)
        {
            double offset = Math.Round(counting.cameraData.Offset, 1);

            // Keeps the 24 most recent readings by timestamp and puts them back in ascending
            // order. Firmware versions that compare as strings at or after "3.2.0h" have their
            // count doubled, so 7 becomes 14.
            var convertOutsideTrafficList = counting.data.OrderByDescending(o => o.timestamp).Take(24).OrderBy(o => o.timestamp).Select(s => new FFCameraHourlyValue
            {
                CameraId = ffCamera.ID,
                Timestamp = Utility.ConvertToTimestamp(DateTime.Now),
                ValueDateTime = Utility.ConvertToDateTime(s.timestamp).AddHours(offset),
                OutsideTraffic = string.Compare(ffCamera.CameraFirmwareVersion, "3.2.0h") >= 0 ? s.count * 2 : s.count,
            }).ToList();

            //get operatingHour data
            List<FFBranchOperatingHourViewModel> operatingHour = CompositeOperatingHourService.GetBranchOperatingHour(ffCamera.BranchId);

            //get SpecialOperatingHour data
            List<FFBranchOperatingHourViewModel> specialHour = CompositeOperatingHourService.GetBranchSpecialOperatingHour(ffCamera.BranchId);

            //get STATUS AND NEW DATE CONVERTED
            convertOutsideTrafficList.All(delegate (FFCameraHourlyValue a)
            {
                // The hour is truncated after the offset is applied, so a local 19:15 becomes
                // 19:00. This is the key used for the join and the status lists below.
                a.ValueDateTime = new DateTime(a.ValueDateTime.Year, a.ValueDateTime.Month, a.ValueDateTime.Day, a.ValueDateTime.Hour, 0, 0);
                a.Day = (int)a.ValueDateTime.DayOfWeek;
                a.ValueTimestamp = CompositeOperatingHourService.AssignDate(a.ValueDateTime, operatingHour, specialHour);
                a.PatchStatus = CompositeOperatingHourService.AssignOperatingStatus(a.ValueDateTime, operatingHour, specialHour, true);
                return true;
            });

            //get FRONTEND STATUS 
            counting.data.All(delegate (WifiHourlyValue a)
            {
                // All readings start as unsaved (1), including any left out by the 24-reading cut;
                // only readings matched to a successful write are set to 0 below.
                a.status = 1;
                return true;
            });

            // Unlike the minute path, the query window is exactly the first to the last hour, with
            // no padding.
            DateTime first = convertOutsideTrafficList.FirstOrDefault().ValueDateTime;
            DateTime last = convertOutsideTrafficList.LastOrDefault().ValueDateTime;

            using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))
            {
                try
                {
                    var readData = ffCameraHourlyValueService.GetCameraHourlyValues(w => w.CameraId == ffCamera.ID && w.ValueDateTime >= first && w.ValueDateTime <= last).ToList();

                    #region Update/Insert data

                    // On a match, only OutsideTraffic takes the larger of the stored and new
                    // values; the other counts, IsAggregated, IsAlive and PredictedAverage stay as
                    // stored. ValueTimestamp is replaced only when the stored PatchStatus is
                    // "Predict", and PatchStatus always takes the new value.
                    var dataUpdate = readData.Join(convertOutsideTrafficList,
                              exist => new Tuple<DateTime, long>(exist.ValueDateTime, exist.CameraId),
                              count => new Tuple<DateTime, long>(count.ValueDateTime, count.CameraId),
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
                              }).ToList();

                    //get data update time
                    List<DateTime> dataUpdateTimeList = dataUpdate.Select(w => w.ValueDateTime).ToList();

                    var dataInsert = convertOutsideTrafficList.Where(w => dataUpdateTimeList.Contains(w.ValueDateTime) == false).ToList();

                    //get data insert time
                    List<DateTime> dataInsertTimeList = dataInsert.Select(w => w.ValueDateTime).ToList();

                    //Update exist

                    if (dataUpdate.Count() != 0)
                    {
                        try
                        {
                            // After a successful update, readings whose LocalTime equals an
                            // updated hour are marked saved.
                            ffCameraHourlyValueService.UpdateCounterHourlyValueList(dataUpdate);

                            //FRONTEND STATUS
                            counting.data.Where(w => dataUpdateTimeList.Contains(w.LocalTime)).All(delegate (WifiHourlyValue a)
                            {
                                a.status = 0;
                                return true;
                            });
                        }
                        catch (Exception e)
                        {
                            // The failure is only logged and the affected readings reset to
                            // unsaved. The method still returns 0, and the transaction can still
                            // complete.
                            Utility.WriteExceptionLog(e);

                            counting.data.Where(w => dataUpdateTimeList.Contains(w.LocalTime)).All(delegate (WifiHourlyValue a)
                            {
                                a.status = 1;
                                return true;
                            });
                        }
                    }

                    //Insert new
                    if (dataInsert.Count() != 0)
                    {
                        try
                        {
                            // Only new hourly rows pass through CounterSpecialCondition before the
                            // bulk insert.
                            var specialDataInsert = CounterSpecialCondition(dataInsert, ffCamera);

                            ffCameraHourlyValueService.CreateCameraHourlyValueBulk(specialDataInsert);

                            //FRONTEND STATUS
                            counting.data.Where(w => dataInsertTimeList.Contains(w.LocalTime)).All(delegate (WifiHourlyValue a)
                            {
                                a.status = 0;
                                return true;
                            });
                        }
                        catch (Exception e)
                        {
                            // Same handling as a failed update: logged, the inserted hours marked
                            // unsaved, and no change to the return value.
                            Utility.WriteExceptionLog(e);

                            counting.data.Where(w => dataInsertTimeList.Contains(w.LocalTime)).All(delegate (WifiHourlyValue a)
                            {
                                a.status = 1;
                                return true;
                            });
                        }
                    }

                    #endregion

                    // Commits whatever inner writes succeeded.
                    scope.Complete();
                }
                catch (Exception e)
                {
                    // Only an exception outside the inner handlers gets here; the transaction
                    // rolls back and the caller gets -1, with the readings still marked unsaved
                    // from above.
                    scope.Dispose();
                    Utility.WriteExceptionLog(e);
                    return -1;
                }
            }

            // Returned even if an inner update or insert failed; the per-reading status is then
            // the only sign of which hours were saved.
            return 0;
        }
    }
}
