/*
 * Declares the ScheduledEmail repository contract with a single-entity update.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;



namespace TormeTo.Repositories
{
    public interface IScheduledEmailRepository : IRepository<ScheduledEmail>
    {
        void UpdateScheduledEmail(ScheduledEmail entity);
    }

    
}
