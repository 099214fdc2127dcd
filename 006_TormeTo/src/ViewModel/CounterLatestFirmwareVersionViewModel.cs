/*
 * Pairs a counter type with its latest firmware version string.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterLatestFirmwareVersionViewModel
    {
        public string CounterType { get; set; }
        public string Version { get; set; }

    }
}
