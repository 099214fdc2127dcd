/*
 * Gives Reseller records a repository with only the generic operations of the inherited base,
 * built from the database factory it is handed.
 */
using System.Web;
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;

using Newtonsoft.Json;
using RestSharp;


namespace TormeTo.Repositories
{
    public class ResellerRepository : RepositoryBase<Reseller>, IResellerRepository
    {
        public ResellerRepository(IDatabaseFactory databaseFactory)
          : base(databaseFactory)
        {
        }
    }
}
