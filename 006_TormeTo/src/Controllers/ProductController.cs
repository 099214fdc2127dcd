/*
 * Serves the product, brand and category screens and their JSON endpoints, all scoped to the
 * company that companyService returns for MyHelper.CompanyCode, which most actions look up again
 * on each request. The newer JSON actions pass a service MethodResponse into an ApiResponse,
 * setting Status 500 and copying Error on failure. The older actions return anonymous objects
 * carrying isSuccess and error instead. Brand create and update save uploaded logo files under a
 * per-company folder and store the relative path on the brand. Bulk import and export move
 * products as serial, name and price CSV rows. The partial-view actions send non-Ajax requests to
 * the matching full page, which then loads the partial.
 */
using AutoMapper;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Every action depends on MyHelper.CompanyCode resolving to an existing company. If GetCompany
    /// returns nothing, reading .ID throws; inside a try block this becomes an error response, and
    /// outside one the exception escapes the action.
    /// </summary>
    public class ProductController : Controller
    {
        /// <summary>
        /// The physical root directory of the running application, read once when the type loads.
        /// BulkImport puts its temporary Uploads folder under it.
        /// </summary>
        private static readonly string RccpPath = System.Web.HttpRuntime.AppDomainAppPath;

        // GENERAL FIELDS
        private readonly IProductBrandService brandService;
        /// <summary>
        /// Product reads and writes. Each query here is filtered by the current company's id or
        /// code.
        /// </summary>
        private readonly IProductService productService;
        /// <summary>
        /// Used only by Delete, to unlink tags from a product after the product has been removed.
        /// </summary>
        private readonly IEslTagService tagService;
        private readonly IProductCategoryService productCategoryService;
        private readonly ICompanyService companyService;
        private readonly IEslTemplateService templateService;
        /// <summary>
        /// This has the same interface as brandService but arrives as a separate constructor
        /// argument, so the container may supply one shared instance or two distinct ones.
        /// CreateBrand saves through brandService, while the other brand reads, updates and deletes
        /// go through this field.
        /// </summary>
        private readonly IProductBrandService productBrandService;
        /// <summary>
        /// Supplies the company's currency, which the product detail pages show.
        /// </summary>
        private readonly ICompanySettingService companySettingService;

        // GENERAL CONSTRUCTORS
        public ProductController(IProductService productService,ICompanyService companyService, IEslTagService tagService, IProductCategoryService productCategoryService, IEslTemplateService templateService, IProductBrandService brandService, IProductBrandService ProductBrandService, ICompanySettingService companySettingService)
        {
            // The brandService argument fills brandService and the ProductBrandService argument
            // fills productBrandService. Swapping them changes which instance CreateBrand uses.
            this.productService = productService;
            this.companyService = companyService;
            this.tagService = tagService;
            this.productCategoryService = productCategoryService;
            this.templateService = templateService;
            this.brandService = brandService;
            this.productBrandService = ProductBrandService;
            this.companySettingService = companySettingService;
        }

        /// <summary>
        /// The landing page for the product list. The rdf, rdbid and rdcid values only reach the
        /// view through ViewBag, where it can apply an incoming brand or category filter. Defaults
        /// of false, 0 and "" mean no filter.
        /// </summary>
        public ActionResult Index(string ProductId = "", bool rdf = false, long rdbid = 0, string rdcid = "")
        {
            ViewBag.redirectFilter = rdf;
            ViewBag.redirectBrandId = rdbid;
            ViewBag.redirectCategoryId = rdcid;

            return View();
        }

        /// <summary>
        /// A full page for one product. It only puts the product id and the company currency into
        /// ViewBag, so the product data itself must be fetched separately, for example through
        /// GetProductDetails.
        /// </summary>
        public ActionResult ProductDetails(string productId = "")
        {
            var companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
            var settings = companySettingService.GetCompanySetting(w => w.CompanyId == companyId);

            ViewBag.currency = settings.currency;
            ViewBag.productId = productId;

            return View();
        }

        public ActionResult ProductDetailsPartialView(string ProductId = "")
        {

            // A direct browser hit gets a redirect to Index carrying the same ProductId, so a
            // bookmarked partial URL opens the full page instead of a bare fragment.
            if (!(Request.IsAjaxRequest()))
            {
                // Redirect the request to Action=Index, Controller=Product
                // (this is the main page that will be loaded)
                return RedirectToAction("Index", "Product", new { @ProductId = ProductId });
            }
            else
            {
                var companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                var settings = companySettingService.GetCompanySetting(w => w.CompanyId == companyId);

                ViewBag.currency = settings.currency;
                ViewBag.productId = ProductId;



                // An explicit view path is given, so the partial resolves to this file whatever
                // the calling route is.
                return PartialView("~/Views/Product/ProductDetailsPartialView.cshtml");
            }

        }

        /// <summary>
        /// Deletes through the service's DeleteProduct, which is a different path from the older
        /// Delete action further down that also clears tags. A service failure and a thrown
        /// exception both come back as Status 500 with an error text.
        /// </summary>
        [HttpPost]
        [ActionName("DeleteProduct")]
        public JsonResult DeleteProduct(string productId)
        {
            ApiResponse response = new ApiResponse();

            try
            {
                MethodResponse svcResponse = new MethodResponse();

                svcResponse = productService.DeleteProduct(productId);

                if (!svcResponse.IsSuccess)
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                }
                else
                {
                    response.Data = svcResponse.Data;
                }
            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }

            return response.ToJsonResult();
        }

        /// <summary>
        /// Deletes one brand by numeric id through productBrandService and reports the result in
        /// the same ApiResponse shape as DeleteProduct.
        /// </summary>
        [HttpPost]
        [ActionName("DeleteBrand")]
        public JsonResult DeleteBrand(long brandId)
        {
            ApiResponse response = new ApiResponse();

            try
            {
                MethodResponse svcResponse = new MethodResponse();

                svcResponse = productBrandService.DeleteBrand(brandId);

                if (!svcResponse.IsSuccess)
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                }
                else
                {
                    response.Data = svcResponse.Data;
                }
            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }



            return response.ToJsonResult();
        }



        /// <summary>
        /// GET endpoint returning one product's details for the current company. tmz is passed to
        /// the service unchanged.
        /// </summary>
        [HttpGet]
        [ActionName("GetProductDetails")]
        public JsonResult GetProductDetails(string productId, double tmz)
        {
            ApiResponse response = new ApiResponse();

            try
            {
                MethodResponse svcResponse = productService.GetCompanyProductDetails(productId, tmz);


                if (!svcResponse.IsSuccess)
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                }

                // Data is copied even when IsSuccess is false, so a failed response can carry both
                // Error and whatever Data the service returned.
                response.Data = svcResponse.Data;

            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }

            return response.ToJsonResult();

        }


        /// <summary>
        /// A server-rendered brand list whose model is every brand of the current company. The
        /// company code also goes to the view.
        /// </summary>
        public ActionResult ProductBrands2()
        {

            var companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
            var list = productBrandService.GetAllBrands(w => w.CompanyId == companyId);

            ViewBag.CompCode = MyHelper.CompanyCode;

            return View(list);
        }

        /// <summary>
        /// Non-Ajax requests to ProductBrandDetailsPartialView are redirected here with their
        /// BrandId. The page itself always renders the same view.
        /// </summary>
        public ActionResult ProductBrands(long BrandId = 0)
        {
            return View("~/Views/Product/ProductBrands.cshtml");
        }

        //COMMON FUNCTIONS

        public static bool CreateDirifNotExist(string Path)
        {
            // Builds the path one folder at a time and creates each prefix in turn. For example,
            // C:\data\logos produces C:\, then C:\data\, then C:\data\logos\. Any exception is
            // swallowed, so the caller gets no exception.
            var thisPath = string.Empty;
            var flag = false;

            try
            {
                // Only backslash separates folders. Empty pieces, such as those from a trailing or
                // doubled backslash, are skipped below.
                var folders = Path.Split('\\').ToList();

                foreach (var folder in folders)
                {
                    if (!string.IsNullOrEmpty(folder))
                    {
                        // Each step ends in a backslash, so the next folder name is appended to a
                        // complete parent path.
                        thisPath = thisPath + folder + "\\";
                        CreateDir(thisPath);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            return flag;
        }
        /// <summary>
        /// Returns true when the directory already existed or was created, and false when creation
        /// threw, for example on an invalid path or missing permission.
        /// </summary>
        public static bool CreateDir(string Path)
        {
            var flag = false;

            try
            {
                if (!Directory.Exists(Path))
                    Directory.CreateDirectory(Path);

                flag = true;
            }
            catch (Exception ex)
            {
            }

            return flag;
        }

        /// <summary>
        /// A GET-allowed JSON list of every product of the current company, wrapped as isSuccess
        /// plus products. On failure the error text is returned and the exception is also written
        /// to the log.
        /// </summary>
        public ActionResult GetProduct()
        {
            object result = null;
            try
            {
                long companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                var products = productService.GetAll(w => w.CompanyId == companyId);
                result = new { isSuccess = true, products };

            }
            catch (Exception exc)
            {
                result = new { isSuccess = false, error = Utility.ProcessExceptionDetails(exc) };
                Utility.WriteExceptionLog(exc);
            }
            var appJsonResult = new JsonResult
            {
                Data = result,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return appJsonResult;
        }


        /// <summary>
        /// Loads one product into ViewBag.product for the Details view.
        /// </summary>
        public ActionResult Details(string productId)
        {
            try
            {
                // Both sides are upper-cased before comparing, so the id matches regardless of
                // letter case. For example, "ab12..." finds a product whose Id prints as
                // "AB12...".
                var product = productService.GetOne(w => w.Id.ToString().ToUpper() == productId.ToUpper());

                ViewBag.product = product;
            }
            catch (Exception exc)
            {
                // The exception is only logged, with the requested id, and the view still renders,
                // but without ViewBag.product.
                Utility.WriteExceptionLog(exc, "", "", productId);
            }
            return View();
        }

        /// <summary>
        /// Saves a single logo under Root/BrandLogo/&lt;company code&gt;/ and returns a path
        /// relative to that BrandLogo folder. A null or missing qqfile throws inside the try and is
        /// reported as UploadFailed.
        /// </summary>
        [HttpPost]
        public JsonResult UploadBrandLogoFile(HttpPostedFileBase qqfile)
        {
            try
            {
                String fileDated = DateTime.Now.ToString("yyyyMMddHHmmss");
                // Directory.CreateDirectory in the next statement succeeds quietly when the folder
                // already exists, so repeated uploads reuse it.
                String path = Utility.Root() + "BrandLogo" + @"\" + MyHelper.CompanyCode + "\\";
                // The client-facing path uses forward slashes and omits the BrandLogo root, unlike
                // the backslash disk path above.
                String pathServer = MyHelper.CompanyCode + "/";
                DirectoryInfo di = Directory.CreateDirectory(path);

                // The file name is checked before anything is written, so a rejected file leaves
                // nothing on disk and goes to the catch.
                if (!Utility.IsImageFileName(qqfile.FileName))
                    throw new InvalidOperationException("Unsupported logo file type");
                // Stored filename with GUID
                String nameGuid = Guid.NewGuid().ToString().Replace("-", string.Empty).Substring(0, 8) + Path.GetFileName(qqfile.FileName);
                // The first eight hex characters of a new GUID are prepended directly, with no
                // separator, to keep same-named uploads apart. For example, logo.png may become
                // 3f2a9c1blogo.png.
                path = path + nameGuid;

                qqfile.SaveAs(path);
                // The path returned is <company code>/<stored name>, to be joined onto the
                // BrandLogo location by the caller.
                return Json(new { path = pathServer + nameGuid, ErrorMessage = "", Status = Status.OK, isValid = true }, JsonRequestBehavior.AllowGet);
            }
            catch (Exception e)
            {
                // Failure returns the full exception text in ErrorMessage together with
                // Status.UploadFailed and isValid false.
                return Json(new { ErrorMessage = e.ToString(), Status = Status.UploadFailed, isValid = false }, JsonRequestBehavior.AllowGet);
            }
        }








        /// <summary>
        /// Creates a brand from a multipart form. The brand fields arrive as a JSON string in
        /// newBrandDetails, logo files arrive in Request.Files, and attachmentNameList is a
        /// comma-separated list matched to the files by position.
        /// </summary>
        [HttpPost]
        public JsonResult CreateBrand()
        {
            object result = null;

            try
            {
                String newBrandDetails = Request.Form["newBrandDetails"];
                // An absent or empty brand payload returns early, before any folder is created or
                // any file is read.
                if (newBrandDetails.IsNullOrEmpty())
                {
                    result = new { isSuccess = false, error = "New brand details empty" };
                    return result.ToJsonResult();
                }

                // The JSON is read into the view model and then mapped to the entity through
                // AutoMapper's static Mapper, so that mapping must already be configured at
                // startup.
                ProductBrandViewModel newBrandViewModel = newBrandDetails.Deserialize<ProductBrandViewModel>();
                ProductBrand productBrand = Mapper.Map<ProductBrand>(newBrandViewModel);


                // UPLOAD BRAND LOGO
                HttpFileCollectionBase files = Request.Files;
                List<HttpPostedFileBase> listOfImages = new List<HttpPostedFileBase>();


                // A missing attachmentNameList field makes Split throw, and the whole request then
                // fails through the catch.
                string[] attachmentNameList = Request.Form["attachmentNameList"].Split(',');

                long companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                // Logos for brands are stored in the same per-company Product folder, keyed by
                // numeric company id. For example, company 7 uses Root/Product/7/.
                string thisFolderPath = Utility.Root() + @"Product\" + companyId + "\\";

                // Create folder if it doesn't exists for this purpose
                Utility.CreateMultipleDirectoryIfNotExists(thisFolderPath);

                List<String> attachmentResult = new List<String>();

                // File i is paired with attachmentNameList[i]. The list therefore needs at least
                // as many entries as there are files, or indexing throws and the create fails. An
                // entry containing attachment-removed skips its file.
                for (int i = 0; i < files.Count; i++)
                {
                    HttpPostedFileBase file = files[i];

                    // Check if file was removed / has been deleted by user
                    if (!(attachmentNameList[i].Contains("attachment-removed")))
                    {

                        // Add to list of images
                        listOfImages.Add(file);

                        // Get save path (C:\inetpub\wwwroot....)
                        string fileName = Path.GetFileName(file.FileName);
                        // A non-image name throws here and aborts the whole create, although files
                        // earlier in the loop have already been saved.
                        if (!Utility.IsImageFileName(fileName))
                            throw new InvalidOperationException("Unsupported logo file type");
                        // A full 32-character GUID plus an underscore prefixes the original name.
                        // For example, logo.png becomes <32 hex>_logo.png.
                        fileName = Guid.NewGuid().ToString("N") + "_" + fileName;
                        string savePath = thisFolderPath + fileName;

                        // Save to the company's product directory
                        file.SaveAs(savePath);
                        attachmentResult.Add(fileName);


                        // Get url path for serializing to front end
                        productBrand.ServerDomainPath = Utility.RCCPURL();
                        // Each kept file overwrites LogoPath, so with several kept files the last
                        // one becomes the brand's logo. With no kept file, LogoPath keeps whatever
                        // the mapping gave it.
                        productBrand.LogoPath = "Product/" + companyId + "/" + fileName;

                        string urlTest = Utility.RCCPURL() + productBrand.LogoPath;

                    }

                }



                // The company is set both by id and as an entity, the latter fetched by a second
                // GetCompany call, before saving through brandService.
                productBrand.CompanyId = companyId;
                productBrand.CreatedDateTime = DateTime.UtcNow;
                productBrand.Company = companyService.GetCompany(MyHelper.CompanyCode);
                brandService.Create(productBrand);
                result = new { isSuccess = true };
            }
            catch (Exception exc)
            {
                result = new { isSuccess = false, error = Utility.ProcessExceptionDetails(exc) };
                Utility.WriteExceptionLog(exc);
            }
            return new JsonResult
            {
                Data = result,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        /// <summary>
        /// Creates from a model-bound Product, leaving all validation and id handling to the
        /// service.
        /// </summary>
        [HttpPost]
        public JsonResult CreateProduct(Product productToCreate)
        {
            ApiResponse response = new ApiResponse();

            try
            {
                MethodResponse svcResponse = new MethodResponse();
                svcResponse = productService.CreateProduct(productToCreate);

                if (!svcResponse.IsSuccess)
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                }
                else
                {
                    response.Data = svcResponse.Data;
                }
            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }



            return response.ToJsonResult();
        }

        /// <summary>
        /// Lets the client check a product's unique fields before saving. Whatever the service puts
        /// in Data or Error is returned unchanged.
        /// </summary>
        [HttpPost]
        public JsonResult validateProductUniqueFields(Product productToValidate)
        {
            ApiResponse response = new ApiResponse();

            try
            {
                MethodResponse svcResponse = new MethodResponse();
                svcResponse = productService.validateProductUniqueFields(productToValidate);

                if (!svcResponse.IsSuccess)
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                }
                else
                {
                    response.Data = svcResponse.Data;
                }
            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }



            return response.ToJsonResult();
        }

        /// <summary>
        /// Updates through the service with the posted Product as bound. Which fields it overwrites
        /// is decided there.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateProduct(Product productToUpdate)
        {
            ApiResponse response = new ApiResponse();

            try
            {
                MethodResponse svcResponse = new MethodResponse();


                svcResponse = productService.UpdateProduct(productToUpdate);

                if (!svcResponse.IsSuccess)
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                }
                else
                {
                    response.Data = svcResponse.Data;
                }
            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }



            return response.ToJsonResult();
        }

        /// <summary>
        /// Updates a brand from the same form layout as CreateBrand, but sends the deserialized
        /// view model to the service, not a mapped entity.
        /// </summary>
        [HttpPost]
        public JsonResult UpdateBrand()
        {
            ApiResponse response = new ApiResponse();

            try
            {
                MethodResponse svcResponse = new MethodResponse();

                String brandToUpdateDetails = Request.Form["brandToUpdateDetails"];
                // An empty payload returns Status 500 with the Error of a freshly created
                // MethodResponse rather than a message written here.
                if (brandToUpdateDetails.IsNullOrEmpty())
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                    return response.ToJsonResult();
                }

                ProductBrandViewModel brandToUpdateViewModel = brandToUpdateDetails.Deserialize<ProductBrandViewModel>();
                ProductBrand brandToUpdate = Mapper.Map<ProductBrand>(brandToUpdateViewModel);
                // ServerDomainPath is set on the view model, because that object is the one passed
                // to UpdateBrand.
                brandToUpdateViewModel.ServerDomainPath = Utility.RCCPURL();

                // UPLOAD BRAND LOGO
                HttpFileCollectionBase files = Request.Files;
                List<HttpPostedFileBase> listOfImages = new List<HttpPostedFileBase>();


                // The list is comma-split and positionally paired with Request.Files, exactly as
                // in CreateBrand.
                string[] attachmentNameList = Request.Form["attachmentNameList"].Split(',');

                long companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                string thisFolderPath = Utility.Root() + @"Product\" + companyId + "\\";

                // Create folder if it doesn't exists for this purpose
                Utility.CreateMultipleDirectoryIfNotExists(thisFolderPath);

                List<String> attachmentResult = new List<String>();

                // Kept files are checked, renamed with a GUID prefix and saved to
                // Root/Product/<companyId>/. Each one overwrites the view model's LogoPath, so the
                // last kept file wins. A non-image name aborts the update.
                for (int i = 0; i < files.Count; i++)
                {
                    HttpPostedFileBase file = files[i];

                    // Check if file was removed / has been deleted by user
                    if (!(attachmentNameList[i].Contains("attachment-removed")))
                    {

                        // Add to list of images
                        listOfImages.Add(file);

                        // Get save path (C:\inetpub\wwwroot....)
                        string fileName = Path.GetFileName(file.FileName);
                        if (!Utility.IsImageFileName(fileName))
                            throw new InvalidOperationException("Unsupported logo file type");
                        fileName = Guid.NewGuid().ToString("N") + "_" + fileName;
                        string savePath = thisFolderPath + fileName;

                        // Save to the company's product directory
                        file.SaveAs(savePath);
                        attachmentResult.Add(fileName);

                        // Get url path for serializing to front end
                        brandToUpdateViewModel.LogoPath = "Product/" + companyId + "/" + fileName;

                        string urlTest = Utility.RCCPURL() + brandToUpdateViewModel.LogoPath;

                    }

                }


                // When no file was kept, LogoPath is whatever the client sent in
                // brandToUpdateDetails, which lets an update leave the existing logo in place.
                svcResponse = productBrandService.UpdateBrand(brandToUpdateViewModel);

                if (!svcResponse.IsSuccess)
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                }
                else
                {
                    response.Data = svcResponse.Data;
                }
            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }



            return response.ToJsonResult();
        }

        /// <summary>
        /// The older product create, taking a view model and answering with an isSuccess object
        /// instead of an ApiResponse.
        /// </summary>
        [HttpPost]
        public JsonResult Create(ProductViewModel newProductViewModel)
        {
            object result = null;
            try
            {
                long companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                // A new Guid is assigned here, and ProductBarcode takes the ProductSerial value,
                // so both fields start out equal.
                Product product = new Product
                {
                    Id = Guid.NewGuid(),
                    Name = newProductViewModel.Name,
                    Price = newProductViewModel.Price,
                    ProductSerial = newProductViewModel.ProductSerial,
                    CompanyId = companyId,
                    ProductBarcode = newProductViewModel.ProductSerial,
                    Description = newProductViewModel.Description
                };
                productService.Create(product);
                result = new { isSuccess = true };
            }
            catch (Exception exc)
            {
                result = new { isSuccess = false, error = Utility.ProcessExceptionDetails(exc) };
                Utility.WriteExceptionLog(exc);
            }
            return new JsonResult
            {
                Data = result,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }


        /// <summary>
        /// Returns the brand editor fragment to Ajax callers. Other callers are redirected to
        /// ProductBrands with the same BrandId.
        /// </summary>
        public ActionResult ProductBrandDetailsPartialView(long BrandId = 0)
        {
            if (!(Request.IsAjaxRequest()))
            {
                // Redirect the request to Action=ProductBrands, Controller=Product
                // (this is the main page that will be loaded)
                return RedirectToAction("ProductBrands", "Product",
                    new { @BrandId = BrandId });
            }
            else
            {
                ProductBrand thisBrand = new ProductBrand();
                ProductBrandViewModel model = new ProductBrandViewModel();


                // BrandId 0 means a new brand, so the view gets an empty model and no lookup is
                // made.
                if (BrandId != 0)
                {
                    thisBrand = productBrandService.GetProductBrand(w => w.Id == BrandId);
                    model = Mapper.Map<ProductBrandViewModel>(thisBrand);
                    // Keeps only the part after the last slash. For example,
                    // Product/7/ab12_logo.png gives ab12_logo.png, and an empty LogoPath gives "".
                    model.LogoFileName = !model.LogoPath.IsNullOrEmpty() ? model.LogoPath.Split('/')[model.LogoPath.Split('/').Count() - 1] : "";
                    // Counts products whose ProductBrandId equals this brand, so the editor can
                    // show how many products use it.
                    model.NumberOfPairedProduct = productService.GetProductListWhere(w => w.ProductBrandId == thisBrand.Id).Count();
                }

                return PartialView("~/Views/Product/ProductBrandDetailsPartialView.cshtml", model);
            }
        }

        /// <summary>
        /// A filtered, paged brand list from the service. The filter type is shared with partner
        /// lists.
        /// </summary>
        [HttpPost]
        [ActionName("GetBrandList")]
        public JsonResult GetBrandList(GetPartnerListFilter filter)
        {
            ApiResponse response = new ApiResponse();

            try
            {
                MethodResponse svcResponse = productBrandService.GetBrandList(filter);


                if (!svcResponse.IsSuccess)
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                }

                // As in GetProductDetails, Data is set whether the service succeeded or not.
                response.Data = svcResponse.Data;

            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }

            return response.ToJsonResult();

        }

        /// <summary>
        /// Every brand of the current company, without filtering or paging.
        /// </summary>
        [HttpPost]
        [ActionName("GetAllBrand")]
        public JsonResult GetAllBrand()
        {
            ApiResponse response = new ApiResponse();

            try
            {
                var companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                response.Data = productBrandService.GetAllBrands(w => w.CompanyId == companyId);
            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }

            return response.ToJsonResult();
        }

        /// <summary>
        /// Every category of the current company, unfiltered.
        /// </summary>
        [HttpPost]
        [ActionName("GetCompanyAllCategories")]
        public JsonResult GetCompanyAllCategories()
        {
            ApiResponse response = new ApiResponse();

            try
            {
                var companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                response.Data = productCategoryService.GetMany(w => w.CompanyId == companyId);
            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }

            return response.ToJsonResult();
        }


        /// <summary>
        /// Every product of the current company, unfiltered. This is the same query as GetProduct
        /// but in the ApiResponse shape.
        /// </summary>
        [HttpPost]
        [ActionName("GetAllProduct")]
        public JsonResult GetAllProduct()
        {
            ApiResponse response = new ApiResponse();

            try
            {
                var companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                response.Data = productService.GetAll(w => w.CompanyId == companyId);
            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }

            return response.ToJsonResult();
        }

        /// <summary>
        /// A filtered product list from the service. Data is copied even when the call reports
        /// failure.
        /// </summary>
        [HttpPost]
        [ActionName("GetProductList")]
        public JsonResult GetProductList(GetProductListFilter filter)
        {
            ApiResponse response = new ApiResponse();

            try
            {
                MethodResponse svcResponse = productService.GetProductList(filter);


                if (!svcResponse.IsSuccess)
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                }

                response.Data = svcResponse.Data;

            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }

            return response.ToJsonResult();

        }

        /// <summary>
        /// Imports products from an uploaded CSV whose rows hold serial, name and price. Serials
        /// already held by the company update that product's name and price, and new serials create
        /// products. Only the first uploaded file is read.
        /// </summary>
        [HttpPost]
        public ActionResult BulkImport()
        {
            // This lookup is outside the try, so an unknown company code throws from the action
            // instead of returning an isSuccess false result.
            long companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
            object result = null;
            string path = "";
            try
            {
                if (Request.Files.Count > 0)
                {
                    var file = Request.Files[0];
                    // The file is saved under its own client-given name in <app root>/Uploads, and
                    // the finally block deletes it after the import, whether the import succeeded
                    // or failed.
                    var uploadRoot = RccpPath + "Uploads";
                    Utility.CreateDirectoryIfNotExists(RccpPath + "Uploads" + @"\");
                    path = Path.Combine(uploadRoot, Path.GetFileName(file.FileName));
                    file.SaveAs(path);

                    var productToCreates = new List<Product>();

                    // The first line is read and discarded as the header. With only a header, or
                    // an empty file, no products are parsed.
                    using (var sr = new StreamReader(path))
                    {
                        // Skip Header row
                        var line = sr.ReadLine();

                        while (!sr.EndOfStream)
                        {
                            line = sr.ReadLine();
                            // The line is split on every comma with no quote handling. For
                            // example, A1,Widget,9.5 gives serial A1, name Widget and price 9.5. A
                            // row with fewer than three fields throws.
                            var splitData = line.Split(',');

                            // double.Parse follows the server's current culture, and a bad price
                            // throws before any service call, so nothing from the file reaches
                            // BulkCreate.
                            Product newProduct = new Product
                            {
                                Id = Guid.NewGuid(),
                                ProductSerial = splitData[0],
                                Name = splitData[1],
                                Price = double.Parse(splitData[2]),
                                CompanyId = companyId
                            };
                            productToCreates.Add(newProduct);
                        }
                    }

                    // Current products are rebuilt as plain Product objects, with Id passed
                    // through the Guid constructor, so they can be matched against the parsed
                    // rows.
                    var existingProducts = productService.GetAll(w => w.CompanyId == companyId)
                                       .Select(s => new Product
                                       {
                                           Id = new Guid(s.Id),
                                           Name = s.Name,
                                           CompanyId = s.CompanyId,
                                           Price = s.Price,
                                           ProductSerial = s.ProductSerial
                                       }).ToList();
                    // The match is on the serial plus company id, and each match becomes an update
                    // that keeps the stored Id and serial but takes the name and price from the
                    // file. A serial repeated in the file yields one update per occurrence.
                    var productsToUpdate = existingProducts.Join(productToCreates,
                    exist => new { exist.ProductSerial, exist.CompanyId },
                    csv => new { csv.ProductSerial, csv.CompanyId },
                    (exist, csv) => new Product
                    {
                        Id = exist.Id,
                        CompanyId = exist.CompanyId,
                        Name = csv.Name,
                        Price = csv.Price,
                        ProductSerial = exist.ProductSerial
                    }).ToList();
                    var dbProductSerial = existingProducts.Select(s => s.ProductSerial).ToList();
                    // Rows whose serial is not yet stored become creates. Repeated new serials in
                    // the file are all created.
                    var productToCreatesFinal = productToCreates.Where(w => !dbProductSerial.Contains(w.ProductSerial)).ToList();

                    // Creates and updates are queued first, and BulkSave is called once after
                    // both.
                    productService.BulkCreate(productToCreatesFinal);
                    productService.BulkUpdate(productsToUpdate);
                    productService.BulkSave();
                    result = new { isSuccess = true };
                }
                else
                {
                    // The message is the two resource strings joined with nothing between them.
                    result = new { isSuccess = false, error = Import.Import_FailImportData + Import.Import_NoFileChosen };
                }
            }
            catch (Exception exc)
            {
                // Any failure, whether parsing, a lookup or a save, returns the same resource
                // message, while the detail goes only to the exception log.
                result = new { isSuccess = false, error = Import.Import_ContactFensaTix };
                Utility.WriteExceptionLog(exc);
            }
            finally
            {
                // Delete file after import
                if (!string.IsNullOrWhiteSpace(path)) Utility.DeleteFileIfExists(path);
            }
            var appJasonResult = new JsonResult()
            {
                Data = result,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return appJasonResult;

        }
        /// <summary>
        /// Writes the current company's products as CSV straight into Response, then returns a bare
        /// status code result.
        /// </summary>
        [HttpPost]
        public ActionResult BulkExport()
        {
            // This query is outside the try and filters by company code through the Company
            // navigation instead of by id, so failures here are not turned into a 500 result.
            var products = productService.GetAll(w => w.Company.CompanyCode == MyHelper.CompanyCode);

            try
            {
                var dt = new DataTable();
                // The columns match the order that BulkImport expects: serial, name, price.
                dt.Columns.Add("ProductSerial");
                dt.Columns.Add("Name");
                dt.Columns.Add("Price");

                foreach (var thisProduct in products)
                {
                    var newRow = dt.NewRow();
                    newRow["ProductSerial"] = thisProduct.ProductSerial;
                    newRow["Name"] = thisProduct.Name;
                    newRow["Price"] = thisProduct.Price;
                    dt.Rows.Add(newRow);
                }
                // Output is written into the current Response here. The HttpStatusCodeResult
                // returned afterwards only sets the status.
                Utility.ExportToCSV(dt, Response);
            }
            catch (Exception exc)
            {
                Utility.WriteExceptionLog(exc);
                return new HttpStatusCodeResult(HttpStatusCode.InternalServerError);
            }
            return new HttpStatusCodeResult(HttpStatusCode.OK);

        }

        /// <summary>
        /// The older delete. Tags pointing at the product are cleared only when the delete reports
        /// true.
        /// </summary>
        [HttpPost]

        public ActionResult Delete(string productId)
        {
            try
            {
                // When Delete returns false, no tags are touched, yet the reply below is still
                // isSuccess true.
                if (productService.Delete(productId))
                    tagService.ClearTagProduct(productId);
                var appJsonResult = new JsonResult()
                {
                    Data = new { isSuccess = true },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
                return appJsonResult;
            }
            catch (Exception exc)
            {
                var appJsonResult = new JsonResult()
                {
                    Data = new { isSuccess = false, error = Utility.ProcessExceptionDetails(exc) },
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };

                return appJsonResult;
            }
        }


        /// <summary>
        /// Creates a category with a new Guid and the current company id, copying only Name from
        /// the posted model.
        /// </summary>
        [HttpPost]
        // create new category
        public ActionResult CreateCategory(ProductCategoryViewModel productCategoryViewModel)
        {

            try
            {
                long companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                ProductCategory productCategory = new ProductCategory
                {
                    Id = Guid.NewGuid(),
                    Name = productCategoryViewModel.Name,
                    CompanyId = companyId
                };
                productCategoryService.CreateOne(productCategory);
                object result = new { isSuccess = true };
                return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception exc)
            {
                // The error text is the exception message and its stack trace joined by " | ".
                object error = new { isSuccess = false, error = exc.Message + " | " + exc.StackTrace };
                return new JsonResult { Data = error, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        // get categories
        [HttpGet]
        public ActionResult GetCategories()
        {
            // GET-allowed list of the current company's categories, wrapped with isSuccess.
            try
            {
                long companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                var productCategories = productCategoryService.GetMany(w => w.CompanyId == companyId);
                object result = new { isSuccess = true, productCategories };
                return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception exc)
            {
                object error = new { isSuccess = false, error = exc.Message + " | " + exc.StackTrace };
                return new JsonResult { Data = error, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

        /// <summary>
        /// Shell page for categories. Its data comes from GetProductCategoriesList.
        /// </summary>
        public ActionResult ProductCategories()
        {
            return View();
        }

        /// <summary>
        /// A filtered category list through the service, sharing the partner filter type. Data is
        /// copied even on failure.
        /// </summary>
        [HttpPost]
        [ActionName("GetProductCategoriesList")]
        public JsonResult GetProductCategoriesList(GetPartnerListFilter filter)
        {
            ApiResponse response = new ApiResponse();

            try
            {
                MethodResponse svcResponse = productCategoryService.GetProductCategoriesList(filter);


                if (!svcResponse.IsSuccess)
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                }

                response.Data = svcResponse.Data;

            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }

            return response.ToJsonResult();

        }


        /// <summary>
        /// Passes the bound category to the service's update and reports the result in the
        /// ApiResponse shape.
        /// </summary>
        public JsonResult UpdateProductCategory(ProductCategory productCategoryToUpdate)
        {
            ApiResponse response = new ApiResponse();

            try
            {
                MethodResponse svcResponse = new MethodResponse();


                svcResponse = productCategoryService.UpdateProductCategory(productCategoryToUpdate);

                if (!svcResponse.IsSuccess)
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                }
                else
                {
                    response.Data = svcResponse.Data;
                }
            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }



            return response.ToJsonResult();
        }

        /// <summary>
        /// Creates a category through the service, which decides the id and company assignment,
        /// unlike CreateCategory, which sets both here.
        /// </summary>
        [HttpPost]
        public JsonResult CreateProductCategory(ProductCategory productCategoryToCreate)
        {
            ApiResponse response = new ApiResponse();

            try
            {
                MethodResponse svcResponse = new MethodResponse();
                svcResponse = productCategoryService.CreateProductCategory(productCategoryToCreate);

                if (!svcResponse.IsSuccess)
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                }
                else
                {
                    response.Data = svcResponse.Data;
                }
            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }



            return response.ToJsonResult();
        }



        /// <summary>
        /// Deletes a category by its string id through the service and returns the usual
        /// ApiResponse.
        /// </summary>
        [HttpPost]
        [ActionName("DeleteProductCategory")]
        public JsonResult DeleteProductCategory(string productCategoryId)
        {
            ApiResponse response = new ApiResponse();

            try
            {
                MethodResponse svcResponse = new MethodResponse();

                svcResponse = productCategoryService.DeleteProductCategory(productCategoryId);

                if (!svcResponse.IsSuccess)
                {
                    response.Status = 500;
                    response.Error = svcResponse.Error;
                }
                else
                {
                    response.Data = svcResponse.Data;
                }
            }
            catch (Exception ex)
            {
                response.Status = 500;
                response.Error = ex.GetExceptionDetails();
            }



            return response.ToJsonResult();
        }


        // update category
        [HttpPost]
        public ActionResult UpdateCategory(ProductCategoryViewModel productCategory)
        {
            // Loads the stored category by its id string, changes only Name and saves it, so every
            // other stored field keeps its value. An unknown id fails inside the try and returns
            // an isSuccess false result.
            try
            {
                var categoryOne = productCategoryService.SelectOne(productCategory.Id.ToString());
                categoryOne.Name = productCategory.Name;
                productCategoryService.UpdateOne(categoryOne);
                object result = new { isSuccess = true };
                return new JsonResult { Data = result, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception exc)
            {
                object error = new { isSuccess = false, error = exc.Message + " | " + exc.StackTrace };
                return new JsonResult { Data = error, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }


    }
}
