/*
 * Lists, creates, updates and deletes product brands, and writes an action-log entry for each
 * create and for each update that changes something. The paged list loads all brands and filters
 * them in memory by company and search terms. It then fills each page item with display dates, a
 * logo file name, a product-link flag and the name of the user from the brand's latest log.
 * Updating a changed brand logs old and new values and saves the brand. It then flags the ESL tags
 * of products using the brand for refresh and touches those products' update times. Two save paths
 * exist: Save uses Commit, and SaveProductBrand uses BulkCommit.
 */
using AutoMapper;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using static TormeTo.ViewModel.PagingViewModel;

namespace TormeTo.Services.SingularService
{
    public class ProductBrandService : IProductBrandService
    {
        private readonly IProductBrandRepository ProductBrandRepository;
        private readonly IUnitOfWork unitOfWork;
        /// <summary>
        /// The other services let the listing and update paths reach companies, products, ESL tags,
        /// action logs and users.
        /// </summary>
        private readonly ICompanyService companyService;
        private readonly IProductService productService;
        private readonly IEslTagService EslTagService;
        private readonly IProductCategoryService ProductCategoryService;
        private readonly IEslActionLogService EslActionLogService;
        private readonly IUserService UserService;

        #region C O N S T R U C T O R
        public ProductBrandService(IProductBrandRepository ProductBrandRepository,
                                     IUnitOfWork unitOfWork,
                                     ICompanyService companyService,
                                     IProductService productService,
                                     IEslTagService EslTagService,
                                     IProductCategoryService ProductCategoryService,
                                     IEslActionLogService EslActionLogService,
                                     IUserService UserService)
        {
            this.ProductBrandRepository = ProductBrandRepository;
            this.unitOfWork = unitOfWork;
            this.companyService = companyService;
            this.productService = productService;
            this.EslTagService = EslTagService;
            this.ProductCategoryService = ProductCategoryService;
            this.EslActionLogService = EslActionLogService;
            this.UserService = UserService;
        }
        #endregion

