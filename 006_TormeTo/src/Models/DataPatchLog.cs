using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// History of one data patch run by a user.
    /// </summary>
    public class DataPatchLog
    {
        [Key]
        public long ID { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
        public DateTime modifiedDate { get; set; }
        public string patchSelection { get; set; }
        public string patchPeriod { get; set; }
        public string patchLevel { get; set; }
        public string metrics { get; set; }
        public string username { get; set; }
        public string companyCode { get; set; }
        public long patchLevelIDs { get; set; }
        public bool PatchStatus { get; set; }
    }
}
