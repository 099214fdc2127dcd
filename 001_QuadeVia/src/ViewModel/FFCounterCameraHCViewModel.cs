/*
 * Holds one camera counter's health-check report: identity and location, network addresses, system
 * information, counting and Wi-Fi flags, status strings, and the scheduled-check fields that
 * follow. It has no constructor and no defaults. Strings start as null, booleans as false, numbers
 * as 0, and DateTime fields as DateTime.MinValue, unlike the 1900 placeholders that
 * CounterHealthCheck sets.
 */
using System;

namespace QuadeVia.ViewModel
{
    public class FFCounterCameraHCViewModel 
    {
        public long ID { get; set; }
        public string Code { get; set; } //Main Entrance Counter
        public string Name { get; set; } //CameraName          
        public string ExternalIP { get; set; } //Ipaddress
        public string ExternalPort { get; set; }
        public string Message { get; set; }
        public int ErrorType { get; set; }
        public long Timestamp { get; set; }
        public string CompanyCode { get; set; }
        public string BranchName { get; set; } //Location
        public string InternalIP { get; set; }
        public string Gateway { get; set; }
        public string Mac { get; set; }
        public string Temp { get; set; } //system info
        /// <summary>
        /// The raw date text is kept as a string next to the DateTime fields below, and nothing in
        /// this class keeps the two in step.
        /// </summary>
        public string DateTime { get; set; } //Counting
        public DateTime DateTimeConverted { get; set; } //timestamp to date
        public DateTime CounterDateTime { get; set; } //timestamp to date
        public Boolean Raspicam { get; set; }
        /// <summary>
        /// Memory and Storage are long numbers, while Temp above is an unparsed string.
        /// </summary>
        public long Memory { get; set; } //system info
        public long Storage { get; set; } //system info
        public Boolean CountingData { get; set; }
        public Boolean WifiData { get; set; }
        public Boolean NTP { get; set; }
        public string Softether { get; set; }
        public string LastBoot { get; set; }
        public string Version { get; set; } //system info 
        public Boolean DHCP { get; set; }
        public Boolean IsVideoUploaded { get; set; }
        public string Serial { get; set; }
        public string DatabaseStatus { get; set; }
        public string NetworkStatus { get; set; }
        public string VoltageStatus { get; set; }
        public string SoftetherIP { get; set; }
        /*Scheduled*/
        public string cameraError { get; set; }
        public DateTime operatingStartTime { get; set; }
        public DateTime operatingEndTime { get; set; }
        /// <summary>
        /// The last heartbeat is carried twice, as a DateTime and as a long timestamp, and each
        /// must be assigned separately.
        /// </summary>
        public DateTime lastHeartBeatDateTime { get; set; }
        public long lastHeartBeatTimestamp { get; set; }
        public Boolean isOutOfOperatingHour { get; set; }
        public string UserRemarks { get; set; }
        public Boolean Recording { get; set; }
        public int RaspicamDeadCount { get; set; }
        public string ResellerCompanyCode { get; set; }

        //Append extra field to double check the same record pop up again
        public string CounterLocalDateTime { get; set; }
        public string ServerDateTimeString { get; set; }
        public Boolean Wifi { get; set; }
    }
}
