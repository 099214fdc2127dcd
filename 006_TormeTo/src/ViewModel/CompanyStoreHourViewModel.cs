/*
 * Adds store-hour summary counts, plus expected footfall and labour-hour figures, to the members
 * inherited from SeriesVM.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class CompanyStoreHourViewModel : SeriesVM
    {
        public int noOfStoreExtendedHour { get; set; }
        public int noOfStoreReducedHour { get; set; }
        public double expectedIncreaseInFF { get; set; }
        public double expectedSavedLabourHour { get; set; }
    }
}
