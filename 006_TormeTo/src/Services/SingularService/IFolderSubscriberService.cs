namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Registered by Bootstrapper for FolderSubscriberService, which offers no operations yet.
    /// </summary>
    public interface IFolderSubscriberService
    {
    }
}
