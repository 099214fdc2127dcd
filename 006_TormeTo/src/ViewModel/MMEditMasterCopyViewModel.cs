using System;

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
}
