namespace TormeTo.ViewModel
{
    /// <summary>
    /// The answer of SystemController's getDTR: the data transmission restriction in data, with the outcome.
    /// </summary>
    public class getDTRResponse : MethodResponse
    {
    }
}
