namespace TormeTo.Enums
{
    /// <summary>
    /// Severity code of a counter health check (CameraHealthCheckStatus.StatusCode), with the
    /// numbers the plain-number health check beside it uses: 0 outside operating hours, 1
    /// critical (warnings), 2 error (failures), 3 never heard from.
    /// </summary>
    public enum CameraErrorStatusCodes
    {
        NOT_WITHIN_OH = 0,
        CRITICAL = 1,
        ERROR = 2,
        INIT = 3
    }
}
