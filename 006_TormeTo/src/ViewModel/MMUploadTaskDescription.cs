/*
 * String constants naming upload task descriptions. The first group uses spaced, title-case
 * labels, and the ASSET_ group uses joined PascalCase keys.
 */
namespace TormeTo.ViewModel
{
    /// <summary>
    /// These are const members, so their values are compiled into the code that uses them. Changing
    /// a value means recompiling that code.
    /// </summary>
    public static class MMUploadTaskDescription
    {
        public const string IDLE_VIDEO = "Idle Video";
        public const string PHOTO_FRAME = "Photo Frame";
        public const string PROPS = "Props";
        public const string VOUCHER = "Voucher";
        public const string EMAIL_TITLE = "Email Title";
        public const string EMAIL_TEXT = "Email Text";
        public const string FACEBOOK = "Facebook";
        public const string TWITTER = "Twitter";
        public const string ASSETS = "Assets";
        public const string PRODUCT_SLIP = "Product Slip";
        public const string GAME_OBJECT = "Game Object";

        /// <summary>
        /// These values contain no spaces, unlike the labels above. Any comparison against them has
        /// to use this exact joined form.
        /// </summary>
        public const string ASSET_PRODUCT_SLIP_LOGO = "ProductSlipLogo";
        public const string ASSET_PRODUCT_SLIP_TEXT = "ProductSlipText";
        public const string ASSET_VOUCHER_LOGO = "VoucherLogo";
        public const string ASSET_VOUCHER_DISCOUNT_IMAGE = "VoucherDiscountImage";
        public const string ASSET_VOUCHER_TEXT_1 = "VoucherText1";
        public const string ASSET_VOUCHER_TEXT_2 = "VoucherText2";
    }
}
