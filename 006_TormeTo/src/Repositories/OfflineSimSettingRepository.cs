/*
 * Gives OfflineSimSetting a typed repository interface and class, relying on inherited members.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IOfflineSimSettingRepository : IRepository<OfflineSimSetting>
    {    }

    public class OfflineSimSettingRepository : RepositoryBase<OfflineSimSetting>, IOfflineSimSettingRepository
    {
        public OfflineSimSettingRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
