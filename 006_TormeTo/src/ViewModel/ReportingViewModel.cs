/*
 * ReportingData holds the camera, link and chart data that all reports share. Each of the four
 * report types adds its own Countings list with a different row type.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The base has no Countings, so code that holds a ReportingData reference must cast to a
    /// subclass to reach the rows.
    /// </summary>
    public class ReportingData
    {
        public FFCameraViewModel Camera { get; set; }
        public string Link { get; set; }
        public ChartViewModel ChartData { get; set; }
    }

    public class StoreFrontConversionViewModel : ReportingData
    {
        public List<StoreFrontConversionData3> Countings { get; set; }
    }

    public class DwellTimeViewModel : ReportingData
    {
        public List<DwellTimeData3> Countings { get; set; }
    }

    public class ReturningCustomerViewModel : ReportingData
    {
        public List<ReturningCustomerData3> Countings { get; set; }
    }

    public class CrossShoppingViewModel : ReportingData
    {
        public List<FFCrossShopperVM> Countings { get; set; }
    }
}
