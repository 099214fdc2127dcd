/*
 * Declares listing and inserting chat room members, an existence check by room id and member id,
 * and a view of a room's members looked up by room name.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFChatRoomMemberService
    {
        List<FFChatRoomMember> GetAll();
        void Insert(FFChatRoomMember chatRoomMember);
        bool IsRoomMemberExists(long roomId, long memberId);
        List<FFChatRoomMemberViewModel> GetGroupMembers(string roomName);
    }
}
