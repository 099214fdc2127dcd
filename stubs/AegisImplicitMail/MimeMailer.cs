// Stand-in for AegisImplicitMail (not served): a mail message and a mailer that sends it over
// SMTP, with implicit TLS (SSL from the first byte), STARTTLS or neither. MailKit does the SMTP.
using System;
using System.Net.Mail;
using MailKit.Security;
using MimeKit;

namespace AegisImplicitMail
{
    /// <summary>How the connection is secured. The code casts its own SSLType (None, SSL, TLS, Auto)
    /// less one to this, so SSL is 0 and None falls to -1.</summary>
    public enum SslMode
    {
        None = -1,
        Ssl = 0,
        Tls = 1,
        Auto = 2
    }

    public enum AuthenticationType
    {
        PlainText,
        Base64
    }

    public class MimeMailMessage : MailMessage
    {
    }

    public class MimeAttachment : Attachment
    {
        public MimeAttachment(string fileName) : base(fileName)
        {
        }
    }

    public class MimeMailer
    {
        public string Host { get; set; }
        public int Port { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public SslMode SslType { get; set; }
        public AuthenticationType AuthenticationMode { get; set; }

        public void SendMail(MailMessage message)
        {
            using (var mime = MimeMessage.CreateFromMailMessage(message))
            using (var client = new MailKit.Net.Smtp.SmtpClient())
            {
                client.Connect(Host, Port, Secure(SslType));
                if (!string.IsNullOrEmpty(User))
                {
                    // Base64 asks for LOGIN, plain text for PLAIN, where the server offers them.
                    client.AuthenticationMechanisms.Remove(AuthenticationMode == AuthenticationType.Base64 ? "PLAIN" : "LOGIN");
                    client.Authenticate(User, Password ?? string.Empty);
                }
                client.Send(mime);
                client.Disconnect(true);
            }
        }

        private static SecureSocketOptions Secure(SslMode mode)
        {
            switch (mode)
            {
                case SslMode.Ssl: return SecureSocketOptions.SslOnConnect;
                case SslMode.Tls: return SecureSocketOptions.StartTls;
                case SslMode.Auto: return SecureSocketOptions.Auto;
                default: return SecureSocketOptions.None;
            }
        }
    }
}
