/*
 * Gives ServerIdentification records a repository that adds nothing to the generic operations of
 * the inherited base, which it builds from the supplied database factory.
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
    public class ServerIdentificationRepository : RepositoryBase<ServerIdentification>, IServerIdentificationRepository
    {
        public ServerIdentificationRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
