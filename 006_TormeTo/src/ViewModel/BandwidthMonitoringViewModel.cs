namespace TormeTo.ViewModel
{
    /// <summary>One day of a counter's network traffic as the counter uploads it.</summary>
    public class BandwidthMonitoringViewModel
    {
        public string Date { get; set; }
        public int Rx_Eth0 { get; set; }
        public int Tx_Eth0 { get; set; }
        public int Rx_Wlan0 { get; set; }
        public int Tx_Wlan0 { get; set; }
        /// <summary>1 once the day is stored; the list goes back to the counter with it.</summary>
        public int Status { get; set; }
    }
}
