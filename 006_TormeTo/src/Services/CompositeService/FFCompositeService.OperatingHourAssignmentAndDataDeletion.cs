/*
 * Maps timestamps to business days using a branch's weekly and date-specific operating hours,
 * reports whether a branch is open at a moment, and adjusts camera traffic counts for disabled,
 * swing-door and scaled cameras. AssignDate works from the hour lists directly, while AssignDate2
 * first builds windows through OperatingHourSignage and then checks them. DeleteData,
 * InsertShopperDailyPi and InsertWifiThresPi each run inside a ReadCommitted TransactionScope.
 * They save through the injected services and commit only by calling Complete, and they turn any
 * caught exception into a -1 result rather than rethrowing. The CounterSpecialCondition overloads
 * change the rows of the list they are given and return that same list.
 */
using System;
using System.Collections.Generic;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Linq;
using TormeTo.Helper;
using TormeTo.Services.SingularService;
using System.Transactions;
using MongoDB.Bson;
using System.Globalization;
using System.Data.Entity.Validation;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {

        /// <summary>
        /// Assign Date
        /// </summary>
        /// <param name="valueDateTime"></param>
        /// <param name="operatingHour"></param>
        /// <param name="specialHour"></param>
        /// <returns></returns>
        private DateTime AssignDate(DateTime valueDateTime, List<FFBranchOperatingHour> operatingHour, List<FFBranchSpecialOperatingHour> specialHour)
        {
            // Two windows are built, one for the value's own calendar day and one for the day
            // before, because an overnight window that opened yesterday can still cover an
            // early-morning value today.
            FFBranchOperatingHourViewModel dayOperatingHour = new FFBranchOperatingHourViewModel();
            FFBranchOperatingHourViewModel prevDayOperatingHour = new FFBranchOperatingHourViewModel();

            // A special hour for the exact date takes precedence over the weekly hour for that
            // weekday. A date with no entry in either list gets an empty window, so the value
            // falls back to its own calendar date.
            if (specialHour.Where(w => w.Date == valueDateTime.Date).Count() == 0)
            {
                dayOperatingHour = operatingHour.Where(w => w.Day == (int)valueDateTime.DayOfWeek).Select(s => new FFBranchOperatingHourViewModel
                {
                    BranchId = s.BranchId,
                    Day = s.Day,
                    StartTime = s.StartTime,
                    EndTime = s.EndTime
                }).FirstOrDefault() ?? new FFBranchOperatingHourViewModel();
            }
            else
            {
                dayOperatingHour = specialHour.Where(w => w.Date == valueDateTime.Date).Select(s => new FFBranchOperatingHourViewModel
                {
                    BranchId = s.BranchId,
                    Day = (int)s.Date.DayOfWeek,
                    StartTime = s.StartTime,
                    EndTime = s.EndTime
                }).FirstOrDefault() ?? new FFBranchOperatingHourViewModel();
            }
            // Only the time of day is kept from the stored start and placed on the value's date,
            // so the date part stored in StartTime has no effect.
            dayOperatingHour.StartTime = new DateTime(valueDateTime.Year, valueDateTime.Month, valueDateTime.Day) + dayOperatingHour.StartTime.TimeOfDay;

            // An end earlier than the start means the window crosses midnight, so the end is
            // placed on the next day; for example 18:00 to 02:00 on a Tuesday becomes Tuesday
            // 18:00 to Wednesday 02:00. Equal times do not roll over and leave a zero-length
            // window.
            if (dayOperatingHour.EndTime.TimeOfDay < dayOperatingHour.StartTime.TimeOfDay)
            {
                dayOperatingHour.EndTime = new DateTime(valueDateTime.AddDays(1).Year, valueDateTime.AddDays(1).Month, valueDateTime.AddDays(1).Day) + dayOperatingHour.EndTime.TimeOfDay;
            }
            else
            {
                dayOperatingHour.EndTime = new DateTime(valueDateTime.Year, valueDateTime.Month, valueDateTime.Day) + dayOperatingHour.EndTime.TimeOfDay;
            }

            // Same selection for the previous day: a special hour for that exact date wins over
            // the weekly entry for its weekday.
            if (specialHour.Where(w => w.Date == valueDateTime.AddDays(-1).Date).Count() == 0)
            {
                prevDayOperatingHour = operatingHour.Where(w => w.Day == (int)valueDateTime.AddDays(-1).DayOfWeek).Select(s => new FFBranchOperatingHourViewModel
                {
                    BranchId = s.BranchId,
                    Day = s.Day,
                    StartTime = s.StartTime,
                    EndTime = s.EndTime
                }).FirstOrDefault() ?? new FFBranchOperatingHourViewModel();
            }
            else
            {
                prevDayOperatingHour = specialHour.Where(w => w.Date == valueDateTime.AddDays(-1).Date).Select(s => new FFBranchOperatingHourViewModel
                {
                    BranchId = s.BranchId,
                    Day = (int)s.Date.DayOfWeek,
                    StartTime = s.StartTime,
                    EndTime = s.EndTime
                }).FirstOrDefault() ?? new FFBranchOperatingHourViewModel();
            }
            prevDayOperatingHour.StartTime = new DateTime(valueDateTime.AddDays(-1).Year, valueDateTime.AddDays(-1).Month, valueDateTime.AddDays(-1).Day) + prevDayOperatingHour.StartTime.TimeOfDay;

            // The previous day's overnight window ends on the value's own date, for example Monday
            // 18:00 to Tuesday 02:00.
            if (prevDayOperatingHour.EndTime.TimeOfDay < prevDayOperatingHour.StartTime.TimeOfDay)
            {
                prevDayOperatingHour.EndTime = new DateTime(valueDateTime.Year, valueDateTime.Month, valueDateTime.Day) + prevDayOperatingHour.EndTime.TimeOfDay;
            }
            else
            {
                prevDayOperatingHour.EndTime = new DateTime(valueDateTime.AddDays(-1).Year, valueDateTime.AddDays(-1).Month, valueDateTime.AddDays(-1).Day) + prevDayOperatingHour.EndTime.TimeOfDay;
            }

            // Both bounds are inclusive. Trace with 18:00 to 02:00 every day and a value of
            // Tuesday 01:30: today's window, Tuesday 18:00 to Wednesday 02:00, misses, and
            // yesterday's, Monday 18:00 to Tuesday 02:00, contains it, so Monday is returned. A
            // value of Tuesday 20:00 returns Tuesday.
            if (valueDateTime >= dayOperatingHour.StartTime && valueDateTime <= dayOperatingHour.EndTime)
            {
                return new DateTime(valueDateTime.Year, valueDateTime.Month, valueDateTime.Day);
            }
            else if (valueDateTime >= prevDayOperatingHour.StartTime && valueDateTime <= prevDayOperatingHour.EndTime)
            {
                return new DateTime(valueDateTime.AddDays(-1).Year, valueDateTime.AddDays(-1).Month, valueDateTime.AddDays(-1).Day);
            }
            else
            {
                // A value outside both windows, such as during closed hours, is assigned to its
                // own date, just as an in-window value is.
                return new DateTime(valueDateTime.Year, valueDateTime.Month, valueDateTime.Day);
            }
        }

        /// <summary>
        /// Operating Hours Signage 
        /// </summary>
        /// <param name="valueDateTime"></param>
        /// <param name="operatingHour"></param>
        /// <param name="specialHour"></param>
        /// <returns></returns>
        private OperatingHourSignage OperatingHourSignage(DateTime valueDateTime, List<FFBranchOperatingHour> operatingHour, List<FFBranchSpecialOperatingHour> specialHour)
        {
            // These defaults are returned unchanged for any window the code below does not fill.
            FFBranchOperatingHourViewModel dayOperatingHour = new FFBranchOperatingHourViewModel();
            FFBranchOperatingHourViewModel prevDayOperatingHour = new FFBranchOperatingHourViewModel();
            bool found = false;

            // Weekly hours are read only when the special-hour list is completely empty. If the
            // list has any entry, both windows stay as freshly constructed view models.
            if (specialHour.Count == 0)
            {
                // Candidates are the weekly entries for the value's weekday, ordered by ID and
                // placed on the value's date with minutes dropped. An end hour below the start
                // hour is not moved to the next day here.
                var findFrom = operatingHour.Where(w => w.Day == (int)valueDateTime.DayOfWeek)
                    .OrderBy(o => o.ID)
                    .Select(s => new FFBranchOperatingHourViewModel
                    {
                        Day = s.Day,
                        StartTime = new DateTime(valueDateTime.Year, valueDateTime.Month, valueDateTime.Day, s.StartTime.Hour, 0, 0, 0),
                        EndTime = new DateTime(valueDateTime.Year, valueDateTime.Month, valueDateTime.Day, s.EndTime.Hour, 0, 0, 0),
                        BranchId = s.BranchId
                    })
                    .ToList();

                // With several shifts on one day, the shift whose hour range holds the value's
                // hour is chosen, start inclusive and end exclusive. For example, with shifts 9 to
                // 12 and 13 to 18, a value at 12:30 has hour 12, matches neither, and gets an
                // empty model.
                if (findFrom.Count > 1)
                {
                    found = true;
                    dayOperatingHour = findFrom.Find(f => valueDateTime.Hour >= f.StartTime.Hour && valueDateTime.Hour < f.EndTime.Hour) ?? new FFBranchOperatingHourViewModel();
                }
                else if (findFrom.Count == 1)
                {
                    // A single entry is used whether or not the value's hour falls inside it.
                    dayOperatingHour = findFrom.FirstOrDefault();
                }
                else
                {
                    // No weekly entry for the weekday leaves an empty model with BranchId 0.
                    dayOperatingHour.BranchId = 0;
                }
            }

            OperatingHourSignage data = new OperatingHourSignage()
            {
                DayBranchOperatingHour = dayOperatingHour,
                PreviousDayBranchOperatingHour = prevDayOperatingHour
            };

            return data;
        }

        /// <summary>
        /// Assigning Date
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="operatingHour"></param>
        /// <param name="specialHour"></param>
        /// <returns></returns>
        private DateTime AssignDate2(DateTime dateTime, List<FFBranchOperatingHour> operatingHour, List<FFBranchSpecialOperatingHour> specialHour)
        {
            // Unlike AssignDate, both checks here are half-open, with the end exclusive. With a
            // window of 09:00 to 18:00, a value of exactly 18:00 is outside it and falls through
            // to the previous-day check and then to its own date.
            OperatingHourSignage data = OperatingHourSignage(dateTime, operatingHour, specialHour);

            if (dateTime >= data.DayBranchOperatingHour.StartTime && dateTime < data.DayBranchOperatingHour.EndTime)
            {
                return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);
            }
            else if (dateTime >= data.PreviousDayBranchOperatingHour.StartTime && dateTime < data.PreviousDayBranchOperatingHour.EndTime)
            {
                // A value inside the previous-day window is assigned to the day before, at
                // midnight.
                return new DateTime(dateTime.AddDays(-1).Year, dateTime.AddDays(-1).Month, dateTime.AddDays(-1).Day);
            }
            else
            {
                return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day);
            }
        }

        /// <summary>
        /// Assigning operating status
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="operatingHour"></param>
        /// <param name="specialHour"></param>
        /// <returns></returns>
        private string AssignOperatingStatus(DateTime dateTime, List<FFBranchOperatingHour> operatingHour, List<FFBranchSpecialOperatingHour> specialHour)
        {
            string status = "Open";
            // Only the weekly hours are used here; special hours are not consulted. A weekday
            // with no entry has an empty window, so it counts as closed.
            var dayOperatingHour = operatingHour.Where(w => w.Day == (int)dateTime.DayOfWeek).FirstOrDefault() ?? new FFBranchOperatingHour();

            // A day marked as off is closed whatever its start and end times.
            if (dayOperatingHour.isDayOff)
            {
                status = "Closed";
            }
            else
            {
                // The start is cut to the whole hour, but the end keeps its minutes, so stored
                // hours of 09:45 to 17:30 are checked as 09:00 to 17:30.
                var sTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dayOperatingHour.StartTime.Hour, 0, 0);
                var eTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dayOperatingHour.EndTime.Hour, dayOperatingHour.EndTime.Minute, 0);

                // An end before the start is treated as an overnight window on the same calendar
                // day: the branch counts as open from the start until midnight, or from midnight
                // until the end. Trace with 22:00 to 02:30 and a time of 01:00: the end is before
                // the start, and 01:00 is before 02:30, so the status is Open. A time of 12:00 is
                // Closed.
                if (eTime < sTime ? (dateTime >= sTime || dateTime < eTime) : (dateTime >= sTime && dateTime < eTime))
                    status = "Open";
                else
                    status = "Closed";
            }

            return status;
        }

        /// <summary>
        /// Counter special condition for hourly
        /// </summary>
        /// <param name="hourlyData"></param>
        /// <param name="camera"></param>
        /// <returns></returns>
        public List<FFCameraHourlyValue> CounterSpecialCondition(List<FFCameraHourlyValue> hourlyData, FFCamera camera)
        {
            // All with a lambda that always returns true is used only to visit every row, since
            // All stops at the first false. The rows are zeroed in place and the same list is
            // returned.
            if (camera.IsDisabled)
            {
                hourlyData.All(a => { a.ValueIn = 0; a.ValueOut = 0; return true; });
                return hourlyData;
            }
            else
            {
                if (camera.IsSwingDoor)
                {
                    // One percentage is drawn per call and shared by every row in it. Next(-7, 7)
                    // excludes its upper bound, so the value ranges from -7 to 6.
                    Random rnd = new Random();
                    int swingDoorRandomPercentage = rnd.Next(-7, 7);
                    hourlyData.All(a =>
                    {
                        // ValueIn becomes the integer mean of in and out, and ValueOut is then
                        // computed from that new ValueIn. Trace with in 10, out 20 and +5 percent:
                        // ValueIn becomes 15, then (15 + 20) / 2 = 17, and 17 × 1.05 = 17.85 is
                        // truncated to 17.
                        a.ValueIn = (a.ValueIn + a.ValueOut) / 2;
                        a.ValueOut = (int)(((a.ValueIn + a.ValueOut) / 2) * ((100 + swingDoorRandomPercentage) / 100.00));
                        return true;
                    });
                }

                // Only factors above 1 are applied, and both results are truncated toward zero;
                // for example, 15 × 1.5 = 22.5 becomes 22. Factors of 1 or less leave the counts
                // as they are.
                if (camera.CameraScalingFactor > 1)
                {
                    hourlyData.All(a =>
                    {
                        a.ValueIn = (int)(a.ValueIn * camera.CameraScalingFactor);
                        a.ValueOut = (int)(a.ValueOut * camera.CameraScalingFactor);
                        return true;
                    });
                }

                return hourlyData;
            }
        }

        /// <summary>
        /// Counter special condition for minutely
        /// </summary>
        /// <param name="minuteData"></param>
        /// <param name="camera"></param>
        /// <returns></returns>
        public List<FFCameraMinuteValue> CounterSpecialCondition(List<FFCameraMinuteValue> minuteData, FFCamera camera)
        {
            // The minute-level version follows the same steps as the hourly overload: zero if
            // disabled, otherwise swing-door averaging with one random percentage per call, then
            // scaling.
            if (camera.IsDisabled)
            {
                minuteData.All(a => { a.ValueIn = 0; a.ValueOut = 0; return true; });
                return minuteData;
            }
            else
            {
                if (camera.IsSwingDoor)
                {
                    Random rnd = new Random();
                    int swingDoorRandomPercentage = rnd.Next(-7, 7);
                    minuteData.All(a =>
                    {
                        a.ValueIn = (a.ValueIn + a.ValueOut) / 2;
                        a.ValueOut = (int)(((a.ValueIn + a.ValueOut) / 2) * ((100 + swingDoorRandomPercentage) / 100.00));
                        return true;
                    });
                }

                if (camera.CameraScalingFactor > 1)
                {
                    minuteData.All(a =>
                    {
                        a.ValueIn = (int)(a.ValueIn * camera.CameraScalingFactor);
                        a.ValueOut = (int)(a.ValueOut * camera.CameraScalingFactor);
                        return true;
                    });
                }

                return minuteData;
            }
        }

        /// <summary>
        /// Delete Data by date range and camera id
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int DeleteData(DeleteDataVM model)
        {
            // The dates are parsed before the try block, so input not in day/month/year form
            // throws FormatException to the caller instead of returning -1.
            DateTime startDate = DateTime.ParseExact(model.StartDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime endDate = DateTime.ParseExact(model.EndDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            // Counts every row set to zero across all tables, so one time period can add several
            // to the total.
            int recordCounted = 0;
            // Nothing changed below is committed unless Complete is reached. Disposing the scope
            // without completing it rolls the work back.
            using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted
            }))
            {
                try
                {
                    // Rows are kept and their values set to zero rather than being deleted.
                    if (model.isCounting)
                    {
                        // One day is added to the end date so the last day is covered in full. The
                        // hourly filter shows the range as start-inclusive and end-exclusive; for
                        // example, 01/03 to 02/03 covers 1 March 00:00 up to but not including 3
                        // March 00:00.
                        var counting = ffCameraCountingValueService.GetCounting(model.camId, startDate, endDate.AddDays(1));
                        foreach (var i in counting)
                        {
                            i.ValueIn = 0;
                            i.ValueOut = 0;
                            recordCounted++;
                            ffCameraCountingValueService.UpdateCameraCountingValueBulk(i);
                        }

                        DateTime hourlyEndDate = endDate.AddDays(1);
                        var hourly = ffCameraHourlyValueService.GetCameraHourlyValues(v => v.CameraId == model.camId && v.ValueDateTime >= startDate && v.ValueDateTime < hourlyEndDate);
                        foreach (var j in hourly)
                        {
                            j.ValueIn = 0;
                            j.ValueOut = 0;
                            recordCounted++;
                            ffCameraHourlyValueService.UpdateCameraHourlyValueBulk(j);
                        }
                    }

                    if (model.isWiFi)
                    {
                        // Wifi values use the same one-day extension of the end date as the
                        // counting values.
                        var wifi = ffCameraWifiValueService.GetWifi(model.camId, startDate, endDate.AddDays(1));
                        foreach (var k in wifi)
                        {
                            k.Value = 0;
                            recordCounted++;
                            ffCameraWifiValueService.UpdateCameraWifiValueBulk(k);
                        }
                    }

                    // Daily summaries are handled in one pass for both flags, so each row is
                    // updated and counted once even when both flags are set.
                    if (model.isWiFi || model.isCounting)
                    {
                        // This call gets the end date itself, not the date one day later that the
                        // counting and wifi queries use.
                        var rsd = ffReportSummaryDailyService.GetCounting(model.camId, startDate, endDate);
                        foreach (var l in rsd)
                        {
                            if (model.isWiFi)
                            {
                                // Wifi-derived measures are set to zero and the stored MAC lists
                                // to empty strings.
                                l.FifteenMinWifiCount = 0;
                                l.MonthlyCustomer = 0;
                                l.MonthlyCustomerMacs = "";
                                l.NewCustomer = 0;
                                l.OutsideTraffic = 0;
                                l.OverWifiCount = 0;
                                l.ThirteenMinWifiCount = 0;
                                l.TurnInRate = 0;
                                l.WeeklyCustomer = 0;
                                l.WeeklyCustomerMacs = "";
                                l.CustomerMacs = "";
                            }
                            if (model.isCounting)
                            {
                                l.ValueIn = 0;
                                l.ValueOut = 0;
                            }
                            recordCounted++;
                            ffReportSummaryDailyService.UpdateFFReportSummaryDailyBulk(l);
                        }
                    }

                    // Footfall rows follow the same rule: wifi clears OutsideTraffic, and counting
                    // clears the in and out values.
                    if (model.isWiFi || model.isCounting)
                    {
                        var wfc = ffWifiFootfallCountingService.GetCounting(model.camId, startDate, endDate);
                        foreach (var m in wfc)
                        {
                            if (model.isWiFi)
                            {
                                m.OutsideTraffic = 0;
                            }
                            if (model.isCounting)
                            {
                                m.ValueIn = 0;
                                m.ValueOut = 0;
                            }
                            recordCounted++;
                            ffWifiFootfallCountingService.UpdateCameraCountingValueBulk(m);
                        }
                    }

                    // The saves run only after every loop has finished, so all updates are written
                    // together inside the one transaction.
                    ffCameraCountingValueService.SaveFFCameraCountingValue();
                    ffCameraWifiValueService.SaveFFCameraWifiValue();
                    ffReportSummaryDailyService.SaveFFReportSummaryDaily();
                    ffWifiFootfallCountingService.SaveFFWifiFootfallCountingService();

                    scope.Complete();
                }
                catch (Exception e)
                {
                    // Any failure returns -1, however many rows had already been processed, and
                    // the transaction is not completed.
                    scope.Dispose();
                    return -1;
                }
            }
            return recordCounted;
        }

        /// <summary>
        /// Insert shopper data, capture personal info of the shopper
        /// </summary>
        /// <param name="counting"></param>
        /// <returns></returns>
        public long InsertShopperDailyPi(FFShopperDailyValueViewModel counting)
        {
            DateTime currentDateTime = DateTime.Now;
            // The camera is found by the decoded serial from the packet.
            var serial = Utility.DecodeSerial(counting.cameraData.Serial);
            var camera = ffCameraService.GetCamera(w => w.Serial == serial);
            var company = companyService.GetCompany(camera.CompanyCode);

            bool currentIsDst = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now);
            double cameraOffset = counting.cameraData.Offset;
            var currentDiffTime = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            double serverHour = (!currentIsDst ? currentDiffTime.TotalHours : currentDiffTime.TotalHours - 1);
            long last_rowId = 0;
            using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted
            }))
            {
                try
                {
                    // Rows are processed in rowid order, so after the loop last_rowId holds the
                    // highest rowid in the packet.
                    var packet = counting.data.OrderBy(o => o.rowid);
                    List<ShopperValue> values = new List<ShopperValue>();
                    var customer = new List<FFCameraCustomerValue>();
                    foreach (var data in packet)
                    {
                        // ValueDateTime comes from the packet's timestamp, while ValueTimestamp
                        // below records the server's time when the packet arrived.
                        currentDateTime = Utility.ConvertToDateTime(data.timestamp);

                        var addCustomer = new FFCameraCustomerValue();
                        addCustomer.MAC = data.mac;
                        addCustomer.CameraId = camera.ID;
                        addCustomer.ValueDateTime = currentDateTime;
                        addCustomer.ValueTimestamp = DateTime.Now;
                        addCustomer.Day = (int)addCustomer.ValueDateTime.DayOfWeek;
                        addCustomer.first_seen = data.first_seen;
                        addCustomer.last_seen = data.last_seen;
                        addCustomer.count = data.count;
                        // Dwell time is derived as last_seen minus first_seen; for example, 100
                        // and 160 give 60.
                        addCustomer.dwell_time = data.last_seen - data.first_seen;
                        addCustomer.highest = data.highest;
                        addCustomer.lowest = data.lowest;
                        addCustomer.average = data.average;

                        last_rowId = data.rowid;

                        customer.Add(addCustomer);
                        // The incoming item is marked with status 0 once it has been converted.
                        data.status = 0;
                    }

                    // The rows are added in one bulk call and saved once, so the packet is written
                    // as a whole inside the transaction.
                    ffCameraCustomerValueService.CreateCameraCustomerValueBulk(customer);

                    ffCameraCustomerValueService.SaveFFCameraCustomerValueBulk();

                    scope.Complete();
                } 
                catch (System.Data.Entity.Infrastructure.DbUpdateException dbex)
                {
                    scope.Dispose();
                    // A primary key violation two levels into the exception is treated as a packet
                    // that is already stored. The caller then gets the same highest rowid as on
                    // success; for example, a resent packet with rowids 5, 7 and 9 returns 9, and
                    // the transaction is not completed.
                    if (dbex.InnerException != null && dbex.InnerException.InnerException != null && dbex.InnerException.InnerException.Message.Contains("Violation of PRIMARY KEY constraint"))
                    {
                        return last_rowId;
                    }
                    else
                    {
                        return -1;
                    }
                }
                catch (Exception e)
                {
                    scope.Dispose();
                    return -1;
                }
                
            }
            // An empty packet returns 0.
            return last_rowId;
        }

        /// <summary>
        /// insert wifi threshold values and customer macs
        /// </summary>
        /// <param name="counting"></param>
        /// <param name="serial"></param>
        /// <returns></returns>
        public int InsertWifiThresPi(FFWifiThresViewModel counting, string serial = null)
        {
            FFCamera ffCamera = null;
            // A given serial takes priority; otherwise the camera is found by company code and
            // camera name.
            if (!string.IsNullOrEmpty(serial))
            {
                ffCamera = ffCameraService.GetCamera(w => w.Serial == serial);
            }
            else
            {
                ffCamera = ffCameraService.GetCamera(w => w.CompanyCode == counting.cameraData.CompanyCode && w.CameraName == counting.cameraData.CameraName);
            }

            // serverHour is the server's standard UTC offset: while daylight saving is in effect,
            // one hour is taken off the current offset. For example, a current offset of +2 during
            // daylight saving gives 1.
            bool currentIsDst = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now);
            double cameraOffset = counting.cameraData.Offset;
            var currentDiffTime = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            double serverHour = (!currentIsDst ? currentDiffTime.TotalHours : currentDiffTime.TotalHours - 1);

            using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted
            }))
            {
                try
                {
                    foreach (var item in counting.data)
                    {
                        // The packet timestamp is moved by the camera's offset in hours.
                        var tempDate = Utility.ConvertToDateTime(item.timestamp).AddHours(cameraOffset);

                        // An existing reading is found by an exact match on camera and shifted
                        // time.
                        FFCameraWifiThresValue checkWifiThres = ffCameraWifiThresValueService.GetCameraWifiThresValue(w => w.CameraId == ffCamera.ID && w.ValueDateTime == tempDate);
                        var addWifiThres = new FFCameraWifiThresValue();
                        addWifiThres.CameraId = ffCamera.ID;
                        addWifiThres.Over = item.over;
                        addWifiThres.Thirty = item.thirty;
                        addWifiThres.Fifteen = item.fifteen;

                        DateTime actualDate = DateTime.Parse(tempDate.ToString("yyyy/MM/dd 00:00:00"));

                        // The cutoff is now moved by the camera offset minus the server's standard
                        // offset. For example, with a camera at +8 and a server at +8, the cutoff
                        // is simply the server's current time. break ends the whole loop, so
                        // readings after the first late one are skipped even if their own times
                        // are earlier, while those already handled are still committed.
                        if (tempDate > DateTime.Now.AddHours(cameraOffset - serverHour))
                        {
                            break;
                        }

                        addWifiThres.ValueDateTime = tempDate;
                        addWifiThres.Day = (int)addWifiThres.ValueDateTime.DayOfWeek;
                        addWifiThres.ValueTimestamp = DateTime.Now;

                        // An existing reading has only its three threshold counts replaced, and
                        // its other fields are kept.
                        if (checkWifiThres != null)
                        {
                            //Update
                            checkWifiThres.Fifteen = item.fifteen;
                            checkWifiThres.Thirty = item.thirty;
                            checkWifiThres.Over = item.over;
                            ffCameraWifiThresValueService.UpdateCameraWifiThresValue(checkWifiThres);
                        }
                        else
                            ffCameraWifiThresValueService.CreateCameraWifiThresValue(addWifiThres);

                        // Customer rows are created only with a new reading, so re-sending a
                        // packet does not add its MACs again.
                        if (checkWifiThres == null)
                        foreach (string mac in item.mac_address)
                        {
                            var addCustomer = new FFCameraCustomerValue();
                            addCustomer.MAC = mac;
                            // Each MAC is stored both as given and as the result of
                            // Utility.Encrypt.
                            addCustomer.HashMac = Utility.Encrypt(mac);
                            addCustomer.CameraId = ffCamera.ID;
                            addCustomer.ValueDateTime = tempDate;
                            addCustomer.ValueTimestamp = DateTime.Now;
                            addCustomer.Day = (int)addCustomer.ValueDateTime.DayOfWeek;

                            ffCameraCustomerValueService.CreateCameraCustomerValue(addCustomer);
                        }
                    }
                    scope.Complete();
                }
                catch (Exception e)
                {
                    scope.Dispose();
                    return -1;
                }
            }
            // 0 means every reading up to the cutoff was committed; -1 is returned on any failure.
            return 0;
        }
    }
}
