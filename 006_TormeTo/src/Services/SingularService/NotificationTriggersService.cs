/*
 * Manages notification triggers, stamping UTC times before each create or update and committing
 * every write through the unit of work in the same call. Creating sets both the created and
 * updated stamps. Updates refresh only the updated stamp, so the created time stays as first
 * saved. Deletes add no stamp. A serial lookup returns active triggers of type "MAC" that are tied
 * to a camera with that serial.
 */
using System.Collections.Generic;
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using TormeTo.Models;
using System;
using System.Linq.Expressions;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class NotificationTriggersService : INotificationTriggersService
    {
        private readonly INotificationTriggersRepository notificationTriggersRepository;
        private readonly IUnitOfWork unitOfWork;


        #region C O N S T R U C T O R
        public NotificationTriggersService(INotificationTriggersRepository notificationTriggersRepository,
                                     IUnitOfWork unitOfWork)
        {
            this.notificationTriggersRepository = notificationTriggersRepository;
            this.unitOfWork = unitOfWork;
        }
        #endregion

        public IEnumerable<NotificationTriggers> GetMany(Expression<Func<NotificationTriggers,bool>> where)
        {
            var result = this.notificationTriggersRepository.GetMany(where);
            return result;
        }
        public NotificationTriggers Get(System.Linq.Expressions.Expression<Func<NotificationTriggers, bool>> where)
        {
            return notificationTriggersRepository.Get(where);
        }
        public void CreateTrigger(NotificationTriggers notificationTriggers)
        {
            // DateTime.UtcNow is read twice, so the two stamps can differ by the time between the
            // reads.
            notificationTriggers.CreatedDateTime = DateTime.UtcNow;
            notificationTriggers.UpdatedDateTime = DateTime.UtcNow;

            this.notificationTriggersRepository.Add(notificationTriggers);
            this.unitOfWork.Commit();
        }

        public void UpdateTriggers(List<NotificationTriggers> notificationTriggers)
        {
            // Every item in the list is stamped before the bulk update, so all rows written carry
            // a new updated time.
            notificationTriggers.ForEach(x => x.UpdatedDateTime = DateTime.UtcNow);
            this.notificationTriggersRepository.BulkUpdate(notificationTriggers);
            this.unitOfWork.Commit();
        }
        public void UpdateTrigger(NotificationTriggers notificationTrigger)
        {
            notificationTrigger.UpdatedDateTime = DateTime.UtcNow;
            this.notificationTriggersRepository.Update(notificationTrigger);
            this.unitOfWork.Commit();
        }
        /// <summary>
        /// The list is removed in one bulk call and one commit, with no stamp change.
        /// </summary>
        public void DeleteTriggers(List<NotificationTriggers> notificationTriggers)
        {
            this.notificationTriggersRepository.BulkDelete(notificationTriggers);
            this.unitOfWork.Commit();
        }
        public void DeleteTrigger(NotificationTriggers notificationTrigger)
        {
            this.notificationTriggersRepository.Delete(notificationTrigger);
            this.unitOfWork.Commit();
        }
        public NotificationTriggers GetNotificationTrigger( long id )
        {
            return this.notificationTriggersRepository.GetById( id );
        }

        public IEnumerable<NotificationTriggers> GetNotificationTriggerBySerial(string serial)
        {
            // A trigger matches when any of its FFCameras has a Serial equal to the given value
            // and the trigger is both active and of type "MAC". A trigger with that serial that is
            // inactive or of another type is left out.
            var notifications = notificationTriggersRepository.GetMany(x => x.FFCameras.Select( y => y.Serial).Contains(serial) && x.IsActive && x.Type == "MAC");

            return notifications;
        }
    }
}
