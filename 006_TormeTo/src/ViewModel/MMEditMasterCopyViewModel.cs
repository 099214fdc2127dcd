using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>The company's Magic Mirror e-mail master copy: texts, logo, watermark and promotion.</summary>
    public class MMEditMasterCopyViewModel
    {
        public string EmailTitle { get; set; }
        public string EmailDescription { get; set; }
        public DateTime UpdatedDate { get; set; }
        public string PromotionalText { get; set; }
        public string PromotionalImageURL { get; set; }
        public LogoViewModel Logo { get; set; }
        public WaterMarkViewModel WaterMark { get; set; }
        public PromotionViewModel Promotion { get; set; }
        public List<EmailCustomizationBranchesViewModel> EmailCustomizationBranchesView { get; set; }
    }

    public class LogoViewModel
    {
        public string logoName { get; set; }
        public string logoPath { get; set; }
        public bool logoExist { get; set; }
    }

    public class WaterMarkViewModel
    {
        public string watermarkName { get; set; }
        public string watermarkPath { get; set; }
        public bool watermarkExist { get; set; }
    }

    public class PromotionViewModel
    {
        public string promotionName { get; set; }
        public string promotionPath { get; set; }
        public bool promotionExist { get; set; }
    }

    /// <summary>A branch's state of the e-mail customization.</summary>
    public class EmailCustomizationBranchesViewModel
    {
        public string BranchName { get; set; }
        public string EmailCustomizationStatus { get; set; }
        public DateTime EmailCustomizationLastUpdate { get; set; }
        public int MagicMirrorCount { get; set; }
    }

    /// <summary>The company's Facebook album and Twitter texts and each branch's state of them.</summary>
    public class MMSocialMediaViewModel
    {
        public string EmailFbAlbumDescription { get; set; }
        public string TwitterDescription { get; set; }
        public DateTime UpdatedDate { get; set; }
        public List<SocialMediaCustomizationBranchesViewModel> SocialMediaCustomizationBranchesView { get; set; }
    }

    public class SocialMediaCustomizationBranchesViewModel
    {
        public string BranchName { get; set; }
        public string SocialMediaCustomizationStatus { get; set; }
        public DateTime SocialMediaCustomizationLastUpdate { get; set; }
        public int MagicMirrorCount { get; set; }
    }

    /// <summary>A picture a Magic Mirror camera took (isTestImage: a single test shot).</summary>
    public class CameraSettingImageViewModel
    {
        public string BranchId { get; set; }
        public string ImageName { get; set; }
        public long ImageDateTime { get; set; }
        public string ImageURL { get; set; }
        public bool isTestImage { get; set; }
    }
}
