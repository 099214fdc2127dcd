/*
 * Records an email captured through a company's hotspot, together with the serial and the hotspot
 * MAC. The time the email was created and the time the row was written are kept in separate
 * fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class HotspotEmail
    {
        [Key]
        public long ID { get; set; }
        public long CompanyId { get; set; }
        [ForeignKey("CompanyId")]
        public virtual Company Company { get; set; }
        public string email { get; set; }
        public string serial { get; set; }
        public DateTime emailCreated { get; set; }
        public DateTime rowCreated { get; set; }
        public string hotspotMac { get; set; }
    }
}
