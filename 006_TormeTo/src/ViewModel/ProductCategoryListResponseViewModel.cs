using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One page of the company's product categories with the paging block (page number and the count before
    /// paging).
    /// </summary>
    public class ProductCategoryListResponseViewModel
    {
        public PagingViewModel.Paging Paging { get; set; }
        public List<ProductCategoryViewModel> ProductCategoryList { get; set; }
    }
}
