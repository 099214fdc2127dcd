/*
 * Wraps IUserRepository so callers can look up, page, create, update and delete User records,
 * committing each write through IUnitOfWork. Read methods hand back the repository's results
 * unchanged. Every write method calls SaveUser right after its repository change, so each one
 * commits on its own. CounterAllocationUser finds the current user by MyHelper.UserName and maps
 * it to a view model. getEmailsOfUserList skips the repository and queries its own TormeToContext.
 */
using AutoMapper;
using TormeTo.Databases;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;

namespace TormeTo.Services.SingularService
{
    public class UserService : IUserService
    {
        private readonly IUserRepository userRepository;
        private readonly IUnitOfWork unitOfWork;

        public UserService( IUserRepository userRepository, IUnitOfWork unitOfWork)
        {
            this.userRepository = userRepository;
            this.unitOfWork = unitOfWork;
        }
        public IEnumerable<User> GetCompanies()
        {
            var users = userRepository.GetAll();
            return users;
        }
        public IEnumerable<User> GetMany(Expression<Func<User, bool>> where)
        {
            var companies = userRepository.GetMany(where);
            return companies;
        }
        public IEnumerable<User> GetManyForRegister(Expression<Func<User, bool>> where)
        {
            var companies = userRepository.GetManyForRegister(@where);
            return companies;
        }
        public IEnumerable<User> GetManyPaging(Expression<Func<User, bool>> where, Func<IQueryable<User>, IOrderedQueryable<User>> order, int skip, int records)
        {
            var companies = userRepository.GetManyPaging(where, order, skip, records);
            return companies;
        }
        public User GetUser(long id)
        {
            var company = userRepository.GetById(id);
            return company;
        }
        public User GetUser(string userName)
        {
            // Matches the user name and also filters out rows flagged IsDeleted, so a soft-deleted
            // account with the same name is not returned.
            var company = userRepository.Get(w=>w.UserName == userName && w.IsDeleted==false);
            return company;
        }
        public User GetUser(Expression<Func<User, bool>> where)
        {
            var company = userRepository.Get(where);
            return company;
        }

        public User ThisUser()
        {
            var user = GetUser(MyHelper.UserName);
            return user;
        }
        public UserViewModel CounterAllocationUser(bool isMeta=false)
        {
            UserViewModel user = new UserViewModel();
            var a = GetUser(MyHelper.UserName);
            // Mapper fills the UserViewModel created above rather than making a new one.
            user = Mapper.Map<User, UserViewModel>(a, user);

            // Stays 0 unless the cookie branch below parses a value, so non-meta calls keep the
            // mapped user's own ID.
            long odooUserId = 0;

            // IF it is metabase account, the odooId would be stored in the cookies, hence we need to retrieve from the cookies
            if (isMeta && !(System.Web.HttpContext.Current).IsNull() && !(System.Web.HttpContext.Current.Request).IsNull() && !(System.Web.HttpContext.Current.Request.Cookies).IsNull() && !(System.Web.HttpContext.Current.Request.Cookies.Get("SupportPortalAccessTokenOdooUserId")).IsNull() && !System.Web.HttpContext.Current.Request.Cookies.Get("SupportPortalAccessTokenOdooUserId").Value.IsNullOrEmpty())
            {
                // The user's ID is replaced even when parsing fails, because TryParse sets
                // odooUserId to 0 on failure. A cookie of "42" gives ID 42, while "abc" gives ID
                // 0.
                long.TryParse(System.Web.HttpContext.Current.Request.Cookies.Get("SupportPortalAccessTokenOdooUserId").Value, out odooUserId);
                user.ID = odooUserId;
            }

            return user;
        }
        public void CreateUser(User user)
        {
            userRepository.Add(user);
            SaveUser();
        }

        public void DeleteUser(long id)
        {
            // The entity is loaded first because the repository's Delete takes an entity, not an
            // id.
            var company = userRepository.GetById(id);
            userRepository.Delete(company);
            SaveUser();
        }

        public void UpdateUser(User user)
        {
            userRepository.Update(user);
            SaveUser();
        }
        public void UpdateUser(List<User> user)
        {
            // The whole list is updated in one repository call and saved with a single commit.
            userRepository.BulkUpdate(user);
            SaveUser();
        }
        public void SaveUser()
        {
            // Commits every change pending in the unit of work, not only those made by the method
            // that called it.
            unitOfWork.Commit();
        }
        public IEnumerable<User> GetAllFFUsers()
        {
            return userRepository.GetAllFFUser();
        }
        public IEnumerable<User> GetAllFFUsers(long companyId)
        {
            return userRepository.GetAllFFUser(companyId);
        }

        public IEnumerable<User> GetAllFFUsers(string companyCode)
        {
            return userRepository.GetAllFFUser(companyCode);
        }
        public IEnumerable<testmodel> GetUser_Company(string userName)
        {
            return userRepository.test(userName);
        }
       
        public void RemoveUser(User user)
        {
            userRepository.Delete(user);
            SaveUser();
        }

        public List<string> getEmailsOfUserList(List<long> userIDs)
        {
            List<string> t = new List<string>();

            using (var context = new TormeToContext())
            {
                // ToList runs the query before the using block disposes the context. The Contains
                // filter returns one email per matching user. For example, IDs {3, 3, 9} give at
                // most two emails, and an empty list gives none.
                t = context.user.Where(users => userIDs.Contains(users.ID)).Select(users => users.Email).ToList();

            }

            return t;
        }

    }
}
