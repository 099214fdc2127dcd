/*
 * Builds people-counting statistics and store-front conversion series from camera counting data,
 * reached through the service fields of this partial class. The two GetStatisticCamera overloads
 * differ only in which cameras they load; each sums daily in and out counts per camera over two
 * fixed week-long windows and adds the in counts into running totals. The conversion methods read
 * hourly or quarter-hour rows for a branch or a single camera within a date range, merge rows that
 * share a time slot, and return entries with a timestamp, formatted start and end strings, in, out
 * and outside-traffic counts and a turn-in rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using TormeTo.Helper;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        #region Public Methods

        /// <summary>
        /// Returns one statistics entry per camera from GetAllCameras, each holding per-day sums
        /// for two consecutive earlier weeks, plus the in-count totals of those weeks across all
        /// cameras. With no cameras, the result holds an empty camera list and totals left at their
        /// initial values.
        /// </summary>
        public FFStatisticViewModel GetStatisticCamera()
        {
            var cameras = ffCameraService.GetAllCameras();

            var result = new FFStatisticViewModel();
            result.Cameras = new List<FFStatisticCameraViewModel>();

            foreach (var camera in cameras)
            {
                var item = new FFStatisticCameraViewModel();
                item.Camera = Mapper.Map<FFCameraViewModel>(camera);
                item.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                item.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();

                var now = DateTime.Now.Date;
                // start is this week's Monday (on a Sunday, the Monday before) and end the Sunday
                // six days after it.
                var start = Utility.GetFirstDayOfWeekDate(now, DayOfWeek.Monday);
                var end = start.AddDays(6);

                // Both windows are offsets from this week's Monday. counting1 runs from start-14
                // to end-13, which is start-7, and counting2 runs from start-7 to end-6, which is
                // start itself. So LastWeek7Days is filled from the week beginning two Mondays ago
                // and ThisWeek7Days from the week beginning last Monday; whether the closing
                // Monday is included depends on GetCounting. Grouping on the Date part merges
                // every reading from one calendar day.
                var counting1 = ffCameraCountingValueService.GetCounting(camera.ID, start.AddDays(-14), end.AddDays(-13)).GroupBy(g => new { g.ValueDateTime.Date });
                var counting2 = ffCameraCountingValueService.GetCounting(camera.ID, start.AddDays(-7), end.AddDays(-6)).GroupBy(g => new { g.ValueDateTime.Date });

                // Each group yields one entry, so a day without readings gets no entry and a list
                // can hold fewer than seven days.
                foreach (var c in counting1)
                {
                    var valueIn = c.Sum(g => g.ValueIn);
                    var valueOut = c.Sum(g => g.ValueOut);

                    // A group always has at least one element, so FirstOrDefault returns a row
                    // here, and Day is taken from the first reading of that date.
                    item.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = c.Key.Date.ToString("dd/MM/yyyy"),
                        ValueIn = valueIn,
                        ValueOut = valueOut,
                        Day = c.FirstOrDefault().Day
                    });
                }

                foreach (var c in counting2)
                {
                    var valueIn = c.Sum(g => g.ValueIn);
                    var valueOut = c.Sum(g => g.ValueOut);

                    item.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = c.Key.Date.ToString("dd/MM/yyyy"),
                        ValueIn = valueIn,
                        ValueOut = valueOut,
                        Day = c.FirstOrDefault().Day
                    });
                }

                // Only ValueIn feeds the weekly totals; ValueOut appears only in the per-day
                // entries. The += accumulates across cameras, so cameras contributing 100 and 150
                // give a total of 250.
                result.LastWeekTotal += item.LastWeek7Days.Sum(w => w.ValueIn);
                result.ThisWeekTotal += item.ThisWeek7Days.Sum(w => w.ValueIn);
                result.Cameras.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Same computation as the parameterless overload, with the same week windows and grouping,
        /// but only over the cameras GetAllCameras returns for companyCode with null as its second
        /// argument.
        /// </summary>
        public FFStatisticViewModel GetStatisticCamera(string companyCode)
        {
            var cameras = ffCameraService.GetAllCameras(companyCode, null);

            var result = new FFStatisticViewModel();
            result.Cameras = new List<FFStatisticCameraViewModel>();

            foreach (var camera in cameras)
            {
                var item = new FFStatisticCameraViewModel();
                item.Camera = Mapper.Map<FFCameraViewModel>(camera);
                item.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                item.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();

                var now = DateTime.Now.Date;
                var start = Utility.GetFirstDayOfWeekDate(now, DayOfWeek.Monday);
                var end = start.AddDays(6);

                var counting1 = ffCameraCountingValueService.GetCounting(camera.ID, start.AddDays(-14), end.AddDays(-13)).GroupBy(g => new { g.ValueDateTime.Date });
                var counting2 = ffCameraCountingValueService.GetCounting(camera.ID, start.AddDays(-7), end.AddDays(-6)).GroupBy(g => new { g.ValueDateTime.Date });

                foreach (var c in counting1)
                {
                    var valueIn = c.Sum(g => g.ValueIn);
                    var valueOut = c.Sum(g => g.ValueOut);

                    item.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = c.Key.Date.ToString("dd/MM/yyyy"),
                        ValueIn = valueIn,
                        ValueOut = valueOut,
                        Day = c.FirstOrDefault().Day
                    });
                }

                foreach (var c in counting2)
                {
                    var valueIn = c.Sum(g => g.ValueIn);
                    var valueOut = c.Sum(g => g.ValueOut);

                    item.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = c.Key.Date.ToString("dd/MM/yyyy"),
                        ValueIn = valueIn,
                        ValueOut = valueOut,
                        Day = c.FirstOrDefault().Day
                    });
                }

                result.LastWeekTotal += item.LastWeek7Days.Sum(w => w.ValueIn);
                result.ThisWeekTotal += item.ThisWeek7Days.Sum(w => w.ValueIn);
                result.Cameras.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Builds an hourly series for a branch looked up by code, reading branch summary rows
        /// rather than camera rows.
        /// </summary>
        public List<StoreFrontConversionData3> GetBranchStoreFrontConversionData2(string branchCode, DateTime startDate, DateTime endDate)
        {
            // Moving endDate forward one day and filtering with < makes the range cover the whole
            // end day when endDate is a midnight date. For example, start and end on the same day
            // select rows from that midnight up to the next one.
            endDate = endDate.AddDays(1);
            var branch = ffBranchService.GetBranch(branchCode);
            var idsCamera = ffCameraService.GetCameras(w => w.BranchId == branch.ID).Select(w => w.ID).ToList();

            var hourlyData = _branchSummaryHourlyReportService.GetMany(c => c.BranchId == branch.ID
                                                                && c.ValueDateTime >= startDate
                                                                && c.ValueDateTime < endDate)
                                                                .ToList();
            // Rows sharing a ValueDateTime become one entry whose counts are sums. DateTime comes
            // from the stored Timestamp of the first row, and the end string is one hour after the
            // start. TurnInRate is the sum of the rows' stored rates, not a recomputed ratio.
            // Entries are sorted by that timestamp.
            var dataCountings = hourlyData.ToList()
                .GroupBy(g => g.ValueDateTime)
                .Select(s => new StoreFrontConversionData3
                {
                    DateTime = s.First().Timestamp,
                    DateTimeStartString = s.First().ValueDateTime.ToString("dd/MM/yyyy HH:mm"),
                    DateTimeEndString = s.First().ValueDateTime.AddHours(1).ToString("dd/MM/yyyy HH:mm"),
                    OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                    TurnInRate=s.Sum(v=>v.TurnInRate),
                    ValueIn = s.Sum(v => v.ValueIn),
                    ValueOut = s.Sum(v => v.ValueOut)
                })
                .OrderBy(o => o.DateTime)
                .ToList();
            return dataCountings;
        }

        /// <summary>
        /// Builds a branch series from the hourly values of every camera in the branch found by id.
        /// Unlike the code-based overload, endDate is used as given, so rows at or after it are
        /// excluded.
        /// </summary>
        public List<StoreFrontConversionData3> GetBranchStoreFrontConversionData2_1(long branchId, DateTime startDate, DateTime endDate)
        {
            var branch = ffBranchService.GetBranch(branchId);
            var ids = ffCameraService.GetCameras(w => w.BranchId == branch.ID).Select(w => w.ID).ToList();

            var sourceData = ffCameraHourlyValueService.GetCounting(c => ids.Contains(c.CameraId)
                                                                && c.ValueDateTime >= startDate
                                                                && c.ValueDateTime < endDate);
            // ToList loads the rows before grouping, so grouping and sums run in memory. For each
            // ValueDateTime, the counts of all cameras are summed, and TurnInRate is in-count as a
            // percentage of outside traffic: 30 in against 120 outside gives 25.0. Zero outside
            // traffic yields 0 rather than dividing by zero. The end string is 15 minutes after
            // the start.
            var dataCountings = sourceData.ToList()
                .GroupBy(g => g.ValueDateTime)
                .Select(s => new StoreFrontConversionData3
                {
                    DateTime = s.First().ValueDateTime.ConvertToTimestamp(),
                    DateTimeStartString = s.First().ValueDateTime.ToString("dd/MM/yyyy HH:mm"),
                    DateTimeEndString = s.First().ValueDateTime.AddMinutes(15).ToString("dd/MM/yyyy HH:mm"),
                    OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                    TurnInRate = s.Sum(v => v.OutsideTraffic) > 0 ? (s.Sum(v => v.ValueIn) * 100.0 / s.Sum(v => v.OutsideTraffic)) : 0,
                    ValueIn = s.Sum(v => v.ValueIn),
                    ValueOut = s.Sum(v => v.ValueOut)
                })
                .OrderBy(o => o.DateTime)
                .ToList();
            return dataCountings;
        }

        /// <summary>
        /// Takes a camera id and returns that camera's hourly rows one to one, without grouping,
        /// ordered by ValueDateTime.
        /// </summary>
        public List<StoreFrontConversionData3> GetBranchStoreFrontConversionData2(long cameraId, DateTime startDate, DateTime endDate)
        {
            // As in the code-based overload, the extra day makes the whole end day part of the
            // range.
            endDate = endDate.AddDays(1);
            List<StoreFrontConversionData3> result = new List<StoreFrontConversionData3>();
            var dataCountingOutside = ffCameraHourlyValueService.GetCounting(c => c.CameraId == cameraId
                                                                         && c.ValueDateTime >= startDate
                                                                         && c.ValueDateTime < endDate).OrderBy(o => o.ValueDateTime);
            // Each row's TurnInRate is its ValueIn as a percentage of its own OutsideTraffic, or 0
            // when that is zero, and its end string is one hour after the start.
            foreach (var item in dataCountingOutside)
            {
                result.Add(new StoreFrontConversionData3
                {
                    DateTime = item.ValueDateTime.ConvertToTimestamp(),
                    DateTimeStartString = item.ValueDateTime.ToString("dd/MM/yyyy HH:mm"),
                    DateTimeEndString = item.ValueDateTime.AddHours(1).ToString("dd/MM/yyyy HH:mm"),
                    OutsideTraffic = item.OutsideTraffic,
                    TurnInRate = item.OutsideTraffic > 0 ? (item.ValueIn * 100.0 / item.OutsideTraffic) : 0,
                    ValueIn = item.ValueIn,
                    ValueOut = item.ValueOut
                });
            }
            return result;
        }

        /// <summary>
        /// Merges two sources for a branch. Conversion entries come from the wifi value service,
        /// and their outside traffic is kept; quarter-hour camera counts cover all the branch's
        /// cameras, and their in counts take precedence.
        /// </summary>
        public List<StoreFrontConversionData3> GetBranchStoreFrontConversionData(string branchCode, DateTime startDate, DateTime endDate)
        {
            var branch = ffBranchService.GetBranch(branchCode);
            var idsCamera = ffCameraService.GetCameras(w => w.BranchId == branch.ID).Select(w => w.ID).ToList();

            var dataCountings = ffCameraWifiValueService.GetBranchFrontConversionData(branchCode, startDate, endDate);
            var datas = ffCameraCountingValueService.GetCountingQuarterAllHour(idsCamera, startDate, endDate);
            // Entries are matched by timestamp. Where the wifi list already has the slot, only
            // ValueIn is overwritten, and ValueOut and OutsideTraffic stay as they were. Otherwise
            // a new entry with OutsideTraffic 0 is inserted.
            for (int i = 0; i < datas.Count; i++)
            {
                var itemia = dataCountings.Find(f => f.DateTime == datas[i].ValueDateTime.ConvertToTimestamp());
                if (itemia != null)
                {
                    itemia.ValueIn = datas[i].ValueIn;
                }
                else
                {
                    // Inserting at index i places the new entry at the position of its counting
                    // row. This requires dataCountings to hold at least i entries, since
                    // List.Insert throws beyond Count. The end string is 15 minutes after the
                    // start, matching the quarter-hour rows.
                    dataCountings.Insert(i, new StoreFrontConversionData3()
                    {
                        DateTime = datas[i].ValueDateTime.ConvertToTimestamp(),
                        DateTimeStartString = datas[i].ValueDateTime.ToString("dd/MM/yyyy HH:mm"),
                        DateTimeEndString = datas[i].ValueDateTime.AddMinutes(15).ToString("dd/MM/yyyy HH:mm"),
                        OutsideTraffic = 0,
                        ValueIn = datas[i].ValueIn,
                        ValueOut = datas[i].ValueOut,
                    });
                }
            }
            return dataCountings;
        }
        #endregion
    }
}
