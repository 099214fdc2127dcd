/*
 * Holds one hotspot configuration row per company. It covers the wifi SSID and channel, RADIUS
 * secret and client, network, mask and portal ports, DNS servers, the allowed subnet, MAC
 * authentication, and the captive-portal terms, background and icon. The constructor fills every
 * setting with a default, so a new company starts with a complete configuration.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class HotspotSetting
    {
        public HotspotSetting()
        {            

            WifiSSID = "FensatixHotSpot";
            WifiChannel = 6;
            // FRSecret, CSecret and CMACPassword all start with the same placeholder text.
            FRSecret = "YOUR_HOTSPOT_SECRET";
            FRClient = "";
            CNetwork = "192.168.10.0";
            CNetMask = "255.255.255.0";
            // This listen address and the UI port 4990 set below also appear inside the CPTnC JSON
            // as host and port. Changing one without the other leaves them out of step.
            CUAMListen = "192.168.10.1";
            CUAMPort = 3990;
            CUAMUIPort = 4990;
            CCOAPort = 3799;
            CDNS1 = "208.67.222.222";
            CDNS2 = "208.67.220.220";
            CRadius = "192.168.2.59";
            CRadius2 = "192.168.2.59";
            // CUAMAllow covers the same subnet that CNetwork and CNetMask describe.
            CUAMAllow = "192.168.10.0/24";
            CSecret = "YOUR_HOTSPOT_SECRET";
            CUAMDomains = "";
            CMACAuth = true;
            CMACPassword = "YOUR_HOTSPOT_SECRET";


            // CPTnC is a JSON string with percent-encoded text, stored as-is. Any edit must keep
            // both the JSON and the encoding valid.
            CPTnC = "{\"options\": {\"terms\": {\"active\": true,\"message\": \"By%20continuing%20with%20Facebook%20Login,%20I%20have%20read%20and%20I%20agree%20with%20the%20Terms%20and%20Conditions\",\"link\": \"Terms\",\"error\": \"You%20need%20to%20read%20and%20accept%20the%20Terms%20and%20Conditions%20before%20proceeding\",\"terms\": \"This%20is%20a%20free%20Hotspot%20wireless%20internet%20Service%20(the%20'Service')%20provided%20by%20Hotspot-Fensatix%20for%20use%20by%20customers%20of%20xxx.%20All%20users%20are%20required%20to%20log-in%20individually%20as%20an%20independent%20user.\"},\"userAuthentication\": {\"active\": true,\"type\": \"user\"}},\"chilliController\": {\"host\": \"192.168.10.1\",\"port\": 4990,\"interval\": 60}}";
            CPbackgroundIMG = "/HotspotIMG/background.jpg";
            CPIcon = "/HotspotIMG/logo.png";

            isSettingAdjusted = false;
            // settingAdjustedDateTime starts at a fixed early value rather than the current time,
            // in line with isSettingAdjusted starting false.
            settingAdjustedDateTime = new DateTime(1990, 01, 01, 00, 00, 00);

        }
        /// <summary>
        /// Using CompanyId as both the key and the foreign key allows at most one hotspot setting
        /// per company.
        /// </summary>
        [Key]
        public long CompanyId { get; set; }
        [ForeignKey("CompanyId")]
        public virtual Company Company { get; set; }
        public string WifiSSID { get; set; }
        public int WifiChannel { get; set; }
        public string FRSecret { get; set; }
        public string FRClient { get; set; }
        public string CNetwork { get; set; }
        public string CNetMask { get; set; }
        public string CUAMListen { get; set; }
        public int CUAMPort { get; set; }
        public int CUAMUIPort { get; set; }
        public int CCOAPort { get; set; }
        public string CDNS1 { get; set; }
        public string CDNS2 { get; set; }
        public string CRadius { get; set; }
        public string CRadius2 { get; set; }
        public string CUAMAllow { get; set; }
        public string CSecret { get; set; }
        public string CUAMDomains { get; set; }
        public bool CMACAuth { get; set; }
        public string CMACPassword { get; set; }
        public string CPTnC { get; set; }
        public string CPbackgroundIMG { get; set; }
        public string CPIcon { get; set; }        

        public bool isSettingAdjusted { get; set; }
        public DateTime settingAdjustedDateTime { get; set; }
    }
}
