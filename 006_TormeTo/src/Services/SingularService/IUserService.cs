/*
 * User access is declared through lookups by long id, user name or predicate, filtered and paged
 * lists, and create, update, delete, remove and save. GetAllFFUsers overloads take nothing, a
 * string companyCode or a long companyId. ThisUser takes no argument and returns one User.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TormeTo.Models;
using System.Linq.Expressions;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public interface IUserService
    {
        IEnumerable<User> GetCompanies();
        IEnumerable<User> GetMany(Expression<Func<User, bool>> where);
        IEnumerable<User> GetManyForRegister(Expression<Func<User, bool>> where);
        IEnumerable<User> GetManyPaging(Expression<Func<User, bool>> where, Func<IQueryable<User>, IOrderedQueryable<User>> order,int skip, int records);
        User GetUser(long id);
        User GetUser(string userName);
        User GetUser(Expression<Func<User, bool>> where);
        User ThisUser();
        /// <summary>
        /// isMeta defaults to false, so a call with no argument passes false.
        /// </summary>
        UserViewModel CounterAllocationUser(bool isMeta = false);
        void CreateUser(User user);
        void DeleteUser(long id);
        void UpdateUser(User user);
        /// <summary>
        /// Overloads UpdateUser to take a list of User in one call.
        /// </summary>
        void UpdateUser(List<User> user);
        void SaveUser();
        IEnumerable<testmodel> GetUser_Company(string userName);
        IEnumerable<User> GetAllFFUsers();
        IEnumerable<User> GetAllFFUsers(string companyCode);
        IEnumerable<User> GetAllFFUsers(long companyId);
        void RemoveUser(User user);
        List<string> getEmailsOfUserList(List<long> userIDs);
    }
}
