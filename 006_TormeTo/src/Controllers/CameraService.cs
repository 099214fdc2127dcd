namespace TormeTo.Controllers
{
    /// <summary>
    /// Written from its callers (ActionController.IncidentScannerAndCounterRequests): the camera look-up they open with
    /// <c>using (new CameraService())</c>. A camera of those endpoints is a counter, so it is
    /// CounterService's GetCameraBySerial.
    /// </summary>
    public class CameraService : CounterService
    {
    }
}
