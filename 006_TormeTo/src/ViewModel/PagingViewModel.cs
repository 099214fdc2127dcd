/*
 * Nests a Paging class that holds a page number and a total result count.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class PagingViewModel
    {
        public class Paging
        {
            public int PageNumber { get; set; }
            public int TotalResult { get; set; }
        }
    }
}
