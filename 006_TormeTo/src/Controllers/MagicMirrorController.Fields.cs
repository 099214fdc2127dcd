using System.Configuration;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;

namespace TormeTo.Controllers
{
    /// <summary>
    /// The services and folders the Magic Mirror pages share: company files under
    /// MagicMirror\{company}\ in the web root (served as TormeToURL + "MagicMirror/..."), the e-mail
    /// templates under MagicMirror\EmailTemplate\ (served from the MagicMirrorURL setting).
    /// </summary>
    public partial class MagicMirrorController : Controller
    {
        private readonly IMMBranchService mmBranchService;
        private readonly IMMUploadTaskService mmUploadTaskService;
        private readonly IMMModuleCompanyService mmModuleCompanyService;
        private readonly IMMCameraSettingService mmCameraSettingService;
        private readonly IMMPhotoGalleryService mmPhotoGalleryService;
        private readonly IMMCameraSettingCompositeService mmCameraSettingCompositeService;
        private readonly ICompanyService companyService;

        private readonly string magicMirror = Utility.Root() + @"MagicMirror\";
        private readonly string magicMirrorTemplatePath = Utility.Root() + @"MagicMirror\EmailTemplate\";
        private readonly string magicMirrorTemplateURL = ConfigurationManager.AppSettings["MagicMirrorURL"] + "EmailTemplate/";
        private readonly string tormeToURL = ConfigurationManager.AppSettings["TormeToURL"];

        public MagicMirrorController(IMMBranchService mmBranchService, IMMUploadTaskService mmUploadTaskService, IMMModuleCompanyService mmModuleCompanyService,
            IMMCameraSettingService mmCameraSettingService, IMMPhotoGalleryService mmPhotoGalleryService,
            IMMCameraSettingCompositeService mmCameraSettingCompositeService, ICompanyService companyService)
        {
            this.mmBranchService = mmBranchService;
            this.mmUploadTaskService = mmUploadTaskService;
            this.mmModuleCompanyService = mmModuleCompanyService;
            this.mmCameraSettingService = mmCameraSettingService;
            this.mmPhotoGalleryService = mmPhotoGalleryService;
            this.mmCameraSettingCompositeService = mmCameraSettingCompositeService;
            this.companyService = companyService;
        }
    }
}
