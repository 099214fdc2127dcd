/*
 * Gives data access to AllServerCompany records and adds filtered list reads that return view
 * models, along with bulk update and bulk delete. All calls work through the data context and
 * entity set taken from the repository base.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;
using System.Collections.Generic;
using TormeTo.ViewModel;
using System.Linq.Expressions;
using System;
using AutoMapper;
using System.Linq;

namespace TormeTo.Repositories
{
    public class AllServerCompanyRepository : RepositoryBase<AllServerCompany>, IAllServerCompanyRepository
    {
        public AllServerCompanyRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public List<AllServerCompanyViewModel> GetAllServerCompanyList(Expression<Func<AllServerCompany, bool>> @where)
        {
            // ToList runs the caller's filter against the database and loads the rows before
            // AutoMapper turns them into view models. The mapping therefore never sees the query
            // itself.
            return Mapper.Map<List<AllServerCompanyViewModel>>(dbset.Where(@where).ToList());
        }

        public void BulkUpdate(List<AllServerCompany> data)
        {
            DataContext.BulkUpdate(data);
        }

        public void BulkDelete(List<AllServerCompany> data)
        {
            // Removes every record in the list through one bulk delete call on the data context.
            DataContext.BulkDelete(data);
        }
    }
}
