/*
 * Records one QR scan on a device: a SessionId string, a creation time and an IsBrowsed flag,
 * linked through DeviceId and Device.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class QRScanHistory
    {
        public System.Guid Id { get; set; }
        public string SessionId { get; set; }
        public bool IsBrowsed { get; set; }
        public System.DateTime DateTimeCreated { get; set; }
        public System.Guid DeviceId { get; set; }
    
        public virtual MagicMirrorDevice Device { get; set; }
    }
}
