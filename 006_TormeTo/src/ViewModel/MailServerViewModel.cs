using TormeTo.Enums;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The SMTP server EmailHelper.SendEmail sends through; made empty, or from a company's SMTP settings.
    /// </summary>
    public class MailServerViewModel
    {
        public string SMTPServer { get; set; }
        public int SMTPPort { get; set; }
        public SSLType SMTPUseSSL { get; set; }
        public bool SMTPRequiredAuthentication { get; set; }
        public string SMTPUsername { get; set; }
        public string SMTPPassword { get; set; }
        public string SMTPFrom { get; set; }

        public MailServerViewModel()
        {
        }

        public MailServerViewModel(CompanySetting setting)
        {
            SMTPServer = setting.SMTPServer;
            SMTPPort = setting.SMTPPort;
            SMTPUseSSL = setting.SMTPUseSSL;
            SMTPRequiredAuthentication = setting.SMTPRequiredAuthentication;
            SMTPUsername = setting.SMTPUsername;
            SMTPPassword = setting.SMTPPassword;
            SMTPFrom = setting.SMTPFrom;
        }
    }
}
