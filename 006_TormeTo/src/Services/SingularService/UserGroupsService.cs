/*
 * Manages UserGroups rows through the injected repository and unit of work. Reads by id, by
 * company, by filter or in pages are passed straight to the repository, and each create, update or
 * delete is committed immediately. Unlike the email service there are no bulk writes, so changing
 * several groups means one commit per group.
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

namespace TormeTo.Services.SingularService
{
    public class UserGroupsService : IUserGroupsService
    {
        #region Private
        private readonly IUserGroupsRepository UserGroupsRepository;
        private readonly IUnitOfWork unitOfWork;
        #endregion
        #region Constructor
        public UserGroupsService(IUserGroupsRepository UserGroupsRepository, IUnitOfWork unitOfWork)
        {
            this.UserGroupsRepository = UserGroupsRepository;
            this.unitOfWork = unitOfWork;
        }
        #endregion
        #region Methods
        public IEnumerable<UserGroups> GetUserGroups()
        {
            var UserGroups = UserGroupsRepository.GetAll();
            return UserGroups;
        }
        public IEnumerable<UserGroups> GetMany(Expression<Func<UserGroups, bool>> where)
        {
            var UserGroups = UserGroupsRepository.GetMany(where);
            return UserGroups;

        }
        public IEnumerable<UserGroups> GetManyPaging(Expression<Func<UserGroups, bool>> where,
                                  Func<IQueryable<UserGroups>, IOrderedQueryable<UserGroups>> order, int skip, int records)
        {
            var UserGroups = UserGroupsRepository.GetManyPaging(where, order, skip, records);
            return UserGroups;
        }
        public UserGroups GetUserGroup(long id)
        {
            var UserGroups = UserGroupsRepository.GetById(id);
            return UserGroups;
        }
        /// <summary>
        /// Uses Get rather than GetMany, so it yields a single group for the company. Which group
        /// comes back when several share the same CompanyID is up to the repository.
        /// </summary>
        public UserGroups GetUserGroupbyCompany(long companyID)
        {
            var UserGroups = UserGroupsRepository.Get(w=>w.CompanyID == companyID);
            return UserGroups;
        }

        public void CreateUserGroups(UserGroups UserGroups)
        {
            UserGroupsRepository.Add(UserGroups);
            SaveUserGroups();
        }
        /// <summary>
        /// The row is fetched by id first because the repository's Delete takes an entity.
        /// </summary>
        public void DeleteUserGroups(long id)
        {
            var UserGroups = UserGroupsRepository.GetById(id);
            UserGroupsRepository.Delete(UserGroups);
            SaveUserGroups();
        }
        public void UpdateUserGroups(UserGroups UserGroups)
        {
            UserGroupsRepository.Update(UserGroups);
            SaveUserGroups();
        }
        /// <summary>
        /// Called at the end of every write method in this class.
        /// </summary>
        public void SaveUserGroups()
        {
            unitOfWork.Commit();
        }
        #endregion
    }
}
