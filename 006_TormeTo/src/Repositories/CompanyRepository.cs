/*
 * Company lookups that leave out rows flagged IsDeleted, returning either the first match or a
 * deferred query of all matches.
 */
namespace TormeTo.Repositories
{
    using TormeTo.Infrastructure;
    using TormeTo.Models;
    using TormeTo.ViewModel;
    using Databases;
    using System.Collections.Generic;
    using System.Data.Entity;
    using System.Linq;
    using System.Linq.Expressions;
    using System;

    public class CompanyRepository : RepositoryBase<Company>, ICompanyRepository
    {
        public CompanyRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }
        public Company Get(Expression<Func<Company, bool>> where)
        {
            // Returns null if no company matches or every match is deleted.
            var dt = dbset.Where(w => w.IsDeleted == false).Where(where).FirstOrDefault();
            return dt;
        }
        public IEnumerable<Company> GetMany(Expression<Func<Company, bool>> where)
        {
            // Deferred: the query runs only when the result is enumerated.
            var dt = dbset.Where(w => w.IsDeleted == false).Where(where);
            return dt;
        }

        public Company GetById(Expression<Func<Company, bool>> where)
        {
            // Identical to Get; the caller's predicate chooses the company.
            var dt = dbset.Where(w => w.IsDeleted == false).Where(where).FirstOrDefault();
            return dt;
        }
    }
}
