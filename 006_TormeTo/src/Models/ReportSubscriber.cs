/*
 * Subscribes a user to one custom report; UserID is a plain id, unlike FolderSubscriber, which has
 * navigations to both sides.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class ReportSubscriber
    {
        [Key]
        public long ID { get; set; }
        public long CustomReportID { get; set; }
        [ForeignKey("CustomReportID")]
        public virtual CustomReport CustomReport { get; set; }
        public long UserID { get; set; }
    }
}
