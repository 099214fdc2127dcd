/*
 * Holds one incident log entry for a serial: level, category, type, issue text, and its time both
 * as a string and as a DateTime, plus an upload time. It also holds integer counters for reboots,
 * network failures, high temperature, tuning updates, slow network and low storage.
 */
using System;

namespace TormeTo.ViewModel
{
    public class IncidentLogVM
    {
        public string Serial { get; set; }
        public string LogLevel { get; set; }
        public string DateTimeString { get; set; }
        public DateTime DateTime { get; set; }
        public string Category { get; set; }
        public string Type { get; set; }
        public string IssueLog { get; set; }
        public DateTime logUploadedDateTime {get;set;}
        public int getCounterRebootCount { get; set; }
        public int getNetworkFailureCount { get; set; }
        public int getHighTemperatureCount { get; set; }
        public int tuningSettingUpdateCount { get; set; }
        public int slowNetworkSpeedCount { get; set; }
        public int lowStorageCount { get; set; }
    }
}
