using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Marketing activities of an area with the visitors counted in each, and the area's hourly
    /// chart with a plot line where each activity starts (ActivityTrackerService).
    /// </summary>
    public class ActivityTrackerViewModel
    {
        public List<ActivityViewModel> activityList { get; set; } = new List<ActivityViewModel>();
        public List<ActivityPlotLine> activityPlotLines { get; set; } = new List<ActivityPlotLine>();
        public ChartViewModel AreaHourlyChart { get; set; }
    }

    /// <summary>One activity: its name, start and end as "dd/MM/yyyy HH:mm", and its visitors.</summary>
    public class ActivityViewModel
    {
        public string activityName { get; set; }
        public string startTime { get; set; }
        public string endTime { get; set; }
        public int visitorCount { get; set; }
    }

    /// <summary>A chart plot line at the category index where an activity starts (-1: none).</summary>
    public class ActivityPlotLine
    {
        public int value { get; set; }

        public ActivityPlotLine(int value)
        {
            this.value = value;
        }
    }
}
