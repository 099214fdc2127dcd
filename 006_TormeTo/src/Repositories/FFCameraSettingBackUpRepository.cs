/*
 * Gives FFCameraSettingBackUp a typed repository interface and class, with all behavior inherited
 * from RepositoryBase.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IFFCameraSettingBackUpRepository : IRepository<FFCameraSettingBackUp>
    {    }

    public class FFCameraSettingBackUpRepository : RepositoryBase<FFCameraSettingBackUp>, IFFCameraSettingBackUpRepository
    {
        public FFCameraSettingBackUpRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
