/*
 * Holds one parsed count record: division, branch code and zone identifiers, a timestamp, integer
 * in and out values, an IP string and several unnamed text fields kept as they stand.
 */
using System;

namespace TormeTo.ViewModel
{
    public class BrickStreamPipeDelim
    {
        public string unknown1 { get; set; }

        public string DivisionID { get; set; }

        public string branchCode { get; set; }


        public string unknown3 { get; set; }

        public string Zone { get; set; }
        public string unknown4 { get; set; }
        public DateTime ValueDateTime { get; set; }

        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public string unknown5 { get; set; }
        public string unknown6 { get; set; }

        public string IP { get; set; }
        /// <summary>
        /// Stored apart from ValueDateTime, so whoever fills the record must set it to match;
        /// nothing here derives it.
        /// </summary>
        public DayOfWeek Day { get; set; }
    }
}
