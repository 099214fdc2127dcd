using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    /// <summary>
    /// A per-minute camera count. The composite key of ValueDateTime and CameraId allows one row
    /// per camera per minute.
    /// </summary>
    public class FFCameraMinuteValue
    {
        public FFCameraMinuteValue()
        {
            // New rows start as pending, with value 0, until an aggregation run marks them 1
            // (processed) or -1 (discrepancy).
            IsAggregated = 0;
        }
        [Key, Column(Order = 1)]
        public DateTime ValueDateTime { get; set; } // Hour and Min
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public DateTime ValueTimestamp { get; set; } // This is the date den hour, corresponding to valDatetime.
        /// <summary>
        /// Unix epoch time, stored as 64-bit so the value does not overflow.
        /// </summary>
        public Int64 UploadTime { get; set; } // This is meant for ops purpose Last Time Value was Uploaded (Epoch)

        public int Day { get; set; }

        /// <summary>
        /// A second pair of in and out counts for the same minute.
        /// </summary>
        public int ValueIn2 { get; set; }
        public int ValueOut2 { get; set; }

        [Key, Column(Order = 2)]
        public Int64 CameraId { get; set; }

        public string OperateStatus { get; set; }

        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }


        public int IsAggregated { get; set; } //-1 : discrepancy, 0 : pending process, 1 : processed
        [NotMapped] public long CheckpointId { get; set; } // report-layer documents: the counter line (CameraLineSetting)
        [NotMapped] public long DateTime { get => ValueDateTime.Ticks; set => ValueDateTime = new System.DateTime(value); }
        [NotMapped] public long BranchId { get; set; }
        [NotMapped] public long CompanyId { get; set; }
        [NotMapped] public bool DataChanged { get; set; }
        [NotMapped] public int OutsideTraffic { get; set; }
    }
}
