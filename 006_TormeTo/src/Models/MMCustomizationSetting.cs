/*
 * Holds eight content version strings plus a CompanyCode. Each Version property shares its name
 * with one on MMBranch, but no Status, LastUpdate or Location fields are kept here.
 */
namespace TormeTo.Models
{
    using System.ComponentModel.DataAnnotations;

    public class MMCustomizationSetting
    {
        [Key]
        public long ID { get; set; }
        public string EmailCustomizationVersion { get; set; }
        public string SocialMediaCustomizationVersion { get; set; }
        public string PhotoFrameCSVVersion { get; set; }
        public string PhotoFrameImageVersion { get; set; }
        public string VideoVersion { get; set; }
        public string ProductCSVVersion { get; set; }
        public string ProductImageVersion { get; set; }
        public string VoucherVersion { get; set; }
        public string CompanyCode { get; set; }
    }
}
