/*
 * Entity row for one queued email, holding addresses, subject, content and a scheduled send time,
 * with delivery tracked through SendStatus, RetryCount, SentDateTime and the last error.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class EmailQueue
    {
        /// <summary>
        /// The database generates ID on insert.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        [Key]
        public long ID { get; set; }

        public long? CompanyID { get; set; }

        public string Subject { get; set; }

        public string EmailContent { get; set; }

        public string FromEmail { get; set; }

        public string ToEmail { get; set; }

        public string CcEmail { get; set; }

        public string BccEmail { get; set; }

        public DateTime TimeToSend { get; set; }

        /// <summary>
        /// New rows start as Unsend. Unlike MessageQueue, TimeToSend has no initializer here, so it
        /// is DateTime.MinValue unless set.
        /// </summary>
        public EmailSentStatusType SendStatus { get; set; } = EmailSentStatusType.Unsend;

        public string SenderName { get; set; }

        public string RecipientName { get; set; }

        public long RetryCount { get; set; }

        public DateTime? SentDateTime { get; set; }

        public string LastEncounteredError { get; set; }

        public string PathOfAttachments { get; set; }
    }
}
