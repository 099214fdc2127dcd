using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Writes the verification study report of one counter as HTML at htmlLocation, for
        /// GeneratePdf to turn into the PDF: the counter, the report's overall accuracy and sample
        /// sizes, and one row per verified video (system and manual counts, accuracy). Returns
        /// false when the file could not be written.
        /// </summary>
        public bool createPDFHTML(string htmlLocation, FFVerificationStudyReportViewModel model)
        {
            try
            {
                var camera = model.ffcamera;
                var report = model.ffverificationstudyreport;
                var sb = new StringBuilder();
                sb.Append("<html><head><meta charset=\"utf-8\" /><title>Verification Study</title></head><body style=\"font-family:Arial;\">");
                sb.Append("<h2>Verification Study Report</h2><table style=\"width:940px;border-collapse:collapse;\">");
                Action<string, object> row = (label, value) => sb.Append("<tr><td style=\"width:30%;border:1px solid #C0C0C0;\">" + label + "</td><td style=\"border:1px solid #C0C0C0;\">" + HttpUtility.HtmlEncode(Convert.ToString(value)) + "</td></tr>");
                row("Company", model.CompanyName);
                row("Site", camera.BranchName);
                row("Counter", camera.CameraName);
                row("Serial", camera.Serial);
                if (report != null)
                {
                    row("Report date", Utility.ConvertToDateTime(report.Timestamp).ToString("dd/MM/yyyy HH:mm"));
                    row("Verified by", report.VerifiedBy ?? report.CreatedBy);
                    row("Overall accuracy in (%)", report.OverallAccuracyIn);
                    row("Overall accuracy out (%)", report.OverallAccuracyOut);
                    row("Sample size in", report.OverallSampleSizeIn);
                    row("Sample size out", report.OverallSampleSizeOut);
                    row("Comment", report.AdditionalComment);
                }
                sb.Append("</table><br /><table style=\"width:940px;border-collapse:collapse;text-align:center;\">");
                sb.Append("<tr><th>Video</th><th>System in</th><th>Manual in</th><th>Accuracy in (%)</th><th>System out</th><th>Manual out</th><th>Accuracy out (%)</th></tr>");
                foreach (var video in (model.VerificationStudyReportVideo ?? new System.Collections.Generic.List<Models.FFVerificationStudyReportVideo>()).Select(v => v.FFVideoSchedule).Where(v => v != null))
                {
                    sb.Append("<tr style=\"page-break-inside:avoid;\">");
                    foreach (var cell in new object[] { video.ScheduleDateTime.ToString("dd/MM/yyyy HH:mm"), video.SystemCountIn, video.ManualCountIn, video.AccuracyIn, video.SystemCountOut, video.ManualCountOut, video.AccuracyOut })
                        sb.Append("<td style=\"border:1px solid #C0C0C0;\">" + HttpUtility.HtmlEncode(Convert.ToString(cell)) + "</td>");
                    sb.Append("</tr>");
                }
                sb.Append("</table></body></html>");
                System.IO.File.WriteAllText(htmlLocation, sb.ToString(), new UTF8Encoding(true));
                return true;
            }
            catch (Exception ex)
            {
                Utility.log4netUniqueIdentifier(ex);
                return false;
            }
        }
    }
}
