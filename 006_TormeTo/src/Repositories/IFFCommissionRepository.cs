/*
 * Declares the FFCommission repository contract, with lookups keyed by either a serial or a
 * company serial on top of the generic IRepository members.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
namespace TormeTo.Repositories
{
    public interface IFFCommissionRepository : IRepository<FFCommission>
    {
        FFCommission GetAvailable(string serial);
        FFCommission GetAvailableByCompanySerial(string companySerial);
        /// <summary>
        /// Unlike its neighbours, this check returns only a bool instead of the FFCommission
        /// record.
        /// </summary>
        bool CheckAvailable(string companySerial);
        FFCommission CheckAvailableBySerial(string serial);
        FFCommission getisRMACommission(string serial);
    }
}
