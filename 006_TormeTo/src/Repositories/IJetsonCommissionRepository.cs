/*
 * Declares the JetsonCommission repository contract, with lookups by company serial or Jetson
 * serial and an RMA check.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
namespace TormeTo.Repositories
{
    public interface IJetsonCommissionRepository : IRepository<JetsonCommission>
    {
        JetsonCommission GetAvailableByCompanySerial(string companySerial);
        JetsonCommission CheckAvailableByJetsonSerial(string serial);
        /// <summary>
        /// Returns the JetsonCommission record itself, not a bool.
        /// </summary>
        JetsonCommission getIsRMAJetsonCommission(string serial);
    }
}
