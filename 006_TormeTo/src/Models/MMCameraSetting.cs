/*
 * Stores one branch's camera settings: Mode, ISO, AV and TV as free strings, a string BranchId,
 * and an UpdatedDateTime stamp.
 */
namespace TormeTo.Models
{
    using System.ComponentModel.DataAnnotations;
    using System;

    public class MMCameraSetting
    {
        [Key]
        public long ID { get; set; }
        public string BranchId { get; set; }
        public string CompanyCode { get; set; }
        public string Mode { get; set; }
        public string ISO { get; set; }
        public string AV { get; set; }
        public string TV { get; set; }
        public DateTime UpdatedDateTime { get; set; }
    }

}
