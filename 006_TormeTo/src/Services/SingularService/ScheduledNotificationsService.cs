/*
 * Stores ScheduledNotifications rows through a repository and a unit of work, and builds default
 * rows when a company registers notification categories. InsertAllModules turns one
 * RegisterDefaultNotification into one row per category id. It then hands the list to
 * AddScheduledNotificationList, which bulk-inserts the rows and bulk-commits. Single adds and
 * updates, and the list Update, save with Commit instead.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class ScheduledNotificationsService : IScheduledNotificationsService
    {
        private readonly IScheduledNotificationsRepository scheduledNotificationsRepository;
        private readonly IUnitOfWork unitOfWork;

        /// <summary>
        /// Used by InsertAllModules to persist the generated rows with one bulk insert and one
        /// commit.
        /// </summary>
        public void AddScheduledNotificationList(List<ScheduledNotifications> scheduledNotificationList)
        {
            this.scheduledNotificationsRepository.BulkInsert(scheduledNotificationList);
            unitOfWork.BulkCommit();
        }

        public ScheduledNotificationsService(IScheduledNotificationsRepository scheduledNotificationsRepository, IUnitOfWork unitOfWork)
        {
            this.scheduledNotificationsRepository = scheduledNotificationsRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<ScheduledNotifications> GetMany(Expression<Func<ScheduledNotifications, bool>> where)
        {
            var data = scheduledNotificationsRepository.GetMany(where);
            return data;
        }
        public ScheduledNotifications Get(Expression<Func<ScheduledNotifications, bool>> where)
        {
            var data = scheduledNotificationsRepository.Get(where);
            return data;
        }
        public void Add(ScheduledNotifications scheduledNotifications)
        {
            scheduledNotificationsRepository.Add(scheduledNotifications);
            unitOfWork.Commit();
        }
        public void Update(ScheduledNotifications scheduledNotifications)
        {
            scheduledNotificationsRepository.Update(scheduledNotifications);
            unitOfWork.Commit();
        }
        /// <summary>
        /// Bulk-updates the whole list and then commits once.
        /// </summary>
        public void Update(List<ScheduledNotifications> scheduledNotifications)
        {
            scheduledNotificationsRepository.BulkUpdate(scheduledNotifications);
            unitOfWork.Commit();
        }
        public IEnumerable<ScheduledNotifications> GetAll()
        {
            return scheduledNotificationsRepository.GetAll();
        }
        
        public void InsertAllModules(RegisterDefaultNotification notificationModules)
        {
            List<ScheduledNotifications> notificationModule = new List<ScheduledNotifications>();
            // Copying the ids into a new list means the loop reads this copy, not
            // notificationModules.notificationCat itself.
            List<long> notificationModule2 = new List<long>(notificationModules.notificationCat);
            foreach (var notificationmodule in notificationModule2)
            {
                // Each generated row gets the same companyID and UserGroups, Status 1, and
                // lastSendDateTime from Utility.DefaultDateTime(); only notificationCat differs.
                // For example, categories [3, 7] give two rows that differ only in notificationCat
                // 3 and 7. An empty category list leads to an empty insert.
                notificationModule.Add(new ScheduledNotifications
                {
                    companyID = notificationModules.companyID,
                    Status = 1,
                    UserGroups = notificationModules.UserGroups,
                    notificationCat = notificationmodule,
                    lastSendDateTime = Utility.DefaultDateTime()
                });
            }
            this.AddScheduledNotificationList(notificationModule);
        }
    }
}
