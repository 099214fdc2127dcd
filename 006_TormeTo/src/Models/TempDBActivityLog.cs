/*
 * Snapshot row for one database session: when and in which snapshot it was taken, the session id,
 * database, host, program and user names, client interface, status, CPU, scheduled and elapsed
 * times in milliseconds, memory and temporary space allocated and freed for user and internal
 * objects in KB, session type, row count and the SQL text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class TempDBActivityLog
    {
        [Key]
        public long ID { get; set; }
        public DateTime SnapShotTimestamp { get; set; }
        public Guid SnapShotGUID { get; set; }
        public int SessionID { get; set; }
        /// <summary>
        /// The MaxLength limits for the text columns are 128, 50, 30 and 14 characters; SQLText has
        /// none.
        /// </summary>
        [MaxLength(128)]
        public string DatabaseName { get; set; }
        [MaxLength(128)]
        public string SystemName { get; set; }
        [MaxLength(128)]
        public string ProgramName { get; set; }
        [MaxLength(128)]
        public string UserName { get; set; }
        /// <summary>
        /// HostProcessID, MemoryUsageKB and the four space figures are nullable, so a session
        /// missing them can still be stored.
        /// </summary>
        public int? HostProcessID { get; set; }
        [MaxLength(50)]
        public string ClientInterfaceName { get; set; }
        [MaxLength(30)]
        public string Status { get; set; }
        public int CPUTimeMS { get; set; }
        public int TotalScheduledTimeMS { get; set; }
        public int ElapsedTimeMS { get; set; }
        public int? MemoryUsageKB { get; set; }
        public long? SpaceAllocatedForUserObjKB { get; set; }
        public long? SpaceDeallocatedForUserObjKB { get; set; }
        public long? SpaceAllocatedForInternalObjKB { get; set; }
        public long? SpaceDeallocatedForInternalObjKB { get; set; }
        [MaxLength(14)]
        public string SessionType { get; set; }
        public long RowCount { get; set; }
        public string SQLText { get; set; }
    }
}
