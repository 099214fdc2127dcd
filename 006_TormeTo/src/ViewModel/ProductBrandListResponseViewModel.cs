using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One page of the company's product brands with the paging block (page number and the count before
    /// paging).
    /// </summary>
    public class ProductBrandListResponseViewModel
    {
        public PagingViewModel.Paging Paging { get; set; }
        public List<ProductBrandViewModel> ProductBrandList { get; set; }
    }
}
