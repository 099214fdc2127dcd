/*
 * Provides the product pages' labels, buttons, titles and placeholders as static get-only
 * properties backed by Language.Resources.Language and resolved again on each read. Most
 * properties forward a single key, while one joins two keys into a longer caption. The class holds
 * no fields, so reading the properties in any order gives the same results as long as the
 * resources are unchanged.
 */
using Language.Resources;

namespace TormeTo.Helper
{
    /// <summary>
    /// Not every member carries the ProductPage_ prefix: Section_ProductID, Brand_Logo and
    /// ProducctPage_Paired are named exactly as written here. Callers must use those exact names.
    /// </summary>
    public static class ProductPage
    {
        public static string ProductPage_Placeholder_fillinfield { get { return Language.Resources.Language.Placeholder_Ask_For_Input; } }
        
        /// <summary>
        /// Joins Others_Upload and Others_CompanyLogo with a single space, in that fixed order. If
        /// the two keys read "Upload" and "Company Logo", the result is "Upload Company Logo". A
        /// translation cannot change the word order through the resources alone, and a new string
        /// is built on every read.
        /// </summary>
        public static string ProductPage_UploadLogo { get { return Language.Resources.Language.Others_Upload + " " + Language.Resources.Language.Others_CompanyLogo; } } //Upload Company's Logo
        /// <summary>
        /// The key prefix here is Other_ rather than the Others_ used by its neighbours, so this
        /// entry must be looked up under that name.
        /// </summary>
        public static string ProductPage_LastUpdatedDate { get { return Language.Resources.Language.Other_LatestUpdatedDate; } }
        public static string ProductPage_CreatedDate { get { return Language.Resources.Language.Others_CreatedDate; } }
        public static string ProductPage_AsktoAddBrand { get { return Language.Resources.Language.Product_AsktoaddBrand; } }
        public static string ProductPage_CreateBrand { get { return Language.Resources.Language.Product_CreateBrand; } }
        public static string ProductPage_BtnBrowse { get { return Language.Resources.Language.Others_Browse; } }
        public static string ProductPage_BtnChange { get { return Language.Resources.Language.Others_Change; } }
        public static string Section_ProductID { get { return Language.Resources.Language.Product_ProductID; } }
        public static string Brand_Logo { get { return Language.Resources.Language.Product_BrandLogo; } }
        public static string ProductPage_Currency { get { return Language.Resources.Language.Others_Currency; } }
        public static string ProductPage_NormalPrice { get { return Language.Resources.Language.Product_NormalPrice; } }
        public static string ProductPage_DiscountedPrice { get { return Language.Resources.Language.Product_DiscountedPrice; } }
        public static string ProductPage_UnitPrice { get { return Language.Resources.Language.Product_UnitPrice; } }
        /// <summary>
        /// The property name says QRLink while the key is Product_QRCode. Renaming either side
        /// means updating this mapping by hand.
        /// </summary>
        public static string ProductPage_QRLink { get { return Language.Resources.Language.Product_QRCode; } }
        public static string ProductPage_Promo { get { return Language.Resources.Language.Product_Promotion; } }
        public static string ProductPage_Others { get { return Language.Resources.Language.Others_Others; } }
        public static string ProducctPage_Paired { get { return Language.Resources.Language.Product_PairedLabel; } }
        public static string ProductPage_ProductPageTitle { get { return Language.Resources.Language.Title_Product; } }
        public static string ProductPage_ProductName { get { return Language.Resources.Language.Others_ProductName; } }
        public static string ProductPage_Price { get { return Language.Resources.Language.Others_Price; } }
        public static string ProductPage_Barcode { get { return Language.Resources.Language.Others_Barcode; } }
        public static string ProductPage_Template { get { return Language.Resources.Language.Others_Template; } }
        public static string ProductPage_Category { get { return Language.Resources.Language.Others_Category; } }
        public static string ProductPage_Brand { get { return Language.Resources.Language.Others_Brand; } }
        public static string ProductPage_AddSingleProductTitle { get { return Language.Resources.Language.Title_AddSingleProduct; } }
        public static string ProductPage_ProductListTitle { get { return Language.Resources.Language.Title_ProductList; } }
        public static string ProductPage_AddSingleProduct { get { return Language.Resources.Language.Others_AddSingleProduct; } }
        /// <summary>
        /// The key Others_BulkImportCSV names the file type, which the shorter property name leaves
        /// out.
        /// </summary>
        public static string ProductPage_BulkImport { get { return Language.Resources.Language.Others_BulkImportCSV; } }
        public static string ProductPage_Export { get { return Language.Resources.Language.Others_Export; } }
        public static string ProductPage_AddProduct { get { return Language.Resources.Language.Others_AddProduct; } }
        public static string ProductPage_Create { get { return Language.Resources.Language.Others_Create; } }
        /// <summary>
        /// Reads the same Others_Cancel key as DashboardLayout_Cancel and TopNavbar_Cancel, so one
        /// resource change updates the cancel text in all three places.
        /// </summary>
        public static string ProductPage_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
        public static string ProductPage_Upload { get { return Language.Resources.Language.Others_Upload; } }
        public static string ProductPage_Description { get { return Language.Resources.Language.Others_Description; } }
        /// <summary>
        /// InputPlaceholder has no category prefix, unlike the Placeholder_Ask_For_Input key behind
        /// ProductPage_Placeholder_fillinfield, so the two placeholders come from separate entries.
        /// </summary>
        public static string ProductPage_InputPlaceholder { get { return Language.Resources.Language.InputPlaceholder; } }
        public static string ProductPage_AddBrand { get { return Language.Resources.Language.Product_AddBrand; } }
        public static string ProductPage_ProductDetailPage { get { return Language.Resources.Language.Product_Productdetail; } } //Product Details
        public static string ProductPage_Save { get { return Language.Resources.Language.Others_Save; } }
    }
}
