/*
 * Records a software name, version and status per company and branch. The branch is held as copied
 * id, code and name values rather than a foreign key.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class MMVersion
    {
        [Key]
        public long ID { get; set; }
        public string CompanyCode { get; set; }
        public int BranchID { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string SoftwareName { get; set; }
        public double Version { get; set; }
        public string Status { get; set; }
    }
}
