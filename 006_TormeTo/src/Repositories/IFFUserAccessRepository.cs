/*
 * Declares the FFUserAccess repository contract, mapping a user id to branch ids.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IFFUserAccessRepository : IRepository<FFUserAccess>
    {
        List<long> GetBranchIdByUserAccess(long userId);
    }
}
