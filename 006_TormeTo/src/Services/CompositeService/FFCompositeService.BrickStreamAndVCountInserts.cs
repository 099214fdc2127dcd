/*
 * Merges hourly in and out counts for one camera into stored hourly rows, in two methods that run
 * the same steps and differ only in whether the readings come inside a view model or as a plain
 * list. The readings are sorted by time and each becomes a row rounded down to its hour. Each row
 * gets a weekday, a date value and an operating status taken from the branch's regular and special
 * hours. The rows are then split against the rows already stored for that camera in the same time
 * range: hours already stored are updated with the larger counts, and the rest pass through
 * CounterSpecialCondition and a bulk insert, all inside one read-committed transaction scope. Each
 * input reading's status is reset to 0 and set to 1 when the write for its hour fails, and each
 * method returns 0, or -1 when an error escapes the inner handlers.
 */
using Ionic.Zlib;
using Newtonsoft.Json;
using TormeTo.ViewModel;
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Transactions;
using TormeTo.Services.SpecificService;
using TormeTo.Services.SingularService;
using TormeTo.Helper;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns 0 whenever the scope is completed, even if the update or insert step threw and
        /// was logged; in that case the affected readings carry status 1. It returns -1 only when
        /// the read of stored rows, or other work outside those inner handlers, throws.
        /// </summary>
        public int InsertCountingHourlyPiforBrickStream(FFCamera ffCamera, FFCountingHourlyValueViewModel counting)
        {
            List<CountingHourlyValue> mergedCounting = new List<CountingHourlyValue>();

            // The second OrderBy sorts the whole sequence again, so the result is ascending by
            // LocalTime. That puts the earliest reading first and the latest last, and the range
            // bounds below depend on it.
            mergedCounting = counting.data.OrderByDescending(o => o.LocalTime).OrderBy(o => o.LocalTime).ToList();
            // Every reading starts at status 0 and only the failure handlers below set 1, so after
            // the call a caller can use status to find the readings whose hour was not written.
            counting.data.All(a => { a.status = 0; return true; });

            // Each reading becomes a row for this camera. A missing IsActive counts as alive (1).
            // ValueIn and ValueOut, and ValueIn2 and ValueOut2, all take the raw values.
            List<FFCameraHourlyValue> newCounting = mergedCounting.Select(s => new FFCameraHourlyValue
            {
                CameraId = ffCamera.ID,
                IsAlive = s.IsActive == null ? 1 : (int)s.IsActive,
                ValueIn = s.invalue,
                ValueOut = s.outvalue,
                Timestamp = Utility.ConvertToTimestamp(DateTime.Now),
                ValueDateTime = s.LocalTime,
                ValueIn2 = s.invalue,
                ValueOut2 = s.outvalue
            }).ToList();

            // All with a body that always returns true runs the body on every element, so it works
            // here as a loop that edits the rows in place.
            newCounting.All(a =>
            {
                // Truncates to the hour, e.g. 09:47:12 becomes 09:00:00. This rounded value is the
                // key matched against stored rows, so readings from the same hour share a key. Day
                // stores DayOfWeek as an int, Sunday 0 through Saturday 6.
                a.ValueDateTime = new DateTime(a.ValueDateTime.Year, a.ValueDateTime.Month, a.ValueDateTime.Day, a.ValueDateTime.Hour, 0, 0);
                a.Day = (int)a.ValueDateTime.DayOfWeek;
                return true;
            });

            // Both lists are fetched once per call and reused for every row.
            List<FFBranchOperatingHourViewModel> operatingHour = CompositeOperatingHourService.GetBranchOperatingHour(ffCamera.BranchId);
            List<FFBranchOperatingHourViewModel> specialHour = CompositeOperatingHourService.GetBranchSpecialOperatingHour(ffCamera.BranchId);

            newCounting.All(a => {
                // Both values are worked out for the rounded hour from the two lists. PatchStatus
                // is later compared with "Closed" for Pi cameras, and on updates it replaces the
                // stored status.
                a.ValueTimestamp = CompositeOperatingHourService.AssignDate(a.ValueDateTime, operatingHour, specialHour);
                a.PatchStatus = CompositeOperatingHourService.AssignOperatingStatus(a.ValueDateTime, operatingHour, specialHour, true);
                return true;
            });

            // The lower bound is the first reading's rounded hour and the upper bound is the raw
            // last LocalTime, so they limit which stored rows are read.
            DateTime mergedFirstDate = newCounting.FirstOrDefault().ValueDateTime;
            // Both lookups need a non-empty list. With no readings the default is null and the
            // property read throws before the transaction opens, so the exception reaches the
            // caller instead of the method returning -1.
            DateTime mergedLastDate = mergedCounting.LastOrDefault().LocalTime;

            // Required joins the caller's ambient transaction if there is one and otherwise starts
            // a new one. Nothing done inside counts unless Complete is reached.
            using (var scope = new TransactionScope(TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                try
                {

                    // For example, readings at 09:20 and 14:35 load stored rows from 09:00 to
                    // 14:35, which includes the 14:00 row. The join below pairs each stored row
                    // with every new row of the same hour and camera and builds one merged row per
                    // pair.
                    List<FFCameraHourlyValue> existCounting = ffCameraHourlyValueService.GetCameraHourlyValues(w => w.CameraId == ffCamera.ID && w.ValueDateTime >= mergedFirstDate && w.ValueDateTime <= mergedLastDate).ToList();

                    //Update
                    List<FFCameraHourlyValue> countingDataTobeUpdated = existCounting.Join(newCounting,
                                                                        exist => new { exist.ValueDateTime, exist.CameraId },
                                                                        count => new { count.ValueDateTime, count.CameraId },
                                                                        (exist, count) => new FFCameraHourlyValue
                                                                        {
                                                                            CameraId = exist.CameraId,
                                                                            ValueDateTime = exist.ValueDateTime,
                                                                            ValueTimestamp = exist.ValueTimestamp,
                                                                            Timestamp = Utility.ConvertToTimestamp(DateTime.Now),
                                                                            ValueIn = exist.ValueIn > count.ValueIn ? exist.ValueIn : count.ValueIn,
                                                                            ValueOut = exist.ValueOut > count.ValueOut ? exist.ValueOut : count.ValueOut,
                                                                            ValueIn2 = exist.ValueIn2 > count.ValueIn ? exist.ValueIn2 : count.ValueIn,
                                                                            ValueOut2 = exist.ValueOut2 > count.ValueOut ? exist.ValueOut2 : count.ValueOut,
                                                                            Day = exist.Day,
                                                                            IsAggregated = exist.ValueIn > count.ValueIn ? exist.IsAggregated : 0,
                                                                            IsAlive = count.IsAlive,
                                                                            OutsideTraffic = exist.OutsideTraffic,
                                                                            PatchStatus = count.PatchStatus,
                                                                            PredictedAverage = exist.PredictedAverage
                                                                        }).ToList();


                    // Each merged row keeps the larger of the stored and new counts. A stored
                    // ValueIn of 12 against a new 10 keeps 12 and the stored IsAggregated; a new
                    // 15 gives 15 and resets IsAggregated to 0; a tie takes the new value and also
                    // resets it. IsAlive and PatchStatus come from the new row, while Day,
                    // ValueTimestamp, OutsideTraffic and PredictedAverage stay as stored.
                    List<DateTime> dataUpdateTimeList = countingDataTobeUpdated.Select(s => s.ValueDateTime).ToList();

                    //Insert
                    List<FFCameraHourlyValue> countingDataTobeInserted = newCounting.Where(w => !dataUpdateTimeList.Contains(w.ValueDateTime)).ToList();
                    // These are new rows whose hour matched no stored row, and each one is
                    // inserted separately even when several share an hour. Their rounded hours
                    // later decide which readings' status is changed.
                    List<DateTime> dataInsertTimeList = countingDataTobeInserted.Select(s => s.ValueDateTime).ToList();

                    // Only when the type string equals "Pi" exactly are ValueIn and ValueOut set
                    // to 0 on rows marked "Closed". This runs after the merge, so it also replaces
                    // a larger stored count, while ValueIn2 and ValueOut2 keep their counts.
                    if (ffCamera.CounterCameraType == "Pi")
                    {
                        foreach (var i in countingDataTobeUpdated)
                        {
                            if (i.PatchStatus == "Closed")
                            {
                                i.ValueIn = 0;
                                i.ValueOut = 0;
                            }
                        }
                        foreach (var i in countingDataTobeInserted)
                        {
                            if (i.PatchStatus == "Closed")
                            {
                                i.ValueIn = 0;
                                i.ValueOut = 0;
                            }
                        }
                    }

                    // The update and the insert each have their own try/catch. A failure in one is
                    // logged and marked, the other still runs, and the scope is still completed.
                    if (countingDataTobeUpdated.Count() != 0)
                    {
                        try
                        {
                            ffCameraHourlyValueService.UpdateCounterHourlyValueList(countingDataTobeUpdated);
                            // The list holds hour-rounded times, so this exact match only reaches
                            // readings taken exactly on the hour. The catch below rounds each
                            // LocalTime first, so every reading in a failed hour gets status 1.
                            counting.data.Where(w => dataUpdateTimeList.Contains(w.LocalTime)).All(a => { a.status = 0; return true; });
                        }
                        catch (Exception ex)
                        {
                            Helper.Utility.log4netUniqueIdentifier(ex);
                            counting.data.Where(w => dataUpdateTimeList.Contains(new DateTime(w.LocalTime.Year, w.LocalTime.Month, w.LocalTime.Day, w.LocalTime.Hour, 0, 0))).All(a => { a.status = 1; return true; });
                        }
                    }

                    if (countingDataTobeInserted.Count() != 0)
                    {
                        try
                        {
                            // Only insert rows pass through CounterSpecialCondition, and they do
                            // so after the Pi zeroing. The list it returns is what gets written,
                            // while status marking still uses the hours collected before the call.
                            List<FFCameraHourlyValue> addCountingDataV2 = CounterSpecialCondition(countingDataTobeInserted, ffCamera);
                            ffCameraHourlyValueService.CreateCameraHourlyValueBulk(addCountingDataV2);
                            counting.data.Where(w => dataInsertTimeList.Contains(w.LocalTime)).All(a => { a.status = 0; return true; });
                        }
                        catch (Exception ex)
                        {
                            Helper.Utility.log4netUniqueIdentifier(ex);
                            counting.data.Where(w => dataInsertTimeList.Contains(new DateTime(w.LocalTime.Year, w.LocalTime.Month, w.LocalTime.Day, w.LocalTime.Hour, 0, 0))).All(a => { a.status = 1; return true; });
                        }
                    }
                    // Completing the scope lets its work commit when the using block disposes it;
                    // if a caller's transaction was joined, completing only gives that transaction
                    // its vote.
                    scope.Complete();
                }
                catch (Exception ex)
                {
                    Helper.Utility.log4netUniqueIdentifier(ex);
                    // Disposing without Complete aborts the transaction before -1 is returned.
                    scope.Dispose();
                    return -1;
                }
            }
            // 0 means the scope completed, not that every row was written; the readings' status
            // fields show which hours failed.
            return 0;
        }

        /// <summary>
        /// Runs the same steps as InsertCountingHourlyPiforBrickStream on the given list, setting
        /// status on its items directly. It returns 0 or -1 on the same terms and needs at least
        /// one reading.
        /// </summary>
        public int InsertCountingHourlyPiforVCount(FFCamera ffCamera, List<CountingHourlyValue> data)
        {
            List<CountingHourlyValue> mergedCounting = new List<CountingHourlyValue>();

            // Only mergedCounting is sorted ascending by LocalTime; data keeps its order, which
            // does not matter because status is set by matching times.
            mergedCounting = data.OrderByDescending(o => o.LocalTime).OrderBy(o => o.LocalTime).ToList();
            data.All(a => { a.status = 0; return true; });

            List<FFCameraHourlyValue> newCounting = mergedCounting.Select(s => new FFCameraHourlyValue
            {
                CameraId = ffCamera.ID,
                IsAlive = s.IsActive == null ? 1 : (int)s.IsActive,
                ValueIn = s.invalue,
                ValueOut = s.outvalue,
                Timestamp = Utility.ConvertToTimestamp(DateTime.Now),
                ValueDateTime = s.LocalTime,
                ValueIn2 = s.invalue,
                ValueOut2 = s.outvalue
            }).ToList();


            newCounting.All(a =>
            {
                // This rounded hour, e.g. 14:05 becoming 14:00, is the key that pairs new rows
                // with stored ones.
                a.ValueDateTime = new DateTime(a.ValueDateTime.Year, a.ValueDateTime.Month, a.ValueDateTime.Day, a.ValueDateTime.Hour, 0, 0);
                a.Day = (int)a.ValueDateTime.DayOfWeek;
                return true;
            });

            List<FFBranchOperatingHourViewModel> operatingHour = CompositeOperatingHourService.GetBranchOperatingHour(ffCamera.BranchId);
            List<FFBranchOperatingHourViewModel> specialHour = CompositeOperatingHourService.GetBranchSpecialOperatingHour(ffCamera.BranchId);

            newCounting.All(a => {
                a.ValueTimestamp = CompositeOperatingHourService.AssignDate(a.ValueDateTime, operatingHour, specialHour);
                a.PatchStatus = CompositeOperatingHourService.AssignOperatingStatus(a.ValueDateTime, operatingHour, specialHour, true);
                return true;
            });

            DateTime mergedFirstDate = newCounting.FirstOrDefault().ValueDateTime;
            // With an empty list the property read on the line above throws before the transaction
            // opens.
            DateTime mergedLastDate = mergedCounting.LastOrDefault().LocalTime;

            using (var scope = new TransactionScope(TransactionScopeOption.Required, new System.Transactions.TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                try
                {

                    // The lower bound is the first rounded hour and the upper bound is the last
                    // raw LocalTime, so the last reading's hour row is included.
                    List<FFCameraHourlyValue> existCounting = ffCameraHourlyValueService.GetCameraHourlyValues(w => w.CameraId == ffCamera.ID && w.ValueDateTime >= mergedFirstDate && w.ValueDateTime <= mergedLastDate).ToList();

                    //Update
                    List<FFCameraHourlyValue> countingDataTobeUpdated = existCounting.Join(newCounting,
                                                                        exist => new { exist.ValueDateTime, exist.CameraId },
                                                                        count => new { count.ValueDateTime, count.CameraId },
                                                                        (exist, count) => new FFCameraHourlyValue
                                                                        {
                                                                            CameraId = exist.CameraId,
                                                                            ValueDateTime = exist.ValueDateTime,
                                                                            ValueTimestamp = exist.ValueTimestamp,
                                                                            Timestamp = Utility.ConvertToTimestamp(DateTime.Now),
                                                                            ValueIn = exist.ValueIn > count.ValueIn ? exist.ValueIn : count.ValueIn,
                                                                            ValueOut = exist.ValueOut > count.ValueOut ? exist.ValueOut : count.ValueOut,
                                                                            ValueIn2 = exist.ValueIn2 > count.ValueIn ? exist.ValueIn2 : count.ValueIn,
                                                                            ValueOut2 = exist.ValueOut2 > count.ValueOut ? exist.ValueOut2 : count.ValueOut,
                                                                            Day = exist.Day,
                                                                            IsAggregated = exist.ValueIn > count.ValueIn ? exist.IsAggregated : 0,
                                                                            IsAlive = count.IsAlive,
                                                                            OutsideTraffic = exist.OutsideTraffic,
                                                                            PatchStatus = count.PatchStatus,
                                                                            PredictedAverage = exist.PredictedAverage
                                                                        }).ToList();


                    // Merge rules match the BrickStream method: larger counts win, IsAggregated is
                    // kept only when the stored ValueIn is strictly larger, and IsAlive and
                    // PatchStatus come from the new reading.
                    List<DateTime> dataUpdateTimeList = countingDataTobeUpdated.Select(s => s.ValueDateTime).ToList();

                    //Insert
                    List<FFCameraHourlyValue> countingDataTobeInserted = newCounting.Where(w => !dataUpdateTimeList.Contains(w.ValueDateTime)).ToList();
                    List<DateTime> dataInsertTimeList = countingDataTobeInserted.Select(s => s.ValueDateTime).ToList();

                    // Zeroing runs after the merge and before the writes, so both updated and
                    // inserted rows marked "Closed" are stored with 0 in ValueIn and ValueOut.
                    if (ffCamera.CounterCameraType == "Pi")
                    {
                        foreach (var i in countingDataTobeUpdated)
                        {
                            if (i.PatchStatus == "Closed")
                            {
                                i.ValueIn = 0;
                                i.ValueOut = 0;
                            }
                        }
                        foreach (var i in countingDataTobeInserted)
                        {
                            if (i.PatchStatus == "Closed")
                            {
                                i.ValueIn = 0;
                                i.ValueOut = 0;
                            }
                        }
                    }

                    if (countingDataTobeUpdated.Count() != 0)
                    {
                        try
                        {
                            ffCameraHourlyValueService.UpdateCounterHourlyValueList(countingDataTobeUpdated);
                            // Only readings taken exactly on the hour match here; the catch below
                            // rounds LocalTime, so a failure marks every reading in that hour.
                            data.Where(w => dataUpdateTimeList.Contains(w.LocalTime)).All(a => { a.status = 0; return true; });
                        }
                        catch (Exception ex)
                        {
                            Helper.Utility.log4netUniqueIdentifier(ex);
                            data.Where(w => dataUpdateTimeList.Contains(new DateTime(w.LocalTime.Year, w.LocalTime.Month, w.LocalTime.Day, w.LocalTime.Hour, 0, 0))).All(a => { a.status = 1; return true; });
                        }
                    }

                    if (countingDataTobeInserted.Count() != 0)
                    {
                        try
                        {
                            // The status update below uses the hours collected before
                            // CounterSpecialCondition ran, not the rows it returns.
                            List<FFCameraHourlyValue> addCountingDataV2 = CounterSpecialCondition(countingDataTobeInserted, ffCamera);
                            ffCameraHourlyValueService.CreateCameraHourlyValueBulk(addCountingDataV2);
                            data.Where(w => dataInsertTimeList.Contains(w.LocalTime)).All(a => { a.status = 0; return true; });
                        }
                        catch (Exception ex)
                        {
                            Helper.Utility.log4netUniqueIdentifier(ex);
                            data.Where(w => dataInsertTimeList.Contains(new DateTime(w.LocalTime.Year, w.LocalTime.Month, w.LocalTime.Day, w.LocalTime.Hour, 0, 0))).All(a => { a.status = 1; return true; });
                        }
                    }

                    // Reached even when an inner write failed and was caught, so the writes that
                    // succeeded are kept.
                    scope.Complete();
                }
                catch (Exception ex)
                {
                    Helper.Utility.log4netUniqueIdentifier(ex);
                    // Disposing here without Complete aborts the transaction, and -1 tells the
                    // caller nothing in this call was committed.
                    scope.Dispose();
                    return -1;
                }
            }
            return 0;
        }
    }



}
