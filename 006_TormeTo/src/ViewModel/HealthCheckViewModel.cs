/*
 * Assembles a camera health page: HealthCheckVM gathers the camera, health check entries, reboot
 * logs, settings and one detail message. Both constructors prefill text so that a view has
 * something to render before real values arrive. Entries start as OK, and detail fields start with
 * a placeholder sentence.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class HealthCheckVM
    {
		public FFCamera Camera { get; set; }
        public List<HealthCheckViewModel> HealthChecks { get; set; }
		public List<FFCameraCheckLog> RebootLogs { get; set; }
		public FFCameraSettingViewModel CameraSettings { get; set; }
        public HealthCheckDetailMessage HealthCheckDetailMessage { get; set; }
	}
    public class HealthCheckViewModel
    {
        public long Timestamp { get; set; }
        public string Message { get; set; }
        public string DateTime { get; set; }
        public HealthCheckViewModel()
        {
            // Defaults to OK, so an entry whose message is never set reads as healthy.
            Message = "OK";
        }

        public long memory { get; set; }
    }

    public class HealthCheckDetailMessage
    {
        public String InternalIP { get; set; }
        public String Gateway { get; set; }
        public String WifiData { get; set; }
        public String CountingData { get; set; }
        public String Softether { get; set; }
        public String Version { get; set; }
        public String NTP { get; set; }
        public String DHCP { get; set; }
        public String LastBoot { get; set; }
        public String LastHeartBeat { get; set; }
        public String NextHeartBeat { get; set; }
        public String Timezone { get; set; }
        public string SoftetherSwitch { get; set; }
        public string AutoUpdateSwitch { get; set; }

        public string SoftetherIP { get; set; }
        public string ExternalIP { get; set; }

        /// <summary>
        /// Every string starts as placeholder text except DHCP, which is set to null, and
        /// SoftetherIP, which is never assigned and stays null. A view must handle those two being
        /// null.
        /// </summary>
        public HealthCheckDetailMessage()
        {
            InternalIP = "No information available";
            Gateway = "No information available";
            CountingData = "No information available";
            WifiData = "No information available";
            Softether = "No information available";
            Version = "No information available";
            NTP = "No information available";
            DHCP = null;
            LastBoot = "No information available";
            LastHeartBeat = "No information available";
            NextHeartBeat = "No information available";
            Timezone = "No information available";
            ExternalIP = "No information available";
            // The two switches default to Off rather than the placeholder text.
            SoftetherSwitch = "Off";
            AutoUpdateSwitch = "Off";
        }
    }
}
