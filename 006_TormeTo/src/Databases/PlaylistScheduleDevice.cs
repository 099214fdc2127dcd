/*
 * A join row tying one device to one playlist schedule, holding both keys and both navigations
 * under its own Guid Id.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class PlaylistScheduleDevice
    {
        public System.Guid Id { get; set; }
        public System.Guid DeviceId { get; set; }
        public System.Guid PlaylistScheduleId { get; set; }
    
        public virtual MagicMirrorDevice Device { get; set; }
        public virtual PlaylistSchedule PlaylistSchedule { get; set; }
    }
}
