using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares Product operations: single and bulk create and update with separate Save and
    /// BulkSave members, predicate reads returning view models or daily-sales rows, deletion by
    /// string id, and MethodResponse-returning detail, update and delete.
    /// </summary>
    public interface IProductCustomizableFieldService
	{
		void Save();

		void Create(Product product);

		Product GetOne(Expression<Func<Product, bool>> where);

		void Update(Product product);

		List<ProductViewModel> GetAll(Expression<Func<Product, bool>> where);

		/// <summary>
		/// Returns ProductDailySalesVM rows for products matching the predicate.
		/// </summary>
		List<ProductDailySalesVM> GetAllProductSales(Expression<Func<Product, bool>> where);

		/// <summary>
		/// Returns a bool, unlike the other writes, which return nothing.
		/// </summary>
		bool Delete(string productId);

		void BulkCreate(List<Product> productList);

		void BulkUpdate(List<Product> productList);

		/// <summary>
		/// Separate from Save and paired with BulkCreate and BulkUpdate.
		/// </summary>
		void BulkSave();

		MethodResponse GetCompanyProductDetails(string productId);

		MethodResponse UpdateProduct(Product productToUpdate);

		MethodResponse DeleteProduct(string productToDeleteId);
	}
}
