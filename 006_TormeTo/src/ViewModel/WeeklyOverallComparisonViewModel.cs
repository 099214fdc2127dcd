/*
 * One week's values across stores, kept as six parallel lists, one per metric. Nothing here
 * enforces equal lengths or fixes which store each index refers to.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class WeeklyOverallComparisonViewModel
    {
        public int Week { get; set; }
        public List<int> storesValueIn { get; set; }
        public List<int> storesOutsideTraffic { get; set; }
        public List<double> storesTurnInRate { get; set; }
        public List<int> storesAverageVisitor { get; set; }
        public List<double> storesCrossShopping { get; set; }
        public List<int> storesReturningCustomerLastWeek { get; set; }
    }
}
