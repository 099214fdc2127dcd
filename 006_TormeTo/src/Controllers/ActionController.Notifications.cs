using System.Collections.Generic;
using System.Web.Http;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    /// <summary>
    /// The alert members that jobs and services call on this controller (ImportJob, FensaTix,
    /// FFCompositeService, the report generation below), each handing on to NotificationService
    /// the way TriggerThresholdAlert does.
    /// </summary>
    public partial class ActionController : ApiController
    {
        [NonAction]
        public ResponseVM FTPAlert(MailViewModel mailViewModel, long comID)
        {
            return notificationService.PerformFTPAlert(mailViewModel, comID);
        }

        [NonAction]
        public ResponseVM InstallationCompleteModule(FFCamera counter, int allocationStatus, FFCamera oCounter = null)
        {
            return notificationService.PerformInstallationCompleteAlert(counter, allocationStatus, oCounter);
        }

        [NonAction]
        public ResponseVM AccuracyTuningCompleteModule(List<accuracyTuningViewModel> data, bool isFFC = false)
        {
            return notificationService.PerformAccuracyTunedAlert(data, isFFC);
        }

        [NonAction]
        public string getPage(string companyCode, int offlineThresholdMin = 1440)
        {
            return notificationService.GetOfflineCameraPages(companyCode, offlineThresholdMin);
        }
    }
}
