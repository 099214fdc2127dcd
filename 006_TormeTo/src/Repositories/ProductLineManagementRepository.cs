/*
 * Fetches the product line management records for one company and returns them as fresh copies
 * that carry only the listed fields. The base repository, built from the database factory,
 * supplies the dbset.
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
    public class ProductLineManagementRepository : RepositoryBase<ProductLineManagement>, IProductLineManagementRepository
    {
        public ProductLineManagementRepository(IDatabaseFactory databaseFactory)
          : base(databaseFactory)
        {
        }

        /// <summary>
        /// The parameter named branchID is compared against companyID. No match gives an empty
        /// list.
        /// </summary>
        public List<ProductLineManagement> GetProductLineManagementByBranchID(long branchID)
        {
            // The filter runs in the database and the projection fills new entities in memory, so the
            // results are not tracked by the context.
            var productLineManagementList = dbset.Where(st => st.companyID == branchID).AsEnumerable().Select(pl => new ProductLineManagement
            {
                ID = pl.ID,
                featureRequestMessage = pl.featureRequestMessage,
                featureRequestImage = pl.featureRequestImage,
                fensaTixComment = pl.fensaTixComment,
                requestStatus = pl.requestStatus,
                featureRequestVersion = pl.featureRequestVersion,            
                companyID = pl.companyID
            }).ToList();

            // Any property left out of the initializer holds its type default in the returned
            // copies, not the stored value.
            return productLineManagementList;
        }
    }
}
