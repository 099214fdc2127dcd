/*
 * Declares the FFArea repository contract, with a predicate query over entities and a branch
 * lookup that returns AreaViewModel objects.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories 
{
    public interface IAreaRepository: IRepository<FFArea>
    {
        IEnumerable<FFArea> GetAreaList(Expression<System.Func<FFArea, bool>> where);
        List<AreaViewModel> GetAreaByBranchID(long branchID);
    }
}
