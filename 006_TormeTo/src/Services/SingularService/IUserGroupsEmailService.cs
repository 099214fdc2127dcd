/*
 * userGroupsEmail records are stored through all, filtered and paged reads, lookup and deletion by
 * long id, single and list creates and updates, list deletion, and a separate SaveUserGroupsEmail.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TormeTo.Models;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IUserGroupsEmailService
    {
        IEnumerable<userGroupsEmail> GetUserGroupsEmails();
        IEnumerable<userGroupsEmail> GetMany(Expression<Func<userGroupsEmail, bool>> where);
        /// <summary>
        /// skip and records are int counts passed after the ordering function, which turns an
        /// IQueryable into an IOrderedQueryable.
        /// </summary>
        IEnumerable<userGroupsEmail> GetManyPaging(Expression<Func<userGroupsEmail, bool>> where, Func<IQueryable<userGroupsEmail>, IOrderedQueryable<userGroupsEmail>> order, int skip, int records);
        userGroupsEmail GetUserGroupsEmail(long id);
        void CreateUserGroupsEmail(userGroupsEmail UserGroupsEmail);
        void CreateUserGroupsEmailBulk(List<userGroupsEmail> userGroupsList);
        void DeleteUserGroupsEmail(long id);
        void DeleteUserGroupsEmailBulk(List<userGroupsEmail> todelete);
        void UpdateUserGroupsEmail(userGroupsEmail UserGroupsEmail);
        void UpdateUserGroupsEmailBulk(List<userGroupsEmail> UserGroupsEmail);
        void SaveUserGroupsEmail();
    }
}
