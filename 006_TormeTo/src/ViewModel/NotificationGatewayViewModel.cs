/*
 * Holds data for notifications: a gateway with its type, detail and linked trigger, and one
 * history entry with its branch, camera, time, threshold and outcome. The last type is a settings
 * record listing MAC addresses with probe, time range, signal and wifi threshold values.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class NotificationGatewayViewModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Detail { get; set; }
        public long triggerId { get; set; }
        public string triggerName { get; set; }
    }

    public class NotificationHistories
    {
        public string BranchName { get; set; }
        public string CameraName { get; set; }
        /// <summary>
        /// DateTime and Duration are strings, so their format is whatever the producer writes.
        /// </summary>
        public string DateTime { get; set; }
        public string Duration { get; set; }
        public int Threshold { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
        public string TriggerType { get; set; }
        public string TriggerTypeDetails { get; set; }
    }

    public class NotificationSettingsViewModel
    {
        public List<string> mac_address { get; set; }
        public int probes { get; set; }
        public int time_range { get; set; }
        public int signal { get; set; }
        public int wifiThreshold { get; set; }
    }
}
