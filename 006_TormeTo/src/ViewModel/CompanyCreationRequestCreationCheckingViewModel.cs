namespace TormeTo.ViewModel
{
    /// <summary>The outcome of one company creation request: made or not, and why not.</summary>
    public class CompanyCreationRequestCreationCheckingViewModel
    {
        public bool IsCreated { get; set; }
        public string Message { get; set; }
    }
}
