/*
 * Two ways of merging a camera's hourly wifi counts of outside traffic into daily summary rows
 * keyed by camera and local timestamp, and of recomputing each row's turn-in rate from ValueIn and
 * OutsideTraffic. InsertWifiDailyPi keeps the newest 24 readings and shifts each timestamp by the
 * camera's hour offset. It updates only the summaries already stored for those times, then calls
 * the service's bulk save. InsertWifiDailyPi2 uses each reading's LocalTime as it is and, inside
 * one ReadCommitted transaction, bulk-updates matching rows and bulk-inserts the rest. Both
 * methods write a per-reading status back into counting.data and report success through their
 * return value rather than by throwing.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {

        /// <summary>
        /// Returns 1 when the pass finishes and 0 when any exception is caught; nothing is logged
        /// on failure.
        /// </summary>
        public int InsertWifiDailyPi(FFCamera ffCamera, FFWifiHourlyValueViewModel counting)
        {
            List<FFReportSummaryDaily> updatedSummaries = new List<FFReportSummaryDaily>();
            List<FFBranchSummaryDailyReport> branchSummaries = new List<FFBranchSummaryDailyReport>();
            double offset = 0.0;
            long minTimestamp = 0L;
            long maxTimestamp = 0L;
            long minUTCTimestamp = 0L;
            long maxUTCTimestamp = 0L;
            System.DateTime minfilter = default(System.DateTime);
            System.DateTime maxfilter = default(System.DateTime);
            List<FFReportSummaryDaily> existingSummaries = new List<FFReportSummaryDaily>();
            try
            {
                // Keeps only the 24 readings with the latest timestamps, then puts them back in
                // ascending order; for example, 30 readings become the newest 24, oldest first.
                counting.data = counting.data.OrderByDescending((WifiHourlyValue o) => o.timestamp).Take(24).ToList();
                counting.data = (from o in counting.data
                                 orderby o.timestamp
                                 select o).ToList();
                // string.Compare compares the firmware string with the current culture's rules
                // rather than by version number; any firmware that sorts at or after this value,
                // such as "3.3.0", gets every count doubled.
                if (string.Compare(ffCamera.CameraFirmwareVersion, "3.2.0h") >= 0)
                {
                    foreach (WifiHourlyValue item in counting.data)
                    {
                        item.count *= 2;
                    }
                }
                if (counting != null && counting.cameraData != null && counting.data != null && counting.data.Count != 0)
                {
                    offset = counting.cameraData.Offset;
                    minTimestamp = counting.data.Min((WifiHourlyValue m) => m.timestamp);
                    // The offset is added in hours to the converted timestamp and the result is
                    // turned back into a timestamp, so the bounds are in the same local time as
                    // the stored Date values; with offset 3, a 10:00 reading becomes a 13:00 key.
                    minfilter = Utility.ConvertToDateTime(minTimestamp).AddHours(offset);
                    maxTimestamp = counting.data.Max((WifiHourlyValue m) => m.timestamp);
                    maxfilter = Utility.ConvertToDateTime(maxTimestamp).AddHours(offset);
                    minUTCTimestamp = Utility.ConvertToTimestamp(minfilter);
                    maxUTCTimestamp = Utility.ConvertToTimestamp(maxfilter);
                    // Both bounds are inclusive, so rows at exactly the first and last reading
                    // times are loaded.
                    existingSummaries = ffReportSummaryDailyService.GetMany((FFReportSummaryDaily w) => w.CameraId == ffCamera.ID && w.Date >= minUTCTimestamp && w.Date <= maxUTCTimestamp).ToList();
                }
                // With no stored rows in range, no reading is touched, yet the save below still
                // runs and the method returns 1.
                if (existingSummaries.Count > 0)
                {
                    foreach (WifiHourlyValue hourly in counting.data)
                    {
                        System.DateTime localTime = Utility.ConvertToDateTime(hourly.timestamp).AddHours(counting.cameraData.Offset);
                        long localT = Utility.ConvertToTimestamp(localTime);
                        // A reading updates a row only when its shifted timestamp equals the row's
                        // Date exactly.
                        FFReportSummaryDaily summary = existingSummaries.Find((FFReportSummaryDaily f) => f.Date == localT);
                        if (summary != null)
                        {
                            summary.OutsideTraffic = hourly.count;
                            if (summary.OutsideTraffic > 0)
                            {
                                // Rate is ValueIn as a percentage of ValueIn plus outside traffic,
                                // rounded to two decimals; ValueIn 30 and traffic 70 give 30.0.
                                // When the count is 0, the previous rate is kept.
                                summary.TurnInRate = Math.Round((double)summary.ValueIn * 100.0 / (double)(summary.OutsideTraffic + summary.ValueIn), 2);
                            }
                            if (summary.TurnInRate > 100.0)
                            {
                                summary.TurnInRate = 100.0;
                            }
                            updatedSummaries.Add(summary);
                            // Status 0 marks the reading as applied to a summary row.
                            hourly.status = 0;
                        }
                    }
                }
                ffReportSummaryDailyService.SaveFFReportSummaryDailyBulk();
                return 1;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public bool InsertWifiDailyPi2(FFCamera ffCamera, FFWifiHourlyValueViewModel counting)
        {
            try
            {
                // This is a deferred query, so each later use (the bounds, the Join, the Where)
                // projects the readings again.
                IEnumerable<FFReportSummaryDaily> data = from s in counting.data
                                                         select new FFReportSummaryDaily
                                                         {
                                                             CameraId = ffCamera.ID,
                                                             OutsideTraffic = s.count,
                                                             Date = Utility.ConvertToTimestamp(s.LocalTime)
                                                         };
                // First throws when counting.data is empty; the outer catch turns that into false.
                long startDate = data.OrderBy((FFReportSummaryDaily o) => o.Date).First().Date;
                long endDate = data.OrderByDescending((FFReportSummaryDaily o) => o.Date).First().Date;
                // scope.Complete is reached only if no exception escapes. The inner catches absorb
                // update or insert failures, so the transaction can still commit after one of them
                // fails.
                using (System.Transactions.TransactionScope scope = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new System.Transactions.TransactionOptions
                {
                    IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted
                }))
                {
                    List<FFReportSummaryDaily> existing = ffReportSummaryDailyService.GetMany((FFReportSummaryDaily w) => w.Date >= startDate && w.Date <= endDate && w.CameraId == ffCamera.ID).ToList();
                    // Joins stored rows to new ones on camera and date and builds fresh copies
                    // that keep the stored ID and values but take the larger outside traffic;
                    // stored 50 against new 40 keeps 50.
                    List<FFReportSummaryDaily> matched = existing.Join(data, (FFReportSummaryDaily exist) => new
                    {
                        CameraId = exist.CameraId,
                        Date = exist.Date
                    }, (FFReportSummaryDaily daily) => new
                    {
                        CameraId = daily.CameraId,
                        Date = daily.Date
                    }, (FFReportSummaryDaily exist, FFReportSummaryDaily daily) => new FFReportSummaryDaily
                    {
                        ID = exist.ID,
                        BranchId = exist.BranchId,
                        CompanyId = exist.CompanyId,
                        Date = exist.Date,
                        CameraId = exist.CameraId,
                        CameraName = exist.CameraName,
                        OutsideTraffic = ((exist.OutsideTraffic > daily.OutsideTraffic) ? exist.OutsideTraffic : daily.OutsideTraffic),
                        ValueIn = exist.ValueIn,
                        ValueOut = exist.ValueOut
                    }).ToList();
                    List<long> localDateList = matched.Select((FFReportSummaryDaily s) => s.Date).ToList();
                    // Readings whose date found no stored row become new rows to insert.
                    List<FFReportSummaryDaily> source = data.Where((FFReportSummaryDaily w) => !localDateList.Contains(w.Date)).ToList();
                    matched.All(delegate (FFReportSummaryDaily a)
                    {
                        // Unlike the first method, the rate is not rounded and is 0 when either
                        // side is 0; ValueIn 20 and traffic 80 give 20.0.
                        a.TurnInRate = ((a.ValueIn == 0 || a.OutsideTraffic == 0) ? 0.0 : ((double)a.ValueIn * 100.0 / (double)(a.ValueIn + a.OutsideTraffic)));
                        return true;
                    });
                    if (matched.Count() != 0)
                    {
                        try
                        {
                            ffReportSummaryDailyService.BulkUpdate(matched);
                            // Readings behind updated rows are found again by converting their
                            // LocalTime, and their status is set to 0.
                            counting.data.Where((WifiHourlyValue w) => localDateList.Contains(Utility.ConvertToTimestamp(w.LocalTime))).All(delegate (WifiHourlyValue a)
                            {
                                a.status = 0;
                                return true;
                            });
                        }
                        catch (Exception ex)
                        {
                            Utility.log4netUniqueIdentifier(ex);
                            // After a failed update, the same readings get status 1.
                            counting.data.Where((WifiHourlyValue w) => localDateList.Contains(Utility.ConvertToTimestamp(w.LocalTime))).All(delegate (WifiHourlyValue a)
                            {
                                a.status = 1;
                                return true;
                            });
                        }
                    }
                    if (source.Count() != 0)
                    {
                        try
                        {
                            ffReportSummaryDailyService.BulkInsert(source);
                            // The complement set, readings with no stored match, gets status 0
                            // after a successful insert and status 1 after a failed one.
                            counting.data.Where((WifiHourlyValue w) => !localDateList.Contains(Utility.ConvertToTimestamp(w.LocalTime))).All(delegate (WifiHourlyValue a)
                            {
                                a.status = 0;
                                return true;
                            });
                        }
                        catch (Exception ex2)
                        {
                            Utility.log4netUniqueIdentifier(ex2);
                            counting.data.Where((WifiHourlyValue w) => !localDateList.Contains(Utility.ConvertToTimestamp(w.LocalTime))).All(delegate (WifiHourlyValue a)
                            {
                                a.status = 1;
                                return true;
                            });
                        }
                    }
                    scope.Complete();
                    return true;
                }
            }
            catch (Exception ex3)
            {
                Utility.log4netUniqueIdentifier(ex3);
                // Any other failure is logged and reported as false.
                return false;
            }
        }
    }
}
