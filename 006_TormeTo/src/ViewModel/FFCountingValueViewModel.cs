/*
 * Payload shapes that pair one CameraData header with a list of readings. The readings are in/out
 * counts, wifi counts, or threshold buckets that list either bare MAC strings or per-device
 * WifiDoor details.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFCountingValueViewModel
    {
        public CameraData cameraData { get; set; }
        public List<CountingValue> data { get; set; }
    }

    public class FFWifiValueViewModel
    {
        public CameraData cameraData { get; set; }
        public List<WifiValue> data { get; set; }
    }

    public class FFWifiThresViewModel
    {
        public CameraData cameraData { get; set; }
        public List<ThresValue> data { get; set; }
    }

    /// <summary>
    /// Holds the same counters as FFWifiThresViewModel, but its rows are ThresValueWithTime, whose
    /// mac_address entries are WifiDoor records rather than plain strings.
    /// </summary>
    public class FFWifiThresWithTimeViewModel
    {
        public CameraData cameraData { get; set; }
        public List<ThresValueWithTime> data { get; set; }
    }

    public class ThresValue
    {
        public long timestamp { get; set; }
        /// <summary>
        /// fifteen, thirty and over are three separate counters; this class neither computes them
        /// nor checks them against the mac_address list.
        /// </summary>
        public int fifteen { get; set; }
        public int thirty { get; set; }
        public int over { get; set; }
        public List<string> mac_address { get; set; }
    }

    public class ThresValueWithTime
    {
        public long timestamp { get; set; }
        public int fifteen { get; set; }
        public int thirty { get; set; }
        public int over { get; set; }
        public List<WifiDoor> mac_address { get; set; }
    }

    public class WifiDoor
    {
        public string mac { get; set; }
        public long first_seen { get; set; }
        public long last_seeen { get; set; }
        public int count { get; set; }
    }

    public class CountingValue
    {
        public long timestamp { get; set; }
        public int inCount { get; set; }
        public int outCount { get; set; }
    }

    public class WifiValue
    {
        public long timestamp { get; set; }
        public int count { get; set; }
    }

    public class CameraData
    {
        public string CompanyCode { get; set; }
        public string CameraName { get; set; }
        public string Serial { get; set; }
        /// <summary>
        /// Offset is a double, so fractional values are allowed; this class does not apply it to
        /// any timestamp.
        /// </summary>
        public double Offset { get; set; }
    }
}
