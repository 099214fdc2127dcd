/*
 * Builds the data for an area's activity tracker view: hourly visitor counts over a time window,
 * plus the marketing activities linked to that area. GetActivityTracker parses the window strings
 * and loads the hourly rows and the activity reports through three repositories. It then sums
 * visitors inside each activity's period and marks where each activity starts on the chart's time
 * axis. GetActivityTrackerbyAreaID lists the area's activities with no time window and no visitor
 * counts.
 */
namespace TormeTo.Services.CompositeService
{
    using Repositories;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using ViewModel;

    public class ActivityTrackerService : IActivityTrackerService
    {
        readonly IAreaHourlyRepository areaHourlyRepository;
        readonly IMarketingTrackerSiteListRepository marketingTrackerSiteListRepository;
        readonly IMarketingTrackerReportRepository marketingTrackerReportRepository;

        public ActivityTrackerService(IAreaHourlyRepository areaHourlyRepository,
            IMarketingTrackerSiteListRepository marketingTrackerSiteListRepository,
            IMarketingTrackerReportRepository marketingTrackerReportRepository)
        {
            this.areaHourlyRepository = areaHourlyRepository;
            this.marketingTrackerSiteListRepository = marketingTrackerSiteListRepository;
            this.marketingTrackerReportRepository = marketingTrackerReportRepository;
        }

        public ActivityTrackerViewModel GetActivityTracker(string startTime, string endTime, long areaID)
        {
            ActivityTrackerViewModel mainviewModel = new ActivityTrackerViewModel();

            // Both strings must match "dd/MM/yyyy HH:mm" exactly, with two-digit day, month, hour
            // and minute, or ParseExact throws a FormatException.
            DateTime startDatetime = DateTime.ParseExact(startTime, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
            DateTime endDatetime = DateTime.ParseExact(endTime, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);

            // Sorting by Date makes this list's order the chart's category order, which the start
            // index found below depends on.
            List<AreaHourlyDataViewModel> areaHourlyDataList = areaHourlyRepository.GetAreaHourlyWithinTimeByID(startDatetime, endDatetime, areaID)
             .OrderBy(o => o.Date)
             .ToList();

            // Activities are linked to an area only through the site list, so their report IDs are
            // fetched first and then used to filter reports to the window.
            List<long> activityReportIDList = marketingTrackerSiteListRepository.GetMarketingTrackerReportIDListByAreaID(areaID);

            List<MarketingTrackerDataViewModel> marketingTrackerActivityList = marketingTrackerReportRepository.GetActivityTrackerReportListWithinTimeByReportIDList(startDatetime, endDatetime, activityReportIDList)
                .OrderBy(o => o.startDate)
                .ToList();



            foreach (var activity in marketingTrackerActivityList)
            {
                // The period is half-open, so an activity from 10:00 to 13:00 sums the 10:00,
                // 11:00 and 12:00 rows and leaves out the row stamped 13:00.
                int visitorsInActivityPeriod = areaHourlyDataList
                    .Where(areaHourlyData => areaHourlyData.Date >= activity.startDate && areaHourlyData.Date < activity.endDate)
                    .Select(areaHourlyData => areaHourlyData.ValueIn).Sum();

                // FindIndex gives -1 when no hourly row has exactly the activity's start time, for
                // example a start at 10:30 or one before the first loaded hour.
                int activityStartIndex = areaHourlyDataList.FindIndex(f => f.Date == activity.startDate);

                ActivityViewModel activityModel = new ActivityViewModel();
                activityModel.activityName = activity.Name;
                activityModel.startTime = activity.startDate.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
                activityModel.endTime = activity.endDate.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);
                activityModel.visitorCount = visitorsInActivityPeriod;
                mainviewModel.activityList.Add(activityModel);

                // The plot line is placed by its index into the categories list built below, which
                // lists the same rows in the same order.
                ActivityPlotLine activityPlotLineModel = new ActivityPlotLine(activityStartIndex)
                {
                };
                mainviewModel.activityPlotLines.Add(activityPlotLineModel);
            }



            ChartViewModel areaHourlyDataModel = new ChartViewModel
            {
                categories = areaHourlyDataList.Select(s => s.Date.ToString("dd/MM/yyyy HH:mm")).ToList(),
            };

            SeriesVM<int> visitorCountData = new SeriesVM<int>()
            {
                name = "Visitor Count",
                data = areaHourlyDataList.Select(s => s.ValueIn > 0 ? s.ValueIn : 0).ToList(),
                color = "#000000",
            };

            areaHourlyDataModel.SeriesT.Add(visitorCountData);

            mainviewModel.AreaHourlyChart = areaHourlyDataModel;
            return mainviewModel;
        }

        /// <summary>
        /// Without a time window the hourly data is not read, so visitorCount keeps its default
        /// value.
        /// </summary>
        public List<ActivityViewModel> GetActivityTrackerbyAreaID(long areaID)
        {
            List<long> activityReportIDList = marketingTrackerSiteListRepository.GetMarketingTrackerReportIDListByAreaID(areaID);

            List<ActivityViewModel> viewmodel = marketingTrackerReportRepository.GetActivityTrackerReportListByReportIDList(activityReportIDList)
                .OrderBy(o => o.startDate)
                .Select(s => new ActivityViewModel()
                {
                    activityName = s.Name,
                    startTime = s.startDate.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture),
                    endTime = s.endDate.ToString("dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture),
                })
                .ToList();
            return viewmodel;
        }

    }
}
