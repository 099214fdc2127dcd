/*
 * Turns stored hourly camera counts into hourly view-model lists for reports, and finds live-view
 * images and a verified photo for a camera. The hourly methods share one pattern: fetch counts in
 * the half-open range [start, end), add a zero-valued row for each hour that has no data, and map
 * the rows with AutoMapper. Two of them also keep only rows that fall inside the branch's
 * operating hours. Filler rows are matched on exact DateTime equality with start plus whole hours,
 * so stored values must fall on those hour marks to be found.
 */
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using log4net;



namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns one camera's hourly rows limited to its branch's operating hours, with missing
        /// hours filled as zero rows before the filter runs.
        /// </summary>
        public List<FFCameraCountingValueHourViewModel> ScheduleDailyDataforRalberenByHour(long id, DateTime start, DateTime end, long branchid)
        {
            var value = ffCameraHourlyValueService.GetCounting(c => c.CameraId == id && c.ValueDateTime >= start && c.ValueDateTime < end);
            var branchOperatingHour = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchid);

            var entryDatas = new List<FFCameraHourlyValue>();
            // Each hour in [start, end) with no stored row gets a zero row with CameraId 0 and Day
            // taken from DayOfWeek, where Sunday is 0.
            for (DateTime i = start; i < end; i = i.AddHours(1))
            {
                if (value.Find(w => w.ValueDateTime == i) == null)
                {
                    var editmodel = new FFCameraHourlyValue()
                    {
                        ValueIn = 0,
                        ValueOut = 0,
                        ValueDateTime = i,
                        OutsideTraffic = 0,
                        Day = (int)i.DayOfWeek,
                        CameraId = 0
                    };
                    value.Add(editmodel);
                }
            }
            // OrderBy is stable, so rows that share a CameraId keep their existing relative order.
            value = value.OrderBy(w => w.CameraId).ToList();
            foreach (var op in branchOperatingHour)
            {
                // A start or end hour of 0 counts as open all day. For example, 09:00–17:00 keeps
                // hours 9 through 17, which is nine rows because the end hour is inclusive, while
                // 09:00–00:00 keeps all 24 hours. Days flagged isDayOff contribute nothing.
                if (op.StartTime.Hour != 00 && op.EndTime.Hour != 00)
                {
                    entryDatas.AddRange(value.Where(v => v.Day == op.Day && v.ValueDateTime.Hour >= op.StartTime.Hour && v.ValueDateTime.Hour <= op.EndTime.Hour && !op.isDayOff)); //filtering data according to operating hr
                }
                else
                {
                    entryDatas.AddRange(value.Where(v => v.Day == op.Day && v.ValueDateTime.Hour >= 0 && v.ValueDateTime.Hour <= 23 && !op.isDayOff)); //filtering data according to operating hr
                }
            }

            var finalModelDatas = AutoMapper.Mapper.Map<List<FFCameraCountingValueHourViewModel>>(entryDatas);
            return finalModelDatas;
        }

        /// <summary>
        /// Builds twelve monthly entries, ending with the current UTC month, that say whether this
        /// camera has a no-line and a with-line image for each month. Returns an empty list when no
        /// file for the serial dates from the camera's allocation onward.
        /// </summary>
        public List<YearlyCounterLiveView> GetYearlyLiveViewList(string serial, List<CounterLiveViewModel> LiveViewFileList)
        {
            List<YearlyCounterLiveView> allYearLiveView = new List<YearlyCounterLiveView>();

            FFCamera ffCam = ffCameraService.GetCamera(w => w.Serial == serial);
            List<CounterLiveViewModel> LiveViewFile = LiveViewFileList.Where(w => (w.FileName.Contains(serial + "_noline_") || w.FileName.Contains(serial + "_withline_")) && w.FileDateTime >= ffCam.AllocationDateTime).ToList();

            if (LiveViewFile.Count > 0)
            {
                // The loop runs inclusively from eleven months back to the first of the current
                // month, so it makes exactly twelve entries. If the current month is March, it
                // runs from April of the previous year through March.
                DateTime toDateTime = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, 1, 0, 0, 0);

                DateTime firstDayOfTheYear = toDateTime.AddMonths(-11);

                for (DateTime iterator = firstDayOfTheYear; iterator <= toDateTime; iterator = iterator.AddMonths(1))
                {
                    YearlyCounterLiveView yearLiveView = new YearlyCounterLiveView();

                    int currentMonth = iterator.Month;
                    string sMonthFormatted = iterator.ToString("MMM yyyy");
                    // File names carry only the month number, such as serial_withline_3.jpg. Each
                    // of the twelve iterations has a different month number, so each file matches
                    // at most one entry.
                    string thisMonthNoLineLiveViewPath = serial + "_noline_" + currentMonth + ".jpg";
                    string thisMonthWithLineLiveViewPath = serial + "_withline_" + currentMonth + ".jpg";

                    // When no file matches, the path stays an empty string. When one matches, the
                    // path is the domain and FullPath joined by a slash.
                    yearLiveView.HasLiveViewWithoutLine = LiveViewFile.Find(f => f.FileName == thisMonthNoLineLiveViewPath) == null ? false : true;
                    yearLiveView.LiveViewWithoutLinePath = "";
                    if (yearLiveView.HasLiveViewWithoutLine)
                    {
                        var viewmodelwithoutline = LiveViewFile.Find(f => f.FileName == thisMonthNoLineLiveViewPath);
                        yearLiveView.LiveViewWithoutLinePath = viewmodelwithoutline.FileLocatedDomain + "/" + viewmodelwithoutline.FullPath;
                    }
                    yearLiveView.HasLiveViewWithLine = LiveViewFile.Find(f => f.FileName == thisMonthWithLineLiveViewPath) == null ? false : true;
                    yearLiveView.LiveViewWithLinePath = "";
                    if (yearLiveView.HasLiveViewWithLine)
                    {
                        var viewmodelwithline = LiveViewFile.Find(f => f.FileName == thisMonthWithLineLiveViewPath);
                        yearLiveView.LiveViewWithLinePath = viewmodelwithline.FileLocatedDomain + "/" + viewmodelwithline.FullPath;
                    }
                    yearLiveView.Month = currentMonth;
                    yearLiveView.monthString = sMonthFormatted;
                    allYearLiveView.Add(yearLiveView);
                }
            }
            return allYearLiveView;
        }
        /// <summary>
        /// Follows the camera's verification report to its first report video, then to the first
        /// schedule that GetVideoSchedule returns for that video's schedule id with argument 4, and
        /// returns that schedule's FileName. Returns an empty string when any step finds nothing.
        /// </summary>
        public string GetVerifiedLiveViewPhoto(long camId)
        {
            string responseBase64Cpy = "";

            FFVerificationStudyReport data = ffVideoStudyReportService.GetVerificationStudyReportByCameraId(camId);

            if (data != null)
            {
               
                IEnumerable<FFVerificationStudyReportVideo> videoData = ffVideoStudyReportVideoService.GetVerificationStudyReportVideo(data.ID);
                if(videoData.Count() > 0 )
                {
                    FFVerificationStudyReportVideo newdata = videoData.First();
                    long videooid = newdata.FFVideoScheduleId;
                    IEnumerable<FFVideoSchedule> video = ffVideoScheduleService.GetVideoSchedule(videooid, 4);
                    if(video.Count() > 0)
                    {

                        FFVideoSchedule newvideodata = video.First();
                        string photo = newvideodata.FileName;
                        responseBase64Cpy = photo;
                        return responseBase64Cpy;
                    }
                }
               
            }
            return responseBase64Cpy;

        }
        /// <summary>
        /// Returns the raw hourly rows of all the given cameras without operating-hour filtering or
        /// summing. A filler row is added only for an hour that has no row from any camera.
        /// </summary>
        public List<FFCameraCountingValueHourViewModel> AutoSchedulerAnalyticReportDataByHour(List<long> ids, DateTime start, DateTime end)
        {
            var togetherValue = ffCameraHourlyValueService.GetCounting(c => ids.Contains(c.CameraId) && c.ValueDateTime >= start && c.ValueDateTime < end);
            for (DateTime i = start; i < end; i = i.AddHours(1))
            {
                if (togetherValue.Find(w => w.ValueDateTime == i) == null)
                {
                    var editmodel = new FFCameraHourlyValue()
                    {
                        ValueIn = 0,
                        ValueOut = 0,
                        ValueDateTime = i,
                        OutsideTraffic = 0,
                        Day = (int)i.DayOfWeek,
                        CameraId = 0
                    };
                    togetherValue.Add(editmodel);
                }
            }
            // Sorting by CameraId groups each camera's rows together, and the filler rows, which
            // have CameraId 0, form their own group.
            togetherValue = togetherValue.OrderBy(w => w.CameraId).ToList();
            var finalModelDatas = AutoMapper.Mapper.Map<List<FFCameraCountingValueHourViewModel>>(togetherValue);
            return finalModelDatas;
        }

        /// <summary>
        /// Operating hours are collected once per camera. Cameras in the same branch add that
        /// branch's hours again, so the filter below may add the same rows more than once;
        /// the totals read only the distinct rows.
        /// </summary>
        public List<FFCameraCountingValueHourViewModel> AnalyticReportDataByHour(List<long> ids, DateTime start, DateTime end)
        {
            // Each id is looked up with GetCameraById, and its branch's operating hours are
            // appended, so the list can hold one branch's entries several times.
            List<FFBranchOperatingHourViewModel> branchOperatingHour = new List<FFBranchOperatingHourViewModel>();
            foreach (var id in ids)
            {
                FFCamera camera = ffCameraService.GetCameraById(id);
                branchOperatingHour.AddRange(ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(camera.BranchId));
            }
            var togetherValue1 = new List<FFCameraHourlyValue>();
            var etogetherValue1 = ffCameraHourlyValueService.GetCounting(c => ids.Contains(c.CameraId) && c.ValueDateTime >= start && c.ValueDateTime < end);


           

            // Uses the same operating-hour rule as the single-camera method: an hour of 0 means
            // open all day, the end hour is inclusive, and days off are excluded.
            foreach (var op in branchOperatingHour)
            {
                if (op.StartTime.Hour != 00 && op.EndTime.Hour != 00)
                {
                    togetherValue1.AddRange(etogetherValue1.Where(v => v.Day == op.Day && v.ValueDateTime.Hour >= op.StartTime.Hour && v.ValueDateTime.Hour <= op.EndTime.Hour && !op.isDayOff));
                }
                else
                {
                    togetherValue1.AddRange(etogetherValue1.Where(v => v.Day == op.Day && v.ValueDateTime.Hour >= 0 && v.ValueDateTime.Hour <= 23 && !op.isDayOff));
                }
            }

            // Sums all cameras' counts for each hour into one row. For example, two cameras with
            // ValueIn 10 and 5 at 10:00 give one row with ValueIn 15. The CameraId and Day come
            // from whichever row comes first in the group.
            var togetherValue = togetherValue1.Distinct().GroupBy(w => w.ValueDateTime).Select(s => new FFCameraHourlyValue()
            {
                ValueIn = s.Sum(w => w.ValueIn),
                ValueOut = s.Sum(w => w.ValueOut),
                OutsideTraffic = s.Sum(w => w.OutsideTraffic),
                ValueDateTime = s.First().ValueDateTime,
                Day = s.First().Day,
                CameraId = s.First().CameraId
            }).ToList();
            // Filling runs after filtering, so hours outside operating hours come back as zero
            // rows, and the result has one row for every hour in the range. These filler rows
            // leave CameraId at its default value.
            for (DateTime i = start; i < end; i = i.AddHours(1))
            {
                if (togetherValue.Find(w => w.ValueDateTime == i) == null)
                {
                    var editmodel = new FFCameraHourlyValue()
                    {
                        ValueIn = 0,
                        ValueOut = 0,
                        ValueDateTime = i,
                        OutsideTraffic = 0,
                        Day = (int)i.DayOfWeek
                    };
                    togetherValue.Add(editmodel);
                }
            }

            // Sorting by time puts the filler rows in order with the summed ones.
            togetherValue = togetherValue.OrderBy(w => w.ValueDateTime).ToList();

            var finalModelDatas = AutoMapper.Mapper.Map<List<FFCameraCountingValueHourViewModel>>(togetherValue);

            return finalModelDatas;
        }



    }
}
