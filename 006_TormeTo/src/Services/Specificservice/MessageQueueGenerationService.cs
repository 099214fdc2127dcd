/*
 * Builds outgoing email and Telegram message records and stores them in a message queue, returning
 * the record's ID. Every email overload ends in the one taking a CompanySetting and a template:
 * company-ID overloads look the settings up first, and the others pass null settings. Telegram
 * messages from a non-central server are first posted to a central API, and they are queued
 * locally only when that call doesn't report success. Recipient and attachment lists are joined
 * with "|" into single strings.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.SpecificService
{
    public class MessageQueueGenerationService : IMessageQueueGenerationService
    {
        private readonly ICompanySettingService companySettingService;
        private readonly IMessageQueueCompositeService messageQueueCompositeService;
        private readonly IServerIdentificationService serverIdentificationService;

        public MessageQueueGenerationService(ICompanySettingService companySettingService,
            IServerIdentificationService serverIdentificationService,
            IMessageQueueCompositeService messageQueueCompositeService)
        {
            this.companySettingService = companySettingService;
            this.serverIdentificationService = serverIdentificationService;
            this.messageQueueCompositeService = messageQueueCompositeService;
        }

        public long GenerateEmailQueue(List<string> recipients, CompanySetting companySetting, EmailTemplateViewModel emailTemplate, List<string> attachments = null, bool? isSent = null)
        {
            // A sender is set only when settings exist and SMTPUse is true; SMTPFrom is used, with
            // SMTPUsername passed as the default. With null settings or SMTPUse false, FromSender
            // stays null.
            string fromSender = (companySetting != null && companySetting.SMTPUse) ? companySetting.SMTPFrom.DefaultValueIfEmptyOrNull(companySetting.SMTPUsername) : null;
            // SendStatus maps isSent as follows: null gives Unsend, true gives Sent and false
            // gives Failed. A caller can therefore record an already-attempted send without it
            // being sent again from the queue.
            var emailQueue = new EmailMessage()
            {
                Subject = emailTemplate.Subject,
                Content = emailTemplate.Content,
                CompanyID = companySetting?.CompanyId,
                PathOfAttachments = attachments?.GetJoinString("|"),
                FromSender = fromSender,
                ToRecipient = recipients.GetJoinString("|"),
                SendStatus = isSent == null ? EmailSentStatusType.Unsend : (isSent.Value ? EmailSentStatusType.Sent : EmailSentStatusType.Failed)
            };
            messageQueueCompositeService.Insert(emailQueue);

            // The ID is read after Insert, so it reflects whatever Insert set on the entity.
            return emailQueue.ID;
        }
        public long GenerateEmailQueue(List<string> recipients, CompanySetting companySetting, string Subject, string Content, List<string> attachments = null, bool? isSent = null)
        {
            EmailTemplateViewModel emailTemplate = new EmailTemplateViewModel()
            {
                Subject = Subject,
                Content = Content
            };

            return GenerateEmailQueue(recipients, companySetting, emailTemplate, attachments, isSent);
        }
        public long GenerateEmailQueue(List<string> recipients, long? companyID, string Subject, string Content, List<string> attachments = null, bool? isSent = null)
        {
            // The lookup compares CompanyId with companyID as given, including when companyID is
            // null.
            var companySetting = companySettingService.GetCompanySetting(x => x.CompanyId == companyID);

            return GenerateEmailQueue(recipients, companySetting, Subject, Content, attachments, isSent);
        }
        public long GenerateEmailQueue(List<string> recipients, long? companyID, EmailTemplateViewModel emailTemplate, List<string> attachments = null, bool? isSent = null)
        {
            var companySetting = companySettingService.GetCompanySetting(x => x.CompanyId == companyID);
            return GenerateEmailQueue(recipients, companySetting, emailTemplate, attachments, isSent);
        }
        public long GenerateEmailQueue(List<string> recipients, EmailTemplateViewModel emailTemplate, List<string> attachments = null, bool? isSent = null)
        {
            // The cast selects the CompanySetting overload, since a bare null would also match the
            // long? companyID overload.
            return GenerateEmailQueue(recipients, (CompanySetting)null, emailTemplate, attachments, isSent);
        }
        public long GenerateEmailQueue(List <string> recipients, string Subject, string Content, List<string> attachments = null, bool? isSent = null)
        {
            return GenerateEmailQueue(recipients, (CompanySetting)null, Subject, Content, attachments, isSent);
        }

        public long GenerateTelegramQueue(List<string> recipients, long? companyID, string Content, string Source = null, bool? isSent = null)
        {
            // The server is used twice: its GUID is the default Source, and it decides whether to
            // call the central API.
            var server = serverIdentificationService.ThisServer();
            var telegramMessage = new TelegramMessage()
            {
                ToRecipient = recipients.GetJoinString("|"),
                Content = Content,
                CompanyID = companyID,
                Source = Source ?? server.GUID,
                SendStatus = isSent == null ? EmailSentStatusType.Unsend : (isSent.Value ? EmailSentStatusType.Sent : EmailSentStatusType.Failed)
            };

            // The response starts as a fresh object, so the check below still has something to
            // read when this is the central server or the API call throws.
            ResponseVM response = new ResponseVM();
            if (!server.IsCentralServer())
            {
                try
                {
                    response = Utility.PostUsingAPICall<ResponseVM>(Utility.CentralRCCPUrl + "/api/Action/CallTelegramToSend", telegramMessage, true);
                }
                catch (Exception)
                {

                }
            }
            
            // When no call was made, the call failed or the call was unsuccessful, the message is
            // queued locally, and the local ID is returned.
            if (!response.IsSuccessful)
            {
                messageQueueCompositeService.Insert(telegramMessage);
                return telegramMessage.ID;
            }
            else
            {
                // On success, the ID comes from the central server's ExtraInformation. For
                // example, "42" parses to 42, which is widened to long.
                return int.Parse(response.ExtraInformation.ToString());
            }
        }
        public long GenerateTelegramQueue(List<string> recipients, string Content, string Source = null, bool? isSent = null)
        {
            // The null goes to companyID, so the message has no company.
            return GenerateTelegramQueue(recipients, null, Content, Source, isSent);
        }
    }
}
