using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Services.CompositeService
{
    /// <summary>
    /// Repository of TelegramMessage rows; the class TelegramMessageRepository beside it implements it.
    /// </summary>
    public interface ITelegramMessageRepository : IRepository<TelegramMessage>
    {
    }
}
