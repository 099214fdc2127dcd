namespace TormeTo.Models
{
    /// <summary>
    /// Written from its caller (ActionController "HealthCheck"): the health check of the second
    /// protocol, of which the endpoint reads the firmware version.
    /// </summary>
    public class CameraHealthCheckV2
    {
        public string version { get; set; }
    }
}
