/*
 * Declares storage of UserGroups records. It covers filtered and paged reads, lookup by long id or
 * by company id, single create, update and delete, and a separate SaveUserGroups.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TormeTo.Models;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IUserGroupsService
    {
        IEnumerable<UserGroups> GetUserGroups();
        IEnumerable<UserGroups> GetMany(Expression<Func<UserGroups, bool>> where);
        IEnumerable<UserGroups> GetManyPaging(Expression<Func<UserGroups, bool>> where, Func<IQueryable<UserGroups>, IOrderedQueryable<UserGroups>> order, int skip, int records);
        UserGroups GetUserGroup(long id);
        /// <summary>
        /// Takes a company id and returns a single UserGroups, not a list.
        /// </summary>
        UserGroups GetUserGroupbyCompany(long companyID);
        void CreateUserGroups(UserGroups UserGroups);
        void DeleteUserGroups(long id);
        void UpdateUserGroups(UserGroups UserGroups);
        void SaveUserGroups();
    }
}
