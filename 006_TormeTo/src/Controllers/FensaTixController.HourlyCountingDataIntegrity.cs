/*
 * An MVC GET action builds a JSON report for one chosen day that compares each branch's hourly
 * people counts with the same hours seven days earlier. It parses the day and picks cameras by
 * role. It keeps each camera's latest verification and groups those cameras into branches. It then
 * loads hourly values for the eight days from a week before up to the end of the chosen day. For
 * each branch with a camera verified by that day, it scores all 24 hours for in/out discrepancy,
 * week-over-week change and missing operating hours, then sums daily totals. The numeric tmpOk
 * stage marker and branchID are shared with the NullReferenceException handler, which returns them
 * in place of the report.
 */
using AegisImplicitMail;
using AutoMapper;
using DateTime = System.DateTime;
using Ionic.Zip;
using Itenso.TimePeriod;
using LinqKit;
using log4net;
using log4net.Plugin;
using MongoDB.Bson;
using MongoDB.Driver;
using Newtonsoft.Json;
using Quartz;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using SimpleInjector;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using System.Xml.Serialization;
using Quartz.Impl.AdoJobStore;

using CsvHelper;
using CsvHelper.Configuration;
using System.Web.UI;
using System.Linq.Expressions;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        /// <summary>
        /// Returns a hand-serialized ContentResult rather than a JsonResult, so the serializer's
        /// length limit can be raised further down.
        /// </summary>
        [HttpGet]
        public ContentResult GetHourlyCountingDataIntegrity(string sDate, string selectedRegionID = "")
        {
            var start = new DateTime();
            var end = new DateTime();

            string dateString = sDate;

            try
            {
                // The dd/MM/yyyy order is tried first, so a string that fits both orders is read
                // as day-first. The end value is exactly one day after start, so [start, end)
                // spans the whole chosen day.
                start = DateTime.ParseExact(dateString, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                end = DateTime.ParseExact(dateString, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }
            catch
            {
                // This is the fallback when day-first parsing throws, for example when the middle
                // field is 13 or more. If this parse also fails, the exception leaves the action,
                // because the try below has not started and only catches NullReferenceException.
                start = DateTime.ParseExact(dateString, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                end = DateTime.ParseExact(dateString, "MM/dd/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }

            // These three are declared before the try so the error packet can report what was
            // loaded and how far the method got. tmpOk holds a stage number, and branchID holds
            // the last branch whose chosen-day hour had a data row.
            var companyCounterList = new List<FFCamera>();
            double tmpOk = 0;
            long branchID = 0;
            try
            {
                // If the server URL contains none of the three listed host strings, its last
                // character is dropped. Otherwise it is replaced by Utility.GetProjectURL(). The
                // result filters superadmin cameras by Server and is returned as
                // switchCompanyServerName. A null URL matches none of the hosts, so Remove throws
                // a NullReferenceException, which the catch below turns into an error packet.
                if (!(tormeToURL ?? "").ToLower().Contains("localhost") && !(tormeToURL ?? "").ToLower().Contains("traffic-stats.example") && !(tormeToURL ?? "").ToLower().Contains("dashboard.vendor.example"))
                    tormeToURL = tormeToURL.Remove(tormeToURL.Length - 1);
                else
                    tormeToURL = Utility.GetProjectURL();

                // A superadmin sees cameras from every company whose Server equals the URL above.
                // Cameras must have a company code, a non-zero branch and a serial. Selected
                // fields are copied into new FFCamera objects, ordered by branch name.
                if (MyHelper.Role == "superadmin")
                {
                    companyCounterList = ffCameraService.GetCameras(w => w.CompanyCode != null && w.BranchId != 0 && w.Serial != null && w.Server == tormeToURL).Select(s => new FFCamera
                    {
                        BranchId = s.BranchId,
                        BranchName = s.BranchName,
                        ID = s.ID,
                        IP = s.IP,
                        Port = s.Port,
                        ExternalIP = s.ExternalIP,
                        CameraName = s.CameraName,
                        CameraFirmwareVersion = s.CameraFirmwareVersion,
                        CompanyCode = s.CompanyCode,
                        CounterCameraType = s.CounterCameraType,
                        Serial = s.Serial,
                        CompanySerial = s.CompanySerial,
                        Server = s.Server,
                        ZoneId = s.ZoneId,
                        LastHeartBeat = s.LastHeartBeat,
                        IsZoneRep = s.IsZoneRep
                    }).OrderBy(o => o.BranchName).ToList();
                }
                else
                {
                    // Other roles see only their own company's cameras, with no Server filter.
                    companyCounterList = ffCameraService.GetCameras(w => w.CompanyCode == MyHelper.CompanyCode && w.BranchId != 0 && w.Serial != null)
                                        .Select(s => new FFCamera
                                        {
                                            BranchId = s.BranchId,
                                            BranchName = s.BranchName,
                                            ID = s.ID,
                                            IP = s.IP,
                                            Port = s.Port,
                                            ExternalIP = s.ExternalIP,
                                            CameraName = s.CameraName,
                                            CameraFirmwareVersion = s.CameraFirmwareVersion,
                                            CompanyCode = s.CompanyCode,
                                            CounterCameraType = s.CounterCameraType,
                                            Serial = s.Serial,
                                            CompanySerial = s.CompanySerial,
                                            Server = s.Server,
                                            ZoneId = s.ZoneId,
                                            LastHeartBeat = s.LastHeartBeat,
                                            IsZoneRep = s.IsZoneRep
                                        })
                                        .OrderBy(o => o.BranchName).ToList();
                }



                // Only camera IDs are passed in. Everything below is built from these report rows,
                // so a camera with no verification report plays no further part in the analysis.
                List<FFVerificationStudyReport> verifiedDateList = ffVerificationStudyReportService.GetVerificationReportListByCameraIDList(companyCounterList.Select(s => s.ID).ToList());
                // Only the latest verification per camera is kept: rows are ordered by camera,
                // then newest first, and the first of each camera group is taken. A 1970
                // VerifiedDateTime is written out unformatted and without the offset. Any other
                // value is shifted by OffSetMinute / 60 hours and formatted as dd/MMM/yyyy.
                // GetDailyData is true only when that verification is on or before the chosen day.
                List<CounterVerifiedDate> counterVerifiedDateList = verifiedDateList.Select(s => new CounterVerifiedDate()
                {
                    BranchID = s.FFCamera.BranchId,
                    BranchName = s.FFCamera.BranchName,
                    CameraID = s.FFCameraId,
                    CameraName = s.FFCamera.CameraName,
                    ReportStatus = s.SBStatus,
                    VerifiedDateTime = (DateTime)s.VerifiedDateTime,
                    CreatedBy = s.VerifiedBy,
                    DataDownloadFromDate = s.DataDownloadFromDate,
                    DataDownloadToDate = s.DataDownloadToDate,
                    GetDailyData = ((DateTime)s.VerifiedDateTime) <= start,
                    FFDateString = ((DateTime)s.VerifiedDateTime).Year == 1970 ? ((DateTime)s.VerifiedDateTime).ToString() : ((DateTime)s.VerifiedDateTime).AddHours(MyHelper.OffSetMinute / 60).ToString("dd/MMM/yyyy")
                })
                .OrderBy(o=> o.CameraID )
                .ThenByDescending(o => o.VerifiedDateTime )
                .GroupBy(g => new { g.CameraID }, (k, g) => g.First()).ToList();

                // Creates one view model per distinct branch among the verified cameras, taking
                // the name and ID from the first camera row. Both flags start false and are set
                // only in the loop. A branch with no camera verified by the chosen day therefore
                // keeps both flags false.
                var branchList = counterVerifiedDateList.GroupBy(g => g.BranchID, (k, g) => new FFBranchViewModel
                {
                    BranchName = g.First().BranchName,
                    ID = g.First().BranchID,
                    GetDailyData = false,
                    ShowInOutDiscrepancy = false
                }).ToList();
                // A branch missing from this list is treated as open all day by both lookups
                // inside the loop.
                var branchOperatingHourList = ffCompositeService.companyBranchOperatingHourList(branchList.Select(s => s.ID).ToList()).ToList();

                var tmpLastWeekGroupedTotal = new List<SummaryDailyVM>();
                var tmpLastWeekHourlyGroupedTotal = new List<SummaryHourlyVM>();
                // Receives one daily row per analysed branch, in branchList order.
                var tmpLastWeekGroupedBranch = new List<SummaryDailyVM>();
                var tmpLastWeekHourlyGroupedBranchDaily = new List<SummaryHourlyVM>();
                // Receives the week-earlier hourly rows, 24 per analysed branch, in hour order.
                var tmpLastWeekGroupedHourly = new List<SummaryHourlyVM>();
                // Receives the chosen day's hourly rows, 24 per analysed branch, in hour order.
                var tmpGroupedBranch = new List<SummaryHourlyVM>();

                // The fetch window runs from seven days before start up to end. It therefore
                // covers both the chosen day and the same weekday one week earlier. For example,
                // with start at midnight of day D, the window is D-7 00:00 up to D+1 00:00.
                DateTime tmpDateTime = start.AddDays(-7);
                tmpLastWeekHourlyGroupedTotal = ffCameraHourlyValueService.GetVerifiedCounterData(counterVerifiedDateList, tmpDateTime, end).ToList();
                tmpOk = 1;
                // This zero-valued placeholder is stamped at start with BranchId 0. It is added
                // only when the fetch returns nothing, so later lookups run against a non-empty
                // list.
                var tmpGetEmptyData = new SummaryHourlyVM()
                {
                    ValueDateTime = start,
                    BranchId = 0,
                    BranchName = "",
                    ValueIn = 0,
                    ValueOut = 0,
                    OutsideTraffic = 0
                };
                // This is the matching daily placeholder, dated by the Unix-style timestamp of
                // start.
                var tmpEmptyHourlyTotalData = new SummaryDailyVM()
                {
                    Date = Utility.ConvertToTimestamp(start),
                    BranchId = 0,
                    BranchName = "",
                    ValueIn = 0,
                    ValueOut = 0,
                    OutsideTraffic = 0
                };
                if (tmpLastWeekHourlyGroupedTotal.Count == 0)
                {
                    tmpLastWeekHourlyGroupedTotal.Add(tmpGetEmptyData);
                }

                if (tmpLastWeekGroupedTotal.Count == 0)
                {
                    tmpLastWeekGroupedTotal.Add(tmpEmptyHourlyTotalData);
                }

                // Each pass sets the branch's GetDailyData flag. Only branches that pass that
                // check get hourly and daily rows and a ShowInOutDiscrepancy value.
                foreach (var branch in branchList)
                {
                    tmpOk = 2;
                    var counterIDInBranch = counterVerifiedDateList.Where(w => w.BranchID == branch.ID).Select(s => s.CameraID).ToList();
                    var getDailyData = false;
                    tmpOk = 3;
                    // A branch is analysed as soon as any one of its cameras has a latest
                    // verification on or before start. The scan stops at the first such camera.
                    var counterIDListDailyData = counterVerifiedDateList.Where(w => w.BranchID == branch.ID).ToList();
                    foreach (var cameraIDDaily in counterIDListDailyData)
                    {
                        if (cameraIDDaily.GetDailyData == true)
                        {
                            getDailyData = true;
                            break;
                        }
                    }

                    var ffBranchTemp = branchList.Find((x) => x.ID == branch.ID);
                    ffBranchTemp.GetDailyData = getDailyData;

                    // This latch covers all 48 rows of the branch, both last-week and current.
                    // Once any row's absolute InOutDiscrepancy exceeds 20, later hours skip the
                    // test, and the value becomes ShowInOutDiscrepancy.
                    bool changedPatternFound = false;

                    tmpOk = 4;
                    if (getDailyData)
                    {
                        tmpOk = 6;
                        // Rows are grouped by timestamp, and only the first row for each timestamp is
                        // kept. The lookups below then match on the exact timestamp.
                        var tmpHourlyGroupedBranch = tmpLastWeekHourlyGroupedTotal.Where(g => counterIDInBranch.Contains(g.CameraId)).GroupBy(g => g.ValueDateTime).Select(s => s.First()).ToList();

                        // With no rows for the branch, only the zero placeholder at start is
                        // present, so the lookups below find at most that one row.
                        if (tmpHourlyGroupedBranch.Count == 0)
                        {
                            tmpHourlyGroupedBranch.Add(tmpGetEmptyData);
                        }

                        // Counts chosen-day hours inside the branch's operating hours that have no
                        // in or out count. It is reported through the daily row's ThisDayHasData.
                        int thisDayMissingHole = 0;

                        // Runs exactly 24 times, once per hour from start. The Find calls below
                        // need an exact timestamp match, so the hourly data must be stamped on the
                        // hour on the same clock as start.
                        for (DateTime thisDayHour = start; thisDayHour < start.AddDays(1); thisDayHour = thisDayHour.AddHours(1))
                        {
                            var tmpForGettingHourlyDate = tmpHourlyGroupedBranch.Find((f) => f.ValueDateTime == thisDayHour.AddDays(-7)); //get previous week data date wise for showing in pattern
                            var tmpForGettingHourlyDateCurrent = tmpHourlyGroupedBranch.Find((f) => f.ValueDateTime == thisDayHour);

                            int tmpLastWeekHasData = 0;

                            if (tmpForGettingHourlyDate != null)
                            {
                                tmpOk = 7.11;
                                // Discrepancy is (Out − In) × 100 / In, rounded to two places, and
                                // 0 whenever In is 0. For example, In 50 and Out 40 give -20.00,
                                // while In 50 and Out 61 give 22.00. The fetched row object is
                                // updated in place.
                                tmpForGettingHourlyDate.InOutDiscrepancy = (tmpForGettingHourlyDate.ValueIn == 0 && tmpForGettingHourlyDate.ValueOut == 0) ? 0 : tmpForGettingHourlyDate.ValueIn == 0 ? 0 : Math.Round(((Convert.ToDouble(tmpForGettingHourlyDate.ValueOut) - Convert.ToDouble(tmpForGettingHourlyDate.ValueIn)) * 100.0) / Convert.ToDouble(tmpForGettingHourlyDate.ValueIn), 2);
                                // The code is 0 when everything is zero or only outside traffic is
                                // present. It is 2 when outside traffic is 0 and both counts are
                                // positive, and 1 otherwise: In 5 with Out 0 gives 1, and In 5,
                                // Out 3 with outside traffic 10 also gives 1.
                                tmpLastWeekHasData = (tmpForGettingHourlyDate.OutsideTraffic == 0 && tmpForGettingHourlyDate.ValueIn == 0 && tmpForGettingHourlyDate.ValueOut == 0) ? 0 : (tmpForGettingHourlyDate.OutsideTraffic == 0 && tmpForGettingHourlyDate.ValueIn > 0 && tmpForGettingHourlyDate.ValueOut > 0) ? 2 : (tmpForGettingHourlyDate.OutsideTraffic > 0 && tmpForGettingHourlyDate.ValueIn == 0 && tmpForGettingHourlyDate.ValueOut == 0) ? 0 : 1;
                                // A week-earlier row has nothing before it to compare with, so its
                                // change percentages are zeroed.
                                tmpForGettingHourlyDate.InChangesPattern = 0;
                                tmpForGettingHourlyDate.OutChangesPattern = 0;
                                tmpForGettingHourlyDate.OutsideTrafficChangesPattern = 0;
                                tmpOk = 7.12;
                            }
                            else
                            {
                                tmpOk = 7.21;
                                // A missing week-earlier hour becomes an all-zero row stamped
                                // seven days back. This keeps the output at 24 rows per branch and
                                // gives the change formulas below a non-null base.
                                var tmpGetEmptyHourlyData = new SummaryHourlyVM()
                                {
                                    ValueDateTime = thisDayHour.AddDays(-7),
                                    ValueIn = 0,
                                    ValueOut = 0,
                                    OutsideTraffic = 0,
                                    InOutDiscrepancy = 0,
                                    InChangesPattern = 0,
                                    OutChangesPattern = 0,
                                    OutsideTrafficChangesPattern = 0
                                };
                                tmpLastWeekHasData = 0;
                                tmpForGettingHourlyDate = tmpGetEmptyHourlyData;
                                tmpOk = 7.22;
                            }

                            // The test is strictly greater than 20, so a discrepancy of exactly
                            // ±20.00 does not set the latch.
                            if (!changedPatternFound)
                            {
                                var absValue = tmpForGettingHourlyDate.InOutDiscrepancy;
                                if (absValue < 0)
                                {
                                    absValue = (-1) * absValue;
                                }

                                changedPatternFound = absValue > 20 ? true : false; //if any hour has more than 20% (increase or decrease) between IN-OUT count, then we will show minus or plus symbol in Changed Pattern(%)
                            }
                            
                            // The last-week code is written into ThisDayHasData. The row is tagged
                            // with the current branch, so the daily grouping below can filter on
                            // it.
                            tmpForGettingHourlyDate.ThisDayHasData = tmpLastWeekHasData;
                            tmpForGettingHourlyDate.BranchId = branch.ID;
                            tmpForGettingHourlyDate.ValueDateTime = thisDayHour.AddDays(-7);
                            tmpForGettingHourlyDate.ValueDateTimeString = thisDayHour.AddDays(-7).ToString("dd/MM/yyyy HH:mm");

                            int thisDayHasData = 0;
                            tmpOk = 8;

                            if (tmpForGettingHourlyDateCurrent != null)
                            {
                                tmpOk = 8.11;
                                tmpForGettingHourlyDateCurrent.InOutDiscrepancy = (tmpForGettingHourlyDateCurrent.ValueIn == 0 && tmpForGettingHourlyDateCurrent.ValueOut == 0) ? 0 : tmpForGettingHourlyDateCurrent.ValueIn == 0 ? 0 : Math.Round(((Convert.ToDouble(tmpForGettingHourlyDateCurrent.ValueOut) - Convert.ToDouble(tmpForGettingHourlyDateCurrent.ValueIn)) * 100.0) / Convert.ToDouble(tmpForGettingHourlyDateCurrent.ValueIn), 2);
                                tmpOk = 8.121;
                                // Here the code is 1 when either In or Out is non-zero, and 0
                                // otherwise. Outside traffic alone still counts as no data.
                                thisDayHasData = (tmpForGettingHourlyDateCurrent.OutsideTraffic == 0 && tmpForGettingHourlyDateCurrent.ValueIn == 0 && tmpForGettingHourlyDateCurrent.ValueOut == 0) ? 0 : (tmpForGettingHourlyDateCurrent.ValueIn == 0 && tmpForGettingHourlyDateCurrent.ValueOut == 0) ? 0 : 1;
                                tmpOk = 8.122;

                                branchID = branch.ID;

                                // When the branch has no operating-hours entry, the window
                                // defaults to 00:00–23:59. Only TimeOfDay is compared, so the date
                                // part has no effect.
                                DateTime badBranchOperatingHourStartTime = new DateTime(2001, 01, 01, 00, 00, 00);
                                DateTime badBranchOperatingHourEndTime = new DateTime(2001, 01, 01, 23, 59, 00);
                                if (branchOperatingHourList.Find(f => f.BranchId == branch.ID) != null)
                                {
                                    badBranchOperatingHourStartTime = branchOperatingHourList.Find(f => f.BranchId == branch.ID).StartTime;
                                    badBranchOperatingHourEndTime = branchOperatingHourList.Find(f => f.BranchId == branch.ID).EndTime;
                                }

                                // With a data row, an hour counts as missing only if it starts at
                                // or after StartTime, before EndTime, and has code 0. With hours
                                // of 09:00–21:00, the hours 09:00 through 20:00 are checked, but
                                // 21:00 is not.
                                if (thisDayHour.TimeOfDay >= badBranchOperatingHourStartTime.TimeOfDay && thisDayHour.TimeOfDay < badBranchOperatingHourEndTime.TimeOfDay && thisDayHasData == 0)
                                {
                                    tmpOk = 8.1231;
                                    thisDayMissingHole++;
                                }
                                else
                                {
                                    tmpOk = 8.1232;
                                }

                                tmpOk = 8.124;
                                tmpOk = 8.13;
                                // Each change is (current − last week) × 100 / last week, rounded
                                // to two places, or 0 when last week's value is 0. For example, 40
                                // rising to 50 gives 25.00. The last-week row is never null here,
                                // because a missing one was replaced above.
                                tmpForGettingHourlyDateCurrent.InChangesPattern = (tmpForGettingHourlyDate != null && tmpForGettingHourlyDate.ValueIn != 0) ? Math.Round(((Convert.ToDouble(tmpForGettingHourlyDateCurrent.ValueIn) - Convert.ToDouble(tmpForGettingHourlyDate.ValueIn)) * 100.0) / Convert.ToDouble(tmpForGettingHourlyDate.ValueIn), 2) : 0;
                                tmpForGettingHourlyDateCurrent.OutChangesPattern = (tmpForGettingHourlyDate != null && tmpForGettingHourlyDate.ValueOut != 0) ? Math.Round(((Convert.ToDouble(tmpForGettingHourlyDateCurrent.ValueOut) - Convert.ToDouble(tmpForGettingHourlyDate.ValueOut)) * 100.0) / Convert.ToDouble(tmpForGettingHourlyDate.ValueOut), 2) : 0;
                                tmpForGettingHourlyDateCurrent.OutsideTrafficChangesPattern = (tmpForGettingHourlyDate != null && tmpForGettingHourlyDate.OutsideTraffic != 0) ? Math.Round(((Convert.ToDouble(tmpForGettingHourlyDateCurrent.OutsideTraffic) - Convert.ToDouble(tmpForGettingHourlyDate.OutsideTraffic)) * 100.0) / Convert.ToDouble(tmpForGettingHourlyDate.OutsideTraffic), 2) : 0;
                            }
                            else
                            {
                                tmpOk = 8.2;
                                // A missing chosen-day hour becomes an all-zero row at that hour,
                                // so its discrepancy of 0 cannot trip the latch.
                                var tmpGetEmptyHourlyData = new SummaryHourlyVM()
                                {
                                    ValueDateTime = thisDayHour,
                                    ValueIn = 0,
                                    ValueOut = 0,
                                    OutsideTraffic = 0,
                                    InOutDiscrepancy = 0,
                                    InChangesPattern = 0,
                                    OutChangesPattern = 0,
                                    OutsideTrafficChangesPattern = 0
                                };
                                var branchOperatingHour = branchOperatingHourList.Find(f => f.BranchId == branch.ID);
                                // In this no-row case, the end bound is inclusive. With hours of
                                // 09:00–21:00, a missing 21:00 row is also counted. thisDayHasData
                                // is still 0 at this point, so only the time window decides.
                                if (thisDayHour.TimeOfDay >= (branchOperatingHour?.StartTime.TimeOfDay ?? new TimeSpan(0, 0, 0)) && thisDayHour.TimeOfDay <= (branchOperatingHour?.EndTime.TimeOfDay ?? new TimeSpan(23, 59, 0)) && thisDayHasData == 0)
                                {
                                    thisDayMissingHole++;
                                }
                                thisDayHasData = 0;
                                tmpForGettingHourlyDateCurrent = tmpGetEmptyHourlyData;
                            }

                            if (!changedPatternFound)
                            {
                                tmpOk = 8.3;
                                var absValue = tmpForGettingHourlyDateCurrent.InOutDiscrepancy;
                                if (absValue < 0)
                                {
                                    absValue = (-1) * absValue;
                                }

                                changedPatternFound = absValue > 20 ? true : false;
                            }

                            // The current-day row is stamped and tagged with the branch in the
                            // same way as the week-earlier row.
                            tmpForGettingHourlyDateCurrent.ThisDayHasData = thisDayHasData;
                            tmpForGettingHourlyDateCurrent.BranchId = branch.ID;
                            tmpForGettingHourlyDateCurrent.ValueDateTime = thisDayHour;
                            tmpForGettingHourlyDateCurrent.ValueDateTimeString = thisDayHour.ToString("dd/MM/yyyy HH:mm");

                            // Both lists grow by one row per hour, so each analysed branch adds 24
                            // rows to each list, kept in hour order.
                            tmpLastWeekGroupedHourly.Add(tmpForGettingHourlyDate);
                            tmpGroupedBranch.Add(tmpForGettingHourlyDateCurrent);
                        }
                        tmpOk = 9;

                        var tmpBranchGrouppedContainer = new List<SummaryDailyVM>();

                        // Sums last week's 24 rows for this branch into a single daily row, since
                        // all of them share one BranchId.
                        var tmpLastWeekGroupedBranchDaily = tmpLastWeekGroupedHourly.Where(g => g.BranchId == branch.ID).GroupBy(g => g.BranchId, (k, g) => new SummaryDailyVM
                        {
                            BranchId = g.First().BranchId,
                            BranchName = g.First().BranchName,
                            ValueIn = g.Sum(h => h.ValueIn),
                            ValueOut = g.Sum(h => h.ValueOut),
                            OutsideTraffic = g.Sum(h => h.OutsideTraffic)
                        }).ToList();
                        tmpOk = 10;
                        // Sums the chosen day's rows and copies in last week's totals and the
                        // missing-hour count. Every hour has just added a row tagged with this
                        // branch to both lists, so each grouping yields one row and First() has an
                        // element.
                        tmpBranchGrouppedContainer = tmpGroupedBranch.Where(g => g.BranchId == branch.ID).GroupBy(g => g.BranchId, (k, g) => new SummaryDailyVM
                        {
                            BranchId = g.First().BranchId,
                            BranchName = g.First().BranchName,
                            ValueIn = g.Sum(h => h.ValueIn),
                            ValueOut = g.Sum(h => h.ValueOut),
                            OutsideTraffic = g.Sum(h => h.OutsideTraffic),
                            LastWeekValueIn = tmpLastWeekGroupedBranchDaily.First().ValueIn,
                            LastWeekValueOut = tmpLastWeekGroupedBranchDaily.First().ValueOut,
                            LastWeekOutsideTraffic = tmpLastWeekGroupedBranchDaily.First().OutsideTraffic,
                            ThisDayHasData = thisDayMissingHole
                        }).ToList();

                        // The fallback row has zero current values and uses last week's totals
                        // when they exist. It is not tagged with a branch ID or name.
                        if (tmpBranchGrouppedContainer.Count == 0)
                        {
                            var tmpGetEmptyDailyData = new SummaryDailyVM
                            {
                                LastWeekValueIn = (tmpLastWeekGroupedBranchDaily.Count == 0) ? 0 : tmpLastWeekGroupedBranchDaily.First().ValueIn,
                                LastWeekValueOut = (tmpLastWeekGroupedBranchDaily.Count == 0) ? 0 : tmpLastWeekGroupedBranchDaily.First().ValueOut,
                                LastWeekOutsideTraffic = (tmpLastWeekGroupedBranchDaily.Count == 0) ? 0 : tmpLastWeekGroupedBranchDaily.First().OutsideTraffic,
                                ValueIn = 0,
                                ValueOut = 0,
                                OutsideTraffic = 0,
                                InOutDiscrepancy = 0,
                                ThisDayHasData = thisDayMissingHole,
                                InChangesPattern = 0,
                                OutChangesPattern = 0,
                                OutsideTrafficChangesPattern = 0,
                            };

                            tmpBranchGrouppedContainer.Add(tmpGetEmptyDailyData);
                        }

                        // Each analysed branch adds exactly one daily row. Like the fallback, the
                        // row from real hourly sums carries last week's totals and, in
                        // ThisDayHasData, the count of missing in-hours.
                        tmpLastWeekGroupedBranch.Add(tmpBranchGrouppedContainer.First());

                        // Stores the latched result. This is the only place a branch's
                        // ShowInOutDiscrepancy can become true.
                        branchList.Find(f => f.ID == branch.ID).ShowInOutDiscrepancy = changedPatternFound;
                    }
                    tmpOk = 11;
                }

                // fullFFCameraList carries the latest-verification rows, not the camera list.
                // hourlyGrouppedBranchCurrent holds the week-earlier hourly rows, while
                // hourlyGrouppedBranchPrevious holds the chosen day's rows.
                var returnPacket = new
                {
                    fullFFCameraList = counterVerifiedDateList,
                    branchList = branchList,
                    hourlyGrouppedBranch = tmpLastWeekHourlyGroupedBranchDaily, // not in USE anymore
                    hourlyGrouppedBranchCurrent = tmpLastWeekGroupedHourly, 
                    hourlyGrouppedBranchPrevious = tmpGroupedBranch, 
                    switchCompanyServerName = tormeToURL,
                    dailyGrouppedBranch = tmpLastWeekGroupedBranch
                };

                // The serializer's default length limit is lower than this. Raising it to
                // Int32.MaxValue lets many branches × 48 hourly rows serialize in one response.
                var javaScriptSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                javaScriptSerializer.MaxJsonLength = Int32.MaxValue;

                return new ContentResult
                {
                    Content = javaScriptSerializer.Serialize(returnPacket),
                    ContentType = "application/json"
                };
            }
            catch (NullReferenceException ex)
            {
                // Only a NullReferenceException gets this packet, and other exceptions leave the
                // action. The packet gives the full exception text and the last stage reached. For
                // example, 7.11 means the failure came while a week-earlier row was being scored.
                // It also includes the cameras loaded so far and the last branch with a chosen-day
                // row.
                var returnPacket = new
                {
                    errorMsg = ex.ToString(),
                    tempStatus = tmpOk,
                    fullFFCameraList = companyCounterList,
                    errorMsgCounter = branchID
                };
                var javaScriptSerializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                javaScriptSerializer.MaxJsonLength = Int32.MaxValue;

                return new ContentResult
                {
                    Content = javaScriptSerializer.Serialize(returnPacket),
                    ContentType = "application/json"
                };
            }
        }
    }
}
