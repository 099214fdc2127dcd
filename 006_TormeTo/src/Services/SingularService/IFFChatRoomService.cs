/*
 * Declares listing, inserting, existence checks and lookup of chat rooms, which are identified by
 * room name.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFChatRoomService
    {
        IEnumerable<FFChatRoom> GetAll();
        void Insert(FFChatRoom chatRoom);
        bool IsChatRoomExists(string roomName);
        FFChatRoom GetRoom(string roomName);
    }
}
