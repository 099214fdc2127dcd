/*
 * Declares the NotificationSettings repository contract with an expression-filtered multi-row
 * query.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public interface INotificationSettingsRepository : IRepository<NotificationSettings>
    {
        IEnumerable<NotificationSettings> GetMany(Expression<Func<NotificationSettings, bool>> where);
    }
}
