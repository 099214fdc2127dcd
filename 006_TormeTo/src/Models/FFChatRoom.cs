/*
 * Stores a named chat room keyed by FFChatRoomId, with its creation time kept as a long.
 */
namespace TormeTo.Models
{
    public class FFChatRoom
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long FFChatRoomId { get; set; }

        public string RoomName { get; set; }

        public long CreatedTime { get; set; }
    }
}
