/*
 * Builds and maintains footfall counting data for a branch's cameras.
 * GetComparePrevYearMonthlyFootfall reads daily summaries for a current period and for the same
 * period a year earlier. It sums them per day across the branch's cameras, then rolls them into
 * twelve month buckets per period, each with a turn-in rate. RemoveOutsideTraffic deletes a
 * camera's outside-traffic records whose MAC also appears among the shopper hourly values of the
 * camera's zone at the given timestamps. InsertFiveMinData writes a batch of five-minute readings
 * inside one transaction, updating rows already stored for the same minute and inserting new ones
 * only when branch operating hours allow.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Transactions;
using System.Globalization;
using System.Linq;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{

    public partial class FFCompositeService : TormeTo.Services.CompositeService.IFFCompositeService
    {
        /// <summary>
        /// Returns a two-element array: index 0 holds previous-year months and index 1
        /// current-period months. Each list is padded to twelve entries keyed "001" to "012",
        /// sorted by that key, with zeros for months that have no data.
        /// </summary>
        public List<TormeTo.ViewModel.FFCameraCountingValueMonthViewModel>[] GetComparePrevYearMonthlyFootfall(long branchId)
        {
            Calendar calendar = System.Threading.Thread.CurrentThread.CurrentCulture.Calendar;
            List<TormeTo.ViewModel.FFCameraCountingValueMonthViewModel>[] cam = new List<FFCameraCountingValueMonthViewModel>[2];
            cam[0] = new List<FFCameraCountingValueMonthViewModel>();
            cam[1] = new List<FFCameraCountingValueMonthViewModel>();
            // Every camera of the branch contributes, so the monthly figures are branch totals
            // rather than per-camera values.
            var cameras = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();

            List<long> cameraIds = new List<long>();
            foreach (var camera in cameras)
            {
                cameraIds.Add(camera.ID);
            }

            DateTime startCurrent;
            DateTime endCurrent;

            // For one specific company name, the current period runs from the latest past
            // occurrence of a fixed month and day up to yesterday. For every other name it is the
            // full current calendar year.
            if (MyHelper.CompanyName == "Valraro")
            {
                DateTime d = new DateTime(DateTime.Now.Year, 6, 14);
                // If this year's occurrence is still ahead, the previous year's is used, so the
                // span is never negative.
                if (d > DateTime.Now) d = d.AddYears(-1);
                TimeSpan span = DateTime.Now - d;
                startCurrent = DateTime.Now.Date.AddDays(-span.TotalDays);
                endCurrent = DateTime.Now.Date.AddDays(-1);
            }
            else
            {
                startCurrent = new DateTime(DateTime.Now.Year, 1, 1);
                endCurrent = new DateTime(DateTime.Now.Year, 12, 31);
            }

            // The comparison period is the same range shifted back one year; AddYears maps 29
            // February to 28 February.
            DateTime startOther = startCurrent.AddYears(-1);
            DateTime endOther = endCurrent.AddYears(-1);

            var currentPeriod = ffReportSummaryDailyService.GetCounting(cameraIds, startCurrent, endCurrent);
            var prevYearPeriod = ffReportSummaryDailyService.GetCounting(cameraIds, startOther, endOther);

            // Rows come back per camera, so grouping by Date collapses them into one total per day
            // for the whole branch. BranchId and CompanyId are taken from the first row of each
            // group.
            prevYearPeriod = prevYearPeriod.GroupBy(g => new {g.Date}).Select(s => new FFReportSummaryDaily()
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
            }).ToList();

            // Same per-day collapse for the current period, done before the monthly roll-up so
            // each day is counted once.
            currentPeriod = currentPeriod.GroupBy(g => new {g.Date}).Select(s => new FFReportSummaryDaily()
            {
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
            }).ToList();

            foreach (var counting in prevYearPeriod)
            {
                DateTime singleDay = Utility.ConvertToDateTime(counting.Date);
                int singleMonth = 0;
                if (MyHelper.CompanyName == "Valraro")
                {
                }
                else
                {
                    // The month comes from the current thread culture's calendar, so a
                    // non-Gregorian culture changes which bucket a day lands in.
                    singleMonth = calendar.GetMonth(singleDay);
                }

                string convertedMonth = "";
                // Months become three-digit zero-padded strings so the final string OrderBy sorts
                // them in calendar order: month 3 becomes "003", which sorts before "010".
                if (singleMonth == 1) convertedMonth = "001";
                if (singleMonth == 2) convertedMonth = "002";
                if (singleMonth == 3) convertedMonth = "003";
                if (singleMonth == 4) convertedMonth = "004";
                if (singleMonth == 5) convertedMonth = "005";
                if (singleMonth == 6) convertedMonth = "006";
                if (singleMonth == 7) convertedMonth = "007";
                if (singleMonth == 8) convertedMonth = "008";
                if (singleMonth == 9) convertedMonth = "009";
                if (singleMonth == 10) convertedMonth = "010";
                if (singleMonth == 11) convertedMonth = "011";
                if (singleMonth == 12) convertedMonth = "012";

                // cam[0] collects the previous year; Find is a linear scan over at most twelve
                // entries.
                var search = cam[0].Find(f => f.Month == convertedMonth);

                if (search == null)
                {
                    FFCameraCountingValueMonthViewModel add = new FFCameraCountingValueMonthViewModel();
                    add.Month = convertedMonth;
                    add.ValueIn = counting.ValueIn;
                    add.ValueOut = counting.ValueOut;
                    add.OutsideTraffic = counting.OutsideTraffic;
                    // Turn-in rate is entrants as a percentage of outside traffic: 30 in against
                    // 200 passing gives 100.0 * 30 / 200 = 15.0. Zero traffic yields 0.0 instead
                    // of dividing by zero.
                    add.TurnInRate = counting.OutsideTraffic > 0 ? (100.0 * counting.ValueIn / counting.OutsideTraffic) : 0.0;
                    cam[0].Add(add);
                }
                else
                {
                    search.ValueIn += counting.ValueIn;
                    search.ValueOut += counting.ValueOut;
                    search.OutsideTraffic += counting.OutsideTraffic;
                    // The rate is recomputed from the running sums, not averaged, so busier days
                    // weigh more: 15 of 100 plus 5 of 100 gives 100.0 * 20 / 200 = 10.0.
                    search.TurnInRate = search.OutsideTraffic > 0 ? (100.0 * search.ValueIn / search.OutsideTraffic) : 0.0;
                }
            }

            foreach (var counting in currentPeriod)
            {
                DateTime singleDay = Utility.ConvertToDateTime(counting.Date);
                int singleMonth = 0;
                if (MyHelper.CompanyName == "Valraro")
                {
                }
                else
                {
                    singleMonth = calendar.GetMonth(singleDay);
                }

                string convertedMonth = "";
                if (singleMonth == 1) convertedMonth = "001";
                if (singleMonth == 2) convertedMonth = "002";
                if (singleMonth == 3) convertedMonth = "003";
                if (singleMonth == 4) convertedMonth = "004";
                if (singleMonth == 5) convertedMonth = "005";
                if (singleMonth == 6) convertedMonth = "006";
                if (singleMonth == 7) convertedMonth = "007";
                if (singleMonth == 8) convertedMonth = "008";
                if (singleMonth == 9) convertedMonth = "009";
                if (singleMonth == 10) convertedMonth = "010";
                if (singleMonth == 11) convertedMonth = "011";
                if (singleMonth == 12) convertedMonth = "012";

                // cam[1] collects the current period under the same monthly rules.
                var search = cam[1].Find(f => f.Month == convertedMonth);

                if (search == null)
                {
                    FFCameraCountingValueMonthViewModel add = new FFCameraCountingValueMonthViewModel();
                    add.Month = convertedMonth;
                    add.ValueIn = counting.ValueIn;
                    add.ValueOut = counting.ValueOut;
                    add.OutsideTraffic = counting.OutsideTraffic;
                    add.TurnInRate = counting.OutsideTraffic > 0 ? (100.0 * counting.ValueIn / counting.OutsideTraffic) : 0.0;
                    cam[1].Add(add);
                }
                else
                {
                    search.ValueIn += counting.ValueIn;
                    search.ValueOut += counting.ValueOut;
                    search.OutsideTraffic += counting.OutsideTraffic;
                    search.TurnInRate = search.OutsideTraffic > 0 ? (100.0 * search.ValueIn / search.OutsideTraffic) : 0.0;
                }
            }

            // Pads each period so both lists hold the same twelve keys and line up by index after
            // sorting.
            for (int m = 1; m <= 12; m++)
            {
                string mth = "";
                if (m == 1) mth = "001";
                if (m == 2) mth = "002";
                if (m == 3) mth = "003";
                if (m == 4) mth = "004";
                if (m == 5) mth = "005";
                if (m == 6) mth = "006";
                if (m == 7) mth = "007";
                if (m == 8) mth = "008";
                if (m == 9) mth = "009";
                if (m == 10) mth = "010";
                if (m == 11) mth = "011";
                if (m == 12) mth = "012";

                var search = cam[0].Find(f => f.Month == mth);
                if (search == null)
                {
                    cam[0].Add(new FFCameraCountingValueMonthViewModel()
                    {
                        ValueIn = 0,
                        ValueOut = 0,
                        Month = mth,
                        OutsideTraffic = 0,
                        TurnInRate = 0
                    });
                }
            }

            for (int m = 1; m <= 12; m++)
            {
                string mth = "";
                if (m == 1) mth = "001";
                if (m == 2) mth = "002";
                if (m == 3) mth = "003";
                if (m == 4) mth = "004";
                if (m == 5) mth = "005";
                if (m == 6) mth = "006";
                if (m == 7) mth = "007";
                if (m == 8) mth = "008";
                if (m == 9) mth = "009";
                if (m == 10) mth = "010";
                if (m == 11) mth = "011";
                if (m == 12) mth = "012";

                var search = cam[1].Find(f => f.Month == mth);
                if (search == null)
                {
                    cam[1].Add(new FFCameraCountingValueMonthViewModel()
                    {
                        ValueIn = 0,
                        ValueOut = 0,
                        Month = mth,
                        OutsideTraffic = 0,
                        TurnInRate = 0
                    });
                }
            }

            // Padding entries are appended at the end, so sorting is needed to put them back in
            // month order.
            cam[0] = cam[0].OrderBy(o => o.Month).ToList();
            cam[1] = cam[1].OrderBy(o => o.Month).ToList();

            return cam;
        }

        /// <summary>
        /// Deletes outside-traffic records of the camera that match, by time and MAC, shopper
        /// values seen in the camera's zone. Matching records are passed to BulkDelete, then
        /// SaveChanges is called once; this call runs even when nothing matched.
        /// </summary>
        public void RemoveOutsideTraffic(FFCamera camera, List<ShopperRawValue> json)
        {
            // Each reading's timestamp is cast to long and converted, giving one lookup time for
            // both queries below.
            List<DateTime> dateTimes = json.Select(d => Utility.ConvertToDateTime((long)d.timestamp)).ToList();
            List<FFOutsideTraffic> trafficRecords =  ffOutsideTrafficService.GetMany(camera.ID, dateTimes);
            // Shopper values are looked up by the camera's ZoneId, not its ID.
            List<FFShopperHourlyValue> shopperRecords =  ffShopperHourlyValueService.GetMany(camera.ZoneId, dateTimes);
            List<string> shopperMacs = shopperRecords.Select(s => s.MAC).ToList();

            // The filter is lazy and runs when the loop enumerates it; Contains scans the MAC list
            // once per traffic record.
            var traffics = trafficRecords.Where(t => shopperMacs.Contains(t.MAC));

            foreach (var t in traffics)
            {
                ffOutsideTrafficService.BulkDelete(t);
            }

            ffOutsideTrafficService.SaveChanges();
        }

        /// <summary>
        /// Returns 0 when the transaction scope completes and -1 when an exception escapes the
        /// per-reading handling. Each reading's status becomes 0 on success or 2 on failure, so the
        /// caller can see which readings failed.
        /// </summary>
        public int InsertFiveMinData(FFCamera ffCamera, FFFiveMinDataViewModel counting)
        {

            /* GET CAMERA OPERATING HOURS */
            List<FFBranchOperatingHour> tempOperatingHours = null;
            List<FFBranchSpecialOperatingHour> specialOperatingHours = null;

            // Operating hours stay null when the branch is not found, which later lets every new
            // reading be inserted.
            FFBranch ffBranch = ffBranchService.GetBranch(ffCamera.BranchId);
            if (ffBranch != null)
            {
                tempOperatingHours = ffBranch.OperatingHours.ToList();
                specialOperatingHours = ffBranch.SpecialOperatingHours.ToList();
            }

            /* MS >> DATETIME */
            double offset = counting.cameraData.Offset;

            // Sorting makes the first and last entries the earliest and latest readings. An empty
            // data list makes FirstOrDefault return null, and the next line throws before any
            // transaction starts.
            counting.data = counting.data.OrderBy(o => o.timestamp).ToList();
            // The preload window is the offset-adjusted range widened by one hour on each side.
            // With offset 8, readings converting to 10:00 and 10:55 fetch stored values from 17:00
            // to 19:55.
            DateTime firstDay = Utility.ConvertToDateTime(counting.data.FirstOrDefault().timestamp).AddHours(offset - 1);
            DateTime lastDay = Utility.ConvertToDateTime(counting.data.LastOrDefault().timestamp).AddHours(offset + 1);

            // Existing values in the window are loaded once and matched in memory rather than
            // queried per reading.
            List<FFCameraValue> cameraValues = ffCameraValueService.GetRange(ffCamera.ID, firstDay, lastDay);

            // A ReadCommitted scope wraps all updates and inserts of this call.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions()
            {
                IsolationLevel = IsolationLevel.ReadCommitted
            }))
            {
                try
                {
                    foreach (var val in counting.data)
                    {
                        // Per-reading catch: a failing reading is marked with status 2 and the
                        // loop moves on, so the scope still completes for the other readings.
                        try
                        {
                            DateTime temp = Utility.ConvertToDateTime(val.timestamp).AddHours(offset);
                            // Seconds are dropped so the reading matches stored values keyed to
                            // the minute: 17:05:42 becomes 17:05:00.
                            DateTime tempDate = new DateTime(temp.Year, temp.Month, temp.Day, temp.Hour, temp.Minute, 0);
                            FFCameraValue tempValue = cameraValues.Find(w => w.CameraId == ffCamera.ID && w.ValueDateTime == tempDate);

                            // An existing row is overwritten with the new counts, not summed, and
                            // its ValueTimestamp is refreshed. No operating-hours check applies to
                            // updates.
                            if (tempValue != null)
                            {
                                tempValue.ValueIn = val.invalue;
                                tempValue.ValueOut = val.outvalue;
                                tempValue.OutsideTraffic = val.outsidetraffic;
                                tempValue.ValueTimestamp = DateTime.Now;

                                ffCameraValueService.UpdateCameraValueBulk(tempValue);

                            }
                            else
                            {
                                bool isSpecialDay = false;
                                bool convert = true;
                                if(specialOperatingHours != null && specialOperatingHours.Count > 0)
                                {
                                    // A special day matches on month and day in any year and must
                                    // not be flagged as a day off. A match skips the regular-hours
                                    // check, so the reading is stored.
                                    isSpecialDay = specialOperatingHours.Where(s => s.Date.Month == temp.Month && s.Date.Day == temp.Day && !s.isDayOff).Count() > 0;
                                }

                                if(isSpecialDay == false)
                                {
                                    // A reading passes when some non-day-off row for its weekday
                                    // has StartTime.Hour <= hour <= EndTime.Hour. Because
                                    // temp.Date.Hour is always 0, a reading outside that range
                                    // passes only if a row has both start and end hours equal to
                                    // 0. With no rows loaded, the reading passes. Example: hours 9
                                    // to 21 accept 21:30 but reject 22:10.
                                    convert = tempOperatingHours != null && tempOperatingHours.Count > 0 ?
                                        tempOperatingHours
                                            .Where(o => o.isDayOff == false && o.Day == (int)temp.DayOfWeek
                                            && ((o.StartTime.Hour > temp.Hour || o.EndTime.Hour < temp.Hour) ?
                                                        (o.StartTime.Hour == temp.Date.Hour && o.EndTime.Hour == temp.Date.Hour) : true)).Count() > 0 : true;
                                }


                                if (convert == true)
                                {
                                    FFCameraValue cameraValue = new FFCameraValue();
                                    cameraValue.CameraId = ffCamera.ID;
                                    cameraValue.ValueIn = val.invalue;
                                    cameraValue.ValueOut = val.outvalue;
                                    cameraValue.OutsideTraffic = val.outsidetraffic;
                                    cameraValue.ValueDateTime = tempDate;
                                    // Day stores the weekday number with Sunday as 0, the same
                                    // numbering used in the operating-hours Day comparison above.
                                    cameraValue.Day = (int) cameraValue.ValueDateTime.DayOfWeek;
                                    cameraValue.ValueTimestamp = DateTime.Now;
                                    // The raw source timestamp is kept alongside the
                                    // minute-truncated, offset-adjusted time.
                                    cameraValue.Timestamp = val.timestamp;

                                    ffCameraValueService.CreateCameraValue(cameraValue);
                                }
                            }

                            val.status = 0;
                        }
                        catch (Exception)
                        {
                            val.status = 2;
                        }

                    }

                    // Complete only marks the scope; the commit happens when the using block
                    // disposes it.
                    scope.Complete();
                }
                catch (Exception)
                {
                    // Disposing without Complete rolls back every update and insert made in this
                    // call.
                    scope.Dispose();
                    return -1;
                }
            }

            return 0;
        }
    }
}
