/*
 * Entity row holding four integer Rx/Tx readings for eth0 and wlan0, tied to a device SerialN at a
 * given Date, plus row audit timestamps.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class BandwidthMonitoring
    {
	    /// <summary>
	    /// Both audit timestamps start at the same fixed constant date, so a new row never holds
	    /// DateTime's zero value.
	    /// </summary>
	    public BandwidthMonitoring()
	    {
		    this.CreatedDate = new DateTime(1990,1,1);
		    this.UpdatedDate = new DateTime(1990,1,1);
	    }

        [Key]
        public long Id { get; set; }
        public DateTime Date { get; set; }
        public int Rx_Eth0 { get; set; }
        public int Tx_Eth0 { get; set; }
        public int Rx_Wlan0 { get; set; }
        public int Tx_Wlan0 { get; set; }
        public string SerialN { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime UpdatedDate { get; set; }
    }
}