        /// <summary>
        /// Builds one page of brand view models plus the total match count. Any exception is caught
        /// and returned in the response with IsSuccess false instead of being thrown.
        /// </summary>
        public MethodResponse GetBrandList(GetPartnerListFilter filter)
        {
            MethodResponse methodResponse = new MethodResponse();
            try
            {
                // The base predicate only requires a positive Id. The company and search rules are
                // built as a second predicate and ANDed onto it.
                var predicateBrand = LinqKit.PredicateBuilder.New<ProductBrand>();
                predicateBrand = predicateBrand.And(w => w.Id > 0);
                // The company is the one whose code is held in MyHelper.CompanyCode, and only its
                // brands are kept.
                var CompanyID = companyService.GetCompany(Helper.MyHelper.CompanyCode).ID;
                //filter
                var predicatFilter = LinqKit.PredicateBuilder.New<ProductBrand>();
                if (!filter.GeneralSearch.IsNullOrEmpty())
                {
                    // Terms are split on commas, empty pieces are dropped and the rest are
                    // lowercased. For example, "ab,,Cd" gives "ab" and "cd". Terms are not
                    // trimmed, so " cd" keeps its leading space.
                    List<string> searchTerms = filter.GeneralSearch.Split(',').Where((x) => !x.IsNullOrEmpty()).ToList().ConvertAll(x => x.ToLower());
                    // A brand matches if its lowercased name, with null treated as empty, contains
                    // any term. So "ab" matches a brand named "Tab".
                    predicatFilter = predicatFilter.Or(s => searchTerms.Any(srch => (s.BrandName ?? "").ToString().ToLower().Contains(srch)));
                }
                // The company rule is ANDed after the search clause, so the filter always
                // restricts to the current company, with or without search terms.
                predicatFilter = predicatFilter.And(a => a.CompanyId == CompanyID);
                predicateBrand = predicateBrand.And(predicatFilter);

                var result = new ProductBrandListResponseViewModel()
                {
                    Paging = new PagingViewModel.Paging() { PageNumber = filter.PageNumber, TotalResult = 0 },
                    ProductBrandList = new List<ProductBrandViewModel>()
                };
                // All brands are read, and the predicate then runs over them in memory rather than
                // inside the repository query.
                IEnumerable<ProductBrand> allBrand = GetAllProductBrands().AsEnumerable();
                var resultQuery = allBrand.Where(predicateBrand);//filter the brands
                // Paging uses filter.Skip and filter.ItemPerPage. With Skip 20 and ItemPerPage 10,
                // the page holds matches 21 to 30, which are mapped to view models.
                result.ProductBrandList = Mapper.Map<List<ProductBrandViewModel>>(resultQuery
                        .Skip(filter.Skip).Take(filter.ItemPerPage).ToList());
                result.ProductBrandList.ForEach(x =>
                {
                    // Both stamps are shifted by filter.tmz hours for display, so with tmz 3 a
                    // stored 10:00 shows as 13:00. A null stamp becomes the default DateTime first
                    // so the shift can run. The string below only shows a shifted value whose
                    // source stamp was present.
                    var LastUpdateDateTimeConvert = (x.LastUpdateDateTime.IsNull() ? default(DateTime) : x.LastUpdateDateTime.Value).AddHours(filter.tmz);
                    var CreateDateTimeConvert = (x.CreatedDateTime.IsNull() ? default(DateTime) : x.CreatedDateTime).AddHours(filter.tmz);
                    // Shows the last-update time if set, otherwise the create time, otherwise "-".
                    // The format is year, short month name, day and 24-hour time with seconds.
                    x.LastUpdateDateTimeString = !x.LastUpdateDateTime.IsNull() ? string.Format("{0:yyyy-MMM-dd HH:mm:ss}", LastUpdateDateTimeConvert) : (!x.CreatedDateTime.IsNull() ? string.Format("{0:yyyy-MMM-dd HH:mm:ss}", CreateDateTimeConvert) : "-");
                    // Keeps the text after the last '/', so "img/brands/logo.png" gives
                    // "logo.png". A path with no '/' is kept whole, and an empty or null one shows
                    // "-".
                    x.LogoFileName = !x.LogoPath.IsNullOrEmpty() ? x.LogoPath.Split('/')[x.LogoPath.Split('/').Count() - 1] : "-";
                    // The flag is set when at least one product uses the brand; no linked
                    // product leaves it false.
                    x.linkedToProduct = productService.GetAll(w => w.ProductBrandId == x.Id && w.CompanyId == x.CompanyId).Count() > 0 ? true : false;
                    // The editor name comes from the brand's latest action-log entry and that
                    // entry's user. A missing log id, log or user shows "-". These lookups run
                    // once for each item on the page.
                    ESLActionLog lastActionLog = !x.ESLActionLogID.IsNull() ? EslActionLogService.GetOne(w => w.ID == x.ESLActionLogID) : null;
                    User UpdatedBy = !lastActionLog.IsNull() ? UserService.GetUser(lastActionLog.UserID) : null;
                    x.UpdatedBy = !UpdatedBy.IsNull() ? UpdatedBy.UserName : "-";
                });

                // TotalResult counts all filtered matches, not just this page, so the client can
                // work out the page count.
                result.Paging.TotalResult = resultQuery.Count();
                methodResponse.Data = result;
            }
            catch (Exception ex)
            {
                methodResponse.IsSuccess = false;
                methodResponse.Error = ex.GetExceptionDetails();
            }
            return methodResponse;
        }
        /// <summary> Get single Brand objects by specified condition
        /// </summary>
        public ProductBrand GetProductBrand(System.Linq.Expressions.Expression<Func<ProductBrand, bool>> where)
        {
            return ProductBrandRepository.Get(where);
        }
        /// <summary> Get single Brand objects by specified condition
        /// </summary>
        public ProductBrand GetProductBrand(long id)
        {
            return ProductBrandRepository.GetById(id);
        }

