using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares NotificationType reads by predicate or ids, creation, and update and delete for
    /// single items or lists.
    /// </summary>
    public interface INotificationTypeService
    {
        IEnumerable<NotificationType> GetMany(Expression<Func<NotificationType, bool>> where);

        void CreateType(NotificationType notificationTypes);

        void UpdateTypes(List<NotificationType> notificationTypes);

        void UpdateType(NotificationType notificationType);

        void DeleteTypes(List<NotificationType> notificationTypes);

        void DeleteType(NotificationType notificationType);
        NotificationType GetNotificationType(long id);
        /// <summary>
        /// Both take a long notification id: this returns one type, the next returns a list of
        /// types.
        /// </summary>
        NotificationType GetNotificationTypebyNotificationID(long id);
        List<NotificationType> GetNotificationTypesbyNotificationID(long id);
    }
}
