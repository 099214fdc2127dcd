/*
 * Flat record for one branch: company and branch identifiers, email and social-media presentation
 * settings, promotional slots, and version and status tracking fields for each content kind. It
 * holds data only, since no member has logic, and ID is marked as the key through DataAnnotations.
 */
namespace TormeTo.Models
{
    using System.ComponentModel.DataAnnotations;
    using System;

    public class MMBranch
    {
        /// <summary>
        /// Key marks ID as the record identifier, separate from the int BranchID and the string
        /// BranchCode.
        /// </summary>
        [Key]
        public long ID { get; set; }
        public string CompanyCode { get; set; }
        public int BranchID { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string SoftwareName { get; set; }
        public string EmailTitle { get; set; }
        public string EmailDescription { get; set; }
        public string EmailLocation { get; set; }
        /// <summary>
        /// Status is a plain bool here, unlike the string Status fields further down.
        /// </summary>
        public bool Status { get; set; }
        public string EmailFbAlbumName { get; set; }
        public string EmailFbAlbumDescription { get; set; }
        public string EmailFbAlbumLocation { get; set; }
        public string BranchEmail { get; set; }
        public string EmailImageFolderName { get; set; }
        public string EmailHTMLTemplateFolderName { get; set; }
        public string EmailHTMLTemplateName { get; set; }
        /// <summary>
        /// UpdatedDate is a DateTime, while the later LastUpdate fields are longs, so the two kinds
        /// of update time are stored in different forms.
        /// </summary>
        public DateTime UpdatedDate { get; set; }
        public string BranchWebsite { get; set; }
        public bool IsFacebook { get; set; }
        public bool IsTwitter { get; set; }
        public bool IsPinterest { get; set; }
        public bool IsWeiBo { get; set; }
        public string MMLogFileName { get; set; }
        public int SocialMediaVersion { get; set; }
        public string TwitterDescription { get; set; }
        /// <summary>
        /// MagicMirrorVersion pairs with MagicMirrorVersionStatus at the end of the class rather
        /// than with a LastUpdate field.
        /// </summary>
        public string MagicMirrorVersion { get; set; }
        public string MagicMirrorConfigFile { get; set; }
        public string Logo { get; set; }
        public string Watermark { get; set; }
        /// <summary>
        /// There are four numbered promotional slots, each a text, image and URL triple. A fifth
        /// slot would need three new properties, because nothing here indexes them.
        /// </summary>
        public string PromotionalText1 { get; set; }
        public string PromotionalImage1 { get; set; }
        public string PromotionalURL1 { get; set; }
        public string PromotionalText2 { get; set; }
        public string PromotionalImage2 { get; set; }
        public string PromotionalURL2 { get; set; }
        public string PromotionalText3 { get; set; }
        public string PromotionalImage3 { get; set; }
        public string PromotionalURL3 { get; set; }
        public string PromotionalText4 { get; set; }
        public string PromotionalImage4 { get; set; }
        public string PromotionalURL4 { get; set; }
        /// <summary>
        /// From here each content kind repeats a pattern of a string Version, a string Status and a
        /// long LastUpdate. The photo frame, video, product and voucher kinds also carry a long
        /// Location, and all eight Version names match those on MMCustomizationSetting.
        /// </summary>
        public string EmailCustomizationVersion { get; set; }
        public string EmailCustomizationStatus { get; set; }
        public long EmailCustomizationLastUpdate { get; set; }
        public string SocialMediaCustomizationVersion { get; set; }
        public string SocialMediaCustomizationStatus { get; set; }
        public long SocialMediaCustomizationLastUpdate { get; set; }
        public string PhotoFrameCSVVersion { get; set; }
        public string PhotoFrameCSVStatus { get; set; }
        public long PhotoFrameCSVLastUpdate { get; set; }
        public long PhotoFrameCSVLocation { get; set; }
        public string PhotoFrameImageVersion { get; set; }
        public string PhotoFrameImageStatus { get; set; }
        public long PhotoFrameImageLastUpdate { get; set; }
        public long PhotoFrameImageLocation { get; set; }
        public string VideoVersion { get; set; }
        public string VideoStatus { get; set; }
        public long VideoLastUpdate { get; set; }
        public long VideoLocation { get; set; }
        public string ProductCSVVersion { get; set; }
        public string ProductCSVStatus { get; set; }
        public long ProductCSVLastUpdate { get; set; }
        public long ProductCSVLocation { get; set; }
        public string ProductImageVersion { get; set; }
        public string ProductImageStatus { get; set; }
        public long ProductImageLastUpdate { get; set; }
        public long ProductImageLocation { get; set; }
        public string VoucherVersion { get; set; }
        public string VoucherStatus { get; set; }
        public long VoucherLastUpdate { get; set; }
        public long VoucherLocation { get; set; }
        public string MagicMirrorVersionStatus { get; set; }
    }
}
