using System;
using TormeTo.Models;
using TormeTo.Services.SingularService;

namespace TormeTo.Controllers
{
    /// <summary>
    /// Written from its callers (ActionController.10): the camera look-up they open with
    /// <c>using (new CameraService())</c>, handed on to IFFCameraService from the container.
    /// </summary>
    public class CameraService : IDisposable
    {
        private readonly IFFCameraService ffCameraService = MvcApplication.container.GetInstance<IFFCameraService>();

        public FFCamera GetCameraBySerial(string serial)
        {
            return ffCameraService.GetCamera(c => c.Serial == serial);
        }

        public void Dispose()
        {
        }
    }
}
