/*
 * Builds a two-week daily comparison of visitor counts for one branch: the seven days starting
 * three Mondays back, and the seven days after them. For each week, the summary rows of all the
 * branch's cameras are fetched, merged into one row per branch and day, padded with zero rows for
 * days without data, and sorted by date. The rows then become day entries in a camera entry of the
 * view model. The earlier week goes to LastWeek7Days and LastWeekTotal, and the later week to
 * ThisWeek7Days and ThisWeekTotal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {

        /// <summary>
        /// Returns the model with an empty Cameras list when the branch has no cameras. Otherwise
        /// each day of both weeks appears as a day entry, whether or not it had data.
        /// </summary>
        public ViewModel.FFStatisticViewModel GetDailyCountingLastLastWeek(long branchId)
        {
            var listCamera = ffCameraService.GetCameras(_ => _.BranchId == branchId).ToList();
            ViewModel.FFStatisticViewModel model = new ViewModel.FFStatisticViewModel();
            model.Cameras = new List<ViewModel.FFStatisticCameraViewModel>();
            // Counting is looked up by camera ID, so these IDs tie the summary rows to this
            // branch's cameras.
            var listCamId = new List<long>();
            foreach (var item in listCamera)
            {
                listCamId.Add(item.ID);
            }
            if (listCamId.Count == 0)
                return model;
            // From Monday to Monday three weeks back, then Sunday six days later. Sunday counts as
            // the last day of its week, so on a Wednesday (3) the range is today-23 to today-17. On
            // a Sunday it is today-27 to today-21. The range always spans seven days.
            var thisMonday = TormeTo.Helper.Utility.GetFirstDayOfWeekDate(DateTime.Now, DayOfWeek.Monday);
            var from = thisMonday.AddDays(-21);
            // The range is inclusive at both ends, from a Monday through the Sunday six days
            // later.
            var to = thisMonday.AddDays(-15);
            var listData1 = ffReportSummaryDailyService.GetCounting(listCamId, from, to);
            // The later week is the same range moved forward seven days, running from
            // thisMonday-14 to thisMonday-8.
            var listData2 = ffReportSummaryDailyService.GetCounting(listCamId, from.AddDays(7), to.AddDays(7));
            // Rows from several cameras on one day collapse into one, so two cameras with ValueIn
            // 10 and 15 give one row with ValueIn 25. CompanyId and Date come from the first row
            // of each group.
            listData1 = (from g in listData1
                         group g by new { g.BranchId, g.Date } into s
                         select new Models.FFReportSummaryDaily
                         {
                             BranchId = s.First().BranchId,
                             CompanyId = s.First().CompanyId,
                             Date = s.First().Date,
                             ValueIn = s.Sum(v => v.ValueIn),
                             ValueOut = s.Sum(v => v.ValueOut),
                             OutsideTraffic = s.Sum(v => v.OutsideTraffic)
                         }).OrderBy(o => o.Date).ToList();
            // Each day without a row gets a filler that carries only BranchId and Date. Its counts
            // keep their defaults and CompanyId is left unset. Matching is by the timestamp from
            // ConvertToTimestamp, so a stored Date must equal that value exactly to count as
            // present.
            for (DateTime date = from; date <= to; date = date.AddDays(1))
            {
                if (listData1.Find(r => r.Date == Helper.Utility.ConvertToTimestamp(date)) == null)
                {
                    listData1.Add(new Models.FFReportSummaryDaily
                    {
                        BranchId = branchId,
                        Date = Helper.Utility.ConvertToTimestamp(date)
                    });
                }
            }
            // Fillers were appended at the end, so the list is sorted again to restore date order.
            listData1 = listData1.OrderBy(o => o.Date).ToList();
            listData2 = (from g in listData2
                         group g by new { g.BranchId, g.Date } into s
                         select new Models.FFReportSummaryDaily
                         {
                             BranchId = s.First().BranchId,
                             CompanyId = s.First().CompanyId,
                             Date = s.First().Date,
                             ValueIn = s.Sum(v => v.ValueIn),
                             ValueOut = s.Sum(v => v.ValueOut),
                             OutsideTraffic = s.Sum(v => v.OutsideTraffic)
                         }).OrderBy(o => o.Date).ToList();
            // This pads the later week the same way, over its own shifted range.
            for (DateTime date = from.AddDays(7); date <= to.AddDays(7); date = date.AddDays(1))
            {
                if (listData2.Find(r => r.Date == Helper.Utility.ConvertToTimestamp(date)) == null)
                {
                    listData2.Add(new Models.FFReportSummaryDaily
                    {
                        BranchId = branchId,
                        Date = Helper.Utility.ConvertToTimestamp(date)
                    });
                }
            }
            listData2 = listData2.OrderBy(o => o.Date).ToList();
            // This instance is only a holder, replaced by a new one before each entry is added.
            ViewModel.FFStatisticCameraViewModel camViewModel = new ViewModel.FFStatisticCameraViewModel();
            foreach (var item in listData1)
            {
                // The predicate does not use f. Once any entry exists and the row's BranchId
                // equals branchId, Find returns the first entry, so all such days collect in one
                // entry. A row with another BranchId gets a new entry of its own.
                var findCam = model.Cameras.Find(f => branchId == item.BranchId);
                if (findCam == null)
                {
                    camViewModel = new ViewModel.FFStatisticCameraViewModel();
                    // A branch with no cameras has returned an empty model above, so First finds one.
                    camViewModel.Camera = AutoMapper.Mapper.Map<ViewModel.FFCameraViewModel>(listCamera.First(c => c.BranchId == branchId));
                    camViewModel.LastWeek7Days = new List<ViewModel.FFCameraCountingValueDayViewModel>();
                    camViewModel.ThisWeek7Days = new List<ViewModel.FFCameraCountingValueDayViewModel>();
                    DateTime dt = Helper.Utility.ConvertToDateTime(item.Date);
                    // TurnInRate is ValueIn as a percentage of OutsideTraffic, so 30 in against
                    // 120 outside gives 25.0. It is 0 when OutsideTraffic is 0, which covers
                    // filler days. Day is DayOfWeek as an int, so Sunday is 0 and Monday is 1.
                    camViewModel.LastWeek7Days.Add(new ViewModel.FFCameraCountingValueDayViewModel
                    {
                        Date = dt.ToString("dd/MM/yyyy"),
                        DateTime = item.Date,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut,
                        Day = (int)dt.DayOfWeek,
                        OutsideTraffic = item.OutsideTraffic,
                        TurnInRate = item.OutsideTraffic > 0 ? (double)100 * item.ValueIn / item.OutsideTraffic: 0
                    });
                    // Adding the entry at once lets the next row's Find return it instead of
                    // creating another.
                    model.Cameras.Add(camViewModel);
                }
                else
                {
                    DateTime dt = Helper.Utility.ConvertToDateTime(item.Date);
                    findCam.LastWeek7Days.Add(new ViewModel.FFCameraCountingValueDayViewModel
                    {
                        Date = dt.ToString("dd/MM/yyyy"),
                        DateTime = item.Date,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut,
                        Day = (int)dt.DayOfWeek,
                        OutsideTraffic = item.OutsideTraffic,
                        TurnInRate = item.OutsideTraffic > 0 ? (double)100 * item.ValueIn / item.OutsideTraffic : 0
                    });
                }
                // Filler days add 0, so this total is the sum of ValueIn over the earlier week's
                // seven days.
                model.LastWeekTotal += item.ValueIn;
            }
            foreach (var item in listData2)
            {
                // When the earlier week created an entry for this branch, Find returns it here, so
                // the later week's days land in that same entry's ThisWeek7Days.
                var findCam = model.Cameras.Find(f => branchId == item.BranchId);
                if (findCam == null)
                {
                    camViewModel = new ViewModel.FFStatisticCameraViewModel();
                    camViewModel.Camera = AutoMapper.Mapper.Map<ViewModel.FFCameraViewModel>(listCamera.First(c => c.BranchId == branchId));
                    camViewModel.LastWeek7Days = new List<ViewModel.FFCameraCountingValueDayViewModel>();
                    camViewModel.ThisWeek7Days = new List<ViewModel.FFCameraCountingValueDayViewModel>();
                    DateTime dt = Helper.Utility.ConvertToDateTime(item.Date);
                    camViewModel.ThisWeek7Days.Add(new ViewModel.FFCameraCountingValueDayViewModel
                    {
                        Date = dt.ToString("dd/MM/yyyy"),
                        DateTime = item.Date,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut,
                        Day = (int)dt.DayOfWeek,
                        OutsideTraffic = item.OutsideTraffic,
                        TurnInRate = item.OutsideTraffic > 0 ? (double)100 * item.ValueIn / item.OutsideTraffic : 0
                    });
                    model.Cameras.Add(camViewModel);
                }
                else
                {
                    DateTime dt = Helper.Utility.ConvertToDateTime(item.Date);
                    findCam.ThisWeek7Days.Add(new ViewModel.FFCameraCountingValueDayViewModel
                    {
                        Date = dt.ToString("dd/MM/yyyy"),
                        DateTime = item.Date,
                        ValueIn = item.ValueIn,
                        ValueOut = item.ValueOut,
                        Day = (int)dt.DayOfWeek,
                        OutsideTraffic = item.OutsideTraffic,
                        TurnInRate = item.OutsideTraffic > 0 ? (double)100 * item.ValueIn / item.OutsideTraffic : 0
                    });
                }
                // This sums ValueIn over the later week, the one two weeks back.
                model.ThisWeekTotal += item.ValueIn;
            }
            // Both day lists are in date order because each source list was sorted before these
            // loops.
            return model;
        }
    }
}
