/*
 * Wraps the chat message repository for callers. Reads go straight to the repository, while Insert
 * adds a message and then commits through the injected unit of work in the same call.
 */
using System.Collections.Generic;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class FFChatMessageService : IFFChatMessageService
    {
        private readonly IFFChatMessageRepository ffChatMessageRepository;
        private readonly IUnitOfWork unitOfWork;
        public FFChatMessageService(IFFChatMessageRepository ffChatMessageRepository, IUnitOfWork unitOfWork)
        {
            this.ffChatMessageRepository = ffChatMessageRepository;
            this.unitOfWork = unitOfWork;
        }

        public void Save()
        {
            unitOfWork.Commit();
        }

        public IEnumerable<FFChatMessage> GetAll()
        {
            return ffChatMessageRepository.GetAll();
        }

        /// <summary>
        /// The repository's GetMessage does all filtering by user id and start time; this method
        /// adds no checks or conversion of its own.
        /// </summary>
        public List<FFChatMessageViewModel> GetMessage(string userId, long startTime)
        {
            return ffChatMessageRepository.GetMessage(userId, startTime);
        }

        public void Insert(FFChatMessage message)
        {
            ffChatMessageRepository.Add(message);
            Save();
        }
    }
}
