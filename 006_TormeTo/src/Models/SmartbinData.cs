/*
 * One tag reading from a camera, identified by its serial: tag id, signal in dbm, tag voltage and
 * time, a tof value, the counter time both as given and in UTC, and the upload time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class SmartbinData
    {
        [Key]
        public long ID { get; set; }
        public string CameraSerial { get; set; }
        public string TagID { get; set; }
        public float dbm { get; set; }
        public float TagVoltage { get; set; }
        public DateTime TagDateTime { get; set; }
        public float tofData { get; set; }
        public DateTime CounterDateTime { get; set; }
        public DateTime CounterDateTimeUTC { get; set; }
        public DateTime UploadedDateTime { get; set; }
    }
}
