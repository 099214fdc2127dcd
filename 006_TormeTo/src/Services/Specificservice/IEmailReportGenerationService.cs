using TormeTo.ViewModel;
using System;

namespace TormeTo.Services.SpecificService
{
    /// <summary>
    /// Builds emailed reports and adds them to the outgoing queue.
    /// </summary>
    public interface IEmailReportGenerationService
    {
        /// <summary>
        /// Defaults (id 0, hour -1, nulls) stand for "not given"; testSendTo sends to another
        /// address, and ignoreSkip overrides skipping.
        /// </summary>
        ResponseVM GenerateEmailReportAndQueue(int sEmailId = 0, int hour = -1, string companyCode = null, DateTime? specificDate = null, string testSendTo = null, bool ignoreSkip = false);

        /// <summary>The valid addresses of the mail's user group, or of its single mails when it has none.</summary>
        System.Collections.Generic.List<string> GetRecipientsOfEmail(TormeTo.Models.ScheduledEmail mail);
    }
}
