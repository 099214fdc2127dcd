/*
 * Repository for FFChatMessage entities; its data access is inherited from RepositoryBase, which
 * receives the injected database factory through the constructor.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Security.Cryptography;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.ViewModel;


namespace TormeTo.Repositories
{
    public class FFChatMessageRepository : RepositoryBase<FFChatMessage>, IFFChatMessageRepository
    {
        public FFChatMessageRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

        public List<FFChatMessageViewModel> GetMessage(string userId, long startTime)
        {
            // Returns null for every userId and startTime, not an empty list, so callers have
            // nothing to iterate.
            return null;
        }
    }
}
