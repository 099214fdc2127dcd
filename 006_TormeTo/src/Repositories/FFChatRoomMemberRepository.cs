/*
 * Looks up the members of a chat room by room name, joining member rows to their room and user
 * rows through the DataContext inherited from RepositoryBase. The joined rows are loaded into
 * memory first. Each one is then copied field by field into new FFChatUser, FFChatRoom and
 * FFChatRoomMember objects, wrapped in one view model per membership. Admin users are left out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.ViewModel;


namespace TormeTo.Repositories
{
    public class FFChatRoomMemberRepository : RepositoryBase<FFChatRoomMember>, IFFChatRoomMemberRepository
    {
        public FFChatRoomMemberRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

        /// <summary>
        /// RoomName must match exactly. An unknown name, or a room whose only members are admins,
        /// gives an empty list rather than null. A user linked to the room by two member rows
        /// appears twice.
        /// </summary>
        public List<FFChatRoomMemberViewModel> GetRoomMembers(string roomName)
        {
            // The first ToList runs the join and filter as one query. The projection after it runs
            // in memory, so the view models hold new instances rather than the entities the query
            // loaded.
            var rooms = (from rm in this.DataContext.ffChatRoomMember
                         join r in this.DataContext.ffChatRoom on rm.FFChatRoomId equals r.FFChatRoomId
                         join u in this.DataContext.ffChatUser on rm.FFChatUserId equals u.FFChatUserId
                         where r.RoomName == roomName && u.IsAdmin == false
                         select new { rm, r, u }).ToList()
                         .Select(m => new FFChatRoomMemberViewModel()
                         {
                             FFChatUser = new FFChatUser()
                             {
                                 FFChatUserId = m.u.FFChatUserId,
                                 UserId = m.u.UserId,
                                 Name = m.u.Name,
                                 DeviceId = m.u.DeviceId,
                                 DeviceType = m.u.DeviceType,
                                 RegistrationTime = m.u.RegistrationTime,
                                 IsAdmin = m.u.IsAdmin
                             },
                             FFChatRoom = new FFChatRoom()
                             {
                                 FFChatRoomId = m.r.FFChatRoomId,
                                 RoomName = m.r.RoomName,
                                 CreatedTime = m.r.CreatedTime
                             },
                             FFChatRoomMember = new FFChatRoomMember()
                             {
                                 FFChatRoomMemberId = m.rm.FFChatRoomMemberId,
                                 FFChatRoomId = m.rm.FFChatRoomId,
                                 FFChatUserId = m.rm.FFChatUserId
                             }
                         }).ToList();

            return rooms;
        }
    }
}
