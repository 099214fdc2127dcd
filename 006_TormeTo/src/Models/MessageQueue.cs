/*
 * Abstract base for queued outgoing messages, holding the sender, recipient, content, schedule and
 * delivery-tracking fields that its subclasses share.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
	public abstract class MessageQueue
	{
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		[Key]
		public long ID { get; set; }

		public long? CompanyID { get; set; }

		public string Content { get; set; }

		public string FromSender { get; set; }

		public string ToRecipient { get; set; }

		/// <summary>
		/// These initializers run at construction, so a new message is due immediately in UTC, with
		/// zero retries and status Unsend.
		/// </summary>
		public DateTime TimeToSend { get; set; } = DateTime.UtcNow;

		public string Source { get; set; } //to help us distinguish the email source from different projects

		public long RetryCount { get; set; } = 0;

		public EmailSentStatusType SendStatus { get; set; } = EmailSentStatusType.Unsend;

		public DateTime? SentDateTime { get; set; }

		public string LastEncounteredError { get; set; }

		public string PathOfAttachments { get; set; }
	}
}
