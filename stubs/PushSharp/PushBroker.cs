// Stand-in for PushSharp 2.x (not served). Google's push service (GCM) can't be had here, so this
// plain stand-in sends nothing: each queued notification is reported through OnNotificationFailed
// when the services stop.
using System;
using System.Collections.Generic;
using PushSharp.Android;
using PushSharp.Core;

namespace PushSharp.Core
{
    public interface INotification
    {
    }

    public delegate void NotificationSentDelegate(object sender, INotification notification);
    public delegate void NotificationFailedDelegate(object sender, INotification notification, Exception error);
    public delegate void DeviceSubscriptionExpiredDelegate(object sender, string expiredSubscriptionId, DateTime expirationDateUtc, INotification notification);
    public delegate void DeviceSubscriptionChangedDelegate(object sender, string oldSubscriptionId, string newSubscriptionId, INotification notification);
}

namespace PushSharp.Android
{
    public class GcmPushChannelSettings
    {
        public GcmPushChannelSettings(string senderAuthToken)
        {
            SenderAuthToken = senderAuthToken;
        }

        public string SenderAuthToken { get; }
    }

    public class GcmNotification : INotification
    {
        public List<string> RegistrationIds { get; } = new List<string>();

        public string JsonData { get; set; }

        public override string ToString() => "GCM to " + string.Join(",", RegistrationIds) + ": " + JsonData;
    }

    public static class GcmFluentNotification
    {
        public static GcmNotification ForDeviceRegistrationId(this GcmNotification notification, string deviceRegistrationId)
        {
            notification.RegistrationIds.Add(deviceRegistrationId);
            return notification;
        }

        public static GcmNotification WithJson(this GcmNotification notification, string json)
        {
            notification.JsonData = json;
            return notification;
        }
    }
}

namespace PushSharp
{
    public class PushBroker
    {
        private readonly List<GcmPushChannelSettings> services = new List<GcmPushChannelSettings>();
        private readonly Queue<INotification> queue = new Queue<INotification>();

        public event NotificationSentDelegate OnNotificationSent;
        public event NotificationFailedDelegate OnNotificationFailed;
        public event DeviceSubscriptionExpiredDelegate OnDeviceSubscriptionExpired;
        public event DeviceSubscriptionChangedDelegate OnDeviceSubscriptionChanged;

        internal void AddService(GcmPushChannelSettings settings) => services.Add(settings);

        public void QueueNotification(INotification notification)
        {
            if (services.Count == 0)
                throw new InvalidOperationException("No service is registered for " + notification.GetType().Name + ".");
            queue.Enqueue(notification);
        }

        /// <summary>Ends every service; with waitForQueuesToFinish the queued notifications are
        /// handled first, each one failing because the push service can't be reached.</summary>
        public void StopAllServices(bool waitForQueuesToFinish = true)
        {
            while (waitForQueuesToFinish && queue.Count > 0)
            {
                var notification = queue.Dequeue();
                OnNotificationFailed?.Invoke(this, notification, new InvalidOperationException("Google Cloud Messaging is not reachable from this stand-in."));
            }
            queue.Clear();
            services.Clear();
        }
    }

    public static class PushBrokerExtensions
    {
        public static void RegisterGcmService(this PushBroker broker, GcmPushChannelSettings channelSettings)
        {
            broker.AddService(channelSettings);
        }
    }
}
