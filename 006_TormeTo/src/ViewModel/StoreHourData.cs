/*
 * Per-branch store-hour record for one report day. It holds the branch's operating hours, current
 * and suggested opening and closing times, traffic and turn-in averages, and the expected gains
 * from changing hours.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class StoreHourData
    {
        public long branchId { get; set; }
        public string branchName { get; set; }
        public string reportDay { get; set; }
        public FFBranchOperatingHourViewModel operatingHours { get; set; }
        /// <summary>
        /// The times are strings, so any comparison or arithmetic on them needs parsing first.
        /// </summary>
        public string currentOpening { get; set; }
        public string currentClosing { get; set; }
        public double averageOutsideTraffic { get; set; }
        public double averageTurnInRate { get; set; }
        public long totalFootfallCount { get; set; }
        public List<double> avgOutsideTraffic { get; set; }
        public List<double> outsideTraffic { get; set; }
        public string suggestedOpening { get; set; }

        public string suggestedClosing { get; set; }

        public double extendedHour { get; set; }

        public double expectedIncreaseInFF { get; set; }
        public double expectedSavedLabourHour { get; set; }

        public List<String> missingOpportunity { get; set; }

        /// <summary>
        /// An int member separate from the double expectedSavedLabourHour above; the two values are
        /// not linked.
        /// </summary>
        public int expectedSavedLaourHour { get; set; }

        public bool isCounterOn { get; set; }
    }
}
