using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using TormeTo.Enums;
using TormeTo.Helper;

namespace TormeTo.Models
{
    /// <summary>
    /// Capacity for a camera or a branch, chosen by Type. TypeID has no foreign key because it can
    /// point at either table.
    /// </summary>
    public class VisitorCapacity
    {
        [Key]
        public long ID { get; set; }
        public long TypeID { get; set; }        //Camera ID or Branch ID
        public DataRetrievalLevel Type { get; set; }    //Camera or Branch
        public int Capacity { get; set; }
        /// <summary>
        /// Two live alert levels, kept in the same units as Capacity.
        /// </summary>
        public int LiveThreshold1 { get; set; }
        public int LiveThreshold2 { get; set; }
        /// <summary>Floor space of the camera or branch, against which space coverage is worked out.</summary>
        public int? SQ { get; set; }
        public long CreatedTimestamp { get; set; } =  Utility.ConvertToTimestamp(DateTime.UtcNow);
        public long UpdatedTimestamp { get; set; } = Utility.ConvertToTimestamp(DateTime.UtcNow);
    }
}
