/*
 * Repository for TelegramMessage entities, with all data access inherited from RepositoryBase and
 * the given database factory.
 */
namespace TormeTo.Services.CompositeService
{
    using TormeTo.Infrastructure;
    using TormeTo.Models;

    public class TelegramMessageRepository : RepositoryBase<TelegramMessage>, ITelegramMessageRepository
    {
        public TelegramMessageRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }
    }
    
}
