/*
 * Binds RepositoryBase to FFServer and adds a listing that projects server rows into
 * FFServerViewModel objects, leaving out rows without a ServerGUID.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq;
using TormeTo.ViewModel;

namespace TormeTo.Repositories
{
    public class FFServerRepository : RepositoryBase<FFServer>, IFFServerRepository
    {
        public FFServerRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
        /// <summary>
        /// Reads from DataContext.FFServer rather than dbset and copies only ServerGUID, ServerName
        /// and ResellerCompanyCode; an empty table yields an empty list, not null.
        /// </summary>
        public List<FFServerViewModel> GetServerList()
        {
            // The filter drops rows whose ServerGUID is null or empty, so each returned item
            // carries a non-empty ServerGUID.
            IQueryable<FFServerViewModel> query = from f in DataContext.FFServer
                                                  where (!string.IsNullOrEmpty(f.ServerGUID))
                                                  select new FFServerViewModel()
                                                  {
                                                      ServerGUID = f.ServerGUID,
                                                      ServerName = f.ServerName,
                                                      ResellerCompanyCode = f.ResellerCompanyCode
                                                  };
            // ToList runs the query here, so the caller gets materialized view models rather than
            // a deferred query.
            return query.ToList();
        }
    }
}
