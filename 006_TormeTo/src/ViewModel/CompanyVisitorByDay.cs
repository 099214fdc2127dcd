/*
 * One day's visitor count, with the date held as a string.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class CompanyVisitorByDay
    {
        public string Date { get; set; }
        public int VisitorCount { get; set; }
    }

}