        /// <summary>
        /// Get list of all Brand objects.
        /// </summary>
        public IEnumerable<ProductBrand> GetAllProductBrands()
        {
            return ProductBrandRepository.GetAll();
        }
        /// <summary>
        /// Call this whenever a new Brand is to be created.
        /// </summary>
        public void Create(ProductBrand productbrand)
        {
            // The brand is added and saved first, so the log entry below reads the brand's Id
            // after the brand is stored.
            ProductBrandRepository.Add(productbrand);
            Save();
            #region Insert ACTION log Brand
            // The acting user is found by MyHelper.UserName. The log uses item type 1 and action
            // 1. Its details are HTML markup, with each brand value HTML-encoded so stored text
            // shows as text.
            var user = UserService.GetUser(Helper.MyHelper.UserName);
            ESLActionLog log = new ESLActionLog()
            {
                EslItemType = 1,
                ItemID = productbrand.Id.ToString().ToUpper(),
                ActionID = 1,
                UserID = user.ID.ToInt(),
                OccurredDateTime = DateTime.UtcNow,
                ActionDetails = "<span>&#8226;</span><b> Brand Name: </b>" + WebUtility.HtmlEncode(productbrand.BrandName)
                        + "<br><span>&#8226;</span><b> Server Domain Path: </b>" + WebUtility.HtmlEncode(productbrand.ServerDomainPath)
                        + "<br><span>&#8226;</span><b> Logo Path: </b>" + WebUtility.HtmlEncode(productbrand.LogoPath) + "<br>",
            };
            // The log must be created before its ID is copied to the brand. The second Save then
            // stores that link, so each create saves the brand twice.
            this.EslActionLogService.Create(log);
            productbrand.ESLActionLogID = log.ID;
            Save();
            #endregion
        }

        public IEnumerable<ProductBrand> GetProductBrands(System.Linq.Expressions.Expression<Func<ProductBrand, bool>> where)
        {
            return ProductBrandRepository.GetMany(where);
        }

