/*
 * Builds a week-over-week traffic comparison for one camera. It loads the camera, fetches daily
 * counting summaries for the requested range and for the same range shifted seven days back,
 * merges each set to one row per camera and date, and fills one statistic entry whose
 * LastWeek7Days and ThisWeek7Days lists hold per-day values. The last-week loop runs first, so the
 * entry it creates is reused by the this-week loop, and each period's total sums only ValueIn.
 */
using AutoMapper;
using LinqKit;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        public FFStatisticViewModel GetAnalyticDataByCam(long cameraId, DateTime start, DateTime end)
        {
            // The filter matches on ID, so this list holds the requested camera, or nothing if no
            // camera has that ID.
            List<FFCamera> cameras = ffCameraService.GetCameras(c => c.ID == cameraId).ToList();
            FFStatisticViewModel rs = new FFStatisticViewModel() { Cameras = new List<FFStatisticCameraViewModel> { } };
            List<long> cameraIds = new List<long>();
            foreach (var cam in cameras)
            {
                cameraIds.Add(cam.ID);
            }
            List<FFReportSummaryDaily> lst = ffReportSummaryDailyService.GetCounting(cameraIds, start, end);
            // The comparison window is the same span moved back a week: a range from the 15th to
            // the 21st compares against the 8th to the 14th.
            List<FFReportSummaryDaily> lwLstData = ffReportSummaryDailyService.GetCounting(cameraIds, start.AddDays(-7), end.AddDays(-7));
            // Several summary rows for the same camera and date are merged by summing ValueIn,
            // ValueOut and OutsideTraffic, while BranchId, CompanyId and Date come from the
            // group's first row; the result is ordered by date so the day lists are built in
            // calendar order.
            lwLstData = lwLstData.GroupBy(g => new { g.CameraId, g.Date }).Select(s => new FFReportSummaryDaily { BranchId = s.First().BranchId, CameraId = s.First().CameraId, CompanyId = s.First().CompanyId, Date = s.First().Date, ValueIn = s.Sum(v => v.ValueIn), ValueOut = s.Sum(v => v.ValueOut), OutsideTraffic = s.Sum(v => v.OutsideTraffic) }).OrderBy(o => o.Date).ToList();
            lwLstData = lwLstData.OrderBy(o => o.Date).ToList();
            lst = lst.GroupBy(g => new { g.CameraId, g.Date }).Select(s => new FFReportSummaryDaily { BranchId = s.First().BranchId, CameraId = s.First().CameraId, CompanyId = s.First().CompanyId, Date = s.First().Date, ValueIn = s.Sum(v => v.ValueIn), ValueOut = s.Sum(v => v.ValueOut), OutsideTraffic = s.Sum(v => v.OutsideTraffic) }).OrderBy(o => o.Date).ToList();
            lst = lst.OrderBy(o => o.Date).ToList();
            FFStatisticCameraViewModel sc = new FFStatisticCameraViewModel();
            foreach (var count in lwLstData)
            {
                // The predicate compares the method's cameraId with the row's CameraId, so once an
                // entry exists, every row of the requested camera goes into the first entry in
                // rs.Cameras.
                FFStatisticCameraViewModel detailCam = rs.Cameras.Find(f => cameraId == count.CameraId);
                if (detailCam == null)
                {
                    //ko có
                    sc = new FFStatisticCameraViewModel();
                    // The entry is created on the first row only; later rows append to it through
                    // the else branch.
                    sc.Camera = Mapper.Map<FFCameraViewModel>(cameras.Where(c => c.ID == cameraId).First());
                    sc.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    sc.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    DateTime t = Utility.ConvertToDateTime(count.Date);
                    sc.LastWeek7Days.Add(
                     new FFCameraCountingValueDayViewModel
                     {
                         Date = t.ToString("dd/MM/yyyy"),
                         DateTime = count.Date,
                         ValueIn = count.ValueIn,
                         ValueOut = count.ValueOut,
                         Day = (int)t.DayOfWeek,
                         OutsideTraffic = count.OutsideTraffic,
                         TurnInRate = count.OutsideTraffic > 0 ? ((100.0 * count.ValueIn) / count.OutsideTraffic) : 0
                     }
                         );
                    rs.Cameras.Add(sc);
                }
                else
                {
                    //có rồi
                    DateTime t = Utility.ConvertToDateTime(count.Date);
                    detailCam.LastWeek7Days.Add(
                     new FFCameraCountingValueDayViewModel
                     {
                         Date = t.ToString("dd/MM/yyyy"),
                         DateTime = count.Date,
                         ValueIn = count.ValueIn,
                         ValueOut = count.ValueOut,
                         Day = (int)t.DayOfWeek,
                         OutsideTraffic = count.OutsideTraffic,
                         TurnInRate = count.OutsideTraffic > 0 ? ((100.0 * count.ValueIn) / count.OutsideTraffic) : 0
                     }
                         );
                }
                // Only entries counted in ValueIn add to the weekly total; ValueOut and
                // OutsideTraffic are not summed here.
                rs.LastWeekTotal += count.ValueIn;
            }
            foreach (var count in lst)
            {
                // The entry usually already exists from the last-week loop; it is created here
                // only when last week had no rows, leaving LastWeek7Days empty.
                FFStatisticCameraViewModel detailCam = rs.Cameras.Find(f => cameraId == count.CameraId);
                if (detailCam == null)
                {
                    //ko có
                    sc = new FFStatisticCameraViewModel();
                    sc.Camera = Mapper.Map<FFCameraViewModel>(cameras.Where(c => c.ID == cameraId).First());
                    sc.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    sc.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    DateTime t = Utility.ConvertToDateTime(count.Date);
                    sc.ThisWeek7Days.Add(
                     new FFCameraCountingValueDayViewModel
                     {
                         Date = t.ToString("dd/MM/yyyy"),
                         DateTime = count.Date,
                         ValueIn = count.ValueIn,
                         ValueOut = count.ValueOut,
                         Day = (int)t.DayOfWeek,
                         OutsideTraffic = count.OutsideTraffic,
                         TurnInRate = count.OutsideTraffic > 0 ? ((100.0 * count.ValueIn) / count.OutsideTraffic) : 0
                     }
                         );
                    rs.Cameras.Add(sc);
                }
                else
                {
                    //có rồi
                    DateTime t = Utility.ConvertToDateTime(count.Date);
                    detailCam.ThisWeek7Days.Add(
                     new FFCameraCountingValueDayViewModel
                     {
                         Date = t.ToString("dd/MM/yyyy"),
                         DateTime = count.Date,
                         ValueIn = count.ValueIn,
                         ValueOut = count.ValueOut,
                         Day = (int)t.DayOfWeek,
                         OutsideTraffic = count.OutsideTraffic,
                         TurnInRate = count.OutsideTraffic > 0 ? ((100.0 * count.ValueIn) / count.OutsideTraffic) : 0
                     }
                         );
                }
                rs.ThisWeekTotal += count.ValueIn;
            }

            // With no rows in either period, Cameras stays empty and both totals keep their
            // default values.
            return rs;
        }
    }
}
