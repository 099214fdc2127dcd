/*
 * Declares lookup, create, update and delete of ProductLineManagement records. Single and list
 * lookups take expression predicates, and GetProductLineManagementData takes a long id.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;
using TormeTo.ViewModel;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface IProductLineManagementService
    {
        ProductLineManagement GetProductLineManagement(Expression<Func<ProductLineManagement, bool>> where);
        IEnumerable<ProductLineManagement> GetProductLineManagements(Expression<Func<ProductLineManagement, bool>> where);
        void CreateProductLineManagement(ProductLineManagement model);
        void UpdateProductLineManagement(ProductLineManagement model);
        List<ProductLineManagement> GetProductLineManagementData(long id);
        /// <summary>
        /// Takes an int id, while the deletion by branch below takes a long.
        /// </summary>
        void DeleteProductLineManagement(int id);
        void DeleteProductLineManagementByBranchID(long id);
        IEnumerable<ProductLineManagement> GetAllProductLineManagements();
    }
}
