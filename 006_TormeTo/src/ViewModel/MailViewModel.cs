using System.Collections.Generic;
using System.Net.Mail;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One email for EmailHelper.SendEmail: subject, HTML body, recipients, blind copies, the paths
    /// of the files to attach and an optional alternate view.
    /// </summary>
    public class MailViewModel
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<string> To { get; set; }
        public List<string> Bcc { get; set; }
        public List<string> Attachments { get; set; }
        public AlternateView AlternateView { get; set; }
    }
}
