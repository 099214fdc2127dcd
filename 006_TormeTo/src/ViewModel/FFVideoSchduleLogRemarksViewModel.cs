using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The log-remark rows of a verification study as posted: one entry per row in each list,
    /// matched by index (id, time, in, out, remark).
    /// </summary>
    public class FFVideoSchduleLogRemarksViewModel
    {
        public List<string> insert_id { get; set; }
        public List<string> insert_time { get; set; }
        public List<string> insert_in { get; set; }
        public List<string> insert_out { get; set; }
        public List<string> insert_remark { get; set; }
    }
}
