namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Registered by Bootstrapper for ReportSubscriberService, which offers no operations yet.
    /// </summary>
    public interface IReportSubscriberService
    {
    }
}
