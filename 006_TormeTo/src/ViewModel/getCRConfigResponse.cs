namespace TormeTo.ViewModel
{
    /// <summary>
    /// The answer of SystemController's getCRConfig: the CR setting value in data, with the outcome.
    /// </summary>
    public class getCRConfigResponse : MethodResponse
    {
    }
}
