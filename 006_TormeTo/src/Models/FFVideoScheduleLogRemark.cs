/*
 * Stores one remark with in and out counts and its own time against a video schedule, linked
 * through FFVideoScheduleId.
 */
using System;

namespace TormeTo.Models
{
    public class FFVideoScheduleLogRemark
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long ID { get; set; }
        public long FFVideoScheduleId { get; set; }
        /// <summary>
        /// Written with full names because only System is imported; ForeignKeyAttribute is the same
        /// attribute the other models write as [ForeignKey].
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.ForeignKeyAttribute("FFVideoScheduleId")]
        public virtual FFVideoSchedule FFVideoSchedule { get; set; }
        public DateTime LogRemarkDateTime { get; set; }
        public int CountIn { get; set; }
        public int CountOut { get; set; }
        public string Remark { get; set; }
    }
}
