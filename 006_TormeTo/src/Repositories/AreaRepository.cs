/*
 * Reads areas in two ways. GetAreaList builds a query on the inherited dbset, while
 * GetAreaByBranchID opens its own context and returns loaded view models.
 */
namespace TormeTo.Repositories
{
    using TormeTo.Infrastructure;
    using TormeTo.Models;
    using System.Linq;
    using System.Linq.Expressions;
    using System;
    using System.Collections.Generic;
    using System.Data.Entity;
    using TormeTo.ViewModel;
    using AutoMapper;
    using Databases;

    public class AreaRepository : RepositoryBase<FFArea>, IAreaRepository
    {
        public AreaRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }

        public IEnumerable<FFArea> GetAreaList(Expression<Func<FFArea, bool>> @where)
        {
            // Only rows not marked deleted reach the caller's predicate. The query is deferred and
            // runs when the result is enumerated.
            var dt = dbset.Where(w => w.IsDeleted == false).Where(where);
            return dt;
        }

        public List<AreaViewModel> GetAreaByBranchID(long branchID)
        {
            List<AreaViewModel> lstArea = new List<AreaViewModel>();
            using (var db = new TormeToContext())
            {
                // ToList must run inside the using block because the context is disposed after it.
                // Areas with a null ParentAreaId are left out.
                lstArea = db.FFArea.Where(area => area.BranchId == branchID && area.ParentAreaId != null)
                    .Select(area => new AreaViewModel { Id = area.Id, Name = area.Name }).ToList();
            }
            return lstArea;
        }
    }
}
