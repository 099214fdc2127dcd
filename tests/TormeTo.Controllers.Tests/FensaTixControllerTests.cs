using System;
using System.IO;
using System.Linq;
using System.Web;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using Xunit;

namespace TormeTo.Controllers.Tests
{
    /// <summary>
    /// FensaTixController as the application makes it (the container Bootstrapper.Initialise
    /// builds), on the SQL Server stand-in.
    /// </summary>
    [Collection("sql stand-in")]
    public class FensaTixControllerTests
    {
        private static void BeginRequest()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
        }

        [Fact]
        public void Latest_firmware_lists_the_active_2D_version_and_a_dash_for_3D_without_one()
        {
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();
            var versions = container.GetInstance<IFFCameraVersionService>();
            versions.CreateCameraVersion(new FFCameraVersion { CameraType = "Pi", Version = "3.2.1", Active = true, ReleaseDate = DateTime.UtcNow });
            versions.CreateCameraVersion(new FFCameraVersion { CameraType = "3DPi", Version = "1.0.0", Active = false, ReleaseDate = DateTime.UtcNow });

            BeginRequest();
            var result = container.GetInstance<FensaTixController>().GetCounterLatestFirmwareVersion();

            Assert.Equal(new[] { "2D 3.2.1", "3D -" }, result.Select(v => v.CounterType + " " + v.Version));
        }
    
        [Fact]
        public void Report_comment_is_stamped_on_the_last_page_and_read_back()
        {
            string report = Path.Combine(Path.GetTempPath(), "report" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(report, new Telerik.Reporting.Processing.ReportProcessor().RenderReport("PDF",
                new Telerik.Reporting.InstanceReportSource { ReportDocument = new Telerik.Reporting.Report() }, null).DocumentBytes);
            BeginRequest();
            var container = MvcApplication.container ?? Bootstrapper.Initialise();

            string stamped = container.GetInstance<FensaTixController>().AddCommentToReport("Door sensor replaced", report);

            var reader = new iTextSharp.text.pdf.PdfReader(stamped);
            string text = iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(reader, reader.NumberOfPages);
            Assert.Contains("Comments :", text);
            Assert.Contains("Door sensor replaced", text);
        }
}
}
