using TormeTo.Enums;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The SMTP server settings kept as JSON in the SMTP_Config system setting
    /// (SystemSettingsService.getSMTPSetting) and used to send mail.
    /// </summary>
    public class EmailServerSetting
    {
        public bool SMTPUse { get; set; }
        public string SMTPServer { get; set; }
        public int SMTPPort { get; set; }
        public bool SMTPRequiredAuthentication { get; set; }
        public string SMTPUsername { get; set; }
        public string SMTPPassword { get; set; }
        public string SMTPFrom { get; set; }
        public SSLType SMTPUseSSL { get; set; }
    }
}
