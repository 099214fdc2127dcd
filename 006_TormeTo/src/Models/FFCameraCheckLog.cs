/*
 * Stores one logged check of a device, matched by a plain Serial string with no navigation to
 * FFCamera. Each row keeps the reported IP, internal IP, VPN IP, a reason and when it was logged.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class FFCameraCheckLog
    {
        [Key]
        public long ID { get; set; }
        public string IP { get; set; }
        public string Serial { get; set; }
        public string InternalIP { get; set; }
        public string VpnIP { get; set; }
        public string Reason { get; set; }
        public DateTime TimeLogged { get; set; }
    }
}
