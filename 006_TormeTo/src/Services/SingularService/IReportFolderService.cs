namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Registered by Bootstrapper for ReportFolderService, which offers no operations yet.
    /// </summary>
    public interface IReportFolderService
    {
    }
}
