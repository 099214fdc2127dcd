using System;
using System.Collections.Generic;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Interface;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A data patch request (DataManipulationService): the branch or counter ("branch-level" or
    /// "counter-level"), the period ("hourly" or "daily") from StartDate to EndDate, the metric,
    /// and how the values are found ("auto", "manual" or "reset").
    /// </summary>
    public class FFCameraPatchVM
    {
        public long BranchId { get; set; }
        public long CameraId { get; set; }
        public string DataLevel { get; set; }
        public string MetricsLevel { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public metricsEnum Metrics { get; set; }
        public string PatchSelection { get; set; }
        public bool OnlyPatchIfOriSmaller { get; set; }
    }

    /// <summary>The request with the names it resolves to and the rows to preview or write.</summary>
    public class FFCameraPatch : FFCameraPatchVM
    {
        public string BranchName { get; set; }
        public string CameraName { get; set; }
        public List<FFCameraPatchData> DataList { get; set; }
    }

    /// <summary>
    /// One hourly or daily row of a patch; Date is ValueDateTime as the timestamp daily rows are
    /// stored under.
    /// </summary>
    public class FFCameraPatchData : IHourlyCountingValues, IDailyCountingValues
    {
        public long BranchId { get; set; }
        public long CameraId { get; set; }
        public DateTime ValueDateTime { get; set; }
        public string dateTimeString { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public long Date
        {
            get => ValueDateTime.ConvertToTimestamp();
            set => ValueDateTime = value.ConvertToDateTime();
        }
    }
}
