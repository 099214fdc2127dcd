/*
 * Links one FFVideoSchedule to one FFVerificationStudyReport; both foreign keys are non-nullable
 * longs, so every row needs both ends, and the collections of these rows on each side form the
 * many-to-many between reports and schedules.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFVerificationStudyReportVideo
    {
        [Key]
        public long ID { get; set; }
        public long FFVideoScheduleId { get; set; }
        [ForeignKey("FFVideoScheduleId")]
        public virtual FFVideoSchedule FFVideoSchedule { get; set; }
        public long FFVerificationStudyReportId { get; set; }
        [ForeignKey("FFVerificationStudyReportId")]
        public virtual FFVerificationStudyReport FFVerificationStudyReport { get; set; }
    }
}
