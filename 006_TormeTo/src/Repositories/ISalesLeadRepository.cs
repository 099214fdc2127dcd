/*
 * Declares the SalesLead repository contract, listing leads for one reseller id.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface ISalesLeadRepository : IRepository<SalesLead>
    {
        List<SalesLead> GetSalesLeadByResellerID(long resellerID);
    }
}
