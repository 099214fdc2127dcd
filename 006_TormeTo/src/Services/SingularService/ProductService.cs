/*
 * Manages products for the current company. It validates and saves new and edited products, checks
 * that serials and barcodes are unique, builds detail and paged list views, and deletes records.
 * Single writes go through productRepository and are committed at once through unitOfWork. The
 * bulk methods are the exception: their commit is the separate BulkSave step. CreateProduct,
 * UpdateProduct and insertActionLog each write an HTML-formatted ESLActionLog entry through
 * EslActionLogService, then store that entry's ID on the product with a second committed Update.
 * The public MethodResponse methods catch exceptions and report them through IsSuccess and Error
 * instead of throwing.
 */
using LinqKit;
using TormeTo.Databases;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using static TormeTo.ViewModel.PagingViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;

namespace TormeTo.Services.SingularService
{
    public class ProductService : IProductService

    {
        /// <summary>
        /// The seven dependencies are set once in the constructor and never reassigned. The current
        /// company and user come from companyService, UserService and the static MyHelper values,
        /// not from method arguments.
        /// </summary>
        private readonly IUnitOfWork unitOfWork;
        private readonly IProductRepository productRepository;
        private readonly ICompanySettingService companySettingService;
        private readonly ICompanyService companyService;
        private readonly IEslTagService EslTagService;
        private readonly IEslActionLogService EslActionLogService;
        private readonly IUserService UserService;
        #region Constructor
        public ProductService(IProductRepository productRepository, IUnitOfWork unitOfWork, ICompanySettingService companySettingService, ICompanyService companyService, IEslTagService EslTagService , IEslActionLogService EslActionLogService , IUserService UserService)
        {
            this.productRepository = productRepository;
            this.unitOfWork = unitOfWork;
            this.companySettingService = companySettingService;
            this.companyService = companyService;
            this.EslTagService = EslTagService;
            this.EslActionLogService = EslActionLogService;
            this.UserService = UserService;

        }
        #endregion
        #region Basic/General(BASE)
        /// <summary>
        /// Wraps Delete so that a failure comes back as a MethodResponse instead of an exception.
        /// On success no Data is set.
        /// </summary>
        public MethodResponse DeleteProduct(string productToDeleteId)
        {
            var response = new MethodResponse();
            try
            {
                this.Delete(productToDeleteId);
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.Error = ex.GetExceptionDetails();
            }

            return response;
        }
        public MethodResponse CreateProduct(Product productToCreate)
        {
            var response = new MethodResponse();
            try
            {
                // The QR link is optional, so an empty value skips the check. A non-empty value
                // must parse as an absolute URI with an http or https scheme. A relative path or a
                // bare host name without a scheme fails, and the method returns before anything is
                // saved.
                if (!productToCreate.QRCodeLink.IsNullOrEmpty())
                {
                    bool isValidQRLinkFormat = Uri.TryCreate(productToCreate.QRCodeLink, UriKind.Absolute, out Uri uriResult)
                        && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);

                    if (!isValidQRLinkFormat)
                    {
                        response.IsSuccess = false;
                        response.Error = "Invalid QR Code link format";
                        return response;
                    }
                }


                // The caller's Id, Company and CreatedDateTime are always overwritten. A new
                // product gets a fresh Guid, belongs to the company returned by ThisCompany, and
                // is stamped in UTC.
                productToCreate.Id = Guid.NewGuid();
                productToCreate.Company = companyService.ThisCompany();
                productToCreate.CreatedDateTime = DateTime.UtcNow;
                // Create commits right away, which is why the product can be read back by Id a few
                // lines below.
                this.Create(productToCreate);


                #region ActionLog

                ProductBrand thisproductBrand = null;
                ProductCategory thisproductCategory = null;
                // Brand and category names are read through a separate short-lived TormeToContext,
                // only for the log text. An id that matches nothing leaves the variable null, and
                // the name then falls back to an empty string.
                using (var dbContext = new TormeToContext())
                {
                    thisproductBrand = dbContext.ProductBrand.Where(w => w.Id == productToCreate.ProductBrandId).FirstOrDefault();
                    thisproductCategory = dbContext.ProductCategory.Where(w => w.Id == productToCreate.ProductCategoryId).FirstOrDefault();
                }

                var productBrandName = !thisproductBrand.IsNull() ? thisproductBrand.BrandName : "";
                var productCategoryName = !thisproductCategory.IsNull() ? thisproductCategory.Name : "";
                // The product is read back after the commit, and the log text is built from this
                // stored copy rather than from the incoming object.
                var thisProduct = GetOne(w=> w.Id==productToCreate.Id);
                var user = this.UserService.GetUser(MyHelper.UserName);
                // Each text field passes through HtmlText, so characters such as < or & show
                // literally in the HTML log. The prices and the unit number are appended with
                // plain ToString. EslItemType and ActionID carry the same values that
                // insertActionLog uses.
                ESLActionLog thisAction = new ESLActionLog
                {
                    EslItemType = 3,
                    ItemID = thisProduct.Id.ToString().ToUpper(),
                    ActionID = 1,
                    UserID = user.ID.ToInt(),
                    OccurredDateTime = DateTime.UtcNow,
                    ActionDetails = "<span>&#8226;</span><b> Product ID: </b>" + HtmlText(thisProduct.ProductSerial)
                                    + "<br><span>&#8226;</span><b> Product Name: </b>" + HtmlText(thisProduct.Name) 
                                    + "<br><span>&#8226;</span><b> Brand: </b>" + HtmlText(productBrandName)
                                    + "<br><span>&#8226;</span><b> Category: </b>" + HtmlText(productCategoryName)
                                    + "<br><span>&#8226;</span><b> Description: </b>" + HtmlText(thisProduct.Description)
                                    + "<br><span>&#8226;</span><b> Barcode: </b>" + HtmlText(thisProduct.ProductBarcode)
                                    + "<br><span>&#8226;</span><b> QR Code Link: </b>" + HtmlText(thisProduct.QRCodeLink)
                                    + "<br><span>&#8226;</span><b> Normal Price: </b>" + thisProduct.Price.ToString()
                                    + "<br><span>&#8226;</span><b> Discounted Price: </b>" + thisProduct.DiscountedPrice.ToString()
                                    + "<br><span>&#8226;</span><b> Unit: </b>" + thisProduct.UnitNumber.ToString()
                                    + "<br><span>&#8226;</span><b> Unit of Measurement: </b>" + HtmlText(thisProduct.Unit) + "<br>"

                };
                // The log ID is read only after EslActionLogService.Create has run, and the
                // following Update commits it onto the product. If either of these steps throws,
                // the product row already exists from the first commit, yet the response reports
                // failure.
                this.EslActionLogService.Create(thisAction);
                thisProduct.ESLActionLogID = thisAction.ID;
                Update(thisProduct);

                #endregion
                // Data is the product as read back from storage, not the argument that was passed
                // in.
                response.Data = thisProduct;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.Error = ex.GetExceptionDetails();
            }
            return response;
        }

