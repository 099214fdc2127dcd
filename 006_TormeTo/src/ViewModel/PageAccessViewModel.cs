/*
 * Carries a company ID with three separate lists of page IDs, access flags and user IDs; nothing
 * here keeps their lengths equal.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class PageAccessViewModel
    {
        public int companyId {get;set;}
        public List<int> pageId { get; set; }
        public List<bool> access { get; set; }
        public List<long> userId { get; set; }
    }
}
