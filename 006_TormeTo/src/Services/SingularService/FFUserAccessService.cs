/*
 * Reads and writes FFUserAccess rows, which link a user id to a branch id, through the repository,
 * and commits each write on the shared unit of work. Deletions remove every row matching a user or
 * a branch. One lookup resolves a user name to an id through the user service. One query reads
 * through its own TormeToContext instead of the repository.
 */
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;


namespace TormeTo.Services.SingularService
{
    public class FFUserAccessService : IFFUserAccessService
    {
        private readonly IFFUserAccessRepository ffUserAccessRepository;
        private readonly IUserService userService;

        private readonly IUnitOfWork unitOfWork;


        public FFUserAccessService(
            IFFUserAccessRepository ffUserAccessRepository, 
            IUnitOfWork unitOfWork, IUserService userService)
        {
            this.userService = userService;
            this.ffUserAccessRepository = ffUserAccessRepository;
            this.unitOfWork = unitOfWork;
        }

        public FFUserAccess GetUserAccess(Expression<Func<FFUserAccess, bool>> where)
        {
            return ffUserAccessRepository.Get(where);
        }

        public void CreateUserAccess(FFUserAccess model)
        {
            ffUserAccessRepository.Add(model);
            SaveFFUserAccess();
        }

        public void UpdateUserAccess(FFUserAccess model)
        {
                ffUserAccessRepository.Update(model);
                SaveFFUserAccess(); 
        }

        public void DeleteUserAccess(long userId)
        {
            // Removes every access row for the user in one commit, not a single grant.
            ffUserAccessRepository.Delete(w=>w.UserId==userId);
            SaveFFUserAccess();
        }
        
        public void DeleteUserAccessByBranchId(long branchId)
        {
            ffUserAccessRepository.Delete(w => w.BranchId == branchId);
            SaveFFUserAccess();
        }

        public void SaveFFUserAccess()
        {
            unitOfWork.Commit();
        }

        public List<FFUserAccess> GetAllUserGrantedList(long userID)
        {
            return ffUserAccessRepository.GetMany(b => b.UserId == userID).ToList();
        }
        public List<FFUserAccess> GetThisUserGrantedList(string userName)
        {
            long userId = 0;

            // Only a user whose IsDeleted flag is false is matched by name; that user's ID is then
            // used to fetch the access rows.
            userId = userService.GetUser(w => w.UserName == userName && w.IsDeleted == false).ID;

            List<FFUserAccess> userAccess = ffUserAccessRepository.GetMany(w => w.UserId == userId).ToList();
            return userAccess;
        }

        public List<FFUserAccess> GetAllUsersAllowedForThisBranchList(List<long> branchID)
        {
            List<FFUserAccess> users = new List<FFUserAccess>();
            // The query runs on a new context created here and disposed when the using block ends;
            // ToList inside the block loads the rows before disposal.
            using (var db = new TormeToContext())
            {
                users = db.ffUserAccess.Where(userAccess => branchID.Contains(userAccess.BranchId)).ToList();
            }
            return users;
        }
    }
}
