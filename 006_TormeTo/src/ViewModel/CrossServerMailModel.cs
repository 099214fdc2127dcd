using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One e-mail as posted to the mail relay's /api/action/sendMail: recipients, subject, HTML
    /// body, optional attachments and inline picture, and the company and server it is for.
    /// </summary>
    public class CrossServerMailModel
    {
        public List<string> To { get; set; } = new List<string>();
        public List<string> Bcc { get; set; } = new List<string>();
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<attachmentObject> attachmentObject { get; set; }
        public byte[] alternateViewFile { get; set; }
        public string companyCode { get; set; }
        public string Server { get; set; }
    }
}
