/*
 * Adds JetsonCommission lookups by company serial or device serial, each filtering the inherited
 * dbset and returning one row or null.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq;

namespace TormeTo.Repositories
{
    public class JetsonCommissionRepository : RepositoryBase<JetsonCommission>, IJetsonCommissionRepository
    {
        public JetsonCommissionRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        public JetsonCommission GetAvailableByCompanySerial(string companySerial)
        {
            // No ordering is applied, so when several rows share the company serial, which one is
            // returned is not fixed; null means none matched.
            var v = dbset.Where(x => x.CompanySerial == companySerial)
                       .FirstOrDefault();
            if (v != null) return v;
            else return null;
        }

        public JetsonCommission CheckAvailableByJetsonSerial(string serial){
            // When a serial has several commission rows, the one with the latest UpdatedDateTime
            // wins; null is returned if the serial is absent.
            var v = dbset.Where(x => x.Serial == serial)
                       .OrderByDescending(x=>x.UpdatedDateTime)
                       .FirstOrDefault();
            return v;
        }

        public JetsonCommission getIsRMAJetsonCommission(string serial)
        {
            // Only rows flagged isRMA are considered, and the newest by RMADateTime is returned,
            // or null when the serial has no RMA row.
            var v = dbset.Where(x => x.Serial == serial && x.isRMA == true)
                       .OrderByDescending(x => x.RMADateTime)
                       .FirstOrDefault();
            return v;
        }
        
    }
}
