/*
 * Repository for FFChatRoom entities that adds no members of its own; all data access is inherited
 * from RepositoryBase, built from the injected database factory.
 */
using System.Linq.Expressions;
using System.Security.Cryptography;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;


namespace TormeTo.Repositories
{
    public class FFChatRoomRepository : RepositoryBase<FFChatRoom>, IFFChatRoomRepository
    {
        public FFChatRoomRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

    }
}
