namespace TormeTo.ViewModel
{
    /// <summary>
    /// The answer of SystemController's GetDataManagerServer: the data manager API server in data, with the outcome.
    /// </summary>
    public class getDMServerResponse : MethodResponse
    {
    }
}
