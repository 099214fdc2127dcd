namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Registered by Bootstrapper for WidgetMetricSetService, which offers no operations yet.
    /// </summary>
    public interface IWidgetMetricSetService
    {
    }
}
