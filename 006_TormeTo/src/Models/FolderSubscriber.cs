/*
 * Links one user to one report folder, with navigation properties on both sides; ID is the key, so
 * nothing here stops the same pair from appearing twice.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FolderSubscriber
    {
        [Key]
        public long ID { get; set; }

        public long ReportFolderID { get; set; }

        [ForeignKey("ReportFolderID")]
        public virtual ReportFolder ReportFolder { get; set; }

        public long UserID { get; set; }

        [ForeignKey("UserID")]
        public virtual User User { get; set; }
    }
}
