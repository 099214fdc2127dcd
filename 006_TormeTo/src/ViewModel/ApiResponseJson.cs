namespace TormeTo.ViewModel
{
    /// <summary>
    /// The JSON reply of the product and widget actions: an HTTP status (200 unless a failure
    /// sets 500), the error text, and the data. (The file is not ApiResponse.cs because that name
    /// differs from APIResponse.cs only in case, and MSBuild keeps only one of the two.)
    /// </summary>
    public class ApiResponse
    {
        public int Status { get; set; } = 200;
        public string Error { get; set; }
        public object Data { get; set; }
    }
}
