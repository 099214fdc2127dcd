using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace TormeTo.Controllers
{
    // Written from the callers in ActionController.LanguageApprovalAndReportTrigger/.ReportRenderingAndSending (the PhantomJS report pipeline):
    // triggerGenerateReport logs each scheduled email's render here, and triggerSendReport
    // sends what was rendered, logging each send.
    public partial class ActionController
    {
        /// <summary>Logs one render of a scheduled email (status 1 success, 0 failure); a test run is written to the text log only, so it does not count as a day's attempt.</summary>
        public void logGenerateFunction(ScheduledEmail se, GenerateReportErrorMessage message, int status, Stopwatch watch, string filePath, DateTime? currentDate = null, bool test = false)
        {
            var log = new generateEmailLogs
            {
                generateStatusDateTime = currentDate ?? DateTime.UtcNow,
                generateStatus = (short)status,
                generateErrorLogs = message.GetEnumDescription(),
                ScheduledEmailID = se.ID,
                GeneratedFile = filePath,
                TimeTaken = watch.ElapsedMilliseconds
            };
            Utility.writeLogs(se.ID + " " + status + " " + log.generateErrorLogs + " " + filePath + "\r\n", "generateReport" + DateTime.UtcNow.ToString("dd-MM-yyyy") + ".txt");
            if (!test)
                generateEmailLogService.CreateGenerateEmailLog(log);
        }

        /// <summary>
        /// Mails each scheduled email's report rendered on the day (specificDate or today) to its
        /// user group or single addresses, and logs the send. A mail with no rendered file that day
        /// is skipped: its frequency was settled when it was rendered (overrideFrequency there).
        /// </summary>
        public bool sendEmailReport(List<ScheduledEmail> mailList, bool overrideFrequency = false, DateTime? specificDate = null, bool test = false)
        {
            bool allSent = true;
            DateTime day = (specificDate ?? DateTime.UtcNow).Date;
            foreach (ScheduledEmail mail in mailList.Where(m => m != null))
            {
                var generated = (mail.GenerateEmailLogs ?? new List<generateEmailLogs>()).Where(g => g.generateStatus == (int)EmailComponentStatus.Success && g.generateStatusDateTime.Date == day && File.Exists(g.GeneratedFile))
                    .OrderByDescending(o => o.generateStatusDateTime).FirstOrDefault();
                if (generated == null)
                    continue;

                List<string> recipients = emailReportGenerationService.GetRecipientsOfEmail(mail);

                ResponseVM response = ResponseVM.CreateFail(GenerateReportErrorMessage.EmptyRecipient.GetEnumDescription());
                if (recipients.Count > 0)
                {
                    var vm = new MailViewModel
                    {
                        Subject = "FensaTix - " + Path.GetFileNameWithoutExtension(generated.GeneratedFile),
                        Body = "<p>Please find attached the scheduled report.</p>",
                        To = recipients,
                        Attachments = new List<string> { generated.GeneratedFile }
                    };
                    response = emailHelperService.SendEmail(ffCompositeService.setMailSettings(mail.CompanyCode), vm) ?? response;
                }
                allSent &= response.IsSuccessful;

                var log = new sendEmailLogs { sendStatusDateTime = specificDate ?? DateTime.UtcNow, sendStatus = (short)(response.IsSuccessful ? 1 : 0), sendErrorLogs = response.ErrorMessage, ScheduledEmailID = mail.ID };
                if (!test)
                    sendEmailLogService.CreateSendEmailLog(log);
            }
            return allSent;
        }
    }
}
