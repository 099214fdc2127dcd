/*
 * Gives data access to SoftPatch records and adds a read that returns every row as a list.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;
using System.Collections.Generic;
using AutoMapper;

namespace TormeTo.Repositories
{
    public class SoftPatchRepository : RepositoryBase<SoftPatch>, ISoftPatchRepository
    {
        public SoftPatchRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public List<SoftPatch> GetAllSoftPatch()
        {
            // AutoMapper enumerates the whole entity set with no filter, so every SoftPatch row is
            // loaded.
            var softpatchList = Mapper.Map<List<SoftPatch>>(dbset);

            return softpatchList;
        }
    }
}
