using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The report query handed to the Compare, ConversionMetric and Inventory views. scenario "1"
    /// reports on branchIds, "2" on cameraIds.
    /// </summary>
    public class QueryStringParameters
    {
        public int IsUsingQueryString { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public string startDateName { get; set; }
        public string endDateName { get; set; }
        public string CompareType { get; set; }
        public int ShowRawData { get; set; }
        public string scenario { get; set; }
        public List<long> branchIds { get; set; }
        public List<long> cameraIds { get; set; }
    }
}
