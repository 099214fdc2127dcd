/*
 * Small counter-status payload: id, LED and save values as ints, a comment, and an action code.
 */
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    public class CounterStatus
    {
        public long thisID { get; set; }
        public int thisLED { get; set; }
        public int saveinfo { get; set; }
        public string comment { get; set; }
        public int HCAction { get; set; }
    }
}
