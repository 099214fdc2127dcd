/*
 * Sends one JSON push message to one Android device through PushSharp's GCM service and returns
 * how long the whole exchange took in milliseconds. Each call builds, uses and stops its own
 * PushBroker, using the API key from the GCMAPIKey app setting.
 */
using PushSharp;
using PushSharp.Android;
using PushSharp.Core;
using System;
using System.Configuration;
using System.Web;

namespace TormeTo.Helper
{
    public static class GCM
    {
        public static long SendMessage(string message, string deviceId)
        {
            DateTime dtNow = DateTime.Now;

            // Configuration
            var config = new GcmPushChannelSettings(ConfigurationManager.AppSettings["GCMAPIKey"]);
            var broker = new PushBroker();

            // Wire up events
            broker.OnNotificationSent += NotificationSent;
            broker.OnNotificationFailed += NotificationFailed;
            broker.OnDeviceSubscriptionExpired += DeviceSubscriptionExpired;
            broker.OnDeviceSubscriptionChanged += DeviceSubscriptionChanged;


            broker.RegisterGcmService(config);
            broker.QueueNotification(new GcmNotification().ForDeviceRegistrationId(deviceId)
                                                    .WithJson(message));
            // Passing true waits for the queued notification to finish before the services stop.
            // The elapsed time measured next therefore includes the delivery attempt, not just the
            // queuing.
            broker.StopAllServices(true);

            // Measured with local DateTime.Now. For example, a start at 10:00:00.000 and an end at
            // 10:00:01.250 returns 1250.
            var t = (DateTime.Now - dtNow).TotalMilliseconds;
            return (long)t;
        }

        private static void NotificationSent(object sender, INotification notification)
        {
            Console.WriteLine("Sent: " + sender + " -> " + notification);
        }

        /// <summary>
        /// Failure, expiry and subscription-change events are received, but no action is taken. The
        /// caller only sees the elapsed time, never whether delivery succeeded.
        /// </summary>
        private static void NotificationFailed(object sender, INotification notification, Exception notificationFailureException)
        {
        }
        private static void DeviceSubscriptionChanged(object sender, string oldSubscriptionId, string newSubscriptionId, INotification notification)
        {
        }

        private static void DeviceSubscriptionExpired(object sender, string expiredDeviceSubscriptionId, DateTime timestamp, INotification notification)
        {
        }
    }
}