        /// <summary>
        /// Returns two availability flags, where true means no other product of the current company
        /// uses the value. A null or empty barcode or serial is not looked up and counts as
        /// available. When the candidate has a non-empty Id, its own row is excluded by comparing
        /// upper-case Id text. Saving a product without changing its serial therefore still reports
        /// the serial as available.
        /// </summary>
        public MethodResponse validateProductUniqueFields(Product productToValidate)
        {
            var response = new MethodResponse();
            try
            {
                // The company is resolved from MyHelper.CompanyCode, so uniqueness is checked per
                // company: two companies may use the same barcode.
                long CompanyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                Product ProductCodeOrNameUsed = new Product();
                Product ProductBarcodeUsed = new Product();

                if (!productToValidate.IsNull() && productToValidate.Id != Guid.Empty)
                {
                    ProductBarcodeUsed = productToValidate.ProductBarcode.IsNullOrEmpty() ? null : GetOne(w => w.ProductBarcode == productToValidate.ProductBarcode && w.CompanyId == CompanyId && w.Id.ToString().ToUpper() != productToValidate.Id.ToString().ToUpper());
                    ProductCodeOrNameUsed = productToValidate.ProductSerial.IsNullOrEmpty() ? null : GetOne(w => w.ProductSerial == productToValidate.ProductSerial && w.CompanyId == CompanyId && w.Id.ToString().ToUpper() != productToValidate.Id.ToString().ToUpper());
                }
                else
                {
                    ProductBarcodeUsed = productToValidate.ProductBarcode.IsNullOrEmpty() ? null : GetOne(w => w.ProductBarcode == productToValidate.ProductBarcode && w.CompanyId == CompanyId);
                    ProductCodeOrNameUsed = productToValidate.ProductSerial.IsNullOrEmpty() ? null : GetOne(w => w.ProductSerial == productToValidate.ProductSerial && w.CompanyId == CompanyId);
                }


                // The ExpandoObject only carries the two booleans into the anonymous Data object
                // below. The property names in Data are what callers read.
                dynamic stateData = new System.Dynamic.ExpandoObject();

                if (!ProductBarcodeUsed.IsNull())
                    stateData.barcode = false; // taken
                else
                    stateData.barcode = true;// available

                if (!ProductCodeOrNameUsed.IsNull())
                    stateData.serial = false; // taken
                else
                    stateData.serial = true;// available
                //set all to data for response
                response.Data = new
                {
                    productNameOrCodeIsAvailable = stateData.serial,
                    productBarcodeIsAvailable = stateData.barcode,
                };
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

                // Same rule as in CreateProduct: a non-empty link that is not an absolute http or
                // https URI returns an error before the stored record is even read.
                if (!productToUpdate.QRCodeLink.IsNullOrEmpty())
                {
                    bool isValidQRLinkFormat = Uri.TryCreate(productToUpdate.QRCodeLink, UriKind.Absolute, out Uri uriResult)
                        && (uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps);

                    if (!isValidQRLinkFormat)
                    {
                        response.IsSuccess = false;
                        response.Error = "Invalid QR Code link format";
                        return response;
                    }
                }

                 

                // The twelve fields compared below decide whether anything is written. When none
                // of them differ, there is no update, no log entry and no tag flagging, and only
                // the name is returned. LastUpdateDateTime is not among the compared fields, so a
                // request that changes only that value saves nothing.
                Product existing = GetOne(w=>w.Id==productToUpdate.Id);

                //set action log
                if (existing.Name != productToUpdate.Name
                || existing.ProductBrandId != productToUpdate.ProductBrandId
                || existing.Description != productToUpdate.Description
                
                || existing.Price != productToUpdate.Price
                || existing.DiscountedPrice != productToUpdate.DiscountedPrice
                || existing.UnitNumber != productToUpdate.UnitNumber
                || existing.Unit != productToUpdate.Unit
                || existing.ProductBarcode != productToUpdate.ProductBarcode
                || existing.ProductPromotionHeader != productToUpdate.ProductPromotionHeader
                || existing.ProductSerial != productToUpdate.ProductSerial
                || existing.QRCodeLink != productToUpdate.QRCodeLink ||
                existing.ProductCategoryId != productToUpdate.ProductCategoryId
                )
                {
                    #region ActionLog

                    // actionDetail gathers one HTML line per changed field, each showing the old
                    // value, an arrow icon, then the new value. For example, a price change from
                    // 10 to 12 adds a Normal Price line reading 10, arrow, 12.
                    string actionDetail = "";

                    if (existing.ProductSerial != productToUpdate.ProductSerial)
                    {
                        actionDetail = actionDetail + "<span>&#8226;</span><b> Product ID: </b>" + HtmlText(existing.ProductSerial) + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + HtmlText(productToUpdate.ProductSerial) + "<br>";
                    }
                    if (existing.Name != productToUpdate.Name)
                    {
                        actionDetail = actionDetail + "<span>&#8226;</span><b> Product Name: </b>" + HtmlText(existing.Name) + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + HtmlText(productToUpdate.Name) + "<br>";
                    }
                    // Brand and category changes are only flagged here. Their old names come from
                    // the navigation properties of the record, which still holds the old ids.
                    // Their lines are appended after the save, once the new names can be read.
                    string oldBrandName = "";
                    string oldCatName = "";
                    bool changeBrand = false;
                    bool changeCat = false;
                    string newBrandName = "";
                    string newCatName = "";
                    if (existing.ProductBrandId != productToUpdate.ProductBrandId)
                    {
                        changeBrand = true;
                        oldBrandName = existing.ProductBrand.IsNull() ? "" : existing.ProductBrand.BrandName;
                    }
                    if (existing.ProductCategoryId != productToUpdate.ProductCategoryId)
                    {
                        changeCat = true;
                        oldCatName = existing.ProductCategory.IsNull() ? "" : existing.ProductCategory.Name;
                    }
                    if (existing.Description != productToUpdate.Description)
                    {
                        actionDetail = actionDetail + "<span>&#8226;</span><b> Description: </b>" + HtmlText(existing.Description) + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + HtmlText(productToUpdate.Description) + "<br>";
                    }
                    if (existing.ProductBarcode != productToUpdate.ProductBarcode)
                    {
                        actionDetail = actionDetail + "<span>&#8226;</span><b> Barcode: </b>" + HtmlText(existing.ProductBarcode) + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + HtmlText(productToUpdate.ProductBarcode) + "<br>";
                    }
                    if (existing.QRCodeLink != productToUpdate.QRCodeLink)
                    {
                        actionDetail = actionDetail + "<span>&#8226;</span><b> QR Code Link: </b>" + HtmlText(existing.QRCodeLink) + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + HtmlText(productToUpdate.QRCodeLink) + "<br>";
                    }
                    if (existing.Price != productToUpdate.Price)
                    {
                        actionDetail = actionDetail + "<span>&#8226;</span><b> Normal Price: </b>" + existing.Price.ToString() + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + productToUpdate.Price.ToString() + "<br>";
                    }
                    if (existing.DiscountedPrice != productToUpdate.DiscountedPrice)
                    {
                        actionDetail = actionDetail + "<span>&#8226;</span><b> Discounted Price: </b>" + existing.DiscountedPrice.ToString() + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + productToUpdate.DiscountedPrice.ToString() + "<br>";
                    }
                    if (existing.UnitNumber != productToUpdate.UnitNumber)
                    {
                        actionDetail = actionDetail + "<span>&#8226;</span><b> Unit: </b>" + existing.UnitNumber.ToString() + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + productToUpdate.UnitNumber.ToString() + "<br>";
                    }
                    if (existing.Unit != productToUpdate.Unit)
                    {
                        actionDetail = actionDetail + "<span>&#8226;</span><b> Unit of Measurement: </b>" + HtmlText(existing.Unit) + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + HtmlText(productToUpdate.Unit) + "<br>";
                    }
                    

                    #endregion
                    existing.Name = productToUpdate.Name;
                    existing.ProductBrandId = productToUpdate.ProductBrandId;
                    existing.Description = productToUpdate.Description;
                    existing.Price = productToUpdate.Price;
                    existing.DiscountedPrice = productToUpdate.DiscountedPrice;
                    existing.UnitNumber = productToUpdate.UnitNumber;
                    existing.Unit = productToUpdate.Unit;
                    existing.ProductBarcode = productToUpdate.ProductBarcode;
                    existing.ProductPromotionHeader = productToUpdate.ProductPromotionHeader;
                    existing.ProductSerial = productToUpdate.ProductSerial;
                    existing.QRCodeLink = productToUpdate.QRCodeLink;
                    // A null category id stays null. Otherwise the value is rebuilt by parsing its
                    // upper-case text, which yields the same Guid.
                    existing.ProductCategoryId = productToUpdate.ProductCategoryId.IsNull() ? new Guid?() : Guid.Parse(productToUpdate.ProductCategoryId.ToString().ToUpper());
                    // LastUpdateDateTime is copied from the caller rather than stamped here, so
                    // the caller supplies the edit time.
                    existing.LastUpdateDateTime = productToUpdate.LastUpdateDateTime;

                    // This Update commits the field changes before the brand and category log
                    // lines are built.
                    Update(existing);

                    // The product is read again after the commit, so the new brand and category
                    // names come from the saved record rather than from the incoming ids.
                    Product thisProduct = GetOne(w=>w.Id==productToUpdate.Id);
                   
                    if (changeBrand)
                    {
                        newBrandName = thisProduct.ProductBrand.IsNull() ? "" : thisProduct.ProductBrand.BrandName;
                        actionDetail = actionDetail + "<span>&#8226;</span><b> Brand: </b>" + HtmlText(oldBrandName) + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + HtmlText(newBrandName) + "<br>";
                    }
                    if (changeCat)
                    {
                        newCatName = thisProduct.ProductCategory.IsNull() ? "" : thisProduct.ProductCategory.Name;
                        actionDetail = actionDetail + "<span>&#8226;</span><b> Category: </b>" + HtmlText(oldCatName) + " <i class='fa fa-arrow-right' aria-hidden='true'></i> " + HtmlText(newCatName) + "<br>";
                    }

                    // The acting user is looked up by MyHelper.UserName. The entry uses ActionID
                    // 2, whereas CreateProduct and insertActionLog use 1.
                    var user = this.UserService.GetUser(MyHelper.UserName);
                    ESLActionLog thisAction = new ESLActionLog { 
                        EslItemType=3,
                        ItemID = existing.Id.ToString().ToUpper(),
                        ActionID = 2,
                        UserID = user.ID.ToInt(),
                        OccurredDateTime = DateTime.UtcNow,
                        ActionDetails = actionDetail
                    };
                    this.EslActionLogService.Create(thisAction);
                    // As in CreateProduct, the new log ID is stored on the product through a
                    // second committed Update.
                    thisProduct.ESLActionLogID = thisAction.ID;
                    Update(thisProduct);


                    // Every ESL tag paired with this product gets ToUpdate set and a new UTC
                    // TagFieldsLastUpdateDateTime. They are then written in a single BulkUpdate.
                    // This only happens when at least one compared field changed.
                    var productToUpdateProductTags = this.EslTagService.GetTagListWhere(w => w.ProductId == existing.Id);
                    if (!productToUpdateProductTags.IsNull())
                    {
                        productToUpdateProductTags.ForEach(x => {
                            x.ToUpdate = true;
                            x.TagFieldsLastUpdateDateTime = DateTime.UtcNow;
                        });


                        this.EslTagService.BulkUpdate(productToUpdateProductTags);
                    }
                }
                else
                {
                    //no changes detected so nothing to update in db
                }
              
                // Data is the product name after the update, or the unchanged name when nothing
                // differed.
                response.Data = existing.Name;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.Error = ex.GetExceptionDetails();
            }
            return response;

        }
        /// <summary>
        /// Returns a flat view of one product for display, with missing text turned into empty
        /// strings and missing numbers into zero. tmz is an hour offset added to the stored UTC
        /// times.
        /// </summary>
        public MethodResponse GetCompanyProductDetails(string productId, double tmz)
        {
            var response = new MethodResponse();
            try
            {

                // Guid.Parse throws on text that is not a Guid, which ends in the catch block with
                // IsSuccess false.
                Guid prodctGuid = Guid.Parse(productId);
                Product productDetails = new Product();
                productDetails = this.GetOne(w => w.Id == prodctGuid);


                // When no product matches, Data is left unset.
                if (!productDetails.IsNull())
                {


                    // The currency comes from the setting of the product's own company, looked up
                    // by productDetails.CompanyId.
                    var currency = companySettingService.GetCompanySetting(w => w.CompanyId == productDetails.CompanyId);
                    // The time is shifted by tmz hours only when a value is present. For example,
                    // a stored 23:30 with tmz 8 becomes 07:30 of the following day, and a negative
                    // tmz moves it back.
                    var LastUpdateDateTimeTMZ = productDetails.LastUpdateDateTime.IsNull() ? productDetails.LastUpdateDateTime : productDetails.LastUpdateDateTime.Value.AddHours(tmz);
                    var CreatedDateTimeTMZ = productDetails.CreatedDateTime.IsNull() ? productDetails.CreatedDateTime : productDetails.CreatedDateTime.Value.AddHours(tmz);

                    // lastUpdateDateTime shows the shifted update time as yyyy-MMM-dd HH:mm:ss. It
                    // falls back to the shifted creation time when no update is recorded, and is
                    // "-" when neither exists. countLabel counts the ESL tags whose ProductId
                    // matches, comparing upper-case Id text.
                    response.Data =
                new
                {
                    productId = productDetails.Id.ToString(),
                    productCode = productDetails.ProductSerial.IsNullOrEmpty() ? "" : productDetails.ProductSerial,
                    productName = productDetails.Name.IsNullOrEmpty() ? "" : productDetails.Name,
                    productSRP = productDetails.Price.IsNull() ? 0.00 : productDetails.Price,
                    companyId = productDetails.CompanyId,
                    productCategoryId = productDetails.ProductCategoryId.IsNull() ? "" : productDetails.ProductCategoryId.ToString(),
                    description = productDetails.Description.IsNullOrEmpty() ? "" : productDetails.Description,
                    productBrandId = productDetails.ProductBrandId.IsNull() ? 0 : productDetails.ProductBrandId,
                    productBrandName = productDetails.ProductBrand.IsNull() ? "" : productDetails.ProductBrand.BrandName,
                    barcode = productDetails.ProductBarcode.IsNullOrEmpty() ? "" : productDetails.ProductBarcode,
                    unit = productDetails.UnitNumber.IsNull() ? 0.00 : productDetails.UnitNumber,
                    unitOfMeasurement = productDetails.Unit.IsNullOrEmpty() ? "" : productDetails.Unit,
                    discountPrice = productDetails.DiscountedPrice.IsNull() ? 0.00 : productDetails.DiscountedPrice,
                    headText = productDetails.ProductPromotionHeader.IsNullOrEmpty() ? "" : productDetails.ProductPromotionHeader,
                    currency = currency.currency,
                    QRCodeLink = productDetails.QRCodeLink.IsNullOrEmpty() ? "" : productDetails.QRCodeLink,
                    lastUpdateDateTime = !productDetails.LastUpdateDateTime.IsNull() ? string.Format("{0:yyyy-MMM-dd HH:mm:ss}", LastUpdateDateTimeTMZ) : (!productDetails.CreatedDateTime.IsNull() ? string.Format("{0:yyyy-MMM-dd HH:mm:ss}", CreatedDateTimeTMZ) : "-"),
                    countLabel = this.EslTagService.GetMany(w => w.ProductId.ToString().ToUpper() == productDetails.Id.ToString().ToUpper()).Count()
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
        #endregion

        #region Bulk
        /// <summary>
        /// BulkCreate and BulkUpdate only pass the lists to the repository and never call BulkSave
        /// themselves.
        /// </summary>
        public void BulkCreate(List<Product> productList)
        {
            productRepository.BulkInsert(productList);
        }

        /// <summary>
        /// The separate commit step for the bulk methods. It runs unitOfWork.BulkCommit instead of
        /// the Commit used by Save.
        /// </summary>
        public void BulkSave()
        {
            unitOfWork.BulkCommit();
        }

        public void BulkUpdate(List<Product> productList)
        {
            productRepository.BulkUpdate(productList);
        }



        #endregion

        #region MethodMapping
        /// <summary>
        /// Adds and commits immediately, so the row is stored as soon as this returns, unlike with
        /// BulkCreate.
        /// </summary>
        public void Create(Product product)
        {
            productRepository.Add(product);
            unitOfWork.Commit();
        }
        /// <summary>
        /// Deletes each product whose upper-case Id text equals productId, so productId must be
        /// given in upper case to match. Save then commits. Returns true whenever no exception is
        /// thrown, including when nothing matched.
        /// </summary>
        public bool Delete(string productId)
        {
            productRepository.Delete(w => w.Id.ToString().ToUpper() == productId);

            this.Save();

            return true;
        }
        /// <summary>
        /// Writes a log entry with ActionID 1 for a product that is already stored. It reads the
        /// product again by Id, so the brand and category navigation properties are available. The
        /// four branches differ only in whether the Brand and Category lines carry a name or stay
        /// blank; all other text and log fields are identical. The log ID is then stored on the
        /// product through a committed Update, as in CreateProduct.
        /// </summary>
        public void insertActionLog(Product product)
        {
            var productBrand = GetOne(w => w.Id == product.Id);
            var user = this.UserService.GetUser(MyHelper.UserName);
            ESLActionLog thisAction;

            // A product with a category but no brand takes this branch, so its Brand line is left
            // empty while its Category line shows the name.
            if (productBrand.ProductBrand.IsNull() && !productBrand.ProductCategory.IsNull())
            {
                thisAction = new ESLActionLog
                {
                    EslItemType = 3,
                    ItemID = productBrand.Id.ToString().ToUpper(),
                    ActionID = 1,
                    UserID = user.ID.ToInt(),
                    OccurredDateTime = DateTime.UtcNow,
                    ActionDetails = "<span>&#8226;</span><b> Product ID: </b>" + HtmlText(productBrand.ProductSerial)
                                    + "<br><span>&#8226;</span><b> Product Name: </b>" + HtmlText(productBrand.Name)
                                    + "<br><span>&#8226;</span><b> Brand: </b>"
                                    + "<br><span>&#8226;</span><b> Category: </b>" + HtmlText(productBrand.ProductCategory.Name)
                                    + "<br><span>&#8226;</span><b> Description: </b>" + HtmlText(productBrand.Description)
                                    + "<br><span>&#8226;</span><b> Barcode: </b>" + HtmlText(productBrand.ProductBarcode)
                                    + "<br><span>&#8226;</span><b> QR Code Link: </b>" + HtmlText(productBrand.QRCodeLink)
                                    + "<br><span>&#8226;</span><b> Normal Price: </b>" + productBrand.Price.ToString()
                                    + "<br><span>&#8226;</span><b> Discounted Price: </b>" + productBrand.DiscountedPrice.ToString()
                                    + "<br><span>&#8226;</span><b> Unit: </b>" + productBrand.UnitNumber.ToString()
                                    + "<br><span>&#8226;</span><b> Unit of Measurement: </b>" + HtmlText(productBrand.Unit) + "<br>"

                };
            }
            else if (!productBrand.ProductBrand.IsNull() && !productBrand.ProductCategory.IsNull()) {
                thisAction = new ESLActionLog
                {
                    EslItemType = 3,
                    ItemID = productBrand.Id.ToString().ToUpper(),
                    ActionID = 1,
                    UserID = user.ID.ToInt(),
                    OccurredDateTime = DateTime.UtcNow,
                    ActionDetails = "<span>&#8226;</span><b> Product ID: </b>" + HtmlText(productBrand.ProductSerial)
                                    + "<br><span>&#8226;</span><b> Product Name: </b>" + HtmlText(productBrand.Name)
                                    + "<br><span>&#8226;</span><b> Brand: </b>" + HtmlText(productBrand.ProductBrand.BrandName)
                                    + "<br><span>&#8226;</span><b> Category: </b>" + HtmlText(productBrand.ProductCategory.Name)
                                    + "<br><span>&#8226;</span><b> Description: </b>" + HtmlText(productBrand.Description)
                                    + "<br><span>&#8226;</span><b> Barcode: </b>" + HtmlText(productBrand.ProductBarcode)
                                    + "<br><span>&#8226;</span><b> QR Code Link: </b>" + HtmlText(productBrand.QRCodeLink)
                                    + "<br><span>&#8226;</span><b> Normal Price: </b>" + productBrand.Price.ToString()
                                    + "<br><span>&#8226;</span><b> Discounted Price: </b>" + productBrand.DiscountedPrice.ToString()
                                    + "<br><span>&#8226;</span><b> Unit: </b>" + productBrand.UnitNumber.ToString()
                                    + "<br><span>&#8226;</span><b> Unit of Measurement: </b>" + HtmlText(productBrand.Unit) + "<br>"

                };
            }
            else if (!productBrand.ProductBrand.IsNull() && productBrand.ProductCategory.IsNull())
            {
                thisAction = new ESLActionLog
                {
                    EslItemType = 3,
                    ItemID = productBrand.Id.ToString().ToUpper(),
                    ActionID = 1,
                    UserID = user.ID.ToInt(),
                    OccurredDateTime = DateTime.UtcNow,
                    ActionDetails = "<span>&#8226;</span><b> Product ID: </b>" + HtmlText(productBrand.ProductSerial)
                                    + "<br><span>&#8226;</span><b> Product Name: </b>" + HtmlText(productBrand.Name)
                                    + "<br><span>&#8226;</span><b> Brand: </b>" + HtmlText(productBrand.ProductBrand.BrandName)
                                    + "<br><span>&#8226;</span><b> Category: </b>"
                                    + "<br><span>&#8226;</span><b> Description: </b>" + HtmlText(productBrand.Description)
                                    + "<br><span>&#8226;</span><b> Barcode: </b>" + HtmlText(productBrand.ProductBarcode)
                                    + "<br><span>&#8226;</span><b> QR Code Link: </b>" + HtmlText(productBrand.QRCodeLink)
                                    + "<br><span>&#8226;</span><b> Normal Price: </b>" + productBrand.Price.ToString()
                                    + "<br><span>&#8226;</span><b> Discounted Price: </b>" + productBrand.DiscountedPrice.ToString()
                                    + "<br><span>&#8226;</span><b> Unit: </b>" + productBrand.UnitNumber.ToString()
                                    + "<br><span>&#8226;</span><b> Unit of Measurement: </b>" + HtmlText(productBrand.Unit) + "<br>"

                };
            }
            else
            {
                thisAction = new ESLActionLog
                {
                    EslItemType = 3,
                    ItemID = productBrand.Id.ToString().ToUpper(),
                    ActionID = 1,
                    UserID = user.ID.ToInt(),
                    OccurredDateTime = DateTime.UtcNow,
                    ActionDetails = "<span>&#8226;</span><b> Product ID: </b>" + HtmlText(productBrand.ProductSerial)
                                    + "<br><span>&#8226;</span><b> Product Name: </b>" + HtmlText(productBrand.Name)
                                    + "<br><span>&#8226;</span><b> Brand: </b>"
                                    + "<br><span>&#8226;</span><b> Category: </b>"
                                    + "<br><span>&#8226;</span><b> Description: </b>" + HtmlText(productBrand.Description)
                                    + "<br><span>&#8226;</span><b> Barcode: </b>" + HtmlText(productBrand.ProductBarcode)
                                    + "<br><span>&#8226;</span><b> QR Code Link: </b>" + HtmlText(productBrand.QRCodeLink)
                                    + "<br><span>&#8226;</span><b> Normal Price: </b>" + productBrand.Price.ToString()
                                    + "<br><span>&#8226;</span><b> Discounted Price: </b>" + productBrand.DiscountedPrice.ToString()
                                    + "<br><span>&#8226;</span><b> Unit: </b>" + productBrand.UnitNumber.ToString()
                                    + "<br><span>&#8226;</span><b> Unit of Measurement: </b>" + HtmlText(productBrand.Unit) + "<br>"

                };
            }
           
          
            // The log entry is saved first, so its ID exists before the product is updated to
            // point at it.
            this.EslActionLogService.Create(thisAction);
            productBrand.ESLActionLogID = thisAction.ID;
            Update(productBrand);


        }
        /// <summary>
        /// Builds one page of the current company's products. The combined predicate is compiled to
        /// a delegate and run in memory over every product that GetAllByIEnum returns. Company,
        /// search and redirect conditions are therefore applied in process, not in the database
        /// query.
        /// </summary>
        public MethodResponse GetProductList( GetProductListFilter filter)
        {
            var response = new MethodResponse();
            try
            {
                var predicate = PredicateBuilder.New<Product>();
                long companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
                CompanySetting thisCompSetings = companySettingService.GetCompanySetting(w => w.CompanyId == companyId);



                var searchPredicate = PredicateBuilder.New<Product>();

                // GeneralSearch is a comma-separated list of terms matched case-insensitively
                // against the name. For example, "milk,,Bread" gives the terms milk and bread with
                // the empty piece dropped, and a product named Skim Milk matches. A null name is
                // treated as empty.
                if (!filter.GeneralSearch.IsNullOrEmpty())
                {
                    var searchTerms = filter.GeneralSearch.Split(',').Where(w => !w.IsNullOrEmpty()).ToList().ConvertAll(x => x.ToLower());

                    searchPredicate = searchPredicate.Or(s =>
                         searchTerms.Any(srch => (s.Name ?? "").ToString().ToLower().Contains(srch)));
                }


                // A redirect narrows by brand only when no category id is given and the brand id
                // is non-zero. It narrows by category only when a category id is given and the
                // brand id is 0. When both are set, neither condition is applied. The category
                // match compares upper-case Guid text.
                if (filter.redirectFilter)
                {
                    if ((filter.redirectCategoryId.IsNullOrEmpty() || filter.redirectCategoryId=="") && filter.redirectBrandId!=0) 
                    {
                        searchPredicate = searchPredicate.And(a => a.ProductBrandId == filter.redirectBrandId);
                    }
                    if (!filter.redirectCategoryId.IsNullOrEmpty() && filter.redirectCategoryId != "" && filter.redirectBrandId == 0)
                    {
                        searchPredicate = searchPredicate.And(a => a.ProductCategoryId.ToString().ToUpper() == filter.redirectCategoryId.ToUpper());
                    }

                }



                // The company condition is always added with And, so only the current company's
                // products pass, whatever the other filters say.
                searchPredicate = searchPredicate.And(a => a.CompanyId == companyId);



                predicate = predicate.And(searchPredicate);



                var response_viewModel = new ProductListResponseViewModel
                {
                    Paging = new Paging
                    {
                        PageNumber = filter.PageNumber,
                        TotalResult = 0
                    },
                    ProductList = new List<ProductViewModel>(),
                };


                var data = this.GetAllByIEnum();

                // fullListWithoutPageLimit is a deferred query. Each lookup in the loops below,
                // and the final Count, runs the filter over the data again.
                var fullListWithoutPageLimit = data.AsEnumerable().Where(predicate.Compile());
                // Skip and Take pick the page before mapping. For example, Skip 20 with
                // ItemPerPage 10 yields the 21st to 30th matches, in the order GetAll returns
                // them.
                response_viewModel.ProductList = AutoMapper.Mapper.Map<List<ProductViewModel>>(fullListWithoutPageLimit.Skip(filter.Skip).Take(filter.ItemPerPage).ToList());


                // The category name is taken from the matching entity in the filtered list. It
                // becomes "-" when the product has no category or the name is empty.
                response_viewModel.ProductList.ForEach(x => {
                    var pCat = fullListWithoutPageLimit.Where(w => w.Id.ToString() == x.Id).FirstOrDefault().ProductCategory?.Name;
                    x.ProductCategoryName = !pCat.IsNullOrEmpty() ? pCat : "-";
                });

                response_viewModel.ProductList.ForEach(x => {
                    // The brand name is resolved the same way, with "-" when it is missing.
                    var pBrn = fullListWithoutPageLimit.Where(w => w.Id.ToString() == x.Id).FirstOrDefault().ProductBrand?.BrandName;
                    x.ProductBrandName = !pBrn.IsNullOrEmpty() ? pBrn : "-";

                    // Both times are shifted by filter.tmz hours and shown as yyyy-MMM-dd. The
                    // display falls back from the last update to the creation time, and then to
                    // "-".
                    var LastUpdateDateTimeTMZ = x.LastUpdateDateTime.IsNull() ? x.LastUpdateDateTime : x.LastUpdateDateTime.Value.AddHours(filter.tmz);
                    var CreatedDateTimeTMZ = x.CreatedDateTime.IsNull() ? x.CreatedDateTime : x.CreatedDateTime.Value.AddHours(filter.tmz);

                    x.LastUpdateDateTimeString = !x.LastUpdateDateTime.IsNull() ? string.Format("{0:yyyy-MMM-dd}", LastUpdateDateTimeTMZ) : (!x.CreatedDateTime.IsNull() ? string.Format("{0:yyyy-MMM-dd}", CreatedDateTimeTMZ) : "-");

                    // Every row receives the same currency from the company settings read once
                    // above. An empty currency becomes an empty string.
                    x.currency = !thisCompSetings.currency.IsNullOrEmpty() ? thisCompSetings.currency : "";

                    // Each row counts its paired ESL tags with its own query, comparing upper-case
                    // Id text.
                    x.NumberOfPairedLabel = this.EslTagService.GetMany(w => w.ProductId.ToString().ToUpper() == x.Id.ToUpper()).Count();

                    // UpdatedBy is the user name from the product's stored action log entry. It is
                    // "-" when the product has no log ID or when the log or user lookup yields
                    // null.
                    var action = !x.ESLActionLogID.IsNull() ? this.EslActionLogService.GetOne(w => w.ID == x.ESLActionLogID) : null;
                    var user = !action.IsNull() ? this.UserService.GetUser((long)action.UserID) : null;
                    x.UpdatedBy = !user.IsNull() ? user.UserName : "-";
                });


                // TotalResult counts every match before paging, so the caller can work out the
                // page count. For example, 25 matches at 10 per page give 3 pages.
                response_viewModel.Paging.TotalResult = fullListWithoutPageLimit.Count();
                response.Data = response_viewModel;

            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.Error = ex.GetExceptionDetails();
            }
            return response;
        }
        /// <summary>
        /// Returns the repository's full product set with no company filter. GetProductList narrows
        /// it afterwards.
        /// </summary>
        public IEnumerable<Product> GetAllByIEnum()
        {
            var productlist = productRepository.GetAll();
            return productlist; ;
        }
        /// <summary>
        /// Projects matches into ProductViewModel, with the Id as upper-case Guid text. Only id,
        /// name, price, serial, company and category name are filled. The null-conditional leaves
        /// the category name null for a product without a category.
        /// </summary>
        public List<ProductViewModel> GetAll(System.Linq.Expressions.Expression<Func<Product, bool>> where)
        {
            var product = productRepository.GetMany(where).Select(s => new ProductViewModel
            {
                Id = s.Id.ToString().ToUpper(),
                Name = s.Name,
                Price = s.Price,
                ProductSerial = s.ProductSerial,
                CompanyId = s.CompanyId,
                ProductCategoryName = s.ProductCategory?.Name
            }).ToList();
            return product;
        }
        /// <summary>
        /// Returns the matching Product entities as a list, without projection, so callers get the
        /// full entities.
        /// </summary>
        public List<Product> GetProductListWhere(System.Linq.Expressions.Expression<Func<Product, bool>> where)
        {
            
            var product = productRepository.GetMany(where).ToList();
     
            return product;

        }
      
        /// <summary>
        /// Projects matches into ProductDailySalesVM with only the product id, name, serial and
        /// company filled. Any other members of the view model keep their defaults.
        /// </summary>
        public List<ProductDailySalesVM> GetAllProductSales(System.Linq.Expressions.Expression<Func<Product, bool>> where)
        {
            var product = productRepository.GetMany(where).Select(s => new ProductDailySalesVM
            {

                ProductId = s.Id,
                ProductName = s.Name,
                ProductSerial = s.ProductSerial,
                CompanyId = s.CompanyId,
            }).ToList();
            return product;
        }



        /// <summary>
        /// Single-product reads in this class all go through this method, using the repository's
        /// Get with the given expression.
        /// </summary>
        public Product GetOne(System.Linq.Expressions.Expression<Func<Product, bool>> where)
        {

            var Signal = productRepository.Get(where);

            return Signal;

        }
      

        /// <summary>
        /// Commits pending unit-of-work changes. Update and Delete call it after each repository
        /// change.
        /// </summary>
        public void Save()
        {
            unitOfWork.Commit();
        }

        /// <summary>
        /// Every call commits at once, so CreateProduct, UpdateProduct and insertActionLog perform
        /// separate commits for the product and for its log ID.
        /// </summary>
        public void Update(Product product)
        {
            productRepository.Update(product);
            this.Save();
        }

        /// <summary>
        /// WebUtility.HtmlEncode turns characters such as &lt;, &gt; and &amp; into entities. A
        /// null value comes back null, and concatenation then adds nothing to the log text.
        /// </summary>
        private static string HtmlText(string value)
        {
            return WebUtility.HtmlEncode(value);
        }


        #endregion

    }
}
