namespace TormeTo.ViewModel
{
    /// <summary>
    /// The links to the joined short video and the blob video the online simulator produced.
    /// </summary>
    public class FFOnlineSimulatorViewModel
    {
        public string VideoLink { get; set; }
        public string BlobLink { get; set; }
    }
}
