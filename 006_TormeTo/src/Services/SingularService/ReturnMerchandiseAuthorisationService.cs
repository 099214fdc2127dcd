/*
 * Serves return merchandise authorisation records. Reads pass a LINQ condition or an ID to the
 * repository, and the filtered reads return materialized lists. Each create, update and delete
 * sends its change to the repository and then calls SaveReturnMerchandiseAuthorisation, which
 * commits the injected unit of work, so every write is committed before the call returns. Besides
 * deleting a single row by ID, it can remove every authorisation for one reseller in a single
 * call.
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
    /// ReturnMerchandiseAuthorisation
    /// </summary>
    public class ReturnMerchandiseAuthorisationService : IReturnMerchandiseAuthorisationService
    {
        private readonly IReturnMerchandiseAuthorisationRepository returnMerchandiseAuthorisationRepository;
        private readonly IUnitOfWork unitOfWork;

        private readonly IReturnMerchandiseAuthorisationService returnMerchandiseAuthorisationService;

        public ReturnMerchandiseAuthorisationService(IReturnMerchandiseAuthorisationRepository returnMerchandiseAuthorisationRepository, IUnitOfWork unitOfWork)
        {
            this.returnMerchandiseAuthorisationRepository = returnMerchandiseAuthorisationRepository;
            this.unitOfWork = unitOfWork;
        }

        public ReturnMerchandiseAuthorisation GetReturnMerchandiseAuthorisation(System.Linq.Expressions.Expression<Func<ReturnMerchandiseAuthorisation, bool>> where)
        {
            return returnMerchandiseAuthorisationRepository.Get(where);
        }

        public IEnumerable<ReturnMerchandiseAuthorisation> GetReturnMerchandiseAuthorisations(System.Linq.Expressions.Expression<Func<ReturnMerchandiseAuthorisation, bool>> where)
        {
            // ToList materializes the matches into a list, unlike
            // GetAllReturnMerchandiseAuthorisations, which returns the repository's sequence
            // unchanged.
            return returnMerchandiseAuthorisationRepository.GetMany(where).ToList();
        }

        public void CreateReturnMerchandiseAuthorisation(ReturnMerchandiseAuthorisation model)
        {
            returnMerchandiseAuthorisationRepository.Add(model);
            SaveReturnMerchandiseAuthorisation();
        }

        public List<ReturnMerchandiseAuthorisation> GetReturnMerchandiseAuthorisationData(long id)
        {
            // A list is returned rather than a single row, so an unknown ID yields an empty list
            // instead of null.
            List<ReturnMerchandiseAuthorisation> q = returnMerchandiseAuthorisationRepository.GetMany(r => r.ID == id).ToList();
            return q;
        }

        public void UpdateReturnMerchandiseAuthorisation(ReturnMerchandiseAuthorisation model)
        {
            returnMerchandiseAuthorisationRepository.Update(model);
            SaveReturnMerchandiseAuthorisation();
        }

        public void DeleteReturnMerchandiseAuthorisation(int id)
        {
            // The entity is loaded first because the repository's Delete is given the entity, not
            // the key, and the commit follows in the same call.
            var returnMerchandiseAuthorisation = returnMerchandiseAuthorisationRepository.GetById(id);
            returnMerchandiseAuthorisationRepository.Delete(returnMerchandiseAuthorisation);
            SaveReturnMerchandiseAuthorisation();
        }

        public void DeleteReturnMerchandiseAuthorisationByResellerID(long resellerID)
        {
            // Deletes every authorisation whose ResellerID equals the argument through one
            // predicate-based repository call, then commits once for all of them.
            returnMerchandiseAuthorisationRepository.Delete(w => w.ResellerID == resellerID);
            SaveReturnMerchandiseAuthorisation();

        }
        public IEnumerable<ReturnMerchandiseAuthorisation> GetAllReturnMerchandiseAuthorisations()
        {
            var ReturnMerchandiseAuthorisations = returnMerchandiseAuthorisationRepository.GetAll();
            return ReturnMerchandiseAuthorisations;
        }


        /// <summary>
        /// Every write method in this class ends here, so no pending change from them is left
        /// uncommitted when they return.
        /// </summary>
        public void SaveReturnMerchandiseAuthorisation()
        {
            unitOfWork.Commit();
        }
    }
}
