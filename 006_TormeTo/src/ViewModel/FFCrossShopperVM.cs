/*
 * One row of weekly visitor counts held as plain ints. totalCount is whatever the caller sets,
 * because nothing here sums the other fields.
 */
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class FFCrossShopperVM
    {
        public int week { get; set; }
        public int totalCount { get; set; }
        public int outlets { get; set; }
        public int moreThanTwoStores { get; set; }
        public int visitedOutletAndMainStores { get; set; }
    }
}
