/*
 * Contract for notifications: threshold, FTP, accuracy-tuning, installation-complete and
 * health-check alerts that return ResponseVM, plus a user-group check and an offline-camera page
 * lookup keyed by company code.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Services.SpecificService
{
    public interface INotificationService
    {
        /// <summary>
        /// previousVal defaults to 0.
        /// </summary>
        ResponseVM PerformThresholdAlert(long id, int previousVal = 0);
        ResponseVM PerformFTPAlert(MailViewModel mailViewModel, long comID);
        ResponseVM PerformAccuracyTunedAlert(List<accuracyTuningViewModel> data1, bool isFFC = false);
        /// <summary>
        /// counter is required, while the second FFCamera, oCounter, is optional and defaults to
        /// null.
        /// </summary>
        ResponseVM PerformInstallationCompleteAlert(FFCamera counter, int allocationStatus, FFCamera oCounter = null);
        bool CheckUserGroupAvailable(string comCode);
        string GetOfflineCameraPages(string companyCode, int offlineThresholdMin = 1440);
        ResponseVM HealthCheckNotification(int ignore = 0);
    }
}
