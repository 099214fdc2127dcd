namespace TormeTo.ViewModel
{
    /// <summary>
    /// The JSON answer of the web app's API actions: a status code (200 unless the action set a
    /// failure), the error message on failure, the payload and, for exports, the file's URL.
    /// </summary>
    public class APIRequestResponse
    {
        public int statusCode { get; set; } = 200;
        public string errorMessage { get; set; }
        public object Data { get; set; }
        public string URL { get; set; }
    }
}
