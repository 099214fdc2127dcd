/*
 * Reads queue metrics from MongoDB rather than through RepositoryBase: each method passes a fixed
 * collection name and the caller's predicate to one MongoService.
 */
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq.Expressions;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    public class QueueMongoRepository
    {
        /// <summary>
        /// Created once per repository instance and shared by all three query methods.
        /// </summary>
        MongoService mongoService;
        public QueueMongoRepository()
        {
            mongoService = new MongoService();
        }

        public List<QueueCountingVM> GetQueueLengthHourly(Expression<System.Func<QueueCountingVM, bool>> where) {
            // Hourly queue counts come from the queue_counting collection, filtered by the
            // caller's expression.
            return mongoService.GetListFromMongo("queue_counting", where);
        }
        public List<QueueLengthLiveVM> GetQueueLengthLive(Expression<System.Func<QueueLengthLiveVM, bool>> where) {
            // Live queue lengths come from the live_queuelength collection.
            return mongoService.GetListFromMongo("live_queuelength", where);
        }
        public List<QueueServeLiveVM> GetQueueServeLive(Expression<System.Func<QueueServeLiveVM, bool>> where) {
            // Live queue serve data comes from the live_queueserve collection.
            return mongoService.GetListFromMongo("live_queueserve", where);
        }
    }
}