        /// <summary>
        /// Persist Brand in the database
        /// </summary>
        public void Save()
        {
            // Commits with Commit, whereas SaveProductBrand below uses BulkCommit. Create and its
            // log link go through this one.
            unitOfWork.Commit();
        }
        public List<ProductBrandViewModel> GetAllBrands(System.Linq.Expressions.Expression<Func<ProductBrand, bool>> where)
        {

            // Projects matching brands to view models and sorts them by BrandName before returning
            // a list.
            List<ProductBrandViewModel> ProductBrands = ProductBrandRepository.GetMany(where)
              .Select(s => new ProductBrandViewModel()
              {
                  Id = s.Id,
                  BrandName = s.BrandName,
                  LogoPath = s?.LogoPath,
                  CreatedDateTime = s.CreatedDateTime,
                  CompanyId = s.CompanyId,
                  LastUpdateDateTime = s.LastUpdateDateTime,
                  NumberOfProducts = s.NumberOfProducts
              }
              ).OrderBy(o => o.BrandName).ToList();

            return ProductBrands;
        }
        public string CreateProductBrand(ProductBrand model)
        {
            // Adds and saves one brand with no action log, unlike Create. It always returns an
            // empty string.
            ProductBrandRepository.Add(model);
            SaveProductBrand();
            return "";
        }
        public void CreateProductBrandList(List<ProductBrand> model)
        {
            // Bulk-inserts the list and commits once, also with no action log.
            ProductBrandRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }
        #region DELETE
        public MethodResponse DeleteBrand(long brandToDeleteId)
        {
            // Loads the brand by id and deletes it through the BulkCommit save. No action log is
            // written, and any exception is returned in the response.
            MethodResponse methodResponse = new MethodResponse();
            try
            {
                var existing = GetProductBrand(brandToDeleteId); // must retrieve from the database
                DeleteProductBrand(existing);
            }
            catch (Exception ex)
            {
                methodResponse.IsSuccess = false;
                methodResponse.Error = ex.GetExceptionDetails();
            }
            return methodResponse;
        }
        #endregion
        #region UPDATE
        /// <summary>
        /// Copies the view model's name, server domain path and logo path onto the stored brand. If
        /// all three already match, nothing is saved or logged, and only the current name is
        /// returned.
        /// </summary>
        public MethodResponse UpdateBrand(ProductBrandViewModel brandToUpdate)
        {
            MethodResponse methodResponse = new MethodResponse();
            try
            {
                var existing = GetProductBrand(w => w.Id == brandToUpdate.Id);
                // Only these three fields decide whether anything changed. A new
                // LastUpdateDateTime alone does not trigger a save.
                if (!(existing.BrandName == brandToUpdate.BrandName && existing.ServerDomainPath == brandToUpdate.ServerDomainPath && existing.LogoPath == brandToUpdate.LogoPath))
                {
                    #region Insert ACTION log Brand
                    // The log text gets one line per changed field in old-arrow-new form. If only
                    // LogoPath changed, it holds just the Logo Path line.
                    string ActionDetails = "";
                    if (existing.BrandName != brandToUpdate.BrandName)
                    {
                        ActionDetails += "<span>&#8226;</span><b> Brand Name: </b>" + WebUtility.HtmlEncode(existing.BrandName) + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + WebUtility.HtmlEncode(brandToUpdate.BrandName) + "<br>";
                    }
                    if (existing.ServerDomainPath != brandToUpdate.ServerDomainPath)
                    {
                        ActionDetails += "<span>&#8226;</span><b> Server Domain Path: </b>" + WebUtility.HtmlEncode(existing.ServerDomainPath) + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + WebUtility.HtmlEncode(brandToUpdate.ServerDomainPath) + "<br>";
                    }
                    if (existing.LogoPath != brandToUpdate.LogoPath)
                    {
                        ActionDetails += "<span>&#8226;</span><b> Logo Path: </b>" + WebUtility.HtmlEncode(existing.LogoPath) + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + WebUtility.HtmlEncode(brandToUpdate.LogoPath) + "<br>";
                    }
                    #endregion
                    existing.BrandName = brandToUpdate.BrandName;
                    existing.ServerDomainPath = brandToUpdate.ServerDomainPath;
                    existing.LogoPath = brandToUpdate.LogoPath;
                    // The update time is taken from the caller's view model, not from the clock.
                    existing.LastUpdateDateTime = brandToUpdate.LastUpdateDateTime;
                    #region Insert ACTION log Brand
                    // Uses the same log shape as Create but with action 2. The log's ID is set on
                    // the brand before the brand is saved, so the link is stored in the same
                    // update.
                    var user = UserService.GetUser(Helper.MyHelper.UserName);
                    ESLActionLog log = new ESLActionLog()
                    {
                        EslItemType = 1,
                        ItemID = existing.Id.ToString().ToUpper(),
                        ActionID = 2,
                        UserID = user.ID.ToInt(),
                        OccurredDateTime = DateTime.UtcNow,
                        ActionDetails = ActionDetails
                    };
                    this.EslActionLogService.Create(log);
                    existing.ESLActionLogID = log.ID;
                    UpdateProductBrand(existing);
                    #endregion
                    #region Update EslTag
                    // Product ids are uppercased here, and tag ProductIds are uppercased in the
                    // match, so the comparison ignores letter case. This lookup filters by brand
                    // only.
                    List<string> productIdLinkedThisBrand = productService.GetAll(w => w.ProductBrandId == existing.Id).Select(s => s.Id.ToUpper()).ToList();
                    var EslTagList = EslTagService.GetTagListWhere(w => productIdLinkedThisBrand.Contains(w.ProductId.ToString().ToUpper()));
                    if (!EslTagList.IsNull())
                    {
                        // Matching tags are flagged ToUpdate with a fresh UTC stamp and then
                        // written in one bulk update.
                        EslTagList.ForEach(x =>
                        {
                            x.ToUpdate = true;
                            x.TagFieldsLastUpdateDateTime = DateTime.UtcNow;
                        });
                        EslTagService.BulkUpdate(EslTagList);
                    }
                    #endregion
                    //update ModificationDate for ProductList that linked this brand
                    var ProductList = productService.GetProductListWhere(w => w.ProductBrandId == existing.Id);
                    // Products of the brand get a new UTC LastUpdateDateTime so they show as
                    // changed.
                    ProductList.ForEach(x => { x.LastUpdateDateTime = DateTime.UtcNow; });
                    productService.BulkUpdate(ProductList);
                }
                // Data holds the brand name after any change, which is the new name when it was
                // updated.
                methodResponse.Data = existing.BrandName;
            }
            catch (Exception ex)
            {
                methodResponse.IsSuccess = false;
                methodResponse.Error = ex.GetExceptionDetails();
            }
            return methodResponse;
        }
        public void UpdateProductBrand(ProductBrand model)
        {
            ProductBrandRepository.Update(model);
            SaveProductBrand();
        }

        public void UpdateProductBrandList(List<ProductBrand> model)
        {
            ProductBrandRepository.BulkUpdate(model);
            SaveProductBrand();
        }

        public void DeleteProductBrand(ProductBrand model)
        {
            ProductBrandRepository.Delete(model);
            SaveProductBrand();
        }

        /// <summary>
        /// This BulkCommit save is used by UpdateProductBrand, UpdateProductBrandList,
        /// DeleteProductBrand and CreateProductBrand, while Create uses Save instead.
        /// </summary>
        public void SaveProductBrand()
        {
            unitOfWork.BulkCommit();
        }
        #endregion
    }
}
