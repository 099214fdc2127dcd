/*
 * Declares lookup, create, update and delete of SalesLead records. It offers predicate lookups, a
 * fetch by long id, deletion by int id and deletion by long branch id.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using TormeTo.ViewModel;
using TormeTo.Models;

using System.Net.Http;
using System.Net.Http.Headers;

namespace TormeTo.Services.SingularService
{
    public interface ISalesLeadService
    {
        SalesLead GetSalesLead(Expression<Func<SalesLead, bool>> where);
        IEnumerable<SalesLead> GetSalesLeads(Expression<Func<SalesLead, bool>> where);
        void CreateSalesLead(SalesLead model);
        void UpdateSalesLead(SalesLead model);
        List<SalesLead> GetSalesLeadData(long id);
        void DeleteSalesLead(int id);
        void DeleteSalesLeadByBranchID(long id);
        /// <summary>
        /// Takes no predicate, unlike GetSalesLeads.
        /// </summary>
        IEnumerable<SalesLead> GetAllSalesLeads();
    }
}
