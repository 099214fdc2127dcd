using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Services.CompositeService
{
    /// <summary>
    /// Repository of MessageQueue rows; the class MessageQueueRepository beside it implements it.
    /// </summary>
    public interface IMessageQueueRepository : IRepository<MessageQueue>
    {
    }
}
