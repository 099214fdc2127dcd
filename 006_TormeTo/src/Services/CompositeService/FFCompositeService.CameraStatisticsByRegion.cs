/*
 * Builds a five-week foot-traffic statistic for a set of cameras. The camera set depends on
 * companyCode: all cameras, a fixed demo list, or the current user's cameras, optionally narrowed
 * to the branches tagged with a region. An entry with empty week lists is created for each
 * selected camera. Hourly values for five consecutive Monday-based seven-day windows are then
 * summed per camera and calendar day, and each day is appended to the matching week list. A total
 * of ValueIn across all cameras is stored after each week is filled.
 */
using AutoMapper;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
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
        /// Returns one FFStatisticViewModel holding a per-camera breakdown plus five week totals.
        /// pdfCompanyCode and selectedRegionID are read only when companyCode is neither "ALL" nor
        /// "demo".
        /// </summary>
        public FFStatisticViewModel GetStatisticCameraNew(string companyCode="ALL", string selectedRegionID="", string pdfCompanyCode="")
        {
            List<FFCamera> list = new List<FFCamera>();
            // The string comparison is exact and case-sensitive, so "all" or "Demo" fall through
            // to the user-based branch.
            if (companyCode == "ALL")
            {
                list = ffCameraService.GetAllCameras().ToList();
            }
            else if (companyCode == "demo")
            {
                // Only these camera IDs are queried; any ID with no matching camera is simply
                // absent from the list.
                List<long> ids = new List<long>() { 303, 410, 397, 398, 395, 407 };
                list = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
            }
            else
            {
                // The user is looked up by the current user name, and its FFBranchAccess is mapped
                // before the region check. If GetUser returns null, the access to
                // user.FFBranchAccess throws.
                User user = userService.GetUser(MyHelper.UserName);
                UserAccessVM userFFBranchAccess = Mapper.Map<UserAccessVM>(user.FFBranchAccess);
                // An empty string means "no region". The region path picks the company by
                // pdfCompanyCode, not by companyCode.
                if(selectedRegionID != "")
                {
                    // The branch query that follows reads tmpCompany.ID, so a null company from
                    // this lookup would throw there.
                    Company tmpCompany = companyService.GetCompany(pdfCompanyCode);

                    // Collects the IDs of every branch belonging to that company as candidates for
                    // the region filter.
                    List<long> accessesRGIDs = ffBranchService.GetBranches(w => w.CompanyId == tmpCompany.ID).Select(s => s.ID).ToList();

                    List<long> RegionalSiteIDs = new List<long>();
                    foreach (long branchId in accessesRGIDs)    // Id cac site o bang SiteTag
                    {
                        // For each branch, one branchID is yielded per SiteTag row whose tagName
                        // equals selectedRegionID. A branch with no such tag adds nothing, and a
                        // branch with two matching rows adds its ID twice, which makes its cameras
                        // appear twice below.
                        IEnumerable<long> tmpBranch = siteTagService.GetSiteTags(w => w.tagName == selectedRegionID && w.branchID == branchId).Select(s => s.branchID);
                        RegionalSiteIDs.AddRange(tmpBranch);
                    }
                    List<FFCamera> camsRG = new List<FFCamera>();
                    foreach (long regionalSiteID in RegionalSiteIDs)
                    {
                        // One camera query runs per regional branch ID, and the results are
                        // appended in branch order.
                        List<FFCamera> tmpCam = ffCameraService.GetCameras(w => w.BranchId == regionalSiteID).ToList();
                        camsRG.AddRange(tmpCam);
                    }
                    list = camsRG;
                }
                else
                {
                    // Without a region, the camera service filters by companyCode and the mapped
                    // branch access of the user.
                    list = ffCameraService.GetAllCameras(companyCode, userFFBranchAccess).ToList();
                }
            }


            FFStatisticViewModel result = new FFStatisticViewModel();
            result.Cameras = new List<FFStatisticCameraViewModel>();
            // camIds gathers the selected camera IDs, and every hourly-value query below filters
            // by it. An empty camera list therefore yields no rows and all totals become 0.
            List<long> camIds = new List<long>();
            // This variable is reused for every entry created in the loops below.
            FFStatisticCameraViewModel ffStatisticCameraViewModel = new FFStatisticCameraViewModel();
            // Every selected camera gets an entry with YTD and MTD set to 0 and five empty week
            // lists. A camera with no hourly data still appears in result.Cameras, with empty
            // lists.
            foreach (FFCamera cam in list)
            {
                camIds.Add(cam.ID);
                ffStatisticCameraViewModel = new FFStatisticCameraViewModel();
                ffStatisticCameraViewModel.Camera = Mapper.Map<FFCameraViewModel>(cam);
                ffStatisticCameraViewModel.YTD = 0;
                ffStatisticCameraViewModel.MTD = 0;
                ffStatisticCameraViewModel.FourWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                ffStatisticCameraViewModel.ThreeWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                ffStatisticCameraViewModel.TwoWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                ffStatisticCameraViewModel.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                ffStatisticCameraViewModel.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                result.Cameras.Add(ffStatisticCameraViewModel);
            }


            // thisMonday anchors all five windows. Each window is half-open, from start inclusive
            // to end exclusive, and seven days long.
            DateTime thisMonday = Utility.GetFirstDayOfWeekDate(DateTime.Now, DayOfWeek.Monday);
            // The first window runs from thisMonday minus 28 days to thisMonday minus 21 days. For
            // example, if thisMonday is day D, the five windows are D-28..D-21, D-21..D-14,
            // D-14..D-7, D-7..D and D..D+7.
            var start = thisMonday.AddDays(-28);
            DateTime end = thisMonday.AddDays(-21);

            // Rows are grouped by camera and calendar date, and each group becomes one day per
            // camera. Date comes from the first row's full ValueDateTime. TurnInRate is
            // ValueIn*100.0/OutsideTraffic, so 30 in against 120 outside traffic gives 25.0. A
            // group with zero outside traffic gets 0, which avoids dividing by zero.
            var footWeeksAgo7Days = ffCameraHourlyValueService.GetCameraHourlyValues(v => camIds.Contains(v.CameraId) && v.ValueDateTime >= start && v.ValueDateTime < end).GroupBy(g => new { g.CameraId, g.ValueDateTime.Date }).Select(s => new SummaryDailyVM
            {
                CameraId = s.FirstOrDefault().CameraId,
                Date = Utility.ConvertToTimestamp(s.FirstOrDefault().ValueDateTime),
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                TurnInRate = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.ValueIn) * 100.0 / s.Sum(v => v.OutsideTraffic) : 0
            });
            // start and end move forward seven days together before the next query is built,
            // keeping each window seven days long.
            start = start.AddDays(7);
            end = end.AddDays(7);
            var threeWeeksAgo7Days = ffCameraHourlyValueService.GetCameraHourlyValues(v => camIds.Contains(v.CameraId) && v.ValueDateTime >= start && v.ValueDateTime < end).GroupBy(g => new { g.CameraId, g.ValueDateTime.Date }).Select(s => new SummaryDailyVM
            {
                CameraId = s.FirstOrDefault().CameraId,
                Date = Utility.ConvertToTimestamp(s.FirstOrDefault().ValueDateTime),
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                TurnInRate = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.ValueIn) * 100.0 / s.Sum(v => v.OutsideTraffic) : 0
            });
            // Moves the window forward again, giving D-14..D-7 relative to thisMonday.
            start = start.AddDays(7);
            end = end.AddDays(7);
            var twoWeeksAgo7Days = ffCameraHourlyValueService.GetCameraHourlyValues(v => camIds.Contains(v.CameraId) && v.ValueDateTime >= start && v.ValueDateTime < end).GroupBy(g => new { g.CameraId, g.ValueDateTime.Date }).Select(s => new SummaryDailyVM
            {
                CameraId = s.FirstOrDefault().CameraId,
                Date = Utility.ConvertToTimestamp(s.FirstOrDefault().ValueDateTime),
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                TurnInRate = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.ValueIn) * 100.0 / s.Sum(v => v.OutsideTraffic) : 0
            });
            // Moves the window forward again, giving the week just before thisMonday.
            start = start.AddDays(7);
            end = end.AddDays(7);
            var lastWeek7Days = ffCameraHourlyValueService.GetCameraHourlyValues(v => camIds.Contains(v.CameraId) && v.ValueDateTime >= start && v.ValueDateTime < end).GroupBy(g => new { g.CameraId, g.ValueDateTime.Date }).Select(s => new SummaryDailyVM
            {
                CameraId = s.FirstOrDefault().CameraId,
                Date = Utility.ConvertToTimestamp(s.FirstOrDefault().ValueDateTime),
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                TurnInRate = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.ValueIn) * 100.0 / s.Sum(v => v.OutsideTraffic) : 0
            });
            // The last window starts at thisMonday, so it can cover days later than DateTime.Now
            // and normally holds only a partial week.
            start = start.AddDays(7);
            end = end.AddDays(7);
            var thisWeek7Days = ffCameraHourlyValueService.GetCameraHourlyValues(v => camIds.Contains(v.CameraId) && v.ValueDateTime >= start && v.ValueDateTime < end).GroupBy(g => new { g.CameraId, g.ValueDateTime.Date }).Select(s => new SummaryDailyVM
            {
                CameraId = s.FirstOrDefault().CameraId,
                Date = Utility.ConvertToTimestamp(s.FirstOrDefault().ValueDateTime),
                ValueIn = s.Sum(v => v.ValueIn),
                ValueOut = s.Sum(v => v.ValueOut),
                OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                TurnInRate = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.ValueIn) * 100.0 / s.Sum(v => v.OutsideTraffic) : 0
            });

            // Holds the entry matched by camera ID on each iteration of the five loops below.
            FFStatisticCameraViewModel tmpStatistic;
            foreach (SummaryDailyVM item in footWeeksAgo7Days)
            {
                // Find scans result.Cameras linearly and returns the first entry whose camera ID
                // matches, so the cost grows with cameras times daily rows.
                tmpStatistic = result.Cameras.Find(f => f.Camera.ID == item.CameraId);
                // This branch creates an entry for a camera ID that has none yet. list.Single
                // throws if that ID is not in list exactly once.
                if (tmpStatistic == null)
                {
                    ffStatisticCameraViewModel = new FFStatisticCameraViewModel();
                    ffStatisticCameraViewModel.Camera = Mapper.Map<FFCameraViewModel>(list.Single(c => c.ID == item.CameraId));
                    ffStatisticCameraViewModel.FourWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.ThreeWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.TwoWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();

                    // item.Date was produced by ConvertToTimestamp, and converting it back gives
                    // the DateTime that is formatted for display.
                    DateTime tmpDate = Utility.ConvertToDateTime(item.Date);
                    // The display string keeps only day, month and year, and Day holds the day of
                    // the month, 1 to 31.
                    ffStatisticCameraViewModel.FourWeeksAgo7Days.Add(new FFCameraCountingValueDayViewModel { Date = tmpDate.ToString("dd/MM/yyyy"), ValueIn = item.ValueIn, ValueOut = item.ValueOut, Day = tmpDate.Day });
                    result.Cameras.Add(ffStatisticCameraViewModel);
                }
                else
                {
                    DateTime tmpDate = Utility.ConvertToDateTime(item.Date);
                    // Appends the day to the existing entry. Days keep the order in which the
                    // grouped query returns them.
                    tmpStatistic.FourWeeksAgo7Days.Add(new FFCameraCountingValueDayViewModel { Date = tmpDate.ToString("dd/MM/yyyy"), ValueIn = item.ValueIn, ValueOut = item.ValueOut, Day = tmpDate.Day });
                }
            }
            // Must run after the loop above so the lists are filled. The total sums ValueIn over
            // every day of every camera; for example, two cameras with daily ins of 10 and 20, and
            // of 5, give 35.
            result.FourWeeksAgoTotal = result.Cameras.Sum(c => c.FourWeeksAgo7Days.Sum(w => w.ValueIn));
            foreach (SummaryDailyVM item in threeWeeksAgo7Days)
            {
                tmpStatistic = result.Cameras.Find(f => f.Camera.ID == item.CameraId);
                if (tmpStatistic == null)
                {
                    ffStatisticCameraViewModel = new FFStatisticCameraViewModel();
                    ffStatisticCameraViewModel.Camera = Mapper.Map<FFCameraViewModel>(list.Single(c => c.ID == item.CameraId));
                    ffStatisticCameraViewModel.FourWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.ThreeWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.TwoWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();

                    DateTime tmpDate = Utility.ConvertToDateTime(item.Date);
                    // Same as the first week, but the day goes into ThreeWeeksAgo7Days.
                    ffStatisticCameraViewModel.ThreeWeeksAgo7Days.Add(new FFCameraCountingValueDayViewModel { Date = tmpDate.ToString("dd/MM/yyyy"), ValueIn = item.ValueIn, ValueOut = item.ValueOut, Day = tmpDate.Day });
                    result.Cameras.Add(ffStatisticCameraViewModel);
                }
                else
                {
                    DateTime tmpDate = Utility.ConvertToDateTime(item.Date);
                    tmpStatistic.ThreeWeeksAgo7Days.Add(new FFCameraCountingValueDayViewModel { Date = tmpDate.ToString("dd/MM/yyyy"), ValueIn = item.ValueIn, ValueOut = item.ValueOut, Day = tmpDate.Day });
                }
            }
            // Summed only after the three-weeks-ago loop has filled its lists, the same way as the
            // first total.
            result.ThreeWeeksAgoTotal = result.Cameras.Sum(c => c.ThreeWeeksAgo7Days.Sum(w => w.ValueIn));
            foreach (SummaryDailyVM item in twoWeeksAgo7Days)
            {
                tmpStatistic = result.Cameras.Find(f => f.Camera.ID == item.CameraId);
                if (tmpStatistic == null)
                {
                    ffStatisticCameraViewModel = new FFStatisticCameraViewModel();
                    ffStatisticCameraViewModel.Camera = Mapper.Map<FFCameraViewModel>(list.Single(c => c.ID == item.CameraId));
                    ffStatisticCameraViewModel.FourWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.ThreeWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.TwoWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();

                    DateTime tmpDate = Utility.ConvertToDateTime(item.Date);
                    // Same as above, but for the TwoWeeksAgo7Days list.
                    ffStatisticCameraViewModel.TwoWeeksAgo7Days.Add(new FFCameraCountingValueDayViewModel { Date = tmpDate.ToString("dd/MM/yyyy"), ValueIn = item.ValueIn, ValueOut = item.ValueOut, Day = tmpDate.Day });
                    result.Cameras.Add(ffStatisticCameraViewModel);
                }
                else
                {
                    DateTime tmpDate = Utility.ConvertToDateTime(item.Date);
                    tmpStatistic.TwoWeeksAgo7Days.Add(new FFCameraCountingValueDayViewModel { Date = tmpDate.ToString("dd/MM/yyyy"), ValueIn = item.ValueIn, ValueOut = item.ValueOut, Day = tmpDate.Day });
                }
            }
            // Total of ValueIn over all cameras for the window ending seven days before
            // thisMonday.
            result.TwoWeeksAgoTotal = result.Cameras.Sum(c => c.TwoWeeksAgo7Days.Sum(w => w.ValueIn));
            foreach (SummaryDailyVM item in lastWeek7Days)
            {
                tmpStatistic = result.Cameras.Find(f => f.Camera.ID == item.CameraId);
                if (tmpStatistic == null)
                {
                    ffStatisticCameraViewModel = new FFStatisticCameraViewModel();
                    ffStatisticCameraViewModel.Camera = Mapper.Map<FFCameraViewModel>(list.Single(c => c.ID == item.CameraId));
                    ffStatisticCameraViewModel.FourWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.ThreeWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.TwoWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();

                    DateTime tmpDate = Utility.ConvertToDateTime(item.Date);
                    // Same as above, but for LastWeek7Days.
                    ffStatisticCameraViewModel.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel { Date = tmpDate.ToString("dd/MM/yyyy"), ValueIn = item.ValueIn, ValueOut = item.ValueOut, Day = tmpDate.Day });
                    result.Cameras.Add(ffStatisticCameraViewModel);
                }
                else
                {
                    DateTime tmpDate = Utility.ConvertToDateTime(item.Date);
                    tmpStatistic.LastWeek7Days.Add(new FFCameraCountingValueDayViewModel { Date = tmpDate.ToString("dd/MM/yyyy"), ValueIn = item.ValueIn, ValueOut = item.ValueOut, Day = tmpDate.Day });
                }
            }
            // Total of ValueIn over all cameras for the week ending at thisMonday.
            result.LastWeekTotal = result.Cameras.Sum(c => c.LastWeek7Days.Sum(w => w.ValueIn));
            foreach (SummaryDailyVM item in thisWeek7Days)
            {
                tmpStatistic = result.Cameras.Find(f => f.Camera.ID == item.CameraId);
                if (tmpStatistic == null)
                {
                    ffStatisticCameraViewModel = new FFStatisticCameraViewModel();
                    ffStatisticCameraViewModel.Camera = Mapper.Map<FFCameraViewModel>(list.Single(c => c.ID == item.CameraId));
                    ffStatisticCameraViewModel.FourWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.ThreeWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.TwoWeeksAgo7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.LastWeek7Days = new List<FFCameraCountingValueDayViewModel>();
                    ffStatisticCameraViewModel.ThisWeek7Days = new List<FFCameraCountingValueDayViewModel>();

                    DateTime tmpDate = Utility.ConvertToDateTime(item.Date);
                    // Same as above, but for ThisWeek7Days.
                    ffStatisticCameraViewModel.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel { Date = tmpDate.ToString("dd/MM/yyyy"), ValueIn = item.ValueIn, ValueOut = item.ValueOut, Day = tmpDate.Day });
                    result.Cameras.Add(ffStatisticCameraViewModel);
                }
                else
                {
                    DateTime tmpDate = Utility.ConvertToDateTime(item.Date);
                    tmpStatistic.ThisWeek7Days.Add(new FFCameraCountingValueDayViewModel { Date = tmpDate.ToString("dd/MM/yyyy"), ValueIn = item.ValueIn, ValueOut = item.ValueOut, Day = tmpDate.Day });
                }
            }
            // Total for the current week so far. Days in this window with no hourly rows add
            // nothing.
            result.ThisWeekTotal = result.Cameras.Sum(c => c.ThisWeek7Days.Sum(w => w.ValueIn));
            // The result holds the per-camera lists and five totals. YTD and MTD stay at the 0 set
            // when each entry was created.
            return result;
        }
    }
}
