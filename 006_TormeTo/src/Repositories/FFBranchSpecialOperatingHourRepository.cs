/*
 * Reads the special operating hours stored for one branch and returns them as view models. The
 * inherited repository base supplies the dbset that the query filters by branch ID. Each matching
 * row is copied field by field into a view model, so callers get plain data objects rather than
 * entities.
 */
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Repositories
{
    public class FFBranchSpecialOperatingHourRepository : RepositoryBase<FFBranchSpecialOperatingHour>, IFFBranchSpecialOperatingHourRepository
    {
        public FFBranchSpecialOperatingHourRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }

        public List<FFBranchSpecialOperatingHourViewModel> GetBranchSpecialOperatingHourByBranchId(long branchId)
        {
            // The projection is part of the query itself, so only the listed columns are read. A
            // branch ID with no rows gives an empty list, not null.
            var ffBranchSpecialOperatingHours = dbset.Where(b => b.BranchId == branchId)
                .Select(branch => new FFBranchSpecialOperatingHourViewModel
                {
                    ID = branch.ID,
                    BranchId = branch.BranchId,
                    StartTime = branch.StartTime,
                    EndTime = branch.EndTime,
                    isDayOff = (bool)branch.isDayOff,
                    Date = branch.Date,
                    Comment = branch.Comment
                }).ToList();
            return ffBranchSpecialOperatingHours;
        }
    }
}
