/*
 * Records one play of a medium on a device between StartTime and EndTime; both are required, so
 * duration is simply EndTime minus StartTime.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class MediaPlayLog
    {
        public System.Guid Id { get; set; }
        public System.Guid MediaId { get; set; }
        public System.DateTime StartTime { get; set; }
        public System.DateTime EndTime { get; set; }
        public System.Guid DeviceId { get; set; }
    
        public virtual MagicMirrorMedium Medium { get; set; }
    }
}
