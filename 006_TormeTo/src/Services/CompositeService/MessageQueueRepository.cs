/*
 * Repository for MessageQueue rows, with all data access inherited from RepositoryBase and the
 * given database factory.
 */
namespace TormeTo.Services.CompositeService
{
    using Infrastructure;
    using Models;

    public class MessageQueueRepository : RepositoryBase<MessageQueue>, IMessageQueueRepository
    {
        public MessageQueueRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }
    }
}
