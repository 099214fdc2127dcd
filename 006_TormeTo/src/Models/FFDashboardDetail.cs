/*
 * One panel of a dashboard, linked only by the plain DashboardId, holding a title, a branch code,
 * three free-form parameters and a sort order. FromDate and ToDate are strings, so the database
 * does no date checks or date ordering on them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFDashboardDetail
    {
        [Key]
        public long ID { get; set; }
        public long DashboardId { get; set; }
        public string DashboardTitle { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string BranchCode { get; set; }
        public string Parameter1 { get; set; }
        public string Parameter2 { get; set; }
        public string Parameter3 { get; set; }
        public DateTime DateTimeCreated { get; set; }
        public DateTime DateTimeLastUpdated { get; set; }
        public int SortOrder { get; set; }
    }
}
