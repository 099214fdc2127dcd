using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// A group of sites (FFBranch.ISVGroupId) under one camera brand; its counters' serials start with CamSerialPrefix.
    /// </summary>
    public class CompanyGroup
    {
        [Key]
        public long ID { get; set; }
        public string Name { get; set; }
        public string CamSerialPrefix { get; set; }
    }
}
