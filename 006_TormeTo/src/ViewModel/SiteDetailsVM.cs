using System.Collections.Generic;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A site as the site-details form posts it: the branch, its IT settings, weekly hours,
    /// special days ("dd/MM/yyyy" or "MM/dd/yyyy" per company setting) and visible tags.
    /// </summary>
    public class SiteDetailsVM
    {
        public FFBranch branch { get; set; }
        public ITSettingViewModel ITSettings { get; set; }
        public List<OperatingHourVM> days { get; set; }
        public List<SpecialDay> specialOperatingHours { get; set; }
        public List<string> siteTags { get; set; }

        /// <summary>A special day; StartTime[i] and EndTime[i] are one opening ("HH:mm"). isDeleted 1 skips it.</summary>
        public class SpecialDay
        {
            public int isDeleted { get; set; }
            public string Date { get; set; }
            public string StringDate { get; set; }
            public List<string> StartTime { get; set; }
            public List<string> EndTime { get; set; }
            public string StringStartTime { get; set; }
            public string StringEndTime { get; set; }
            public bool isDayOff { get; set; }
            public string Comment { get; set; }
        }
    }
}
