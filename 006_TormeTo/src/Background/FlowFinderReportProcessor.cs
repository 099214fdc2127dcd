using System;
using MongoDB.Bson;
using TormeTo.Models;
using TormeTo.Services;

namespace TormeTo.Background
{
    /// <summary>
    /// Time conversions of the report layer and its notifications. A checkpoint's "campaign time"
    /// is its local time taken back to UTC: checkpointThreshold is the hours the checkpoint is
    /// ahead of UTC. Campaign times are ticks.
    /// </summary>
    public class FlowFinderReportProcessor
    {
        public static long getCampaignTime(DateTime localTime, int checkpointThreshold)
        {
            return localTime.AddHours(-checkpointThreshold).Ticks;
        }

        public static DateTime getLocalCampaignTime(DateTime campaignTime, int checkpointThreshold)
        {
            return campaignTime.AddHours(checkpointThreshold);
        }

        /// <summary>Ticks of the local time of a campaign time (0 for none).</summary>
        public static long getLocalCampaignTime(DateTime? campaignTime, int checkpointThreshold)
        {
            return campaignTime.HasValue ? getLocalCampaignTime(campaignTime.Value, checkpointThreshold).Ticks : 0;
        }

        /// <summary>The start of the "day" or "hour" holding the time, in ticks.</summary>
        public static long getAlignedCampaignTime(DateTime time, string unit)
        {
            return unit == "hour" ? new DateTime(time.Year, time.Month, time.Day, time.Hour, 0, 0).Ticks : time.Date.Ticks;
        }

        /// <summary>Keeps the notification in the report layer's Notification collection.</summary>
        public void SaveToNotification(Notification notification)
        {
            new CrudService(false).insertMany(nameof(Notification), new[] { notification.ToBsonDocument() });
        }
    }
}
