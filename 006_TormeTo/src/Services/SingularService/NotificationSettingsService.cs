/*
 * Gives read and write access to notification settings records, one at a time or as lists. Every
 * write stages its change in the repository and then commits through the unit of work in the same
 * call. Each create, update or delete is therefore saved on its own, and callers have no save
 * step. Queries pass the caller's condition straight to the repository, and GetMany returns the
 * repository's sequence as is.
 */
using System;
using System.Collections.Generic;
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using TormeTo.Models;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class NotificationSettingsService : INotificationSettingsService
    {
        private readonly INotificationSettingsRepository NotificationSettingsRepository;
        private readonly IUnitOfWork unitOfWork;


        #region C O N S T R U C T O R
        public NotificationSettingsService(INotificationSettingsRepository NotificationSettingsRepository,
                                     IUnitOfWork unitOfWork)
        {
            this.NotificationSettingsRepository = NotificationSettingsRepository;
            this.unitOfWork = unitOfWork;
        }
        #endregion

        public IEnumerable<NotificationSettings> GetMany(Expression<Func<NotificationSettings,bool>> where)
        {
            var result = this.NotificationSettingsRepository.GetMany(where);
            return result;
        }
        public NotificationSettings Get(System.Linq.Expressions.Expression<Func<NotificationSettings, bool>> where)
        {
            return this.NotificationSettingsRepository.Get(where);
        }
        public void CreateSetting(NotificationSettings NotificationSettings)
        {
            this.NotificationSettingsRepository.Add(NotificationSettings);
            this.unitOfWork.Commit();
        }

        /// <summary>
        /// The whole list is updated in one bulk call followed by one commit. The commit runs even
        /// when the list is empty.
        /// </summary>
        public void UpdateSettings(List<NotificationSettings> NotificationSettings)
        {
            this.NotificationSettingsRepository.BulkUpdate(NotificationSettings);
            this.unitOfWork.Commit();
        }
        /// <summary>
        /// The parameter name notwithstanding, this stages a settings record for update and commits
        /// it.
        /// </summary>
        public void UpdateSetting(NotificationSettings notificationTrigger)
        {
            this.NotificationSettingsRepository.Update(notificationTrigger);
            this.unitOfWork.Commit();
        }
        /// <summary>
        /// As with the update, the list is removed with one bulk call followed by a single commit.
        /// </summary>
        public void DeleteSettings(List<NotificationSettings> NotificationSettings)
        {
            this.NotificationSettingsRepository.BulkDelete(NotificationSettings);
            this.unitOfWork.Commit();
        }
        public void DeleteSetting(NotificationSettings notificationTrigger)
        {
            this.NotificationSettingsRepository.Delete(notificationTrigger);
            this.unitOfWork.Commit();
        }
        /// <summary>
        /// Looks the record up by its key alone. Any other filter needs Get or GetMany.
        /// </summary>
        public NotificationSettings GetNotificationSetting( long id )
        {
            var notification = this.NotificationSettingsRepository.GetById(id);
            return notification;
        }
        
    }
}
