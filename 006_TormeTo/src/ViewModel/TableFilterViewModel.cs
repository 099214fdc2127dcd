/*
 * Paging and sorting input. PageNumber defaults to 1 and Sort to an empty string, and Skip is
 * computed from the page. For example, PageNumber 3 with ItemPerPage 20 gives (3 - 1) * 20 = 40
 * rows to skip.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class TableFilterViewModel
    {
        public int PageNumber { get; set; } = 1;
        public int ItemPerPage { get; set; }

        public int _Skip = 0;
        public int Skip
        {
            get
            {
                // Recomputed on each read. PageNumber 0 or below gives a negative result, and
                // ItemPerPage 0 always gives 0.
                return (PageNumber - 1) * ItemPerPage;
            }
            set
            {
                _Skip = (PageNumber - 1) * ItemPerPage;
            }
        }

        public string Sort { get; set; } = "";

        public double tmz { get; set; }
    }
}
