/*
 * Contract for queuing outgoing messages, with six GenerateEmailQueue overloads and two
 * GenerateTelegramQueue overloads. Each takes a recipient list and returns a long. The email
 * overloads cover every pairing of a company form (a CompanySetting, a nullable company id, or
 * none) with a content form (an EmailTemplateViewModel, or Subject and Content strings).
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Services.SpecificService
{
    public interface IMessageQueueGenerationService
    {
        /// <summary>
        /// In every email overload, attachments defaults to null and isSent is a nullable bool that
        /// defaults to false.
        /// </summary>
        long GenerateEmailQueue(List<string> recipients, CompanySetting companySetting, EmailTemplateViewModel emailTemplate, List<string> attachments = null, bool? isSent = false);
        long GenerateEmailQueue(List<string> recipients, CompanySetting companySetting, string Subject, string Content, List<string> attachments = null, bool? isSent = false);
        long GenerateEmailQueue(List<string> recipients, long? companyID, string Subject, string Content, List<string> attachments = null, bool? isSent = false);
        long GenerateEmailQueue(List<string> recipients, long? companyID, EmailTemplateViewModel emailTemplate, List<string> attachments = null, bool? isSent = false);
        long GenerateEmailQueue(List<string> recipients, EmailTemplateViewModel emailTemplate, List<string> attachments = null, bool? isSent = false);
        long GenerateEmailQueue(List<string> recipients, string Subject, string Content, List<string> attachments = null, bool? isSent = false);
        /// <summary>
        /// The Telegram overloads differ only in whether a nullable company id is passed. Source
        /// defaults to null and isSent to false.
        /// </summary>
        long GenerateTelegramQueue(List<string> recipients, long? companyID, string Content, string Source = null, bool? isSent = false);
        long GenerateTelegramQueue(List<string> recipients, string Content, string Source = null, bool? isSent = false);
    }
}
