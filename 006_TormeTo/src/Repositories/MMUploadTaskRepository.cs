/*
 * Lists upload tasks for one company code and status. Each task is joined to its module-company
 * row so the returned view model can carry that row's ModuleTypeId.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq;
using TormeTo.ViewModel;

namespace TormeTo.Repositories
{
    public class MMUploadTaskRepository : RepositoryBase<MMUploadTask>, IMMUploadTaskRepository
    {
        public MMUploadTaskRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}

        public List<MMUploadTaskViewModel> GetMMUploadTaskByCompanyCode(string companyCode, string status)
        {
            // The join matches on both CompanyCode and AppId. Tasks without a matching
            // module-company row are dropped, and a task that matches several rows appears once
            // per match.
            var query = from u in dbset
                        join mc in DataContext.mmModuleCompany on new { u.CompanyCode, u.AppId } equals new { mc.CompanyCode, mc.AppId }
                        select new { u, mc };

            // The filter runs on projected fields but is still part of the database query. Only
            // exact matches on both companyCode and status are kept, ordered by ID ascending.
            var result = query
                .Select(r => new MMUploadTaskViewModel{
                 ID = r.u.ID,
                 AppId = r.u.AppId,
                 CompanyCode = r.u.CompanyCode,
                 CreatedDateTime = r.u.CreatedDateTime,
                 Data = r.u.Data,
                 DeployDateTime = r.u.DeployDateTime,
                 Description = r.u.Description,
                 ModuleTypeId = r.mc.ModuleTypeId,
                 Status = r.u.Status,
                 Version = r.u.Version
                 
                })
                .Where(l => l.CompanyCode == companyCode && l.Status == status)
                .OrderBy(o => o.ID);
            // ToList executes the query here, so callers get a materialized list rather than a
            // deferred query.
            return result.ToList();
        }
    }
}
