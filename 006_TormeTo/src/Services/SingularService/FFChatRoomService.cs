/*
 * Creates chat rooms and looks them up by name. Queries go through the repository and writes are
 * committed through the unit of work. Insert commits right after adding, so the new room is
 * committed before the method returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public class FFChatRoomService : IFFChatRoomService
    {
        private readonly IFFChatRoomRepository ffChatRoomRepository;
        private readonly IUnitOfWork unitOfWork;
        public FFChatRoomService(IFFChatRoomRepository ffChatRoomRepository, IUnitOfWork unitOfWork)
        {
            this.ffChatRoomRepository = ffChatRoomRepository;
            this.unitOfWork = unitOfWork;
        }

        public void Save()
        {
            unitOfWork.Commit();
        }

        public IEnumerable<FFChatRoom> GetAll()
        {
            return ffChatRoomRepository.GetAll();
        }

        public void Insert(FFChatRoom chatRoom)
        {
            ffChatRoomRepository.Add(chatRoom);
            Save();
        }

        public bool IsChatRoomExists(string roomName)
        {
            // Matches on exact RoomName equality; a count of zero means no room with that name
            // exists.
            return ffChatRoomRepository.Count(r => r.RoomName == roomName) > 0;
        }

        public FFChatRoom GetRoom(string roomName)
        {
            // Uses the same RoomName match as IsChatRoomExists, so a caller can check existence
            // first and then fetch.
            return ffChatRoomRepository.Get(r => r.RoomName == roomName);
        }
    }
}
