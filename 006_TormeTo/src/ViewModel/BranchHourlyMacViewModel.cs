using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One MAC sighting of a camera in an hour, as sent in (lower-case names), before it is merged
    /// into FFBranchHourlyRawMac by FFBranchHourlyRawMacService.BulkUpsert.
    /// </summary>
    public class BranchHourlyMacViewModel
    {
        public long Branchid { get; set; }
        public long Cameraid { get; set; }
        public int Day { get; set; }
        public DateTime Valuedatetime { get; set; }
        public long Firstseen { get; set; }
        public long Lastseen { get; set; }
        public string Mac { get; set; }
        public int Signal { get; set; }
    }
}
