/*
 * Repository for ScheduledEmail. Its update method removes tracked scheduledSingleMails entries
 * that link to neither an email nor a notification, then commits.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Data.Entity;

namespace TormeTo.Repositories
{
    public interface IScheduledEmailRepository : IRepository<ScheduledEmail>
    {
        void UpdateScheduledEmail(ScheduledEmail entity);
    }

    public class ScheduledEmailRepository : RepositoryBase<ScheduledEmail>, IScheduledEmailRepository
    {
        public ScheduledEmailRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public void UpdateScheduledEmail(ScheduledEmail entity)
        {
            // Local holds only entities the context already tracks, so orphaned rows that were
            // never loaded are not removed.
            var local = DataContext.Set<TormeTo.Models.scheduledSingleMails>().Local.Where(w => w.scheduledEmailID == null && w.scheduledNotificationsID == null);
            DataContext.scheduledSingleMails.RemoveRange(local);
            // This commits every pending change in the context, not just these removals.
            DataContext.SaveChanges();
        }
    }
}
