/*
 * Repository for FFChatUser entities with no members of its own; RepositoryBase supplies all data
 * access, using the database factory passed to the constructor.
 */
using System.Linq.Expressions;
using System.Security.Cryptography;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;


namespace TormeTo.Repositories
{
    public class FFChatUserRepository : RepositoryBase<FFChatUser>, IFFChatUserRepository
    {
        public FFChatUserRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
