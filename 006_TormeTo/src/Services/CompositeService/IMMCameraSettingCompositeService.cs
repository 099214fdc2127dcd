/*
 * Declares two ways to fetch an MMCameraSettingViewModel: by company code, or with no argument at
 * all.
 */
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public interface IMMCameraSettingCompositeService
    {
        MMCameraSettingViewModel GetCameraSetting(string companyCode);
        MMCameraSettingViewModel GetCameraSetting();
    }
}
