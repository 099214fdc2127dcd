/*
 * Declares the ReturnMerchandiseAuthorisation repository contract, listing authorisations for one
 * reseller id.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IReturnMerchandiseAuthorisationRepository : IRepository<ReturnMerchandiseAuthorisation>
    {
        List<ReturnMerchandiseAuthorisation> GetReturnMerchandiseAuthorisationByResellerID(long resellerID);
    }
}
