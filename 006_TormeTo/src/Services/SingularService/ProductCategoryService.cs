/*
 * Manages the product categories of the current company, which every MethodResponse method
 * resolves from MyHelper.CompanyCode through the company service. Plain CRUD methods work through
 * the repository and commit with Save. The MethodResponse methods add company scoping and HTML
 * action-log entries, and report exceptions as IsSuccess false. A rename also flags the ESL tags
 * of the category's products for update and refreshes those products' LastUpdateDateTime.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Helper;
using TormeTo.ViewModel;
using LinqKit;
using AutoMapper;

namespace TormeTo.Services.SingularService
{
    public class ProductCategoryService : IProductCategoryService
    {
        #region constructor Injection
        private readonly IProductCategoryRepository repository;
        private readonly IUnitOfWork unitOfWork;
        private readonly ICompanyService companyService;
        private readonly IProductService productService;
        private readonly IEslTagService EslTagService;
        private readonly IEslActionLogService EslActionLogService;
        private readonly IUserService UserService;
        
        public ProductCategoryService(IProductCategoryRepository repository, IUnitOfWork unitOfWork, ICompanyService companyService, IProductService productService, IEslTagService EslTagService, IEslActionLogService EslActionLogService, IUserService UserService)
        {
            this.repository = repository;
            this.unitOfWork = unitOfWork;
            this.companyService = companyService;
            this.productService = productService;
            this.EslTagService = EslTagService;
            this.EslActionLogService = EslActionLogService;
            this.UserService = UserService;
        }
        #endregion constructor Injection

        /// <summary>
        /// Adds and commits at once; CreateProductCategory relies on this first commit happening
        /// before it writes the action log.
        /// </summary>
        public void CreateOne(ProductCategory productCategory)
        {
            repository.Add(productCategory);
            Save();
        }

        /// <summary>
        /// Ids are compared as upper-cased strings, so a lower-case GUID still matches; a null id
        /// throws. There is no company check here.
        /// </summary>
        public void DeleteOne(string productCategoryId)
        {
            repository.Delete(w => w.Id.ToString().ToUpper() == productCategoryId.ToUpper());

            Save();
        }

        public List<ProductCategory> GetMany(Expression<Func<ProductCategory, bool>> where)
        {
            // Projects into new ProductCategory objects that hold only CompanyId, Id and Name;
            // every other property stays at its default.
            var query = repository.GetMany(where).Select(s => new ProductCategory()
            {
                CompanyId = s.CompanyId,
                Id = s.Id,
                Name = s.Name
            }
            ).ToList();

            return query;
        }
        private void Save()
        {
            unitOfWork.Commit();
        }
        public ProductCategory SelectOne(string productCategoryId)
        {
            var query = repository.Get(w => w.Id.ToString().ToUpper() == productCategoryId.ToUpper());
            return query;
        }

        public void UpdateOne(ProductCategory productCategory)
        {
            repository.Update(productCategory);
            Save();
        }


        public IEnumerable<ProductCategory> GetAllProductCategories()
        {
            return repository.GetAll();
        }


        #region old function
        public MethodResponse GetProductCategoriesList(GetPartnerListFilter filter)
        {
            var output = new MethodResponse();
            try
            {


                // The effective filter is the company match, plus a name match when a search is
                // given; the outer expression just wraps subExpression.
                var expression = PredicateBuilder.New<ProductCategory>();


                // If GetCompany returns null, reading ID throws and the catch reports a failed
                // response.
                var companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;

                


                var subExpression = PredicateBuilder.New<ProductCategory>();

                if (!filter.GeneralSearch.IsNullOrEmpty())
                {
                    // Example: "Shoe,,Bag" splits into Shoe, an empty entry and Bag; the empty one
                    // is dropped and the rest become shoe and bag. "Handbags" then matches through
                    // bag, and a null name counts as empty.
                    var searchTerms = filter.GeneralSearch.Split(',').Where(w => !w.IsNullOrEmpty()).ToList().ConvertAll(x => x.ToLower());
                    subExpression = subExpression.Or(s => searchTerms.Any(srch => (s.Name ?? "").ToString().ToLower().Contains(srch)));
                }

                 
                subExpression = subExpression.And(a => a.CompanyId == companyId);
                expression = expression.And(subExpression);

                var output2 = new ProductCategoryListResponseViewModel()
                {
                    Paging = new PagingViewModel.Paging
                    {
                        PageNumber = filter.PageNumber,
                        TotalResult = 0
                    },
                    ProductCategoryList = new List<ProductCategoryViewModel>()
                };

                // All categories are loaded and the compiled predicate runs in memory, so
                // filtering and paging happen after the full set is fetched.
                IEnumerable<ProductCategory> s = GetAllProductCategories().AsEnumerable();
                var results = s.Where(expression.Compile());


                // Only the requested page is mapped, e.g. Skip 20 with ItemPerPage 10 keeps rows
                // 21 to 30.
                output2.ProductCategoryList = Mapper.Map<List<ProductCategoryViewModel>>(results.Skip(filter.Skip).Take(filter.ItemPerPage).ToList());

                output2.ProductCategoryList.ForEach(x =>
                {
                    // Times are shifted by filter.tmz hours, e.g. 10:00 with tmz 3 shows as 13:00;
                    // a missing value gets the default DateTime but is never displayed.
                    var LastUpdateDateTime = (x.LastUpdateDateTime.IsNull()) ? new DateTime() :  x.LastUpdateDateTime.Value.AddHours(filter.tmz);
                    var CreatedDateTime = (x.CreatedDateTime.IsNull()) ? new DateTime() :  x.CreatedDateTime.Value.AddHours(filter.tmz);

                    x.LastUpdateDateTimeString = (!x.LastUpdateDateTime.IsNull()) ? String.Format("{0:yyyy-MMM-dd HH:mm:ss}", LastUpdateDateTime) :
                        (!x.CreatedDateTime.IsNull()) ? String.Format("{0:yyyy-MMM-dd HH:mm:ss}", CreatedDateTime) : "-";

                    // Each row queries the product service twice, once for whether any product
                    // uses this category and once for the count.
                    x.linkedToProduct = this.productService
                        .GetAll(w => w.ProductCategoryId == x.Id)
                        .Count() > 0 ? true : false;

                    x.NumberOfPairedProduct = this.productService
                        .GetAll(w => w.ProductCategoryId == x.Id)
                        .Count();

                    // UpdatedBy comes from the user on the linked action log and falls back to "-"
                    // when the log id, the log or the user is missing.
                    var ESLActionLog = (!x.ESLActionLogID.IsNull()) ? (this.EslActionLogService
                                    .GetOne(w => w.ID == x.ESLActionLogID)) : null;

                    var User = ESLActionLog.IsNull() ? null : this.UserService.GetUser(ESLActionLog.UserID);

                    x.UpdatedBy = User.IsNull() ? "-" : User.UserName;
                });
                output2.Paging.TotalResult = results.Count();

                output.Data = output2;
            }
            catch (Exception ex)
            {
                // An exception anywhere, including in the per-row lookups, ends here with the
                // details in Error and no Data.
                output.IsSuccess = false;
                output.Error = ex.GetExceptionDetails();
            }

            return output;
        }
        #endregion old function

        public MethodResponse UpdateProductCategory(ProductCategory productCategoryToUpdate)
        {
            var output = new MethodResponse();
            try
            {

                string temp = "";
                var companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                var productCategoryId = productCategoryToUpdate.Id.ToString();
                // Scoped to the current company; an unknown id or another company's category
                // leaves existing null, so reading Name throws into the catch.
                ProductCategory existing = repository.Get(w => w.Id.ToString().ToUpper() == productCategoryId.ToUpper() && w.CompanyId == companyId);
                
                // All writes below happen only when the name actually changes; an unchanged name
                // returns without touching timestamps, logs, tags or products.
                if (existing.Name != productCategoryToUpdate.Name) {

                    temp = "";
                    // Both names are HTML-encoded because ActionDetails holds markup, e.g. A&B is
                    // stored as A&amp;B.
                    temp += "<span>&#8226;</span><b> Category Name: </b>" + System.Net.WebUtility.HtmlEncode(existing.Name) + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + System.Net.WebUtility.HtmlEncode(productCategoryToUpdate.Name) + "<br>";

                    existing.Name = productCategoryToUpdate.Name;
                    existing.LastUpdateDateTime = productCategoryToUpdate.LastUpdateDateTime;

                    User User = this.UserService.GetUser(MyHelper.UserName);

                    // ActionID is 2 here and 1 in CreateProductCategory; both use EslItemType 2
                    // and the upper-cased category id as ItemID.
                    var EslActionLogs = new ESLActionLog()
                    {
                        EslItemType = 2,
                        ItemID = existing.Id.ToString().ToUpper(),
                        ActionID = 2,
                        UserID = User.ID.ToInt(),
                        OccurredDateTime = DateTime.UtcNow,
                        ActionDetails = temp
                    };

                    EslActionLogService.Create(EslActionLogs);

                    // Read after Create, so the link depends on Create having filled in the log's
                    // ID; UpdateOne then commits name, time and link together.
                    existing.ESLActionLogID = EslActionLogs.ID;

                    UpdateOne(existing);

                    // Product ids are upper-cased and tag ProductIds are turned into strings and
                    // upper-cased, so the tags are matched regardless of case.
                    var productIdLinkedThisCategory = this.productService
                        .GetAll(w => w.ProductCategoryId == existing.Id)
                        .Select(s => s.Id.ToUpper()).ToList();

                    var eslTagListLinkedToProduct = this.EslTagService
                        .GetTagListWhere(w => productIdLinkedThisCategory.Contains(w.ProductId.ToString().ToUpper()));

                    if (!eslTagListLinkedToProduct.IsNull())
                    {
                        // Every tag of a product in this category is flagged ToUpdate with a fresh
                        // UTC field time, then written in one BulkUpdate.
                        eslTagListLinkedToProduct.ForEach(x =>
                        {
                            x.ToUpdate = true;
                            x.TagFieldsLastUpdateDateTime = DateTime.UtcNow;
                        });


                        this.EslTagService.BulkUpdate((eslTagListLinkedToProduct));
                    }



                    // The category's products also get a new UTC LastUpdateDateTime, so both
                    // products and tags carry the time of the rename.
                    var productList = this.productService.GetProductListWhere(w => w.ProductCategoryId == existing.Id);

                    productList.ForEach(x =>
                    {
                        x.LastUpdateDateTime = DateTime.UtcNow;
                    });

                    this.productService.BulkUpdate((productList));
                } else {
                    // dont update last updated
                }

                output.Data = existing.Name;
            }
            catch (Exception ex)
            {
                output.IsSuccess = false;
                output.Error = ex.GetExceptionDetails();
            }

            return output;
        }

        public MethodResponse CreateProductCategory(ProductCategory productCategoryToCreate)
        {

            var output = new MethodResponse();
            try
            {

                
                // Id and CompanyId are always set here, overriding any values the caller passed,
                // so the new category belongs to the current company.
                productCategoryToCreate.Id = Guid.NewGuid();
                productCategoryToCreate.CompanyId = companyService.GetCompany(MyHelper.CompanyCode).ID;

                productCategoryToCreate.CreatedDateTime = DateTime.UtcNow;

                // CreateOne commits before the log exists; the log ID is linked afterwards and the
                // second Save commits that link.
                CreateOne(productCategoryToCreate);


                User User = this.UserService.GetUser(MyHelper.UserName);

                var EslActionLogs = new ESLActionLog()
                {
                    EslItemType = 2,
                    ItemID = productCategoryToCreate.Id.ToString().ToUpper(),
                    ActionID = 1,
                    UserID = User.ID.ToInt(),
                    OccurredDateTime = DateTime.UtcNow,
                    ActionDetails = "<span>&#8226;</span><b> Category Name: </b>" + System.Net.WebUtility.HtmlEncode(productCategoryToCreate.Name) + "<br>",
                };

                EslActionLogService.Create(EslActionLogs);

                productCategoryToCreate.ESLActionLogID = EslActionLogs.ID;


                Save();


                var select = SelectOne(productCategoryToCreate.Id.ToString());

                output.Data = select.Name;
            }
            catch (Exception ex)
            {
                output.IsSuccess = false;
                output.Error = ex.GetExceptionDetails();
            }

            return output;

        }

        public MethodResponse DeleteProductCategory(string productCategoryToDeleteId)
        {
            var output = new MethodResponse();
            try
            {

                var companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                // Scoped to the current company, so another company's category id matches nothing;
                // on success the response carries no Data.
                repository.Delete(w => w.Id.ToString().ToUpper() == productCategoryToDeleteId.ToUpper() && w.CompanyId == companyId);

                Save();
            }
            catch (Exception ex)
            {
                output.IsSuccess = false;
                output.Error = ex.GetExceptionDetails();
            }

            return output;
        }
    }
}
