/*
 * Links one chat user to one chat room by plain IDs, with the join time kept as a long.
 */
namespace TormeTo.Models
{
    public class FFChatRoomMember
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long FFChatRoomMemberId { get; set; }

        public long FFChatRoomId { get; set; }

        public long FFChatUserId { get; set; }

        public long JoinTime { get; set; }
    }
}
