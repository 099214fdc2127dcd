/*
 * Provides lookup, creation, update and deletion of CompanyCreationRequest records, one at a time
 * or in lists. Queries go straight to the repository. Every write stages its change and then ends
 * in the unit of work's BulkCommit, either directly or through SaveCompanyCreationRequest, so
 * single and bulk writes share one commit path. Each write method commits on its own, so two calls
 * mean two separate saves.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Linq;


namespace TormeTo.Services.SingularService {

    public class CompanyCreationRequestService : ICompanyCreationRequestService
    {
        private readonly ICompanyCreationRequestRepository CompanyCreationRequestRepository;
        private readonly ICompanyService companyService;
        private readonly IServerIdentificationService serverIdentificationService;
        private readonly IUnitOfWork unitOfWork;
        public CompanyCreationRequestService(ICompanyCreationRequestRepository CompanyCreationRequestRepository, ICompanyService companyService, IServerIdentificationService serverIdentificationService, IUnitOfWork unitOfWork)
        {
            this.CompanyCreationRequestRepository = CompanyCreationRequestRepository;
            this.serverIdentificationService = serverIdentificationService;
            this.companyService = companyService;
            this.unitOfWork = unitOfWork;
        }

        public List<CompanyCreationRequest> GetAllCompanyCreationRequests(List<long> ids)
        {
            // Returns each request whose Id is in ids, and an empty list returns an empty result.
            // Duplicate ids do not duplicate rows, because each stored record is tested once
            // against the list.
            return CompanyCreationRequestRepository.GetMany(b => ids.Contains(b.Id)).ToList();
        }
        public IEnumerable<CompanyCreationRequest> GetAllCompanyCreationRequests(Expression<Func<CompanyCreationRequest, bool>> where)
        {
            // Returned without ToList, so the query runs when the caller enumerates it.
            return CompanyCreationRequestRepository.GetMany(where);
        }

        public CompanyCreationRequest GetCompanyCreationRequest(Expression<Func<CompanyCreationRequest, bool>> where)
        {
            return CompanyCreationRequestRepository.Get(where);
        }

        public CompanyCreationRequest GetCompanyCreationRequest(long id)
        {
            return CompanyCreationRequestRepository.GetById(id);
        }

        public IEnumerable<CompanyCreationRequest> GetCompanyCreationRequests()
        {
            return CompanyCreationRequestRepository.GetAll();
        }
        public IEnumerable<CompanyCreationRequest> GetMany(Expression<Func<CompanyCreationRequest, bool>> where)
        {
            return CompanyCreationRequestRepository.GetMany(where);
        }
        public void CreateCompanyCreationRequest(CompanyCreationRequest model)
        {
            CompanyCreationRequestRepository.Add(model);
            SaveCompanyCreationRequest();
        }

        public void CreateCompanyCreationRequestList(List<CompanyCreationRequest> model)
        {
            CompanyCreationRequestRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Works like CreateCompanyCreationRequest but returns model.Id. The Id is read only after
        /// the commit, so a key assigned during the save is the one returned.
        /// </summary>
        public long CreateNewCompanyCreationRequest(CompanyCreationRequest model)
        {
            CompanyCreationRequestRepository.Add(model);
            SaveCompanyCreationRequest();
            return model.Id;
        }

        public void UpdateCompanyCreationRequest(CompanyCreationRequest model)
        {
            CompanyCreationRequestRepository.Update(model);
            SaveCompanyCreationRequest();
        }

        public void UpdateCompanyCreationRequestList(List<CompanyCreationRequest> model)
        {
            // The whole list is staged in one call and persisted by the single commit that
            // follows.
            CompanyCreationRequestRepository.BulkUpdate(model);
            SaveCompanyCreationRequest();
        }

        public void DeleteCompanyCreationRequest(CompanyCreationRequest model)
        {
            CompanyCreationRequestRepository.Delete(model);
            SaveCompanyCreationRequest();
        }

        public void DeleteCompanyCreationRequests(List<CompanyCreationRequest> model)
        {
            // BulkDelete stages every item in the list, and one commit below persists them all.
            CompanyCreationRequestRepository.BulkDelete(model);
             
            SaveCompanyCreationRequest();
        }

        /// <summary>
        /// Uses BulkCommit rather than Commit, so even single-row writes in this class go through
        /// the bulk commit.
        /// </summary>
        public void SaveCompanyCreationRequest()
        {
            unitOfWork.BulkCommit();
        }
    }
}
