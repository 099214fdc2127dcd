/*
 * Reads CommissionVersion data through RepositoryBase and adds one call that copies the whole
 * inherited set into a list using AutoMapper.
 */
using AutoMapper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public class CommissionVersionRepository : RepositoryBase<CommissionVersion>, ICommissionVersionRepository
    {
        public CommissionVersionRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        public List<CommissionVersion> GetAllCommissionVersion()
        {
            // Mapping the dbset enumerates it, so every row is loaded at once; the static Mapper
            // must be set up before this runs.
            List<CommissionVersion> summary = Mapper.Map<List<CommissionVersion>>(dbset);
            return summary;
        }

    }
}
