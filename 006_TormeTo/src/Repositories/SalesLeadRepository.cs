/*
 * Returns the sales leads registered under one reseller. The ResellerID filter runs in the
 * database. The matching rows are then copied in memory into new SalesLead objects that hold only
 * the listed fields.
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
    public class SalesLeadRepository : RepositoryBase<SalesLead>, ISalesLeadRepository
    {
        public SalesLeadRepository(IDatabaseFactory databaseFactory)
          : base(databaseFactory)
        {
        }

        public List<SalesLead> GetSalesLeadByResellerID(long resellerID)
        {
            // Eight properties are copied, and any others stay at their defaults. No matching
            // leads gives an empty list, never null.
            var salesLeadList = dbset.Where(st => st.ResellerID == resellerID).AsEnumerable().Select(sl => new SalesLead
            {
                ID = sl.ID,
                CustomerCompanyName = sl.CustomerCompanyName,
                PotentialRemarks = sl.PotentialRemarks,
                Country = sl.Country,
                ExpiryDate = sl.ExpiryDate,
                SalesLeadStatus = sl.SalesLeadStatus,
                FensaTixRemarks = sl.FensaTixRemarks,
                ResellerID = sl.ResellerID
            }).ToList();

            return salesLeadList;
        }
    }
}
