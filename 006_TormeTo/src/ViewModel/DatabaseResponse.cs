namespace TormeTo.ViewModel
{
    /// <summary>
    /// The outcome of a custom report or dashboard widget write: successful unless the write threw,
    /// then the exception's details; Data carries what the write made (a new report's ID).
    /// </summary>
    public class DatabaseResponse
    {
        public bool isSuccessful { get; set; } = true;
        public string errorMessage { get; set; }
        public object Data { get; set; }
    }
}
