using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares lookup by int id, a full listing, and create, update and delete-by-int-id for
    /// MMModuleType records.
    /// </summary>
    public interface IMMModuleTypeService
    {
		MMModuleType GetById(int moduleTypeId);
		IEnumerable<MMModuleType> GetAllModuleTypes();
        void CreateMMModuleType(MMModuleType moduleType);
		void UpdateMMModuleType(MMModuleType moduleType);
		void DeleteMMModuleType(int id);
	}
}
