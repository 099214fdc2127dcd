/*
 * Sets up the Telerik Reporting web service so it reads report files from the app's "Telerik"
 * folder and falls back to resolving reports by type. It caches files in "TelerikTemp". A single
 * configuration is built once and given to every controller instance.
 */
using TormeTo.Helper;
using System.Web;
using System.Web.Http;
using Telerik.Reporting.Services.WebApi;
using Telerik.Reporting.Services;
using System.IO;

namespace TormeTo.Views.FensaTix.Controllers
{
    public class ReportsController : ReportsControllerBase
    {
        static ReportServiceConfiguration configurationInstance;

        /// <summary>
        /// A static constructor runs once per app domain, so all requests share one resolver and
        /// one storage.
        /// </summary>
        static ReportsController()
        {
            string appPath = Utility.Root();

            var telerikReportsPath = "Telerik";
            var reportsPath = Path.Combine(appPath, telerikReportsPath);
            var resolver = new ReportFileResolver(reportsPath)
                .AddFallbackResolver(new ReportTypeResolver());
            configurationInstance = new ReportServiceConfiguration
            {
                HostAppId = "App2",
                Storage = new Telerik.Reporting.Cache.File.FileStorage(Utility.Root() + "TelerikTemp"),
                ReportResolver = resolver
            };
        }

        public ReportsController()
        {
            // The base class reads this setting when it serves requests, so it has to be assigned
            // in the constructor.
            this.ReportServiceConfiguration = configurationInstance;
        }
    }
}
