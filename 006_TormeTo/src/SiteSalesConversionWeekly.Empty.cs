using System.Web;
using TormeTo.Models;
using TormeTo.ViewModel;
using Telerik.Reporting;

namespace TormeTo
{
    public partial class SiteSalesConversionWeekly : Telerik.Reporting.Report
    {
    }
}
