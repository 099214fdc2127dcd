/*
 * Lists the return merchandise authorisations for one reseller. Rows are filtered by ResellerID in
 * the database. Once AsEnumerable moves the work into memory, each row is copied into a new
 * ReturnMerchandiseAuthorisation holding only the serial, issue, date, remarks, status and
 * reseller fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;

using Newtonsoft.Json;
using RestSharp;


namespace TormeTo.Repositories
{
    public class ReturnMerchandiseAuthorisationRepository : RepositoryBase<ReturnMerchandiseAuthorisation>, IReturnMerchandiseAuthorisationRepository
    {
        public ReturnMerchandiseAuthorisationRepository(IDatabaseFactory databaseFactory)
          : base(databaseFactory)
        {
        }

        public List<ReturnMerchandiseAuthorisation> GetReturnMerchandiseAuthorisationByResellerID(long resellerID)
        {
            // Properties not named in the initializer keep their defaults in the copies. A
            // reseller with no authorisations gives an empty list.
            var returnMerchandiseAuthorisationList = dbset.Where(st => st.ResellerID == resellerID).AsEnumerable().Select(rma => new ReturnMerchandiseAuthorisation
            {
                ID = rma.ID,
                CounterSerial = rma.CounterSerial,
                RMAIssue = rma.RMAIssue,
                RMADate = rma.RMADate,
                FensaTixRemarks = rma.FensaTixRemarks,
                RMAStatus = rma.RMAStatus,
                ResellerID = rma.ResellerID
            }).ToList();

            return returnMerchandiseAuthorisationList;

        }
    }


}
