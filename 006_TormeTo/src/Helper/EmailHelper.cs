/*
 * Sends an HTML email through the SMTP server described by a MailServerViewModel and reports the
 * outcome in a ResponseVM instead of throwing. SendEmail is the entry point: it rewrites certain
 * sender addresses, then hands off to SendEmailNormal, which builds a System.Net.Mail message and
 * SmtpClient. SendEmailNormal retries itself once without SSL when an unauthenticated send with
 * Auto SSL fails with an SmtpException. SendEmailSSL builds a similar message with the
 * AegisImplicitMail MimeMailer instead. Several steps write back into the caller's model, so the
 * same instance can differ after the call.
 */
using AegisImplicitMail;
using TormeTo.Enums;
using TormeTo.ViewModel;
using System;
using System.Net;
using System.Net.Mail;
using System.Web;

namespace TormeTo.Helper
{
    public class EmailHelper
    {
        #region [Email]
        /// <summary>
        /// Returns the result of SendEmailNormal. If that method throws, the exception is logged
        /// with both view models and the empty response created here is returned instead.
        /// </summary>
        public ResponseVM SendEmail(MailServerViewModel model, MailViewModel mail)
        {
            var reponse = new ResponseVM();
            // Two specific sender addresses are swapped for a fixed third one. This assignment
            // changes the caller's model, not a copy.
            if (model.SMTPFrom == "staff@mailhost.example" || model.SMTPFrom == "sales@mailhost.example")
                model.SMTPFrom = "postmaster@mailhost.example";
            try
            {
                reponse = SendEmailNormal(model, mail);
            }
            catch (Exception ex)
            {
                ex.WriteExceptionLog(model, mail);
            }

            return reponse;
        }
		
        private ResponseVM SendEmailSSL(MailServerViewModel model, MailViewModel mail)
        {
            var reponse = new ResponseVM();
            try
            {
                var mailMsg = new MimeMailMessage();
                var mailer = new MimeMailer();
                mailer.User = model.SMTPUsername;
                mailer.Password = model.SMTPPassword;
                // Maps the SSL setting onto SslMode by its underlying number minus one. For
                // example, an SSLType whose value is 2 becomes the SslMode whose value is 1, so
                // the two enums must stay aligned for this shift to hold.
                mailer.SslType = (SslMode)((int)model.SMTPUseSSL - 1);
                mailer.AuthenticationMode = AuthenticationType.Base64;

                mailer.Host = model.SMTPServer;
                mailer.Port = Convert.ToInt16(model.SMTPPort);

                mailMsg.IsBodyHtml = true;
                mailMsg.Subject = mail.Subject;
                mailMsg.Body = mail.Body.RemoveAllClause("<", ">").Replace("&nbsp;", "");

                // A malformed sender or recipient address and an empty or null To list all end
                // here, returning the SMTPNotEmail message without sending.
                try
                {
                    mailMsg.From = new MailAddress(model.SMTPFrom);

                    if (mail.To != null && mail.To.Count > 0)
                    {
                        foreach (var i in mail.To)
                            mailMsg.To.Add(new MailAddress(i));
                    }
                    else
                    {
                        throw new InvalidOperationException("Recipient Not Specified");
                    }
                }
                catch
                {
                    reponse.ErrorMessage = sendReportErrorMessage.SMTPNotEmail.GetEnumDescription();
                    return reponse;
                }

                foreach (var i in mail.Attachments)
                    mailMsg.Attachments.Add(new MimeAttachment(i));
                mailer.SendMail(mailMsg);
                reponse.IsSuccessful = true;
            }
            catch (Exception ex)
            {
                ex.WriteExceptionLog(model, mail);
            }
            return reponse;
        }
        /// <summary>
        /// Success sets IsSuccessful and the text "Successfully Sent". Address errors, SMTP errors
        /// and any other exception each fill ErrorMessage and ExtraInformation instead.
        /// </summary>
        private ResponseVM SendEmailNormal(MailServerViewModel model, MailViewModel mail)
        {
            var reponse = new ResponseVM();
            try
            {

                NetworkCredential NetworkCred = new NetworkCredential();
                SmtpClient smtp = new SmtpClient();
                smtp.Host = model.SMTPServer;
                smtp.Port = model.SMTPPort;
                // Default credentials are used only when the server needs no authentication.
                // Otherwise the explicit username and password below are attached.
                smtp.UseDefaultCredentials = !model.SMTPRequiredAuthentication;
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                // Any SSLType whose underlying value is not 0 turns SSL on, so a send set to Auto
                // also starts with SSL.
                smtp.EnableSsl = ((uint)model.SMTPUseSSL != 0);
                if (model.SMTPRequiredAuthentication)
                {
                    NetworkCred.UserName = model.SMTPUsername;
                    NetworkCred.Password = model.SMTPPassword;
                    smtp.Credentials = NetworkCred;
                }

                MailMessage mailMsg = new MailMessage();
                mailMsg.IsBodyHtml = true;
                mailMsg.Body = mail.Body;
                mailMsg.Subject = mail.Subject;
                try
                {
                    mailMsg.From = new MailAddress(model.SMTPFrom);
                    if (mail.To != null && mail.To.Count > 0)
                    {
                        foreach (var i in mail.To)
                        {
                            mailMsg.To.Add(new MailAddress(i));
                        }

                    }
                    else
                    {
                        throw new InvalidOperationException("Recipient Not Specified");
                    }
                    // Bcc is optional and a null list is skipped. Each entry that is present must
                    // parse as an address, or the whole send stops with the SMTPNotEmail error.
                    if (mail.Bcc != null)
                        foreach (var i in mail.Bcc)
                        {
                            mailMsg.Bcc.Add(new MailAddress(i));
                        }


                }
                catch (Exception ex)
                {
                    reponse.ErrorMessage = sendReportErrorMessage.SMTPNotEmail.GetEnumDescription();
                    reponse.ExtraInformation = ex.GetExceptionDetails();
                    return reponse;
                }
                if (mail.AlternateView != null)
                {
                    mailMsg.AlternateViews.Add(mail.AlternateView);
                }

                if (mail.Attachments != null)
                {
                    foreach (var i in mail.Attachments)
                    {
                        mailMsg.Attachments.Add(new MimeAttachment(i));
                    }
                }

                try
                {
                    smtp.Send(mailMsg);
                    mailMsg.Dispose();
                    reponse.IsSuccessful = true;
                    reponse.ErrorMessage = "Successfully Sent";
                }
                catch (SmtpException smtpex)
                {
                    // With Auto SSL and no authentication, the model is switched to None and the
                    // method calls itself once. The retry cannot recurse again because the setting
                    // is no longer Auto. Its response replaces this one, and the caller's model
                    // keeps None afterwards.
                    if (model.SMTPUseSSL == SSLType.Auto && !model.SMTPRequiredAuthentication)
                    {
                        model.SMTPUseSSL = SSLType.None;
                        reponse = SendEmailNormal(model, mail);
                    }
                    else
                    {
                        reponse.ErrorMessage = smtpex.Message;
                        reponse.ExtraInformation = smtpex.GetExceptionDetails();
                    }

                }

            }
            catch (Exception ex)
            {
                // Exceptions outside the address and SMTP blocks, such as one thrown while adding
                // an attachment, are logged and their message is returned rather than rethrown.
                ex.WriteExceptionLog(model, mail);
                reponse.ErrorMessage = ex.Message;
                reponse.ExtraInformation = ex.GetExceptionDetails();
            }
            return reponse;
        }
        #endregion
    }
}
