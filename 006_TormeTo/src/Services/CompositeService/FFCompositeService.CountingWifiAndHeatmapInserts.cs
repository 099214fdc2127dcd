/*
 * Stores readings sent by a camera device: quarter-hour people counts, wifi counts, a heat-zone
 * value and hourly heatmap figures. Each method finds the camera or is given it, converts each
 * reading's timestamp and shifts it by the camera's hour offset, and loads the rows already stored
 * for that time window. Then, inside one ReadCommitted TransactionScope, it updates matching rows
 * or creates new ones through the service calls and saves. The counting and wifi methods also add
 * their quarter-hour readings up into per-hour rows of the hourly value table, and the heatmap
 * method fills other columns of those same rows. Each method returns 0 when the transaction
 * completes and -1 when the work inside it throws.
 */
using Newtonsoft.Json;
using RestSharp;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using SimpleInjector;
using SimpleInjector.Integration.Web.Mvc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using System.Web;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Stores up to 100 counting readings for one camera, zeroing the counts that fall outside
        /// the branch's opening hours, and sums them into hourly rows. When serial is null the
        /// camera is looked up by company code and camera name, otherwise by serial. Returns 0 on
        /// success and -1 if anything inside the transaction throws; exceptions from the lookups
        /// before it reach the caller.
        /// </summary>
        public int InsertCountingPi(FFCountingValueViewModel counting, string serial = null)
        {
            FFCamera camera = null;
            if (serial == null)
            {
                camera = ffCameraService.GetCamera(w => w.CompanyCode == counting.cameraData.CompanyCode && w.CameraName == counting.cameraData.CameraName);
            }
            else
            {
                camera = ffCameraService.GetCamera(w => w.Serial == serial);
            }

            // This runs outside the try block, so a camera that was not found makes
            // camera.BranchId throw to the caller. A null branch skips every operating-hour check,
            // and all readings keep their counts.
            FFBranch branch = ffBranchService.GetBranch(w => w.ID == camera.BranchId);

            TimeSpan utcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            bool isDst = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now);
            // The camera's configured offset is used whether or not daylight saving is in effect.
            double Offsets = (isDst ? counting.cameraData.Offset : counting.cameraData.Offset);
            // This is the server's UTC offset in hours without the daylight-saving hour. For
            // example, a UTC+7 server in summer time reports 8, which gives 7.
            double TimeType = (isDst ? utcOffset.TotalHours - 1 : utcOffset.TotalHours);

            // The four flags are reset for each reading and decide its stored counts. prevDate and
            // the two lookups carry over between readings.
            Boolean isSpecialOperating = false;
            Boolean isOpenOperating = false;
            Boolean isSpecialDayOff = false;
            Boolean isDayOff = false;
            int hourIn = 0;
            int hourOut = 0;
            DateTime prevDate = new DateTime();
            FFBranchOperatingHour dayoffCheck = null;
            FFBranchSpecialOperatingHour specialCheck = null;

            // The newest 100 readings are kept and handled oldest first. The quarter-hour and
            // hourly sums below depend on this order.
            counting.data = counting.data.OrderByDescending(o => o.timestamp).Take(100).OrderBy(o => o.timestamp).ToList();

            // When data is empty, First throws InvalidOperationException, which is outside the try
            // block. The stored ValueDateTime values carry the added offset.
            DateTime firstTime = counting.data.First().timestamp.ConvertToDateTime().AddHours(Offsets);
            DateTime lastTime = counting.data.Last().timestamp.ConvertToDateTime().AddHours(Offsets);

            // Existing counting rows are matched later only by an exact ValueDateTime.
            IEnumerable<FFCameraCountingValue> existsCountingValue = ffCameraCountingValueService.GetCameraCountingValues(w => w.CameraId == camera.ID && w.ValueDateTime >= firstTime && w.ValueDateTime <= lastTime);

            // The window is widened to whole hours, six hours either way, so the hourly row one
            // hour before the first reading is in the loaded list. For example, a first reading at
            // 09:15 gives 03:00.
            firstTime = new DateTime(firstTime.Year, firstTime.Month, firstTime.Day, firstTime.Hour, 0, 0).AddHours(-6);
            lastTime = new DateTime(lastTime.Year, lastTime.Month, lastTime.Day, lastTime.Hour, 0, 0).AddHours(6);

            List<FFCameraHourlyValue> existsHourlyValue = ffCameraHourlyValueService.GetCameraHourlyValues(w => w.CameraId == camera.ID && w.ValueDateTime >= firstTime && w.ValueDateTime <= lastTime).ToList();

            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))
            {
                try
                {
                    foreach (CountingValue item in counting.data)
                    {
                        isSpecialOperating = false;
                        isOpenOperating = false;
                        isSpecialDayOff = false;
                        isDayOff = false;
                        DateTime tempDate = item.timestamp.ConvertToDateTime().AddHours(Offsets);

                        if (branch != null)
                        {
                            // Readings normally differ in time, so the lookups run for nearly
                            // every reading and are skipped only for a repeated timestamp.
                            if (tempDate != prevDate)
                            {
                                // Day is compared with DayOfWeek as an int, so Sunday is 0. A
                                // special entry for the same calendar date is checked first and
                                // replaces the weekly hours.
                                dayoffCheck = branch.OperatingHours.Where(w => w.Day == (int)tempDate.DayOfWeek).FirstOrDefault();
                                specialCheck = branch.SpecialOperatingHours.Where(w => w.Date.Date == tempDate.Date).FirstOrDefault();
                                prevDate = tempDate;
                            }
                        }
                        // A special day off zeroes the counts. Otherwise a reading counts when its
                        // time is at or after StartTime and at or before EndTime, and an EndTime
                        // of midnight means open to the end of the day. For example, with start
                        // 10:00 and end 00:00, a reading at 23:45 counts. A reading outside the
                        // hours sets no flag and is stored as zero.
                        if (specialCheck != null)
                        {
                            if (specialCheck.Date.Date == tempDate.Date)
                            {
                                if (specialCheck.isDayOff)
                                {
                                    isSpecialDayOff = true;
                                }
                                if (!isSpecialDayOff)
                                {
                                    if (TimeSpan.Compare(tempDate.TimeOfDay, specialCheck.StartTime.TimeOfDay) >= 0)
                                    {
                                        if (specialCheck.EndTime.TimeOfDay == TimeSpan.Parse("00:00:00"))
                                        {
                                            isSpecialOperating = true;
                                        }
                                        else if (TimeSpan.Compare(tempDate.TimeOfDay, specialCheck.EndTime.TimeOfDay) <= 0)
                                        {
                                            isSpecialOperating = true;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!isSpecialOperating)
                            {
                                // The weekly hours use the same start and end rule. A weekday with
                                // no entry is treated as open.
                                if (dayoffCheck != null)
                                {
                                    if (dayoffCheck.isDayOff)
                                    {
                                        isDayOff = true;
                                    }
                                    if (!isDayOff)
                                    {
                                        if (TimeSpan.Compare(tempDate.TimeOfDay, dayoffCheck.StartTime.TimeOfDay) >= 0)
                                        {
                                            if (dayoffCheck.EndTime.TimeOfDay == TimeSpan.Parse("00:00:00"))
                                            {
                                                isOpenOperating = true;
                                            }
                                            else if (TimeSpan.Compare(tempDate.TimeOfDay, dayoffCheck.EndTime.TimeOfDay) <= 0)
                                            {
                                                isOpenOperating = true;
                                            }
                                        }
                                    }
                                }
                                else
                                    isOpenOperating = true;
                            }
                        }

                        // Only a row with exactly the same time matches, so a reading a few
                        // seconds off creates a new row.
                        FFCameraCountingValue exist = existsCountingValue.Where(w => w.ValueDateTime == tempDate).FirstOrDefault();
                        FFCameraCountingValue value = new FFCameraCountingValue();
                        value.CameraId = camera.ID;

                        // On day-off and closed slots, a new row gets zero counts. Inside opening
                        // hours a new row takes the camera's counts, and an existing row is changed
                        // to them.
                        if (isSpecialDayOff || isDayOff)
                        {
                            // In this case and in the closed case below, an existing row is left
                            // as stored, and no new row is created for it.
                            value.ValueIn = 0;
                            value.ValueOut = 0;
                        }
                        else if (isSpecialOperating || isOpenOperating)
                        {
                            value.ValueIn = item.inCount;
                            value.ValueOut = item.outCount;
                            if (exist != null)
                            {
                                exist.ValueIn = item.inCount;
                                exist.ValueOut = item.outCount;
                                ffCameraCountingValueService.UpdateCameraCountingValueBulk(exist);
                            }
                        }
                        else
                        {
                            value.ValueIn = 0;
                            value.ValueOut = 0;
                        }
                        // This is midnight of the reading's day, built by formatting the date and
                        // parsing it back. It is the base for the quarter-hour index.
                        DateTime nowDate = DateTime.Parse(tempDate.ToString("yyyy/MM/dd 00:00:00"));
                        // A reading dated 1970 builds a record with the TimeServer error type. It
                        // is neither stored nor added to the hourly sums.
                        if (tempDate.Year == 1970)
                        {
                            FFCounterCameraHC log1970camera = new FFCounterCameraHC
                            {
                                BranchName = camera.BranchName,
                                Code = camera.BranchCode,
                                CompanyCode = camera.CompanyCode,
                                ErrorType = FFErrorType.TimeServer.Code,
                                ExternalIP = camera.ExternalIP,
                                ExternalPort = camera.ExternalPort,
                                Message = FFErrorType.TimeServer.Message,
                                Name = camera.CameraName,
                                Timestamp = DateTime.Now.ConvertToTimestamp(),
                                DateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                            };
                        }
                        else
                        {
                            // Stops at the first reading later than the server clock shifted by
                            // (camera offset minus server UTC hours). Example: offset 7 on a UTC+7
                            // server without daylight saving compares against DateTime.Now itself.
                            // Because readings come oldest first, a future reading ends the batch
                            // and only it and later readings are skipped.
                            if (tempDate > DateTime.Now.AddHours(Offsets - TimeType))
                            {
                                break;
                            }
                            // The index is the quarter-hour slot since midnight. 09:15 gives 33300
                            // seconds / 900 = 37, and 10:05 truncates to 40. A reading at midnight
                            // gives 0 and becomes 96, so slots run from 1 to 96.
                            int index = (int)((tempDate - nowDate).TotalSeconds / 900);
                            index = index == 0 ? 96 : index;

                            // The counts are added before the check below, so the reading that
                            // closes an hour is part of that hour's sum.
                            hourIn += value.ValueIn;
                            hourOut += value.ValueOut;

                            // An index divisible by 4 puts the reading in the first quarter of an
                            // hour, such as 10:00. The running sum then goes to the hour before,
                            // truncated to 09:00, so readings at 09:15, 09:30, 09:45 and 10:00
                            // make up the 09:00 row. The midnight slot 96 sends its sum to 23:00
                            // of the previous day. The sum holds only readings from this batch
                            // since the previous flush.
                            if (index % 4 == 0)
                            {
                                DateTime anHourEarlier = tempDate.AddHours(-1);
                                anHourEarlier = new DateTime(anHourEarlier.Year, anHourEarlier.Month, anHourEarlier.Day, anHourEarlier.Hour, 0, 0);

                                var hourExists = existsHourlyValue.Where(w => w.ValueDateTime == anHourEarlier).FirstOrDefault();
                                if (hourExists != null)
                                {
                                    // An existing hourly row is overwritten with the new sum, not
                                    // added to.
                                    hourExists.ValueIn = hourIn;
                                    hourExists.ValueOut = hourOut;
                                    ffCameraHourlyValueService.UpdateCameraHourlyValueBulk(hourExists);
                                }
                                else
                                {
                                    FFCameraHourlyValue hourly = new FFCameraHourlyValue();
                                    hourly.CameraId = camera.ID;
                                    hourly.Timestamp = anHourEarlier.ConvertToTimestamp();
                                    hourly.ValueDateTime = anHourEarlier;
                                    hourly.ValueTimestamp = DateTime.Now;
                                    hourly.Day = (int)anHourEarlier.DayOfWeek;
                                    hourly.ValueIn = hourIn;
                                    hourly.ValueOut = hourOut;
                                    ffCameraHourlyValueService.CreateCameraHourlyValueBulk(hourly);
                                    // The new row is added to the loaded list, so a later flush
                                    // for the same hour updates it instead of creating a second
                                    // row.
                                    existsHourlyValue.Add(hourly);
                                }
                                // The running sums restart for the next hour.
                                hourIn = 0;
                                hourOut = 0;
                            }

                            // New rows take the slot index as Counter. Existing rows keep their
                            // stored Counter and time.
                            if (exist == null)
                            {
                                value.ValueDateTime = tempDate;
                                value.Day = (int)value.ValueDateTime.DayOfWeek;
                                value.Counter = index;
                                value.ValueTimestamp = DateTime.Now;
                                ffCameraCountingValueService.CreateCameraCountingValueBulk(value);
                            }

                            // Slot 96, the midnight reading, builds a record with ErrorType 0 and
                            // the message OK.
                            if (index == 96)
                            {
                                FFCounterCameraHC logcamera = new FFCounterCameraHC
                                {
                                    BranchName = camera.BranchName,
                                    Code = camera.BranchCode,
                                    CompanyCode = camera.CompanyCode,
                                    ErrorType = 0,
                                    ExternalIP = camera.ExternalIP,
                                    ExternalPort = camera.ExternalPort,
                                    Message = "OK",
                                    Name = camera.CameraName,
                                    Timestamp = DateTime.Now.ConvertToTimestamp(),
                                    DateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                                };
                            }
                        }

                    }
                    // Counting values are saved before hourly values, and both saves run before
                    // Complete. If either save throws, Complete is skipped and the scope does not
                    // commit.
                    ffCameraCountingValueService.SaveFFCameraCountingValue();
                    ffCameraHourlyValueService.SaveFFCameraHourlyValue();
                    transaction.Complete();
                }
                catch (Exception ex)
                {
                    // The exception is dropped, and the caller sees only -1.
                    transaction.Dispose();
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Stores wifi counts for one camera, creating or overwriting one row per reading time, and
        /// sums them into the OutsideTraffic column of hourly rows. Unlike the counting method, it
        /// keeps every reading, checks no opening hours and has no special case for 1970 dates.
        /// </summary>
        public int InsertWifiPi(FFWifiValueViewModel counting, string serial = null)
        {
            FFCamera camera = null;
            if (serial == null)
            {
                camera = ffCameraService.GetCamera(w => w.CompanyCode == counting.cameraData.CompanyCode && w.CameraName == counting.cameraData.CameraName);
            }
            else
            {
                camera = ffCameraService.GetCamera(w => w.Serial == serial);
            }
            int hour = 0;
            TimeSpan utcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            bool isDst = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now);
            double Offsets = counting.cameraData.Offset;
            double TimeType = (isDst ? utcOffset.TotalHours - 1 : utcOffset.TotalHours);

            // Readings are sorted oldest first, so the break on a future reading skips only that
            // reading and the ones after it, and the hourly sums follow time order.
            counting.data = counting.data.OrderBy(o => o.timestamp).ToList();

            DateTime firstTime = counting.data.First().timestamp.ConvertToDateTime().AddHours(Offsets);
            DateTime lastTime = counting.data.Last().timestamp.ConvertToDateTime().AddHours(Offsets);

            IEnumerable<FFCameraWifiValue> existsWifiValue = ffCameraWifiValueService.GetCameraWifiValues(w => w.CameraId == camera.ID && w.ValueDateTime >= firstTime && w.ValueDateTime <= lastTime);

            firstTime = new DateTime(firstTime.Year, firstTime.Month, firstTime.Day, firstTime.Hour, 0, 0).AddHours(-6);
            lastTime = new DateTime(lastTime.Year, lastTime.Month, lastTime.Day, lastTime.Hour, 0, 0).AddHours(6);

            List<FFCameraHourlyValue> existsHourlyValue = ffCameraHourlyValueService.GetCameraHourlyValues(w => w.CameraId == camera.ID && w.ValueDateTime >= firstTime && w.ValueDateTime <= lastTime).ToList();

            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))
            {
                try
                {
                    foreach (WifiValue item in counting.data)
                    {
                        DateTime tempDate = item.timestamp.ConvertToDateTime().AddHours(Offsets);
                        FFCameraWifiValue exist = existsWifiValue.Where(w => w.ValueDateTime == tempDate).FirstOrDefault();
                        FFCameraWifiValue value = new FFCameraWifiValue();
                        value.CameraId = camera.ID;
                        // Value is set before the future-time check, but a reading that triggers
                        // the break is never stored.
                        value.Value = item.count;
                        DateTime nowDate = DateTime.Parse(tempDate.ToString("yyyy/MM/dd 00:00:00"));

                        // The cut-off is the server clock shifted by the camera offset minus the
                        // server's standard UTC hours. With offset 7 on a UTC+7 server it is
                        // DateTime.Now itself.
                        if (tempDate > DateTime.Now.AddHours(Offsets - TimeType))
                        {
                            break;
                        }

                        value.ValueDateTime = tempDate;
                        value.Day = (int)value.ValueDateTime.DayOfWeek;
                        // This is the same quarter-hour slot as in the counting method: 09:15
                        // gives 37, and midnight gives 96.
                        int index = (int)((tempDate - nowDate).TotalSeconds / 900);
                        index = index == 0 ? 96 : index;
                        value.Counter = index;
                        value.ValueTimestamp = DateTime.Now;
                        // The count is added before the flush check, so the reading at minute 15
                        // is part of the sum it closes.
                        hour += value.Value;

                        // The flush happens only at exactly minute 15. A reading at 10:15 writes
                        // the sum into the 09:00 row, so that row holds the readings since the
                        // previous flush, such as 09:30, 09:45, 10:00 and 10:15. Readings at other
                        // minutes only add to the sum.
                        if (tempDate.Minute == 15)
                        {                         
                                DateTime anHourEarlier = tempDate.AddHours(-1);
                                anHourEarlier = new DateTime(anHourEarlier.Year, anHourEarlier.Month, anHourEarlier.Day, anHourEarlier.Hour, 0, 0);

                                var hourExists = existsHourlyValue.Where(w => w.ValueDateTime == anHourEarlier).FirstOrDefault();
                                if (hourExists != null)
                                {
                                    // Only OutsideTraffic is overwritten, so the counting columns
                                    // of the row keep their values.
                                    hourExists.OutsideTraffic = hour;
                            ffCameraHourlyValueService.UpdateCameraHourlyValueBulk(hourExists);
                                }
                                else
                                {
                                    FFCameraHourlyValue hourly = new FFCameraHourlyValue();
                                    hourly.CameraId = camera.ID;
                                    hourly.Timestamp = anHourEarlier.ConvertToTimestamp();
                                    hourly.ValueDateTime = anHourEarlier;
                                    hourly.ValueTimestamp = DateTime.Now;
                                    hourly.Day = (int)anHourEarlier.DayOfWeek;
                                    hourly.OutsideTraffic = hour;
                                    ffCameraHourlyValueService.CreateCameraHourlyValueBulk(hourly);
                                    existsHourlyValue.Add(hourly);
                                }
                                hour = 0;
                        }

                        // A row matched by its exact time gets only the new count. Its Counter and
                        // ValueTimestamp stay as stored.
                        if (exist != null)
                        {
                            exist.Value = item.count;
                            ffCameraWifiValueService.UpdateCameraWifiValueBulk(exist);
                        }
                        else
                            ffCameraWifiValueService.CreateCameraWifiValueBulk(value);
                    }
                    ffCameraWifiValueService.SaveFFCameraWifiValue();
                    transaction.Complete();
                }
                catch (Exception ex)
                {
                    transaction.Dispose();
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Stores one heat-zone value for a given camera, one row per clock hour. A row already
        /// stored anywhere in the reading's hour is overwritten; otherwise a new row is created.
        /// The branch's weekly and special operating hours decide ValueTimestamp and PatchStatus
        /// through CompositeOperatingHourService.
        /// </summary>
        public int InsertHeatZoneHourlyPi(FFCamera ffCamera, FFHeatZoneHourlyValueViewModel counting)
        {
            TimeSpan utcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            bool isDst = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now);
            double Offsets = counting.cameraData.Offset;
            double TimeType = (isDst ? utcOffset.TotalHours - 1 : utcOffset.TotalHours);

            // Rows are loaded from one hour either side of the shifted reading time, which covers
            // the whole clock hour searched below. For example, a reading at 09:40 loads 08:40 to
            // 10:40.
            DateTime firstTime = counting.timestamp.ConvertToDateTime().AddHours(Offsets - 1);
            DateTime lastTime = counting.timestamp.ConvertToDateTime().AddHours(Offsets + 1);

            List<FFCameraHeatValue> existsHourlyValue = ffCameraHeatValueService.GetMany(w => w.CameraId == ffCamera.ID && w.ValueDateTime >= firstTime && w.ValueDateTime <= lastTime).ToList();
            var timestamp = existsHourlyValue.Count != 0 ? existsHourlyValue.First().ValueDateTime : DateTime.Now;
            // Both sets of operating hours are loaded before the transaction opens.
            var branchOperatingHours = CompositeOperatingHourService.GetBranchOperatingHour(ffCamera.BranchId);
            var branchSpecialOperatingHours = CompositeOperatingHourService.GetBranchSpecialOperatingHour(ffCamera.BranchId);

            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))
            {
                try
                {
                    DateTime tempDate = counting.timestamp.ConvertToDateTime().AddHours(Offsets);
                    DateTime forCon1 = new DateTime(tempDate.Year, tempDate.Month, tempDate.Day, tempDate.Hour, 0, 0);
                    // Any row whose time falls in the reading's clock hour matches. For example, a
                    // reading at 09:40 matches a row stored at 09:05.
                    FFCameraHeatValue exist = existsHourlyValue.Find(w => w.CameraId == ffCamera.ID && w.ValueDateTime >= forCon1 && w.ValueDateTime < forCon1.AddHours(1));
                    if (exist == null)
                    {
                        FFCameraHeatValue value = new FFCameraHeatValue();
                        value.CameraId = ffCamera.ID;
                        value.Value = counting.data;
                        // The unrounded reading time is stored, and a later reading in the same
                        // hour still finds this row through the hour range.
                        value.ValueDateTime = tempDate;
                        value.Day = (int)value.ValueDateTime.DayOfWeek;
                        value.Timestamp = counting.timestamp;
                        // A ResolutionScale of 0 is stored as 1, both here and on update.
                        value.ResolutionScale = counting.ResolutionScale == 0 ? 1 : counting.ResolutionScale;
                        value.IsActive = counting.IsActive;

                        value.ValueTimestamp = CompositeOperatingHourService.AssignDate(tempDate, branchOperatingHours, branchSpecialOperatingHours);
                        value.PatchStatus = CompositeOperatingHourService.AssignOperatingStatus(tempDate, branchOperatingHours, branchSpecialOperatingHours, true);
                        ffCameraHeatValueService.CreateCameraHeatValue(value);
                    }
                    else
                    {
                        // The existing row keeps its ValueDateTime and ValueTimestamp. The value,
                        // status, active flag, raw timestamp and scale are replaced.
                        exist.Value = counting.data;
                        exist.PatchStatus = CompositeOperatingHourService.AssignOperatingStatus(tempDate, branchOperatingHours, branchSpecialOperatingHours, true);
                        exist.IsActive = counting.IsActive;
                        exist.Timestamp = counting.timestamp;
                        exist.ResolutionScale = counting.ResolutionScale == 0 ? 1 : counting.ResolutionScale;
                        ffCameraHeatValueService.UpdateCameraHeatValue(exist);
                    }

                    ffCameraHeatValueService.SaveFFCameraHeatValue();
                    transaction.Complete();
                }
                catch (Exception ex)
                {
                    // Any failure while matching, creating or saving discards the work and returns
                    // -1.
                    transaction.Dispose();
                    return -1;
                }
                return 0;
            }
        }

        /// <summary>
        /// Writes heatmap dwell, pass-by and stay figures into the hourly value rows of a given
        /// camera. Each reading gets a status on the caller's object: 0 when its row was updated or
        /// created, or 2 when its own step threw. A failing reading does not stop the others. The
        /// method returns -1 only when the save or the work outside the loop throws.
        /// </summary>
        public int InsertHeatmapHourlyPi(FFCamera ffCamera, FFHeatmapHourlyValueViewModel counting)
        {
            TimeSpan utcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            bool isDst = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now);
            double Offsets = counting.cameraData.Offset;
            double TimeType = (isDst ? utcOffset.TotalHours - 1 : utcOffset.TotalHours);

            // counting.data is replaced by a sorted list of the same item objects, so the status
            // values set below can be read by the caller.
            counting.data = counting.data.OrderBy(o => o.timestamp).ToList();

            // On an empty list, FirstOrDefault gives null, and reading its timestamp throws before
            // the transaction opens. The one-hour margins make the loaded rows cover the whole
            // clock hour of the first and last readings.
            DateTime firstTime = counting.data.FirstOrDefault().timestamp.ConvertToDateTime().AddHours(Offsets - 1);
            DateTime lastTime = counting.data.LastOrDefault().timestamp.ConvertToDateTime().AddHours(Offsets + 1);

            List<FFCameraHourlyValue> existsHourlyValue = ffCameraHourlyValueService.GetCameraHourlyValues(w => w.CameraId == ffCamera.ID && w.ValueDateTime >= firstTime && w.ValueDateTime <= lastTime).ToList();

            using (TransactionScope transaction = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = IsolationLevel.ReadCommitted }))
            {
                try
                {
                    foreach (HeatmapHourlyValue item in counting.data)
                    {
                        try
                        {
                            DateTime tempDate = item.timestamp.ConvertToDateTime().AddHours(Offsets);
                            DateTime forCon1 = new DateTime(tempDate.Year, tempDate.Month, tempDate.Day, tempDate.Hour, 0, 0);
                            // Any hourly row in the reading's clock hour matches, including the
                            // hour-start rows written by the counting and wifi methods.
                            FFCameraHourlyValue exist = existsHourlyValue.Find(w => w.CameraId == ffCamera.ID && w.ValueDateTime >= forCon1 && w.ValueDateTime < forCon1.AddHours(1));
                            if (exist != null)
                            {
                                exist.HeatMapAvgDwell = item.avgdwell;
                                exist.HeatMapPassBy = item.passby;
                                exist.HeatMapStay = item.stay;
                                // Only the heatmap columns and ValueTimestamp change, so counts
                                // and OutsideTraffic already in the row are kept.
                                exist.ValueTimestamp = DateTime.Now;
                                item.status = 0;
                                ffCameraHourlyValueService.UpdateCameraHourlyValueBulk(exist);
                                item.status = 0;
                            }
                            else
                            {
                                FFCameraHourlyValue value = new FFCameraHourlyValue();
                                value.CameraId = ffCamera.ID;
                                value.HeatMapAvgDwell = item.avgdwell;
                                value.HeatMapPassBy = item.passby;
                                value.HeatMapStay = item.stay;
                                // The unrounded reading time is stored, whereas the counting and
                                // wifi methods store the start of the hour.
                                value.ValueDateTime = tempDate;

                                value.Day = (int)value.ValueDateTime.DayOfWeek;
                                value.ValueTimestamp = DateTime.Now;
                                value.Timestamp = item.timestamp;
                                item.status = 0;
                                ffCameraHourlyValueService.CreateCameraHourlyValueBulk(value);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is swallowed so the loop goes on to the next reading, and
                            // the save below still runs.
                            item.status = 2; //failed
                        }

                    }
                    // One save covers all readings. If it throws, the whole batch returns -1.
                    ffCameraHourlyValueService.SaveFFCameraHourlyValue();
                    transaction.Complete();
                }
                catch (Exception ex)
                {
                    transaction.Dispose();
                    return -1;
                }

                return 0;
            }
        }
    }
}
