using System.Collections.Generic;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A counter with one of its verification video schedules.
    /// </summary>
    public class FFVideoVerificationReport
    {
        public FFCamera Camera { get; set; }
        public FFVideoSchedule VideoSchedule { get; set; }
    }

    /// <summary>
    /// A counter with one of its verification video schedules, for the log remark page.
    /// </summary>
    public class FFVideoVerificationStudyLogRemarkReport
    {
        public FFCamera Camera { get; set; }
        public FFVideoSchedule VideoSchedule { get; set; }
        public List<FFVideoScheduleLogRemark> LogRemark { get; set; }
        public VideoScheduleTXTViewModel TextLogRemark { get; set; }
    }
}
