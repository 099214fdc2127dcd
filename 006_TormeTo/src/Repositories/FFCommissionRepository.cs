/*
 * Looks up FFCommission rows by serial or by company serial. GetAvailable prefers a row already
 * tied to the serial and otherwise returns the oldest unclaimed one. The other methods test
 * whether a company serial is taken, or fetch the newest row or newest RMA row for a serial. Each
 * query runs on the inherited dbset and yields null when nothing matches.
 */
using TormeTo.Enums;
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IFFCommissionRepository : IRepository<FFCommission>
    {
        FFCommission GetAvailable(string serial);
        FFCommission GetAvailableByCompanySerial(string companySerial);
        bool CheckAvailable(string companySerial);
        FFCommission CheckAvailableBySerial(string serial);
        FFCommission getisRMACommission(string serial);
    }

    public class FFCommissionRepository : RepositoryBase<FFCommission>, IFFCommissionRepository
    {
        public FFCommissionRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        /// <summary>
        /// Example: no row has Serial "A1", and rows 7 and 3 are New with an empty CompanySerial.
        /// Row 3 is returned, because the fallback orders by ascending ID.
        /// </summary>
        public FFCommission GetAvailable(string serial)
        {
            var getSerial = dbset.FirstOrDefault(w => w.Serial == serial);
            if (getSerial != null)
                return getSerial;

            return dbset
                .Where(w => w.Status == CommissionStatus.New
                            && string.IsNullOrEmpty(w.CompanySerial))
                .OrderBy(o => o.ID)
                .FirstOrDefault();
        }

        public FFCommission GetAvailableByCompanySerial(string companySerial)
        {
            var getSerial = dbset.FirstOrDefault(w => w.CompanySerial == companySerial);
            if (getSerial != null)
                return getSerial;

                return null;
            
        }

        /// <summary>
        /// Returns true only when no row carries this company serial, so any existing match counts
        /// as taken.
        /// </summary>
        public bool CheckAvailable(string companySerial)
        {
            var getSerial = dbset.FirstOrDefault(w => w.CompanySerial == companySerial);
            if (getSerial != null)
                return false;

            return true;
        }

        public FFCommission CheckAvailableBySerial(string serial)
        {
            // When several rows share the serial, the one with the latest UpdatedDateTime wins.
            return dbset
                .Where(w => w.Serial == serial)
                .OrderByDescending(w=>w.UpdatedDateTime).FirstOrDefault();
            
        }

        public FFCommission getisRMACommission(string serial)
        {
            return dbset
            .Where(w => w.Serial == serial && w.isRMA == true)
            .OrderByDescending(w => w.RMADateTime).FirstOrDefault();

        }
    }
}
