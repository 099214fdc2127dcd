/*
 * Stores a camera's timestamped wifi threshold readings and the MAC entries seen with them, and
 * reads back counting data for one camera or branch over a time window. InsertWifiThresPi resolves
 * the camera, shifts each reading's time by the camera's offset and upserts one threshold row per
 * time inside a single transaction, adding customer rows only for new readings. The read methods
 * parse dd/MM/yyyy strings, widen the range to whole days or weeks, query hourly or counting
 * values and map them to view models with the static AutoMapper Mapper.
 */
using AutoMapper;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns 0 after committing, or -1 when anything inside the try throws. The camera is
        /// matched by serial when one is given, otherwise by company code and camera name. If
        /// ffCamera ends up null, reading ffCamera.ID inside the try throws and the method returns
        /// -1.
        /// </summary>
        public int InsertWifiThresPi(FFWifiThresWithTimeViewModel counting, string serial = null)
        {
            FFCamera ffCamera = null;

            if (!string.IsNullOrEmpty(serial))
            {
                ffCamera = ffCameraService.GetCamera(w => w.Serial == serial);
            }
            else
            {
                ffCamera = ffCameraService.GetCamera(w => w.CompanyCode == counting.cameraData.CompanyCode && w.CameraName == counting.cameraData.CameraName);
            }

            // The UTC offset of the server's local zone at this moment, including daylight saving
            // when it is in effect.
            TimeSpan localTime = System.TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);

            double diff = 0;
            // diff is the zone's offset with one daylight-saving hour taken off. For example, a
            // zone at UTC+3 during daylight saving gives 3, so diff is 2.
            if (!System.TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now))
            {
                diff = localTime.TotalHours;
            }
            else
            {
                diff = localTime.TotalHours - 1;
            }

            // Hours added to every reading's converted timestamp before it is stored or compared.
            double offset = counting.cameraData.Offset;

            // All updates and inserts in the loop join one ReadCommitted transaction, which
            // commits only if Complete is reached.
            using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
            {
                try
                {
                    foreach (var k in counting.data)
                    {
                        // For example, with an offset of 2, a timestamp that converts to 10:00 is
                        // stored as 12:00.
                        var tempDate = Utility.ConvertToDateTime(k.timestamp).AddHours(offset);

                        // An existing row for the same camera and shifted time decides two things:
                        // whether this reading updates or inserts, and whether its MAC entries are
                        // added.
                        var wifiThresValue =
                            ffCameraWifiThresValueService.GetCameraWifiThresValue(w => w.CameraId == ffCamera.ID && w.ValueDateTime == tempDate);

                        var newWifiThresValue = new FFCameraWifiThresValue();
                        {

                            newWifiThresValue.CameraId = ffCamera.ID;

                            newWifiThresValue.Over = k.over;
                            newWifiThresValue.Thirty = k.thirty;
                            newWifiThresValue.Fifteen = k.fifteen;

                            DateTime valueDate = DateTime.Parse(tempDate.ToString("yyyy/MM/dd 00:00:00"));

                            // Readings later than now plus (offset - diff) hours end the whole
                            // loop, so any entries after them in counting.data are skipped too.
                            // With offset 3 and diff 2 the cutoff is one hour ahead of now. Rows
                            // written before the break are still committed, because Complete
                            // follows the loop.
                            if (tempDate > DateTime.Now.AddHours((offset - diff)))
                            {
                                break;
                            }

                            newWifiThresValue.ValueDateTime = tempDate;
                            newWifiThresValue.Day = (int)newWifiThresValue.ValueDateTime.DayOfWeek;
                        }

                        // Records when the row was written, not when it was measured.
                        newWifiThresValue.ValueTimestamp = DateTime.Now;

                        // On an existing row only the three counts are overwritten. Its
                        // ValueDateTime, Day and ValueTimestamp keep their earlier values.
                        if (wifiThresValue != null)
                        {

                            wifiThresValue.Fifteen = k.fifteen;
                            wifiThresValue.Thirty = k.thirty;
                            wifiThresValue.Over = k.over;

                            ffCameraWifiThresValueService.UpdateCameraWifiThresValue(wifiThresValue);
                        }
                        else
                            ffCameraWifiThresValueService.CreateCameraWifiThresValue(newWifiThresValue);

                        // MAC entries are inserted as new rows only with a new reading, so
                        // resending the same reading does not add its devices again.
                        if (wifiThresValue == null)
                        foreach (WifiDoor macAddress in k.mac_address)
                        {
                            // One customer row per reported MAC, stamped with the same shifted
                            // time as the threshold row, so both can be joined on camera and time.
                            var customerValue = new FFCameraCustomerValue();

                            {
                                customerValue.MAC = macAddress.mac;
                                // The plain MAC and its Utility.Encrypt form are both stored on
                                // the row.
                                customerValue.HashMac = Utility.Encrypt(macAddress.mac);
                                customerValue.CameraId = ffCamera.ID;
                                customerValue.ValueDateTime = tempDate;
                                customerValue.ValueTimestamp = DateTime.Now;
                                customerValue.Day = (int)customerValue.ValueDateTime.DayOfWeek;
                                customerValue.first_seen = macAddress.first_seen;
                                customerValue.last_seen = macAddress.last_seeen;
                                customerValue.count = macAddress.count;
                            }

                            ffCameraCustomerValueService.CreateCameraCustomerValue(customerValue);
                        }

                    }

                    // Complete must come before the return, so that disposing the scope at the end
                    // of the using commits instead of rolling back.
                    scope.Complete();

                    return 0;
                }
                
                catch (Exception)
                {
                    // Disposing without Complete rolls back every row written in this call. The
                    // exception itself is dropped, and the caller only sees -1.
                    scope.Dispose();
                    return -1;
                }
            }
        }

        /// <summary>
        /// Returns one camera's hourly values between hourFrom and hourTo on a single day, both
        /// ends included. For example, hourFrom 8 and hourTo 10 cover midnight+8h through
        /// midnight+10h, so a row stamped exactly 10:00 is returned.
        /// </summary>
        public FFCountingQuarterHourViewModel GetCountingQuarterHour(QuaterHourViewModel model)
        {
            FFCamera ffCamera = ffCameraService.GetCamera(w => w.BranchName == model.BranchName && w.CameraName == model.CameraName);
            DateTime valueDate = DateTime.ParseExact(model.Date, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

            var dateFrom = valueDate.AddHours(model.hourFrom);
            var dateTo = valueDate.AddHours(model.hourTo);
            // Hourly rows are copied field by field into FFCameraCountingValue so that every query
            // here maps through the same FFCameraCountingValueViewModel mapping.
            var counting = ffCameraHourlyValueService.GetCameraHourlyValues(v => v.CameraId == ffCamera.ID && v.ValueDateTime >= dateFrom && v.ValueDateTime <= dateTo).OrderBy(o => o.ValueDateTime);

            List<FFCameraCountingValue> ffCameraCountingValues = new List<FFCameraCountingValue>();

            foreach (var c in counting)
            {
                ffCameraCountingValues.Add(new FFCameraCountingValue()
                {
                    CameraId = c.CameraId,
                    Day = c.Day,
                    ValueDateTime = c.ValueDateTime,
                    ValueIn = c.ValueIn,
                    ValueOut = c.ValueOut,
                    ValueTimestamp = c.ValueTimestamp
                });
            }

            var result = new FFCountingQuarterHourViewModel();
            // Mapper.Map is handed ffCamera even when the camera lookup found nothing.
            result.Camera = Mapper.Map<FFCameraViewModel>(ffCamera);
            result.Countings = Mapper.Map<List<FFCameraCountingValueViewModel>>(ffCameraCountingValues);

            return result;
        }

        /// <summary>
        /// dateTo is moved to 23:59:59 of that day, as in GetCountingDay, so the last day is
        /// included in full.
        /// </summary>
        public FFCountingQuarterHourViewModel GetCountingAllQuarterHour(QuaterHourViewModel model)
        {
            FFCamera ffCamera = ffCameraService.GetCamera(w => w.BranchName == model.BranchName && w.CameraName == model.CameraName);
            DateTime dateFrom = DateTime.ParseExact(model.dateFrom, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            DateTime dateTo = DateTime.ParseExact(model.dateTo, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture).AddHours(23).AddMinutes(59).AddSeconds(59);

            // Both bounds are inclusive, and the results are ordered by time, as in the single-day
            // query.
            var counting = ffCameraHourlyValueService.GetCameraHourlyValues(v => v.CameraId == ffCamera.ID && v.ValueDateTime >= dateFrom && v.ValueDateTime <= dateTo).OrderBy(o => o.ValueDateTime);

            List<FFCameraCountingValue> ffCameraCountingValues = new List<FFCameraCountingValue>();

            foreach (var c in counting)
            {
                ffCameraCountingValues.Add(new FFCameraCountingValue()
                {
                    CameraId = c.CameraId,
                    Day = c.Day,
                    ValueDateTime = c.ValueDateTime,
                    ValueIn = c.ValueIn,
                    ValueOut = c.ValueOut,
                    ValueTimestamp = c.ValueTimestamp
                });
            }

            var result = new FFCountingQuarterHourViewModel();
            result.Camera = Mapper.Map<FFCameraViewModel>(ffCamera);
            result.Countings = Mapper.Map<List<FFCameraCountingValueViewModel>>(ffCameraCountingValues);

            return result;
        }

        /// <summary>
        /// Returns the same result as GetCountingAllQuarterHour, but takes a DayViewModel: hourly
        /// values from the start of dateFrom through 23:59:59 of dateTo.
        /// </summary>
        public FFCountingQuarterHourViewModel GetCountingDay(DayViewModel model)
        {
            FFCamera ffCamera = ffCameraService.GetCamera(w => w.BranchName == model.BranchName && w.CameraName == model.CameraName);
            DateTime dateFrom = DateTime.ParseExact(model.dateFrom, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            DateTime dateTo = DateTime.ParseExact(model.dateTo, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

            dateTo = dateTo.AddHours(23).AddMinutes(59).AddSeconds(59);
            var counting = ffCameraHourlyValueService.GetCameraHourlyValues(v => v.CameraId == ffCamera.ID && v.ValueDateTime >= dateFrom && v.ValueDateTime <= dateTo).OrderBy(o => o.ValueDateTime);
            List<FFCameraCountingValue> ffCameraCountingValues = new List<FFCameraCountingValue>();

            foreach (var c in counting)
            {
                ffCameraCountingValues.Add(new FFCameraCountingValue()
                {
                    CameraId = c.CameraId,
                    Day = c.Day,
                    ValueDateTime = c.ValueDateTime,
                    ValueIn = c.ValueIn,
                    ValueOut = c.ValueOut,
                    ValueTimestamp = c.ValueTimestamp
                });
            }

            var result = new FFCountingQuarterHourViewModel();
            result.Camera = Mapper.Map<FFCameraViewModel>(ffCamera);
            result.Countings = Mapper.Map<List<FFCameraCountingValueViewModel>>(ffCameraCountingValues);

            return result;
        }

        /// <summary>
        /// The camera is matched on BranchName alone, so the result uses whichever camera GetCamera
        /// returns for that branch. Rows come from ffCameraCountingValueService.GetCounting and are
        /// mapped directly, without the hourly-value copy step.
        /// </summary>
        public FFCountingQuarterHourViewModel GetCountingDayByBranch(DayViewModel model)
        {
            FFCamera ffCamera = ffCameraService.GetCamera(w => w.BranchName == model.BranchName);
            DateTime dateFrom = DateTime.ParseExact(model.dateFrom, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            DateTime dateTo = DateTime.ParseExact(model.dateTo, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            dateTo = dateTo.AddHours(23).AddMinutes(59).AddSeconds(59);

            var counting = ffCameraCountingValueService.GetCounting(ffCamera.ID, dateFrom, dateTo);

            var result = new FFCountingQuarterHourViewModel();
            result.Camera = Mapper.Map<FFCameraViewModel>(ffCamera);
            result.Countings = Mapper.Map<List<FFCameraCountingValueViewModel>>(counting);

            return result;
        }

        /// <summary>
        /// Takes DateTime bounds directly and queries by branch code with no camera lookup, so
        /// result.Camera is left unset. Only end is pushed to 23:59:59, and start is used exactly
        /// as passed.
        /// </summary>
        public FFCountingQuarterHourViewModel GetCountingDay(string branchCode, DateTime start, DateTime end)
        {
            end = end.AddHours(23).AddMinutes(59).AddSeconds(59);

            var counting = ffCameraCountingValueService.GetCountingByBranch(branchCode, start, end);

            var result = new FFCountingQuarterHourViewModel();
            result.Countings = Mapper.Map<List<FFCameraCountingValueViewModel>>(counting);

            return result;
        }

        /// <summary>
        /// The caller supplies the camera id, so no camera is looked up and result.Camera stays
        /// unset. The range runs from dateFrom through 23:59:59 of dateTo.
        /// </summary>
        public FFCountingQuarterHourViewModel GetCountingDay2(long cameraId, DayViewModel model)
        {
            DateTime dateFrom = DateTime.ParseExact(model.dateFrom, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            DateTime dateTo = DateTime.ParseExact(model.dateTo, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            dateTo = dateTo.AddHours(23).AddMinutes(59).AddSeconds(59);

            var counting = ffCameraCountingValueService.GetCounting(cameraId, dateFrom, dateTo);

            var result = new FFCountingQuarterHourViewModel();
            result.Countings = Mapper.Map<List<FFCameraCountingValueViewModel>>(counting);

            return result;
        }

        /// <summary>
        /// Widens the range to whole Monday-to-Sunday weeks, then returns the camera's hourly
        /// values in it.
        /// </summary>
        public FFCountingQuarterHourViewModel GetCountingWeek(DayViewModel model)
        {
            FFCamera ffCamera = ffCameraService.GetCamera(w => w.BranchName == model.BranchName && w.CameraName == model.CameraName);
            DateTime dateFrom = DateTime.ParseExact(model.dateFrom, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            DateTime dateTo = DateTime.ParseExact(model.dateTo, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

            // Find the date of previous monday
            var day = 1 - ((int)dateFrom.DayOfWeek);
            // DayOfWeek counts Sunday as 0, so 1 - 0 would move forward a day. Sunday instead
            // steps back 6 days to the Monday that began its week. For a Wednesday (3), day is -2,
            // which lands on that week's Monday.
            if (dateFrom.DayOfWeek == 0)
            {
                day = -6;
            }
            var day2 = 0;

            // day2 moves dateTo forward to that week's Sunday. For a Wednesday (3), day2 is 4, and
            // a Sunday already there keeps day2 at 0.
            if (dateTo.DayOfWeek != 0)
            {
                day2 = 0 - (int)dateTo.DayOfWeek + 7;
            }
            
            dateFrom = dateFrom.AddDays(day);
            // The extra day makes dateTo midnight of the following Monday, which is used as an
            // exclusive bound so the whole of Sunday is included.
            dateTo = dateTo.AddDays(day2 + 1);

            var counting = ffCameraHourlyValueService.GetCameraHourlyValues(v => v.CameraId == ffCamera.ID && v.ValueDateTime >= dateFrom && v.ValueDateTime < dateTo).OrderBy(o => o.ValueDateTime);

            List<FFCameraCountingValue> ffCameraCountingValues = new List<FFCameraCountingValue>();

            foreach (var c in counting)
            {
                ffCameraCountingValues.Add(new FFCameraCountingValue()
                {
                    CameraId = c.CameraId,
                    Day = c.Day,
                    ValueDateTime = c.ValueDateTime,
                    ValueIn = c.ValueIn,
                    ValueOut = c.ValueOut,
                    ValueTimestamp = c.ValueTimestamp
                });
            }

            var result = new FFCountingQuarterHourViewModel();
            result.Camera = Mapper.Map<FFCameraViewModel>(ffCamera);
            result.Countings = Mapper.Map<List<FFCameraCountingValueViewModel>>(ffCameraCountingValues);

            return result;
        }
    }
}
