using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares NotificationSettings reads by predicate or long id, creation, and update and delete
    /// for single items or lists.
    /// </summary>
    public interface INotificationSettingsService
    {
        IEnumerable<NotificationSettings> GetMany(Expression<Func<NotificationSettings, bool>> where);

        NotificationSettings Get(Expression<Func<NotificationSettings, bool>> where);

        void CreateSetting(NotificationSettings notificationSettings);

        /// <summary>
        /// Batch update and delete take List arguments and sit beside their single-item forms.
        /// </summary>
        void UpdateSettings(List<NotificationSettings> notificationSettings);

        void UpdateSetting(NotificationSettings notificationTrigger);

        void DeleteSettings(List<NotificationSettings> notificationSettings);

        /// <summary>
        /// Deletion takes the entity, not an id.
        /// </summary>
        void DeleteSetting(NotificationSettings notificationSettings);
        NotificationSettings GetNotificationSetting(long id);
    }
}
