namespace TormeTo.ViewModel
{
    /// <summary>
    /// The answer of SystemController's getSMTP: the SMTP server setting in data, with the outcome.
    /// </summary>
    public class getSMTPResponse : MethodResponse
    {
    }
}
