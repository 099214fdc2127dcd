/*
 * Declares FFBranchFloor operations: a create that returns a long, lookups by id, branch or
 * predicate, synchronous and asynchronous updates and deletes, and an asynchronous save.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public interface IFFBranchFloorService
    {
        long CreateFFBranchFloor(FFBranchFloor model);
        List<FFBranchFloor> GetFFBranchFloorData(long id);
        SiteFloorDataListViewModel GetSiteFloorplanList(long branchID);

        List<FFBranchFloor> GetMany(Expression<System.Func<FFBranchFloor, bool>> where);

        FFBranchFloor GetFFBranchFloor(Expression<System.Func<FFBranchFloor, bool>> where);

        IEnumerable<FFBranchFloor> GetAllFFBranchFloors();
        void UpdateFFBranchFloor(FFBranchFloor model);
        Task UpdateFFBranchFloorListAsync(List<FFBranchFloor> list);
        void DeleteFFBranchFloorById(long id);

        /// <summary>
        /// Unlike DeleteFFBranchFloorById, this delete takes the whole entity and returns a
        /// DeleteBranchFloorResponse to the caller instead of void.
        /// </summary>
        Task<DeleteBranchFloorResponse> DeleteBranchFloorAsync(FFBranchFloor branchFloor);

        Task SaveFFBranchFloorAsync();
    }
}
