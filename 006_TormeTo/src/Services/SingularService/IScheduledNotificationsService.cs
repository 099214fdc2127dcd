/*
 * ScheduledNotifications are read and written through predicate lookups, list adds and an
 * overloaded Update for one record or a list. InsertAllModules takes a
 * RegisterDefaultNotification.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using TormeTo.Models;
using System.Linq.Expressions;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public interface IScheduledNotificationsService
    {
        IEnumerable<ScheduledNotifications> GetMany(Expression<Func<ScheduledNotifications, bool>> where);
        ScheduledNotifications Get(Expression<Func<ScheduledNotifications, bool>> where);
        void Add(ScheduledNotifications scheduledNotifications);
        void AddScheduledNotificationList(List<ScheduledNotifications> scheduledNotifications);
        IEnumerable<ScheduledNotifications> GetAll();
        void Update(ScheduledNotifications scheduledNotifications);
        void Update(List<ScheduledNotifications> scheduledNotifications);
        /// <summary>
        /// Takes a RegisterDefaultNotification rather than ScheduledNotifications entities and
        /// returns nothing.
        /// </summary>
        void InsertAllModules(RegisterDefaultNotification notificationModules);
    }
}
