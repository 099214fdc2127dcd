using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    /// <summary>
    /// The two members that the Quartz jobs lineSettingTunedNotifications and CheckUnregCounter
    /// (Quartz/AutoFWUpgradeJob.cs) call on this controller, written from their names and the alert
    /// members beside them (ActionController.Notifications.cs).
    /// </summary>
    public partial class ActionController : ApiController
    {
        /// <summary>
        /// A counter whose line settings (params) were uploaded counts as tuned
        /// (CounterVerificationService.GetTunedStatus, "Uploaded"). For each such counter whose newest
        /// verification report is not sent yet, the accuracy-tuned alert goes out and the report is
        /// marked as sent, as FFCompositeService.sendAccuracyReport does.
        /// </summary>
        [NonAction]
        public List<ResponseVM> LineSettingTunedMod()
        {
            var tunedSerials = counterHealthCheckService.GetCounterHealthChecks(w => w.CounterParamStatus != null).ToList()
                .Where(w => w.CounterParamStatus.GetTunedStatus() != null && w.CounterParamStatus.GetTunedStatus().Status == "Uploaded").Select(s => s.Serial).ToList();
            var tunedIDs = ffCameraService.GetCameras(w => tunedSerials.Contains(w.Serial)).Select(s => s.ID).ToList();
            var results = new List<ResponseVM>();
            foreach (var latestReport in ffVerificationStudyReportService.GetVerificationStudyReports(w => tunedIDs.Contains(w.FFCameraId))
                .GroupBy(g => g.FFCameraId).Select(g => g.OrderByDescending(o => o.Timestamp).First()).Where(w => w.ReportSent == 0).ToList())
            {
                results.Add(AccuracyTuningCompleteModule(new List<accuracyTuningViewModel> { new accuracyTuningViewModel { camID = latestReport.FFCameraId } }, true));
                latestReport.ReportSent = 1;
                ffVerificationStudyReportService.UpdateFFVerificationStudyReport(latestReport);
            }
            return results;
        }

        /// <summary>
        /// Counters still on the "New" company (a new FFCamera's CompanyCode, so owned by no
        /// customer) that sent a heartbeat within the last 24 hours (getPage's offline threshold).
        /// Their serials are written to the day's UnownedOnlineCounter log.
        /// </summary>
        [NonAction]
        public List<FFCamera> checkUnownedOnlineCounter()
        {
            long onlineSince = Utility.ConvertToTimestamp(DateTime.UtcNow.AddMinutes(-1440));
            var counters = ffCameraService.GetCameras(w => (w.CompanyCode == null || w.CompanyCode == "New") && w.LastHeartBeat > onlineSince).ToList();
            Utility.writeLogs("Unowned online counters on " + DateTime.UtcNow.ToString("dd/MM/yyyy HH:mm:ss") + ": " + string.Join(", ", counters.Select(s => s.Serial)), "UnownedOnlineCounter-" + DateTime.UtcNow.Date.ToString("dd-MM-yyyy") + ".txt");
            return counters;
        }
    }
}
