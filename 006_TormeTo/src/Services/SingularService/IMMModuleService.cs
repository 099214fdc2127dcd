/*
 * Declares MMModule reads by id, by int branch id or in full, plus create, update and delete.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IMMModuleService
    {
        /// <summary>
        /// Reads take a long module id, while DeleteMMModule takes an int.
        /// </summary>
        MMModule GetModuleById(long moduleid);

        IEnumerable<MMModule> GetByBranchId(int branchId);

        IEnumerable<MMModule> GetAllModules();

        void CreateMMModule(MMModule module);
        void UpdateMMModule(MMModule module);
        void DeleteMMModule(int id);
    }
}
