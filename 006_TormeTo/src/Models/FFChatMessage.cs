/*
 * Stores one chat message that refers to its sender and room only by long IDs, with Time kept as a
 * long.
 */
namespace TormeTo.Models
{
    public class FFChatMessage
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long FFChatMessageId { get; set; }

        public long FFChatUserId { get; set; }

        public long FFChatRoomId { get; set; }

        public string Message { get; set; }

        public long Time { get; set; }

    }
}
