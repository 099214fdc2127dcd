/*
 * Handles chat users keyed by their string UserId. It lists all users or only admins, adds and
 * updates users, and checks for or fetches a single user. Each write, Insert and Update, calls
 * Save so that it is committed through the unit of work in the same call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public class FFChatUserService : IFFChatUserService
    {
        private readonly IFFChatUserRepository ffChatUserRepository;
        private readonly IUnitOfWork unitOfWork;
        public FFChatUserService(IFFChatUserRepository ffChatUserRepository, IUnitOfWork unitOfWork)
        {
            this.ffChatUserRepository = ffChatUserRepository;
            this.unitOfWork = unitOfWork;
        }


        public void Save()
        {
            unitOfWork.Commit();
        }

        public List<FFChatUser> GetAllUser()
        {
            return ffChatUserRepository.GetAll().ToList();
        }

        public List<FFChatUser> GetAllAdmin()
        {
            // Keeps only users whose IsAdmin equals true and turns the filtered result into a
            // list.
            return ffChatUserRepository.GetMany(u => u.IsAdmin == true).ToList();
        }

        public void Insert(FFChatUser user)
        {
            ffChatUserRepository.Add(user);
            Save();
        }

        public void Update(FFChatUser user)
        {
            ffChatUserRepository.Update(user);
            Save();
        }

        public bool IsUserExists(string userId)
        {
            // Exact UserId match; returns true when one or more users carry that id.
            return ffChatUserRepository.Count(u => u.UserId == userId) > 0;
        }

        public FFChatUser GetUser(string userId)
        {
            return ffChatUserRepository.Get(u => u.UserId == userId);
        }
    }
}
