/*
 * Holds one site's counter IT settings as a flat record: site identity and pairing code, network
 * addressing, country and time zone, opening hours for each day, coordinates, time server,
 * bandwidth and video upload window. Nearly every value is a string, including yes/no flags and
 * times, so their format depends on whatever fills this object. Only the counter estimate, the two
 * speeds and the coordinates are numeric.
 */
using TormeTo.Models;
using System;

namespace TormeTo.ViewModel
{
    public class ExportITSettingsViewModel
    {
        #region Counter IT Settings
        public string SiteName { get; set; }

        public string SiteCode { get; set; }

        public string ParingCode { get; set; }

        public string ServerAddress { get; set; }

        public int EstimatedCounterCount { get; set; }

        /// <summary>
        /// This flag is a string, not a bool, so any text the producer writes passes through
        /// unchanged.
        /// </summary>
        public string IsStaticIP { get; set; }

        public string CounterIPAddress { get; set; }

        public string SubnetMask { get; set; }

        public string Gateway { get; set; }

        public string ProxySetting { get; set; }

        public string PrimaryDNS { get; set; }

        public string SecondaryDNS { get; set; }

        public string MTUSetting { get; set; }

        public string Country { get; set; }

        public string CountryAbbreviations { get; set; }

        public string TimeZone { get; set; }

        public string TimeZoneValue { get; set; }

        /// <summary>
        /// Each day has an open flag plus a start and end time, all strings; the three belong
        /// together by name only.
        /// </summary>
        public string IsMondayOpen { get; set; }

        public string MondayStartTime { get; set; }
        public string MondayEndTime { get; set; }

        public string IsTuesdayOpen { get; set; }
        public string TuesdayStartTime { get; set; }
        public string TuesdayEndTime { get; set; }

        public string IsWednesdayOpen { get; set; }
        public string WednesdayStartTime { get; set; }
        public string WednesdayEndTime { get; set; }

        public string IsThursdayOpen { get; set; }
        public string ThursdayStartTime { get; set; }
        public string ThursdayEndTime { get; set; }

        public string IsFridayOpen { get; set; }
        public string FridayStartTime { get; set; }
        public string FridayEndTime { get; set; }

        public string IsSaturdayOpen { get; set; }
        public string SaturdayStartTime { get; set; }
        public string SaturdayEndTime { get; set; }

        public string IsSundayOpen { get; set; }
        public string SundayStartTime { get; set; }
        public string SundayEndTime { get; set; }

        public string SpecialOperatingHour { get; set; }

        /// <summary>
        /// Latitude and longitude are doubles with no range check here.
        /// </summary>
        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public string SiteTag { get; set; }

        public string TimeServerType { get; set; }

        public string TimeServerAddress { get; set; }

        /// <summary>
        /// The speeds are ints, and the code states no unit for them.
        /// </summary>
        public int DownloadSpeed { get; set; }

        public int UploadSpeed { get; set; }

        public string VideoUploadStartTime { get; set; }

        public string VideoUploadEndTime { get; set; }

        #endregion Counter IT Settings
    }

}
