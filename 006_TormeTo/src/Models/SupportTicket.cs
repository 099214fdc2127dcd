namespace TormeTo.Models
{
    /// <summary>
    /// A support ticket message.
    /// </summary>
    public class SupportTicket
    {
        public string MessageContent { get; set; }
    }
}
