/*
 * Fills the camera-setting view model from six lookup services, one list per property. The AE
 * mode, AV, TV and ISO option lists always come from the same full getters. The two overloads
 * differ only in the branch list and the saved camera settings. The parameterless overload loads
 * all branches and all settings, and the companyCode overload limits both lists to that company.
 * Each call builds a new view model and makes its own set of service calls. The only state the
 * methods use is the injected services.
 */
#region

using TormeTo.Converter;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

#endregion

namespace TormeTo.Services.CompositeService {
    public class MMCameraSettingCompositeService : IMMCameraSettingCompositeService
    {
        #region Constructor & Fields

        private readonly IMMBranchService mmBranchService;
        private readonly IMMCameraSettingAEModeService mmCameraSettingAEModeService;
        private readonly IMMCameraSettingAVService mmCameraSettingAVService;
        private readonly IMMCameraSettingTVService mmCameraSettingTVService;
        private readonly IMMCameraSettingISOService mmCameraSettingISOService;
        private readonly IMMCameraSettingService mmCameraSettingService;

        public MMCameraSettingCompositeService(IMMBranchService mmBranchService,
                                               IMMCameraSettingAEModeService mmCameraSettingAEModeService,
                                               IMMCameraSettingAVService mmCameraSettingAVService,
                                               IMMCameraSettingTVService mmCameraSettingTVService,
                                               IMMCameraSettingISOService mmCameraSettingISOService,
                                               IMMCameraSettingService mmCameraSettingService)
        {
            this.mmBranchService = mmBranchService;
            this.mmCameraSettingAEModeService = mmCameraSettingAEModeService;
            this.mmCameraSettingAVService = mmCameraSettingAVService;
            this.mmCameraSettingTVService = mmCameraSettingTVService;
            this.mmCameraSettingISOService = mmCameraSettingISOService;
            this.mmCameraSettingService = mmCameraSettingService;
        }

        #endregion

        /// <summary>
        /// Every list here comes from a full getter, so branches and saved settings from every
        /// company end up in the view.
        /// </summary>
        public MMCameraSettingViewModel GetCameraSetting()
        {
            MMCameraSettingViewModel view = new MMCameraSettingViewModel();
            view.mmBranchList = mmBranchService.GetBranch();
            view.mmCameraSettingAEModeList = mmCameraSettingAEModeService.GetMMCameraSettingAEModes();
            view.mmCameraSettingAVList = mmCameraSettingAVService.GetMMCameraSettingAVs();
            view.mmCameraSettingTVList = mmCameraSettingTVService.GetMMCameraSettingTVs();
            view.mmCameraSettingISOList = mmCameraSettingISOService.GetMMCameraSettingISOs();
            view.mmCameraSettingList = mmCameraSettingService.GetMMCameraSettings();
            return view;
        }
        /// <summary>
        /// Only the branch list and the saved settings are narrowed to companyCode. The AE mode,
        /// AV, TV and ISO lists match those of the parameterless overload.
        /// </summary>
        public MMCameraSettingViewModel GetCameraSetting(string companyCode)
        {
            MMCameraSettingViewModel view = new MMCameraSettingViewModel();
            view.mmBranchList = mmBranchService.GetCompanyCode(companyCode);
            view.mmCameraSettingAEModeList = mmCameraSettingAEModeService.GetMMCameraSettingAEModes();
            view.mmCameraSettingAVList = mmCameraSettingAVService.GetMMCameraSettingAVs();
            view.mmCameraSettingTVList = mmCameraSettingTVService.GetMMCameraSettingTVs();
            view.mmCameraSettingISOList = mmCameraSettingISOService.GetMMCameraSettingISOs();
            // Filters by equality on CompanyCode. For example, passing "AB01" keeps only the
            // settings whose CompanyCode is "AB01".
            view.mmCameraSettingList = mmCameraSettingService.GetMany(m => m.CompanyCode == companyCode);
            return view;
        }
    }
}
