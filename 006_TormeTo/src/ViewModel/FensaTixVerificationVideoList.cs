/*
 * Compares verification video files against the schedule table: all files, those in it and those
 * not, each with a count and total file size.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FensaTixVerificationVideoList
    {
        public List<string> InFFVideoScheduleTable { get; set; }
        /// <summary>
        /// Counts are separate ints, not read from the lists.
        /// </summary>
        public int InFFVideoScheduleTableCount { get; set; }
        public List<string> AllFensatixVideoList { get; set; }
        public int AllFensatixVideoCount { get; set; }
        public List<string> NotInFFVideoScheduleTable { get; set; }
        public int NotInFFVideoScheduleTableCount { get; set; }
        public double AllFileSize { get; set; }
        public double NotInScheduleTableFileSize { get; set; }
        public double InScheduleTableFileSize { get; set; }
    }
}
