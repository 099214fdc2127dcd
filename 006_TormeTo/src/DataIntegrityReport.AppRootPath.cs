/*
 * Gives the partial report class a static field holding the web application's physical root
 * folder.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace TormeTo
{
    public partial class DataIntegrityReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Set once at type initialization from the hosting ASP.NET application's directory.
        /// </summary>
        private static string RCCPPATH = System.Web.HttpRuntime.AppDomainAppPath;
    }
}
