/*
 * Wraps a list of long schedule IDs in a single object.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFVideoScheduleIDList
    {
        public List<long> ids { get; set; }
    }
}
