namespace TormeTo.ViewModel
{
    /// <summary>
    /// The answer of SystemController's getServerList: the server domain list in data, with the outcome.
    /// </summary>
    public class getSDListResponse : MethodResponse
    {
    }
}
