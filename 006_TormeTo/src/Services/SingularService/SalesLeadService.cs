/*
 * Serves sales lead records. Reads pass a LINQ condition or an ID to the repository, and the
 * filtered reads return materialized lists. Each create, update and delete sends its change to the
 * repository and then commits the injected unit of work through SaveSalesLead. It can also delete
 * every lead for one ResellerID value in a single call.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// SalesLead
    /// </summary>
    public class SalesLeadService : ISalesLeadService
    {
        private readonly ISalesLeadRepository salesLeadRepository;
        private readonly IUnitOfWork unitOfWork;

        private readonly ISalesLeadService salesLeadService;

        public SalesLeadService(ISalesLeadRepository salesLeadRepository, IUnitOfWork unitOfWork)
        {
            this.salesLeadRepository = salesLeadRepository;
            this.unitOfWork = unitOfWork;
        }

        public SalesLead GetSalesLead(System.Linq.Expressions.Expression<Func<SalesLead, bool>> where)
        {
            return salesLeadRepository.Get(where);
        }

        public IEnumerable<SalesLead> GetSalesLeads(System.Linq.Expressions.Expression<Func<SalesLead, bool>> where)
        {
            return salesLeadRepository.GetMany(where).ToList();
        }

        public void CreateSalesLead(SalesLead model)
        {
            salesLeadRepository.Add(model);
            SaveSalesLead();
        }

        public List<SalesLead> GetSalesLeadData(long id)
        {
            // A list is returned rather than a single row, so an unknown ID gives an empty list.
            List<SalesLead> q = salesLeadRepository.GetMany(r => r.ID == id).ToList();
            return q;
        }

        public void UpdateSalesLead(SalesLead model)
        {
            salesLeadRepository.Update(model);
            SaveSalesLead();
        }

        public void DeleteSalesLead(int id)
        {
            // The lead is loaded by ID because the repository's Delete takes the entity, and the
            // commit follows at once.
            var salesLead = salesLeadRepository.GetById(id);
            salesLeadRepository.Delete(salesLead);
            SaveSalesLead();
        }

        public void DeleteSalesLeadByBranchID(long resellerID)
        {
            // The resellerID argument is matched against ResellerID, and every matching lead is
            // deleted through one predicate-based repository call before the commit.
            salesLeadRepository.Delete(w => w.ResellerID == resellerID);
            SaveSalesLead();

        }
        public IEnumerable<SalesLead> GetAllSalesLeads()
        {
            // The sequence is returned as the repository provides it, without a ToList copy.
            var SalesLeads = salesLeadRepository.GetAll();
            return SalesLeads;
        }


        public void SaveSalesLead()
        {
            unitOfWork.Commit();
        }
    }
}
