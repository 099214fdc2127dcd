/*
 * Defines flat rows for pivoting counts by branch and calendar parts, and a separate MACTable row
 * that holds a MAC string with its time strings.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class PivotTableViewModel
    {
        public string Branch { get; set; }
        /// <summary>
        /// Calendar parts are strings, so sorting them orders text, for example "10" before "9".
        /// </summary>
        public string month { get; set; }
        public string year { get; set; }
        public string dayOfWeek { get; set; }
        public string hour { get; set; }
        public string date { get; set; }
        /// <summary>
        /// These counts are long rather than the int used in other rows.
        /// </summary>
        public long OutsideTraffic { get; set; }
        public long ValueIn { get; set; }
        public long ValueOut { get; set; }
        public long Week { get; set; }
    }

    public class MACTable
    {
        public string mac { get; set; }
        public string datetime { get; set; }
        public string first_seen { get; set; }
        public string last_seen { get; set; }
    }
}
