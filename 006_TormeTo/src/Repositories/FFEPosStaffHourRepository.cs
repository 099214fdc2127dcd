/*
 * Repository for FFEPosStaffHour entities that declares nothing beyond its constructor;
 * RepositoryBase provides the data access, using the injected database factory.
 */
using System.Linq.Expressions;
using System.Security.Cryptography;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;


namespace TormeTo.Repositories
{
    public class FFEPosStaffHourRepository : RepositoryBase<FFEPosStaffHour>, IFFEPosStaffHourRepository
    {
        public FFEPosStaffHourRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
