/*
 * Stores an upload task keyed by company code and app id rather than by branch. It carries
 * version, data, description, status text, and creation and deploy times.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class MMUploadTask
    {
        [Key]
        public long ID { get; set; }
        public string CompanyCode { get; set; }
        public string AppId { get; set; }
        public double Version { get; set; }
        public string Data { get; set; }
        public string Description { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public DateTime DeployDateTime { get; set; }
        public string Status { get; set; }
    }
}
