namespace TormeTo.ViewModel
{
    /// <summary>
    /// Outcome of sending a file to the file server: success, and the server's reply or the error.
    /// </summary>
    public class FileTransferAPIViewModel
    {
        public bool IsSuccessful { get; set; }
        public string Message { get; set; }
    }
}
