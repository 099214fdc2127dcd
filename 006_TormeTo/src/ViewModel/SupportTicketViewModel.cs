/*
 * Describes a company's support plan with nullable contract and warranty rates and counts. It also
 * extends the SupportTicket model so that message content passes through Utility.SanitizeHtml on
 * every set, and it carries attachment file names as a public field.
 */
using TormeTo.Helper;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    public class SupportPlanViewModel
    {
        public long ID { get; set; }
        public string ServerGuid { get; set; }
        public long? CompanyId { get; set; }
        public long? SupportContractTypeId { get; set; }
        public decimal? SupportContractMonthlyRate { get; set; }
        public long? ExtendedWarrantyYearCount { get; set; }
        public decimal? ExtendedWarrantyMonthlyRate { get; set; }
        public long? OriginalWarrantyYearCount { get; set; }
        public bool IsResellerEndClient { get; set; }
        public string SupportContractPlanName { get; set; } = "";
    }

    public class SupportTicketViewModel : SupportTicket
    {
        // Overide
        private string _MessageContent;

        /// <summary>
        /// new hides the base member only when the object is used as this type; code holding a
        /// SupportTicket reference reads and writes the base property and skips sanitizing.
        /// </summary>
        public new string MessageContent
        {
            get => _MessageContent;
            set
            {
                _MessageContent = Utility.SanitizeHtml(value);
            }
        }

        // Additional Field
        public string AttachmentFileNames;
    }
}
