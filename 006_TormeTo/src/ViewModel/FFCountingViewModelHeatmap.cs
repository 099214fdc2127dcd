/*
 * Data holders for heatmap, heat-zone, wifi, counting, queue, smart-bin and shopper readings from
 * a camera. Most wrappers pair one CameraData header with a list of per-timestamp rows.
 * FFHeatMapDataViewModel and FFHeatZoneHourlyValueViewModel instead add a single timestamp and
 * ResolutionScale and keep zone data as one string. None of the classes hold logic.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// heatZoneData is kept as a single string while heatMapData is a typed list; nothing here
    /// parses one into the other.
    /// </summary>
    public class FFHeatMapDataViewModel
    {
        public CameraData cameraData { get; set; }
        public long timestamp { get; set; }
        public int ResolutionScale { get; set; }
        public string heatZoneData { get; set; }
        public List<HeatMapData> heatMapData { get; set; }
    }

    public class FFHeatmapHourlyValueViewModel
    {
        public CameraData cameraData { get; set; }
        public List<HeatmapHourlyValue> data { get; set; }
    }

    /// <summary>
    /// Carries the same List&lt;HeatMapData&gt; as FFHeatMapDataViewModel but without the
    /// timestamp, scale and zone string.
    /// </summary>
    public class heatMapDataViewModel
    {
        public CameraData cameraData { get; set; }
public List<HeatMapData> data { get; set; }
   
    }
   

    public class FFHeatZoneHourlyValueViewModel
    {
        public CameraData cameraData { get; set; }
        public long timestamp { get; set; }
        public string data { get; set; }
        public int ResolutionScale { get; set; }
        public bool IsActive { get; set; }
    }

    public class FFWifiHourlyValueViewModel
    {
        public CameraData cameraData { get; set; }
        public List<WifiHourlyValue> data { get; set; }
    }

    public class FFCountingHourlyValueViewModel
    {
        public CameraData cameraData { get; set; }
        public List<CountingHourlyValue> data { get; set; }
    }

    public class queueCountingListViewModel
    {
        public CameraData cameraData { get; set; }
        public List<queueCountingViewModel> data { get; set; }
    }
    public class SmartbinListViewModel
    {
        public CameraData cameraData { get; set; }
        /// <summary>
        /// counterDateTimeUTC and counterDateTime are two independent longs, and this class does
        /// not convert between them.
        /// </summary>
        public long counterDateTimeUTC { get; set; }
        public long counterDateTime { get; set; }
        public List<SmartbinDataViewModel> data { get; set; }
    }

    public class FFShopperDailyValueViewModel
    {
        public CameraData cameraData { get; set; }
        public List<ShopperDailyValue> data { get; set; }
    }

    public class FFShopperHourlyValueViewModel
    {
        public CameraData cameraData { get; set; }
        public List<ShopperHourlyValue> data { get; set; }
    }

    public class WifiHourlyValue
    {
        public long timestamp { get; set; }
        public int count { get; set; }
        public int status { get; set; }
        /// <summary>
        /// isAlive is nullable here, so a missing value stays null rather than becoming 0.
        /// </summary>
        public int? isAlive { get; set; }
        public DateTime LocalTime { get; set; }
        public Int64 CameraId { get; set; }
    }
    public class HeatmapHourlyValue
    {
        public long timestamp { get; set; }
        public int stay { get; set; }
        public int passby { get; set; }
        public double avgdwell { get; set; }
        public int status { get; set; }

    }

    /// <summary>
    /// Adds ROI and customer-service figures to the HeatmapHourlyValue fields. The ROI values are
    /// separate members, not derived from stay, passby or avgdwell.
    /// </summary>
    public class HeatMapData
    {
        public long timestamp { get; set; }
        public int stay { get; set; }
        public int passby { get; set; }
        public double avgdwell { get; set; }
        public int status { get; set; }
        public Int32 stayRoi { get; set; }
        public Int32 passbyRoi { get; set; }
        public double DwellRoi { get; set; }
        public double CustomerServiceDwell { get; set; }
        public double CustomerServiceDwellRoi { get; set; }
        public double CustomerServiceStaffRespondTime { get; set; }
        public double CustomerServiceStaffServeTime { get; set; }
        public string ESLPosition  { get; set; }
        public bool isactive { get; set; }
    }
    
    /// <summary>
    /// x and y place the reading and value holds it; nothing here bounds x or y.
    /// </summary>
    public class HeatZoneValue
    {
        public long timestamp { get; set; }
        public int x { get; set; }
        public int y { get; set; }
        public int value { get; set; }
        public int status { get; set; }
    }



    public class CountingHourlyValue
    {
        public long timestamp { get; set; }
        public int invalue { get; set; }
        public int outvalue { get; set; }
        public int status { get; set; }
        /// <summary>
        /// IsActive is a nullable int, unlike the bool IsActive on FFHeatZoneHourlyValueViewModel,
        /// so code that moves the flag between them needs a conversion.
        /// </summary>
        public int? IsActive { get; set; }
        public DateTime LocalTime { get; set; }
    }

    public class ShopperDailyValue
    {
        public string mac { get; set; }
        public int count { get; set; }
        /// <summary>
        /// first_seen, last_seen and shop_time are int here while timestamp is long, and WifiDoor
        /// keeps first_seen as a long; values wider than int do not fit these members.
        /// </summary>
        public int first_seen { get; set; }
        public int last_seen { get; set; }
        public int shop_time { get; set; }
        public long timestamp { get; set; }
        public long status { get; set; }
        public int highest { get; set; }
        public int lowest { get; set; }
        public float average { get; set; }
        public long rowid { get; set; }
    }

    public class ShopperHourlyValue
    {
        public string mac { get; set; }
        public int first_seen { get; set; }
        public int last_seen { get; set; }
        public long timestamp { get; set; }
        public long status { get; set; }
        public long rowid { get; set; }
    }

    /// <summary>
    /// Holds the same three threshold counters as ThresValue, keyed by cameraId, with both the long
    /// timestamp and a DateTime ValueTimestamp.
    /// </summary>
    public class ShopperValue
    {
        public Int64 cameraId { get; set; }
        public long timestamp { get; set; }
        public DateTime ValueTimestamp { get; set; }
        public int fifteen { get; set; }
        public int thirty { get; set; }
        public int over { get; set; }
    }
}
