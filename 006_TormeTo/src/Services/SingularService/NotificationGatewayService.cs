/*
 * Gives read access to notification gateway rows: one row by expression, or all matching rows as a
 * list. A commit method over the unit of work is also exposed, though this class has no write
 * methods of its own.
 */
using System.Collections.Generic;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;

namespace TormeTo.Services.SingularService
{
    public class NotificationGatewayService : INotificationGatewayService
   {
        private readonly INotificationGatewayRepository NotificationGatewayRepository;
        private readonly IUnitOfWork unitOfWork;

        public NotificationGatewayService(INotificationGatewayRepository NotificationGatewayRepository, IUnitOfWork unitOfWork)
        {
            this.NotificationGatewayRepository = NotificationGatewayRepository;
            this.unitOfWork = unitOfWork;
        }

        public NotificationGateway GetNotificationGateway(System.Linq.Expressions.Expression<System.Func<NotificationGateway, bool>> where)
        {
            return NotificationGatewayRepository.Get(where);
        }

        /// <summary>
        /// ToList loads all matches at once.
        /// </summary>
        public List<NotificationGateway> GetMultipleNotificationGateway(System.Linq.Expressions.Expression<System.Func<NotificationGateway, bool>> where)
        {
            return NotificationGatewayRepository.GetMany(where).ToList();
        }

        /// <summary>
        /// The only write-side step here, so any pending changes must have been made through the
        /// unit of work before this call.
        /// </summary>
        public void SaveNotificationGateway()
        {
            unitOfWork.Commit();
        }
    }
}
