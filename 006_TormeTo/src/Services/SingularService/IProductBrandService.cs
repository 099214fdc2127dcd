using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares ProductBrand reads and writes: a Save member, two create forms, predicate and full
    /// reads, view-model listing, list-based create and update, delete by entity, and brand methods
    /// returning MethodResponse.
    /// </summary>
    public interface IProductBrandService
    {
        void Save();

        /// <summary>
        /// Create returns nothing while CreateProductBrand returns a string for the same model
        /// type.
        /// </summary>
        void Create(ProductBrand productbrand);

        ProductBrand GetProductBrand(Expression<Func<ProductBrand, bool>> where);

		IEnumerable<ProductBrand> GetAllProductBrands();
		IEnumerable<ProductBrand> GetProductBrands(Expression<Func<ProductBrand, bool>> where);
		/// <summary>
		/// Returns ProductBrandViewModel items built from brands matching the predicate.
		/// </summary>
		List<ProductBrandViewModel> GetAllBrands(Expression<Func<ProductBrand, bool>> where);
		string CreateProductBrand(ProductBrand model);

		void CreateProductBrandList(List<ProductBrand> model);

		void UpdateProductBrand(ProductBrand model);

		void UpdateProductBrandList(List<ProductBrand> model);

		void DeleteProductBrand(ProductBrand model);
		/// <summary>
		/// These three return MethodResponse: a filtered listing driven by GetPartnerListFilter, an
		/// update from a view model, and deletion by long id.
		/// </summary>
		MethodResponse GetBrandList(GetPartnerListFilter filter);
		MethodResponse UpdateBrand(ProductBrandViewModel brandToUpdate);
		MethodResponse DeleteBrand(long brandToDeleteId);
	}
}
