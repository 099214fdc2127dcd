/*
 * Logs a camera installation by serial, with a remark and a creation time. It declares no link to
 * any other entity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class FFCameraInstallation
    {
        [Key]
        public long ID { get; set; }
        public string Serial { get; set; }
        public string Remark { get; set; }
        public DateTime CreatedDateTime { get; set; }
    }
}
