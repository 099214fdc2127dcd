/*
 * Entity row holding one device serial's PeopleCount for a given Date. It also stores the
 * CalculateMethod, LiveCountRefreshRate and CountersCount, three integer timestamps and a creation
 * time. No code in this class fills any of them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Configuration;
using System.Security.Cryptography.X509Certificates;

namespace TormeTo.Models
{
    public class JetsonCountingHourly
    {
        [Key]
        public long ID { get; set; }

        public string JetsonSerial { get; set; }
        public DateTime Date { get; set; }
        public string CalculateMethod { get; set; }
        public int LiveCountRefreshRate { get; set; }
        public int CountersCount { get; set; }
        public int unixTimestamp { get; set; }
        public int localTimestamp { get; set; }
        public int UpdateTimestamp { get; set; }
        public int PeopleCount { get; set; }
        public DateTime CreatedDateTime { get; set; }
    }
}
