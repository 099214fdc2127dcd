/*
 * Serves product operations over the product repository. The MethodResponse methods wrap lookups
 * and changes in try/catch and report any exception through IsSuccess and Error instead of
 * throwing, while the plain methods call the repository directly. Create, Update and Delete commit
 * right away through Save. BulkCreate and BulkUpdate only stage their changes, so a caller must
 * follow them with BulkSave, which uses the unit of work's bulk commit. GetCompanyProductDetails
 * also reads the owning company's setting to add its currency.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class ProductCustomizableFieldService : IProductCustomizableFieldService
    {
        private readonly IUnitOfWork unitOfWork;
        private readonly IProductRepository productRepository;
        private readonly ICompanySettingService companySettingService;

        public ProductCustomizableFieldService(IProductRepository productRepository, IUnitOfWork unitOfWork, ICompanySettingService companySettingService)
        {
            this.productRepository = productRepository;
            this.unitOfWork = unitOfWork;
            this.companySettingService = companySettingService;
        }

        /// <summary>
        /// Any exception thrown by Delete, including one from its commit, is caught and returned in
        /// Error.
        /// </summary>
        public MethodResponse DeleteProduct(string productToDeleteId)
        {
            var response = new MethodResponse();
            try
            {
                Delete(productToDeleteId);
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.Error = ex.GetExceptionDetails();
            }

            return response;
        }

        public MethodResponse UpdateProduct(Product productToUpdate)
        {
            var response = new MethodResponse();

            try
            {
                // The stored product is loaded and six editable fields are copied onto it. Fields
                // such as CompanyId, ProductSerial, ProductCategoryId and DiscountedPrice
                // therefore keep their stored values, whatever the incoming object holds.
                var product = GetOne(w => w.Id == productToUpdate.Id);
                product.Name = productToUpdate.Name;
                product.Description = productToUpdate.Description;
                product.Price = productToUpdate.Price;
                product.Unit = productToUpdate.Unit;
                product.ProductBarcode = productToUpdate.ProductBarcode;
                product.ProductPromotionHeader = productToUpdate.ProductPromotionHeader;
                Update(product);
                // On success the response carries the product's name.
                response.Data = product.Name;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.Error = ex.GetExceptionDetails();
            }

            return response;
        }

        public MethodResponse GetCompanyProductDetails(string productId)
        {
            var response = new MethodResponse();

            try
            {
                // Guid.Parse throws FormatException on a malformed id, and the catch below turns
                // that into an Error response.
                var prodctGuid = Guid.Parse(productId);
                var productDetails = new Product();
                productDetails = GetOne(w => w.Id == prodctGuid);
                // When the lookup finds no product, Data stays unset and the response is returned
                // without an error.
                if (!productDetails.IsNull())
                {

                    // The setting is looked up by the product's CompanyId, and currency is the
                    // only value taken from it.
                    var companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == productDetails.CompanyId);
                    response.Data = new
                    {
                        productId = productDetails.Id.ToString(),
                        productSerial = productDetails.ProductSerial,
                        productName = productDetails.Name,
                        price = productDetails.Price,
                        companyId = productDetails.CompanyId,
                        productCategoryId = productDetails.ProductCategoryId.ToString(),
                        productDescription = productDetails.Description,
                        productBrandId = productDetails.ProductBrandId,
                        productBarcode = productDetails.ProductBarcode,
                        productUnit = productDetails.Unit,
                        discountedPrice = productDetails.DiscountedPrice,
                        productPromotionHeader = productDetails.ProductPromotionHeader,
                        currency = companySetting.currency
                    };
                }
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.Error = ex.GetExceptionDetails();
            }

            return response;
        }

        /// <summary>
        /// Only stages the rows; nothing is saved until BulkSave runs.
        /// </summary>
        public void BulkCreate(List<Product> productList)
        {
            productRepository.BulkInsert(productList);
        }

        public void BulkSave()
        {
            // Bulk counterpart of Save, meant for the changes staged by BulkCreate and BulkUpdate.
            unitOfWork.BulkCommit();
        }

        public void BulkUpdate(List<Product> productList)
        {
            productRepository.BulkUpdate(productList);
        }

        public void Create(Product product)
        {
            productRepository.Add(product);
            Save();
        }

        public bool Delete(string productId)
        {
            // Ids are compared as upper-case Guid strings, so a lower-case productId finds
            // nothing. GetAll produces Id strings in this same upper-case form, so those can be
            // passed back unchanged.
            productRepository.Delete(w => w.Id.ToString().ToUpper() == productId);
            Save();

            // Returns true whenever Delete and Save do not throw, including when no row matched.
            return true;
        }

        public List<ProductViewModel> GetAll(Expression<Func<Product, bool>> where)
        {
            // The predicate runs in the repository, and each match is projected into a view model;
            // ProductCategoryName is null when ProductCategory is null.
            var products = productRepository.GetMany(where).Select(s => new ProductViewModel
            {
                Id = s.Id.ToString().ToUpper(),
                Name = s.Name,
                Price = s.Price,
                ProductSerial = s.ProductSerial,
                CompanyId = s.CompanyId,
                ProductCategoryName = s.ProductCategory?.Name
            }).ToList();
            return products;
        }

        public List<ProductDailySalesVM> GetAllProductSales(Expression<Func<Product, bool>> where)
        {
            var products = productRepository.GetMany(where).Select(s => new ProductDailySalesVM
            {
                ProductId = s.Id,
                ProductName = s.Name,
                ProductSerial = s.ProductSerial,
                CompanyId = s.CompanyId
            }).ToList();
            return products;
        }

        /// <summary>
        /// This is the shared lookup used by UpdateProduct and GetCompanyProductDetails.
        /// </summary>
        public Product GetOne(Expression<Func<Product, bool>> where)
        {
            var product = productRepository.Get(where);
            return product;
        }

        /// <summary>
        /// Plain commit used by Create, Delete and Update, whereas bulk staging relies on BulkSave.
        /// </summary>
        public void Save()
        {
            unitOfWork.Commit();
        }

        public void Update(Product product)
        {
            productRepository.Update(product);
            Save();
        }
    }
}
