/*
 * Records a photo for a camera serial: a type label, the stored photo path and the creation time.
 * It has no foreign key.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class FFCameraPhoto
    {
        [Key]
        public long ID { get; set; }
        public string Serial { get; set; }
        public string Type { get; set; }
        public string PhotoPath { get; set; }
        public DateTime CreatedDateTime { get; set; }
    }
}
