/*
 * Builds list filters by inheritance. The partner filter adds a general search term to the table
 * filter, and the product and label filters extend it with redirect fields and a sync status.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class GetPartnerListFilter : TableFilterViewModel
    {
        public string GeneralSearch { get; set; }
    }
    public class GetProductListFilter : GetPartnerListFilter
    {
        public bool redirectFilter { get; set; }
        public long redirectBrandId { get; set; }
        /// <summary>
        /// The category ID is a string here, while the brand ID above is a long.
        /// </summary>
        public string redirectCategoryId { get; set; }
    }
    public class GetLabelListFilter :GetPartnerListFilter
    {
        public long syncStatus { get; set; }
        public bool redirectFilter { get; set; }
        public string redirectProductId { get; set; }
    }
}
