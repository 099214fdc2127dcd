/*
 * Folder for a company's custom reports, with its creator's id, creation time and a private flag;
 * CustomReport and FolderSubscriber point here by ReportFolderID.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class ReportFolder
    {
        [Key]
        public long ID { get; set; }
        public string FolderName { get; set; }
        public long CompanyID { get; set; }
        [ForeignKey("CompanyID")]
        public virtual Company Company { get; set; }
        /// <summary>
        /// Plain id with no navigation, unlike CustomReport's creator.
        /// </summary>
        public long CreatorUserID { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public bool isPrivate { get; set; }
    }
}
