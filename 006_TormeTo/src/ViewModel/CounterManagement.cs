using TormeTo.Enums;
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterBranchDetails
    {
        /// <summary>
        /// Typed as Object, so any shape of counter list can be carried; readers must cast it.
        /// </summary>
        public Object CounterList { get; set; }
        public List<BranchOperatingHourDetails> OperatingHourList { get; set; }
    }

    public class BranchOperatingHourDetails
    {
        public long BranchId { get; set; }
        public List<FFBranchOperatingHourViewModel> OperatingHours { get; set; }
    }
    /// <summary>
    /// Detail Information of every camera living space
    /// </summary>
    public class CameraSpaceCountingVM
    {
        /// <summary>
        /// UTC Date Time of the counter called
        /// </summary>
        public DateTime UtcDateTime { get; set; }
        /// <summary>
        /// Local Date Time of the counter called
        /// </summary>
        public DateTime LocalDateTime { get; set; }
        /// <summary>
        /// Camera Serial of the counter
        /// </summary>
        public String CameraSerial { get; set; }
        /// <summary>
        /// Object Count of the Camera LivingSpace
        /// </summary>        
        public int ObjectCount { get; set; }

        /// <summary>
        /// The last-connected times are kept as preformatted strings, not DateTime values.
        /// </summary>
        public String LastConnectedLocalDatetime { get; set; }

        public String LastConnectedUtcDatetime { get; set; }
        /// <summary>
        /// Counter Status
        /// </summary>        
        public String CameraStatus { get; set; }
        /// <summary>
        /// The Detected objects of the counter living space
        /// </summary>
        public List<DetectedObjectVM> ObjectData { get; set; }
        public long TypeID { get; set; }
        public string TypeName { get; set; }
        /// <summary>
        /// Type is held as an enum value alongside the numeric TypeID and the TypeName text.
        /// </summary>
        public DataRetrievalLevel Type { get; set; }
    }

    public class DetectedObjectVM
    {
        /// <summary>
        /// Format List<[x,y]> to simulate the object moving path
        /// </summary>
        public List<List<int>> PathXY { get; set; }
        /// <summary>
        /// Region ID of the camera living space
        /// </summary>
        public Int32 RegionID { get; set; }
        /// <summary>
        /// Object ID of the counter living space
        /// </summary>
        public Int64 ObjectID { get; set; }
        /// <summary>
        /// Object Type, A/N/S , which N -> new , A->Accept, S->Suspend(Camera detected but exceeded a time period without a new detection result)
        /// </summary>
        public String ObjectType { get; set; }
    }

    public class CentralServerVM
    {}
}
