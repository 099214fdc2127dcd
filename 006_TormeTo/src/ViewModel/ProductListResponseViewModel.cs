using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One page of the company's products with the paging block (page number and the count before
    /// paging).
    /// </summary>
    public class ProductListResponseViewModel
    {
        public PagingViewModel.Paging Paging { get; set; }
        public List<ProductViewModel> ProductList { get; set; }
    }
}
