/*
 * Manages chat room membership records through a repository and a unit of work. Insert adds a
 * record and then commits at once. IsRoomMemberExists and GetGroupMembers only read, so they never
 * call Save.
 */
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public class FFChatRoomMemberService : IFFChatRoomMemberService
    {
        private readonly IFFChatRoomMemberRepository ffChatRoomMemberRepository;
        private readonly IUnitOfWork unitOfWork;
        public FFChatRoomMemberService(IFFChatRoomMemberRepository ffChatRoomMemberRepository, IUnitOfWork unitOfWork)
        {
            this.ffChatRoomMemberRepository = ffChatRoomMemberRepository;
            this.unitOfWork = unitOfWork;
        }


        public void Save()
        {
            unitOfWork.Commit();
        }

        public List<FFChatRoomMember> GetAll()
        {
            // ToList turns the repository's sequence into a list, so the caller gets a List rather
            // than the raw enumerable.
            return ffChatRoomMemberRepository.GetAll().ToList();
        }

        public void Insert(FFChatRoomMember chatRoomMember)
        {
            ffChatRoomMemberRepository.Add(chatRoomMember);
            Save();
        }

        public bool IsRoomMemberExists(long roomId, long memberId)
        {
            // Counts the rows that match both the room id and the member id. Any count above zero
            // returns true, whether it is 1 or 2 duplicate rows.
            var count = ffChatRoomMemberRepository.GetMany(rm => rm.FFChatRoomId == roomId && rm.FFChatUserId == memberId).Count();
            return count > 0;
        }

        public List<FFChatRoomMemberViewModel> GetGroupMembers(string roomName)
        {
            return ffChatRoomMemberRepository.GetRoomMembers(roomName);
        }
    }
}
