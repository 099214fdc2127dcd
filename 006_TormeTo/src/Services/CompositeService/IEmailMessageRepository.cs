using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Services.CompositeService
{
    /// <summary>
    /// Repository of EmailMessage rows; the class EmailMessageRepository beside it implements it.
    /// </summary>
    public interface IEmailMessageRepository : IRepository<EmailMessage>
    {
    }
}
