/*
 * Keeps the hosting web application's physical root folder path in a static field shared across
 * the partial report class.
 */
using System.Web;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;
using Newtonsoft.Json;

namespace TormeTo
{
	public partial class DataIntegrityReport_v2 : Telerik.Reporting.Report
	{
        /// <summary>
        /// Set once, when the class is first initialized, and then shared by every report instance.
        /// </summary>
        private static string
            RCCPPATH = System.Web.HttpRuntime.AppDomainAppPath;

    }
}
