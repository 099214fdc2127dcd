/*
 * Declares the API action contract, fetching unread actions either unfiltered or for one company
 * code and camera name.
 */
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public interface IApiActionCompositeService
    {
        APIResponse GetUnreadActions();

        APIResponse GetUnreadActionsPi(string companyCode, string cameraName);
    }
}
