/*
 * Holds one notification setup per branch, keyed by branchid. It stores the notification type, a
 * Telegram group id, the trigger type, a threshold, the message text and an active flag.
 */
using TormeTo.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class NotificationGateway
    {
        [Key]
        public long branchid { get; set; }
        [ForeignKey("branchid")]
        public virtual FFBranch FFBranch { get; set; }
        public string NotificationType { get; set; }
        public string TelegramGroupID { get; set; }
        public string TriggerType { get; set; }
        public int Threshold { get; set; }
        public string MessageOutput { get; set; }
        public bool isActive { get; set; }
    }
}
