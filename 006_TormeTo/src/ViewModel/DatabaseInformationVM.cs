namespace TormeTo.ViewModel
{
    /// <summary>The database sizes a server's scheduler reports with its heartbeat (kept as JSON on FFServer).</summary>
    public class DatabaseInformationVM
    {
        public string DatabaseServerSize { get; set; }
        public string DatabaseFileSize { get; set; }
    }
}
