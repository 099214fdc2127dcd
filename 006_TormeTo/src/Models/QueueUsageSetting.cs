/*
 * Records how one camera's queue is used, as a QueueUsageType, in the QueueUsageSettings table,
 * with a deletion flag and an optional deletion time.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    [Table("QueueUsageSettings")]
    public class QueueUsageSetting
    {
        public long ID { get; set; }
        public long CameraId { get; set; }

        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }

        public QueueUsageType QueueUsageType { get; set; }

        public bool IsDeleted { get; set; }
        public DateTime? DeletedDateTime { get; set; }
    }
}
