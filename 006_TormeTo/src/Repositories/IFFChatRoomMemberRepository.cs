/*
 * Declares the FFChatRoomMember repository contract, adding a lookup by room name that returns
 * FFChatRoomMemberViewModel rows.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFChatRoomMemberRepository : IRepository<FFChatRoomMember>
    {
        List<FFChatRoomMemberViewModel> GetRoomMembers(string roomName);
    }
}
