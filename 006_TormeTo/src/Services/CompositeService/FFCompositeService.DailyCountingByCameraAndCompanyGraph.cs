/*
 * Builds chart data from the daily people-counting summaries. The first method takes one camera,
 * fetches its daily rows for two consecutive Monday-to-Sunday weeks, merges duplicate rows per
 * day, fills missing days with empty rows and turns each day into a view-model entry with a
 * turn-in rate. The second method takes the current company's branches, sums each branch's cameras
 * per day over a date range given as text, then merges the branches day by day. Both compute the
 * turn-in rate as entrants per hundred units of outside traffic.
 */
using AutoMapper;
using Itenso.TimePeriod;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns one camera entry whose LastWeek7Days and ThisWeek7Days lists are filled from the
        /// two windows, plus the summed entrants of each week in LastWeekTotal and ThisWeekTotal.
        /// </summary>
        public FFStatisticViewModel GetDailyCountingByCam(long cameraId)
        {
            // Holds the camera looked up by ID; its ID list feeds both counting queries, and it is
            // mapped into the view model below.
            List<FFCamera> cams = ffCameraService.GetCameras(c => c.ID == cameraId).ToList();
            FFStatisticViewModel outputvalues = new FFStatisticViewModel();
            outputvalues.Cameras = new List<FFStatisticCameraViewModel>();
            List<long> cameraIds = new List<long>();
            foreach (FFCamera bc in cams)
            {
                cameraIds.Add(bc.ID);
            }
            // Both windows run Monday to Sunday, with Sunday counted as the last day of its week. On a
            // Wednesday (3), ft is today minus 16 and tt is today minus 10. Adding 7 gives minus 9
            // to minus 3, which is the last full week. On a Sunday, the later window is minus
            // 13 to minus 7.
            DateTime thisMonday = Utility.GetFirstDayOfWeekDate(DateTime.Now, DayOfWeek.Monday);
            DateTime ft = thisMonday.AddDays(-14);
            DateTime tt = thisMonday.AddDays(-8);
            List<FFReportSummaryDaily> linedata = ffReportSummaryDailyService.GetCounting(cameraIds, ft, tt);
            // The second window is the first one shifted forward by seven days.
            List<FFReportSummaryDaily> linedata2 = ffReportSummaryDailyService.GetCounting(cameraIds, ft.AddDays(7), tt.AddDays(7));
            // The service can return several rows for the same camera and day; they are merged
            // into one by summing the counts, while BranchId, CompanyId and Date come from the
            // first row of the group.
            linedata = linedata.GroupBy(g => new { g.CameraId, g.Date }).Select(s => new FFReportSummaryDaily
            {
                CameraId = s.First().CameraId,
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
            }).OrderBy(o => o.Date).ToList();
            // Visits seven days, ft through tt inclusive, and adds a row for every day with no
            // data so each week has an entry per day. Filler rows set only CameraId and Date, and
            // the lookup matches on Date alone.
            for (DateTime wd = ft; wd <= tt; wd = wd.AddDays(1))
            {
                if (linedata.Find(r => r.Date == wd.ConvertToTimestamp()) == null)
                    linedata.Add(new FFReportSummaryDaily
                    {
                        CameraId = cameraId,
                        Date = wd.ConvertToTimestamp()
                    });
            }
            // Filler rows were appended at the end, so the list is sorted again to keep days in
            // order.
            linedata = linedata.OrderBy(o => o.Date).ToList();
            linedata2 = linedata2.GroupBy(g => new { g.CameraId, g.Date }).Select(s => new FFReportSummaryDaily
            {
                CameraId = s.First().CameraId,
                BranchId = s.First().BranchId,
                CompanyId = s.First().CompanyId,
                Date = s.First().Date,
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic)
            }).OrderBy(o => o.Date).ToList();
            for (DateTime wd = ft.AddDays(7); wd <= tt.AddDays(7); wd = wd.AddDays(1))
            {
                if (linedata2.Find(r => r.Date == wd.ConvertToTimestamp()) == null)
                    linedata2.Add(new FFReportSummaryDaily
                    {
                        CameraId = cameraId,
                        Date = wd.ConvertToTimestamp()
                    });
            }
            linedata2 = linedata2.OrderBy(o => o.Date).ToList();

            // Reused by both loops; each creation of a camera entry replaces it with a new
            // instance.
            FFStatisticCameraViewModel item = new FFStatisticCameraViewModel();

            foreach (FFReportSummaryDaily lwd in linedata)
            {
                FFStatisticCameraViewModel lw = outputvalues.Cameras.Find(f => cameraId == lwd.CameraId);
                if (lw == null)
                {
                    item = new FFStatisticCameraViewModel();
                    // First throws InvalidOperationException when no camera has the requested ID,
                    // because the filler rows still reach this point with an empty camera list.
                    item.Camera = Mapper.Map<FFCameraViewModel>(cams.First(c => c.ID == cameraId));
                    item.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    item.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    DateTime d = lwd.Date.ConvertToDateTime();
                    // TurnInRate is a percentage: 30 entrants against 120 outside traffic gives
                    // 100.0 * 30 / 120 = 25.0, and zero traffic yields 0 instead of a division.
                    // Day is the DayOfWeek number, so Sunday is 0.
                    item.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = d.ToString("dd/MM/yyyy"),
                        DateTime = lwd.Date,
                        ValueIn = lwd.ValueIn,
                        ValueOut = lwd.ValueOut,
                        Day = (int)d.DayOfWeek,
                        OutsideTraffic = lwd.OutsideTraffic,
                        TurnInRate = lwd.OutsideTraffic > 0 ? 100.0d * lwd.ValueIn / lwd.OutsideTraffic : 0.0d
                    });
                    outputvalues.Cameras.Add(item);
                }
                else
                {
                    DateTime d = lwd.Date.ConvertToDateTime();
                    lw.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = d.ToString("dd/MM/yyyy"),
                        DateTime = lwd.Date,
                        ValueIn = lwd.ValueIn,
                        ValueOut = lwd.ValueOut,
                        Day = (int)d.DayOfWeek,
                        OutsideTraffic = lwd.OutsideTraffic,
                        TurnInRate = lwd.OutsideTraffic > 0 ? 100.0d * lwd.ValueIn / lwd.OutsideTraffic : 0.0d
                    });
                }
                // Only ValueIn goes into the weekly total; ValueOut and traffic are not summed.
                outputvalues.LastWeekTotal += lwd.ValueIn;
            }

            // Fills the current week's list in the same way, normally appending to the entry that
            // the first loop created.
            foreach (FFReportSummaryDaily cwd in linedata2)
            {
                FFStatisticCameraViewModel cw = outputvalues.Cameras.Find(f => cameraId == cwd.CameraId);
                if (cw == null)
                {
                    item = new FFStatisticCameraViewModel();
                    item.Camera = Mapper.Map<FFCameraViewModel>(cams.First(c => c.ID == cameraId));
                    item.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    item.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    DateTime d = cwd.Date.ConvertToDateTime();
                    item.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = d.ToString("dd/MM/yyyy"),
                        DateTime = cwd.Date,
                        ValueIn = cwd.ValueIn,
                        ValueOut = cwd.ValueOut,
                        Day = (int)d.DayOfWeek,
                        OutsideTraffic = cwd.OutsideTraffic,
                        TurnInRate = cwd.OutsideTraffic > 0 ? 100.0d * cwd.ValueIn / cwd.OutsideTraffic : 0.0d
                    });
                    outputvalues.Cameras.Add(item);
                }
                else
                {
                    DateTime d = cwd.Date.ConvertToDateTime();
                    cw.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel()
                    {
                        Date = d.ToString("dd/MM/yyyy"),
                        DateTime = cwd.Date,
                        ValueIn = cwd.ValueIn,
                        ValueOut = cwd.ValueOut,
                        Day = (int)d.DayOfWeek,
                        OutsideTraffic = cwd.OutsideTraffic,
                        TurnInRate = cwd.OutsideTraffic > 0 ? 100.0d * cwd.ValueIn / cwd.OutsideTraffic : 0.0d
                    });
                }
                // Total of entrants for the later of the two weeks.
                outputvalues.ThisWeekTotal += cwd.ValueIn;
            }
            return outputvalues;
        }

        /// <summary>
        /// Expects both dates as dd/MM/yyyy text and returns one row per day with counts summed
        /// across every branch of the current company.
        /// </summary>
        public List<FFReportSummaryDaily> GetCompanyWideGraphData(string startDate, string endDate)
        {
            List<FFBranch> branches = null;

            // The company is chosen by MyHelper.CompanyCode, not by a parameter.
            var Company = companyService.GetCompany(MyHelper.CompanyCode);
            branches = ffBranchService.GetBranches(c => c.CompanyId == Company.ID).ToList();
            List<FFReportSummaryDaily> allcounting = new List<FFReportSummaryDaily>();
            if (branches != null)
            {
                List<long> branchcodelist = branches.Select(b => b.ID).ToList();
                // All cameras of the company's branches are loaded in one query and then split by
                // branch in memory.
                List<FFCamera> cameras = ffCameraService.GetCameras(c => branchcodelist.Contains(c.BranchId)).ToList();
                foreach (FFBranch branch in branches)
                {
                    List<FFCamera> branchcams = cameras.Where(c => c.BranchId == branch.ID).ToList();
                    List<long> cameraids = new List<long>();
                    foreach (FFCamera cam in branchcams)
                    {
                        cameraids.Add(cam.ID);
                    }
                    // Branches without cameras are skipped, and the dates are parsed only here, so
                    // a malformed date throws FormatException only when some branch has cameras;
                    // otherwise the result is simply empty.
                    if (cameraids.Count > 0)
                    {
                        DateTime sd = (DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                        DateTime ed = (DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture));
                        // ParseExact yields midnight, so without this shift a range with the same
                        // start and end day would begin and end at the same instant.
                        ed = ed.AddDays(1);

                        List<FFReportSummaryDaily> counting = ffReportSummaryDailyService.GetCounting(cameraids, sd, ed);

                        // Collapses all of this branch's cameras into one row per date, summing
                        // counts and the three customer counts.
                        counting = counting.GroupBy(g => new { g.Date }).Select(s => new FFReportSummaryDaily
                        {
                            BranchId = s.First().BranchId,
                            CompanyId = s.First().CompanyId,
                            Date = s.First().Date,
                            ValueIn = s.Sum(v => v.ValueIn),
                            ValueOut = s.Sum(v => v.ValueOut),
                            OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                            NewCustomer = s.Sum(v => v.NewCustomer),
                            WeeklyCustomer = s.Sum(v => v.WeeklyCustomer),
                            MonthlyCustomer = s.Sum(v => v.MonthlyCustomer),
                        }).OrderBy(o => o.Date).ToList();

                        // Merges this branch's days into the company-wide list by date. New dates
                        // are appended, so when a later branch brings a date the earlier branches
                        // lacked, the result is not sorted by date.
                        foreach (FFReportSummaryDaily counte in counting)
                        {
                            FFReportSummaryDaily find = allcounting.Find(w => w.Date == counte.Date);
                            if (find == null)
                            {
                                FFReportSummaryDaily fd = new FFReportSummaryDaily();
                                fd.ValueIn = counte.ValueIn;
                                fd.TurnInRate = counte.TurnInRate;
                                fd.Date = counte.Date;
                                // Only ValueIn, OutsideTraffic, the three customer counts, Date
                                // and the rate are carried over; BranchId, CompanyId and ValueOut
                                // keep their defaults.
                                fd.TurnInRate = counte.OutsideTraffic > 0 ? 100.0d * counte.ValueIn / counte.OutsideTraffic : 0.0d;
                                fd.NewCustomer = counte.NewCustomer;
                                fd.WeeklyCustomer = counte.WeeklyCustomer;
                                fd.MonthlyCustomer = counte.MonthlyCustomer;
                                fd.OutsideTraffic = counte.OutsideTraffic;
                                allcounting.Add(fd);
                            }
                            else
                            {
                                find.ValueIn += counte.ValueIn;
                                find.OutsideTraffic += counte.OutsideTraffic;
                                find.NewCustomer += counte.NewCustomer;
                                find.WeeklyCustomer += counte.WeeklyCustomer;
                                find.MonthlyCustomer += counte.MonthlyCustomer;
                                // The rate is recomputed from the summed totals, not averaged:
                                // branch A with 20 in and 100 traffic (20%) and branch B with 30
                                // in and 50 traffic (60%) give 50 / 150, about 33.3%.
                                find.TurnInRate = find.OutsideTraffic > 0 ? 100.0d * find.ValueIn / find.OutsideTraffic : 0.0d;
                            }
                        }

                    }
                }
            }

            // Empty when the company has no branches or none of its branches has cameras.
            return allcounting;
        }
    }
}
