/*
 * Stores an upload task for one branch: version, data payload, creation time and deploy time.
 * BranchId here is an int with no foreign key, while FFBranch.ID is a long, so the match is by
 * value only.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class FFUploadTask
    {
        [Key]
        public long ID { get; set; }
        public int BranchId { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }

        public double Version { get; set; }

        public string Data { get; set; }

        public DateTime CreatedDateTime { get; set; }
        public DateTime DeployDateTime { get; set; }
    }
}
