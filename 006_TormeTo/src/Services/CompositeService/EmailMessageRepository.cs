/*
 * Repository for EmailMessage entities, with all data access inherited from RepositoryBase and the
 * given database factory.
 */
namespace TormeTo.Services.CompositeService
{
    using Infrastructure;
    using Models;

    public class EmailMessageRepository : RepositoryBase<EmailMessage>, IEmailMessageRepository
    {
        public EmailMessageRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }
    }
}
