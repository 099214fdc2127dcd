/*
 * Bundles a room membership with its room and user entities as public fields, so one object
 * carries all three.
 */
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class FFChatRoomMemberViewModel
    {
        public TormeTo.Models.FFChatRoomMember FFChatRoomMember;
        public TormeTo.Models.FFChatRoom FFChatRoom;
        public TormeTo.Models.FFChatUser FFChatUser;
    }
}
