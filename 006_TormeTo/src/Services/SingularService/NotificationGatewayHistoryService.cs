/*
 * Reads and records notification gateway history entries through a repository. Each new entry is
 * committed at once through the unit of work's plain Commit. Single lookups return whatever the
 * repository's Get yields for the condition. Multi-row lookups are copied into a List, so the
 * caller gets rows already read rather than a deferred sequence.
 */
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class NotificationGatewayHistoryService : INotificationGatewayHistoryService
    {
        private readonly INotificationGatewayHistoryRepository NotificationGatewayHistoryRepository;
        private readonly IUnitOfWork unitOfWork;


        #region C O N S T R U C T O R
        public NotificationGatewayHistoryService(INotificationGatewayHistoryRepository NotificationGatewayHistoryRepository,
                                     IUnitOfWork unitOfWork)
        {
            this.NotificationGatewayHistoryRepository = NotificationGatewayHistoryRepository;
            this.unitOfWork = unitOfWork;
        }
        #endregion
        
        public NotificationGatewayHistory GetNotificationGatewayHistory(Expression<System.Func<NotificationGatewayHistory, bool>> where)
        {
            return this.NotificationGatewayHistoryRepository.Get(where);
        }

        public List<NotificationGatewayHistory> GetMultipleNotificationGatewayHistory( Expression<System.Func<NotificationGatewayHistory, bool>> where)
        {
            // ToList forces the query to run here, before the list is returned.
            return this.NotificationGatewayHistoryRepository.GetMany(where).ToList();
        }
        
        /// <summary>
        /// The entry is stored as soon as it is added, because the save follows in the same call.
        /// </summary>
        public void CreateNotificationGatewayHistory(NotificationGatewayHistory model)
        {
            this.NotificationGatewayHistoryRepository.Add(model);
            SaveNotificationGatewayHistory();
        }
        
        public void SaveNotificationGatewayHistory()
        {
            this.unitOfWork.Commit();
        }

    }
}
