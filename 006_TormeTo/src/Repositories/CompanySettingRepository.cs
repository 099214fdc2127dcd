/*
 * Binds RepositoryBase to the CompanySetting entity and adds no members; the constructor only
 * passes the database factory to the base.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;
namespace TormeTo.Repositories
{
	public class CompanySettingRepository : RepositoryBase<CompanySetting>, ICompanySettingRepository
	{
		public CompanySettingRepository(IDatabaseFactory databaseFactory)
			: base(databaseFactory)
		{
		}
	}
}
