/*
 * Free-form usage event with Type, Content and Details strings, stamped with device, media,
 * playlist and schedule Guids and a creation time. No navigation properties link those ids.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class GeneralUsageLog
    {
        public System.Guid Id { get; set; }
        public string Type { get; set; }
        public string Content { get; set; }
        public string Details { get; set; }
        public System.Guid DeviceId { get; set; }
        public System.Guid MediaId { get; set; }
        public System.Guid PlaylistId { get; set; }
        public System.Guid PlaylistScheduleId { get; set; }
        public System.DateTime CreatedDateTime { get; set; }
    }
}
