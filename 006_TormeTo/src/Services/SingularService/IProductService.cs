/*
 * Product operations are declared at two levels. One level works directly with Product entities or
 * view models. The other returns MethodResponse for create, update, delete, listing and detail
 * lookup. Single writes and list writes each have their own save member beside them.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using System.Web;
using TormeTo.ViewModel;
using TormeTo.Models;
using TormeTo.Helper;
using RestSharp;
using MongoDB.Bson;

namespace TormeTo.Services.SingularService
{
    public interface IProductService
    {
        void Save();
        void Create(TormeTo.Models.Product product);
        void insertActionLog(Product product);
        Product GetOne(Expression<Func<Product, bool>> where);
        void Update(TormeTo.Models.Product product);
        List<ProductViewModel> GetAll(Expression<Func<Product, bool>> where);
        List<Product> GetProductListWhere(Expression<Func<Product, bool>> where);
        IEnumerable<Product> GetAllByIEnum();
        List<ProductDailySalesVM> GetAllProductSales(Expression<Func<Product, bool>> where);
        bool Delete(string productId);
        void BulkCreate(List<TormeTo.Models.Product> productList);
        void BulkUpdate(List<TormeTo.Models.Product> productList);
        void BulkSave();
        /// <summary>
        /// tmz is a double passed along with the product id, and the result comes back wrapped in a
        /// MethodResponse.
        /// </summary>
        MethodResponse GetCompanyProductDetails(string productId, double tmz);
        MethodResponse UpdateProduct(TormeTo.Models.Product productToUpdate);
        MethodResponse DeleteProduct(string productToDeleteId);
        MethodResponse GetProductList(GetProductListFilter filter);
        MethodResponse CreateProduct(TormeTo.Models.Product productToUpdate);
        /// <summary>
        /// Returns a MethodResponse rather than a bool, so the outcome travels in the same wrapper
        /// as the other MethodResponse calls.
        /// </summary>
        MethodResponse validateProductUniqueFields(TormeTo.Models.Product productToValidate);
    }
}
