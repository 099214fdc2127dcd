/*
 * Looks up the IDs of the branches a user has access to. It reads the user-access set through the
 * inherited DataContext and leaves out entries whose branch is flagged as deleted.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Databases;

namespace TormeTo.Repositories
{
    public class FFUserAccessRepository : RepositoryBase<FFUserAccess>, IFFUserAccessRepository
    {
        public FFUserAccessRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

       

        public List<long> GetBranchIdByUserAccess(long userId)
        {
            // One ID is returned per access row, so repeated rows for the same branch give
            // repeated IDs. No rows gives an empty list.
            var branchIds = DataContext.ffUserAccess
                            .Where(ua => ua.UserId == userId && ua.Branch.IsDeleted == false)
                            .Select(ua => ua.BranchId)
                            .ToList();
            return branchIds;
        }
    }
}
