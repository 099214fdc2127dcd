/*
 * A free-text comment tied to a camera ID and a branch ID.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class StatisticComment
    {
        public long cameraid { get; set; }
        public long branchid { get; set; }
        public string comment { get; set; }
    }
}
