/*
 * Exposes product line management records through a service. Reads pass a LINQ condition or an ID
 * to the repository. Each create, update and delete sends its change to the repository and then
 * commits the injected unit of work through SaveProductLineManagement. Besides deleting a single
 * row by ID, it can remove every row for one companyID value in a single call.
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
    /// ProductLine Management
    /// </summary>
    public class ProductLineManagementService : IProductLineManagementService
    {
        private readonly IProductLineManagementRepository productLineManagementRepository;
        private readonly IUnitOfWork unitOfWork;

        private readonly IProductLineManagementService productLineManagementService;

        public ProductLineManagementService(IProductLineManagementRepository productLineManagementRepository, IUnitOfWork unitOfWork)
        {
            this.productLineManagementRepository = productLineManagementRepository;
            this.unitOfWork = unitOfWork;
        }

        public ProductLineManagement GetProductLineManagement(System.Linq.Expressions.Expression<Func<ProductLineManagement, bool>> where)
        {
            return productLineManagementRepository.Get(where);
        }

        public IEnumerable<ProductLineManagement> GetProductLineManagements(System.Linq.Expressions.Expression<Func<ProductLineManagement, bool>> where)
        {
            return productLineManagementRepository.GetMany(where).ToList();
        }

        public void CreateProductLineManagement(ProductLineManagement model)
        {
            productLineManagementRepository.Add(model);
            SaveProductLineManagement();
        }

        public List<ProductLineManagement> GetProductLineManagementData(long id)
        {
            // A list is returned rather than a single row, so a missing ID yields an empty list.
            List<ProductLineManagement> q = productLineManagementRepository.GetMany(r => r.ID == id).ToList();
            return q;
        }

        public void UpdateProductLineManagement(ProductLineManagement model)
        {
            productLineManagementRepository.Update(model);
            SaveProductLineManagement();
        }

        public void DeleteProductLineManagement(int id)
        {
            // The entity is loaded by ID because the repository's Delete is given the entity, and
            // the commit follows immediately.
            var productLineManagement = productLineManagementRepository.GetById(id);
            productLineManagementRepository.Delete(productLineManagement);
            SaveProductLineManagement();
        }

        public void DeleteProductLineManagementByBranchID(long companyID)
        {
            // Deletes every row whose companyID equals the argument through one predicate-based
            // repository call, then commits.
            productLineManagementRepository.Delete(w => w.companyID == companyID);
            SaveProductLineManagement();

        }
        public IEnumerable<ProductLineManagement> GetAllProductLineManagements()
        {
            // The sequence is returned as the repository provides it, without the ToList copy that
            // the filtered queries make.
            var ProductLineManagements = productLineManagementRepository.GetAll();
            return ProductLineManagements;
        }


        public void SaveProductLineManagement()
        {
            unitOfWork.Commit();
        }
    }
}
