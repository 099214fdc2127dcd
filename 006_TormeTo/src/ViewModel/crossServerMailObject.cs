using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The body of a post to the mail relay: the e-mails to send.
    /// </summary>
    public class crossServerMailObject
    {
        public List<CrossServerMailModel> crossServerMailModel { get; set; }
    }
}
