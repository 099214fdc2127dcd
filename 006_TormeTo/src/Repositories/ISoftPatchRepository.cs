/*
 * Declares the SoftPatch repository contract with a full listing query.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface ISoftPatchRepository : IRepository<SoftPatch>
    {
        List<SoftPatch> GetAllSoftPatch();
    }
}
