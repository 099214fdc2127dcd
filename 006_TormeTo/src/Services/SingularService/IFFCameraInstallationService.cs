/*
 * Declares creating an FFCameraInstallation and fetching an installation remark by a serial
 * string.
 */
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraInstallationService
    {
        void CreateCameraInstallation(FFCameraInstallation model);
        FFCameraInstallation GetInstallationRemark(string serial);
    }
}
