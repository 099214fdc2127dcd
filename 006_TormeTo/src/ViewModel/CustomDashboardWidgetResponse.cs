using System.Collections.Generic;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A custom dashboard's widgets and the distinct pages they are placed on.
    /// </summary>
    public class CustomDashboardWidgetResponse
    {
        public List<CustomDashboardWidget> widgetList { get; set; }
        public List<long> pageList { get; set; }
    }
}
