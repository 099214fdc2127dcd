/*
 * Declares the NotificationTriggers repository contract with an expression-filtered multi-row
 * query.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public interface INotificationTriggersRepository : IRepository<NotificationTriggers>
    {
        IEnumerable<NotificationTriggers> GetMany(Expression<Func<NotificationTriggers, bool>> where);
    }
}
