using System.Collections.Generic;
using TormeTo.Enums;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Reply to a counter asking for its unread actions (ApiActionCompositeService): the video
    /// schedules it is to record, null when there are none, and the status of the call.
    /// </summary>
    public class APIResponse
    {
        public List<FFVideoScheduleAPI> FFVideoSchedules { get; set; }
        public Status Status { get; set; }
    }
}
