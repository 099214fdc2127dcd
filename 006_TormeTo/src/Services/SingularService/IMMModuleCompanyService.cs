/*
 * Declares MMModuleCompany lookups by company code with module type id, by company code alone, and
 * by int id.
 */
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
	public interface IMMModuleCompanyService
	{
		MMModuleCompany GetMMModuleCompany(string companyCode, int moduleTypeId);

		System.Collections.Generic.List<MMModuleCompany> GetMMModuleCompanyByCompanyCode(string companyCode);
		MMModuleCompany GetById(int id);
	}
}
