namespace TormeTo.Models
{
    /// <summary>
    /// Written from its caller (ActionController.AddCounter, "OldAddCounter"): the registration a
    /// counter posts, as the device sends it; CounterService.AddCounter keeps it as an FFCamera.
    /// </summary>
    public class Counter
    {
        public string IsActivated { get; set; }
        public string SerialNo { get; set; }
        public string RaspberryId { get; set; }
        public string LowerLevelIp { get; set; }
        public string Vlan1 { get; set; }
        public string Vlan2 { get; set; }
        public string Vlan3 { get; set; }
        public string Vlan4 { get; set; }
        public string Vlan5 { get; set; }
        public string Vlan6 { get; set; }
        public string Vlan7 { get; set; }
        public string Vlan8 { get; set; }
        public string Vlan9 { get; set; }
        public string Vlan10 { get; set; }
        public string Vlan11 { get; set; }
        public string Vlan12 { get; set; }
        public string Vlan13 { get; set; }
        public string Vlan14 { get; set; }
        public string Vlan15 { get; set; }
        public string Vlan16 { get; set; }
        public string Vlan17 { get; set; }
        public string Vlan18 { get; set; }
        public string Vlan19 { get; set; }
        public string Vlan20 { get; set; }
        public string Vlan21 { get; set; }
        public string Vlan22 { get; set; }
        public string Vlan23 { get; set; }
        public string Vlan24 { get; set; }
        public string Vlan25 { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Region { get; set; }
        public string Brand { get; set; }
        public string Outlet { get; set; }
        public string Outlet2 { get; set; }
        public string Branch { get; set; }
        public string ClientCountry { get; set; }
        public string ClientState { get; set; }
        public string ClientArea { get; set; }
        public string LocalTimeZone { get; set; }
        public string ServerTimeZone { get; set; }
        public string CompanySerialNo { get; set; }
        public string CommissionScheme { get; set; }
    }
}
