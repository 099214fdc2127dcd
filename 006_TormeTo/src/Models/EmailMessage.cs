using System.Web;

namespace TormeTo.Models
{
	/// <summary>
	/// Email variant of the message queue.
	/// </summary>
	public class EmailMessage: MessageQueue
	{
		public string Subject { get; set; }

		public string Cc { get; set; }

		public string Bcc { get; set; }
		
		public string SenderName { get; set; }

		public string RecipientName { get; set; }

		// other variables are all in the parent class MessageQueue
	}
}
