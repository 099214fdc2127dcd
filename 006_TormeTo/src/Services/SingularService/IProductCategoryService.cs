using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares ProductCategory operations keyed by string ids: plain create, update, delete and
    /// select, a predicate read, a full listing, and MethodResponse-returning versions of list,
    /// create, update and delete.
    /// </summary>
    public interface IProductCategoryService
	{
		/// <summary>
		/// The plain members return nothing or entities, while the MethodResponse members below
		/// wrap their outcome in a response object.
		/// </summary>
		void CreateOne(ProductCategory productCategory);
		void UpdateOne(ProductCategory productCategory);
		void DeleteOne(string productCategoryId);
		ProductCategory SelectOne(string productCategoryId);
		List<ProductCategory> GetMany(Expression<Func<ProductCategory, bool>> where);
		/// <summary>
		/// Takes a GetPartnerListFilter, the same filter type the brand listing uses.
		/// </summary>
		MethodResponse GetProductCategoriesList(GetPartnerListFilter filter);
		IEnumerable<ProductCategory> GetAllProductCategories();
		MethodResponse UpdateProductCategory(ProductCategory brandToUpdate);
		MethodResponse CreateProductCategory(ProductCategory productCategoryToCreate);
		MethodResponse DeleteProductCategory(string productCategoryToDeleteId);
	}
}
