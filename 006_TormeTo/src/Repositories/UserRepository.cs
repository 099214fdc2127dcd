/*
 * User queries built on RepositoryBase's dbset and DataContext. Every method except
 * GetManyForRegister skips rows with IsDeleted set. The GetAllFFUser overloads keep only users
 * whose CompanyCode belongs to a company with FensaTix set. All methods except test return
 * deferred queries that run only when enumerated.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Linq.Expressions;
using TormeTo.Enums;
using System.Net.Http;
using LinqKit;
using TormeTo.ViewModel;

namespace TormeTo.Repositories
{
    public class UserRepository : RepositoryBase<User>, IUserRepository
    {
        public UserRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }

        /// <summary>
        /// This is an inner join on CompanyCode. A user whose code matches no company is dropped,
        /// and a user matching two companies yields two pairs. ToList runs the query before the
        /// pairs are wrapped in testmodel.
        /// </summary>
        public IEnumerable<testmodel> test(string userName)
        {
            return this.dbset.Join(this.DataContext.company, a => a.CompanyCode, b => b.CompanyCode,(a,b) =>new { a, b}).Where(m=>m.a.UserName==userName && m.a.IsDeleted==false).ToList()
                    .Select(m => new testmodel { A = m.a, B = m.b }).AsEnumerable();
        }

        public IEnumerable<User> GetAllFFUser()
        {
            // companyCodes stays a query, so Contains folds both queries into one when the result
            // is enumerated.
            var companyCodes = this.DataContext.company.Where(w => w.FensaTix == true)
                .Select(m => m.CompanyCode);

            return this.dbset.Where(w => companyCodes.Contains(w.CompanyCode) && w.IsDeleted == false);
        }

        public IEnumerable<User> GetAllFFUser(string companyCode)
        {
            // Yields zero or one code; a company without FensaTix set gives an empty result.
            var companyCodes = this.DataContext.company.Where(w => w.FensaTix == true && w.CompanyCode == companyCode)
                .Select(m => m.CompanyCode);

            return this.dbset.Where(w => companyCodes.Contains(w.CompanyCode) && w.IsDeleted == false);
        }

        public IEnumerable<User> GetAllFFUser(long companyId)
        {
            var companyCodes = this.DataContext.company.Where(w => w.FensaTix == true && w.ID == companyId)
                .Select(m => m.CompanyCode);

            return this.dbset.Where(w => companyCodes.Contains(w.CompanyCode) && w.IsDeleted == false);
        }

        /// <summary>
        /// This hides the base GetMany with new, so a call through a RepositoryBase reference
        /// reaches the base version without the IsDeleted filter.
        /// </summary>
        public new IEnumerable<User> GetMany(Expression<Func<User, bool>> where)
        {
            var items = this.dbset
                .Where(where)
                .Where(w => w.IsDeleted == false);

            return items;
        }

        /// <summary>
        /// Same as GetMany but without the IsDeleted filter, so deleted users are returned too.
        /// </summary>
        public IEnumerable<User> GetManyForRegister(Expression<Func<User, bool>> where)
        {
            var items = this.dbset
                .Where(where);

            return items;
        }
    }
}
