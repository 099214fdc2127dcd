using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares NotificationTriggers reads by predicate, long id or serial string, creation, and
    /// update and delete for single items or lists.
    /// </summary>
    public interface INotificationTriggersService
    {
        IEnumerable<NotificationTriggers> GetMany(Expression<Func<NotificationTriggers, bool>> where);

        NotificationTriggers Get(Expression<Func<NotificationTriggers, bool>> where);

        void CreateTrigger(NotificationTriggers notificationTriggers);

        /// <summary>
        /// Batch update and delete take List arguments; the single forms take one entity.
        /// </summary>
        void UpdateTriggers(List<NotificationTriggers> notificationTriggers);

        void UpdateTrigger(NotificationTriggers notificationTrigger);

        void DeleteTriggers(List<NotificationTriggers> notificationTriggers);

        void DeleteTrigger(NotificationTriggers notificationTrigger);
        NotificationTriggers GetNotificationTrigger(long id);
        /// <summary>
        /// Selects triggers by a serial string and may return several.
        /// </summary>
        IEnumerable<NotificationTriggers> GetNotificationTriggerBySerial(string serial);
    }
}
