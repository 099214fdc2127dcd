/*
 * Provides read and write access to userGroupsEmail rows through the injected repository. Every
 * write, single or bulk, is followed at once by a Commit on the unit of work. Reads return the
 * repository's sequences directly, and the paging read forwards the filter, the ordering function
 * and the skip and record counts unchanged. Delete by id first loads the row with GetById and then
 * passes it to the repository's Delete.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using TormeTo.Databases;
using System.Linq.Expressions;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class userGroupsEmailService : IUserGroupsEmailService
    {
        #region Private
        private readonly IuserGroupsEmailRepository UserGroupsEmailRepository;
        private readonly IUnitOfWork unitOfWork;
        #endregion
        #region Constructor
        public userGroupsEmailService(IuserGroupsEmailRepository UserGroupsEmailRepository, IUnitOfWork unitOfWork)
        {
            this.UserGroupsEmailRepository = UserGroupsEmailRepository;
            this.unitOfWork = unitOfWork;
        }
        #endregion
        #region Methods
        public IEnumerable<userGroupsEmail> GetUserGroupsEmails()
        {
            var UserGroupsEmail = UserGroupsEmailRepository.GetAll();
            return UserGroupsEmail;
        }
        public IEnumerable<userGroupsEmail> GetMany(Expression<Func<userGroupsEmail, bool>> where)
        {
            var UserGroupsEmail = UserGroupsEmailRepository.GetMany(where);
            return UserGroupsEmail;

        }
        /// <summary>
        /// All four arguments go to the repository unchanged. For example, with skip 20 and records
        /// 10 the caller is asking for the third page of ten.
        /// </summary>
        public IEnumerable<userGroupsEmail> GetManyPaging(Expression<Func<userGroupsEmail, bool>> where,
                                  Func<IQueryable<userGroupsEmail>, IOrderedQueryable<userGroupsEmail>> order, int skip, int records)
        {
            var UserGroupsEmail = UserGroupsEmailRepository.GetManyPaging(where, order, skip, records);
            return UserGroupsEmail;
        }
        public userGroupsEmail GetUserGroupsEmail(long id)
        {
            var UserGroupsEmail = UserGroupsEmailRepository.GetById(id);
            return UserGroupsEmail;
        }

        public void CreateUserGroupsEmail(userGroupsEmail UserGroupsEmail)
        {
            UserGroupsEmailRepository.Add(UserGroupsEmail);
            SaveUserGroupsEmail();
        }
        /// <summary>
        /// Bulk inserts in this class commit through Commit, not BulkCommit.
        /// </summary>
        public void CreateUserGroupsEmailBulk(List<userGroupsEmail> userGroupsList)
        {
            UserGroupsEmailRepository.BulkInsert(userGroupsList);
            SaveUserGroupsEmail();
        }

        /// <summary>
        /// Takes an id rather than an entity, so each delete costs a lookup before the delete and
        /// the commit.
        /// </summary>
        public void DeleteUserGroupsEmail(long id)
        {
            var UserGroupsEmail = UserGroupsEmailRepository.GetById(id);
            UserGroupsEmailRepository.Delete(UserGroupsEmail);
            SaveUserGroupsEmail();
        }
        /// <summary>
        /// The whole list is deleted and committed in one call, not row by row.
        /// </summary>
        public void DeleteUserGroupsEmailBulk(List<userGroupsEmail> todelete)
        {
            UserGroupsEmailRepository.BulkDelete(todelete);
            SaveUserGroupsEmail();
        }

        public void UpdateUserGroupsEmail(userGroupsEmail UserGroupsEmail)
        {
            UserGroupsEmailRepository.Update(UserGroupsEmail);
            SaveUserGroupsEmail();
        }
        public void UpdateUserGroupsEmailBulk(List<userGroupsEmail> UserGroupsEmail)
        {
            UserGroupsEmailRepository.BulkUpdate(UserGroupsEmail);
            SaveUserGroupsEmail();
        }
        /// <summary>
        /// Every write in this class ends here, so each public write method is its own commit.
        /// </summary>
        public void SaveUserGroupsEmail()
        {
            unitOfWork.Commit();
        }
        #endregion
    }

}
