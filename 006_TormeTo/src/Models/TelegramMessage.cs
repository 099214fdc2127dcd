using System.Web;

namespace TormeTo.Models
{
	/// <summary>
	/// Chat variant that adds no fields to MessageQueue.
	/// </summary>
	public class TelegramMessage : MessageQueue
	{
		// other variables are all in the parent class MessageQueue
	}
}
